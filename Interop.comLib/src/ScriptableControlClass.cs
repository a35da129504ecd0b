/*
 * A managed wrapper for a creatable COM control. Constructing ScriptableControlClass makes the
 * runtime instantiate the coclass whose CLSID is in the Guid attribute. Every member is an extern
 * stub that the runtime forwards to that native object, so no C# body runs. Each member carries a
 * DispId, and every argument and result is typed object and marshaled as a VARIANT, so value types
 * are checked only by the native side at call time. Properties appear as get_/set_ method pairs
 * sharing one DispId, and events raised by the native object reach .NET handlers through the
 * implemented _IScriptableControlEvents_Event interface.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("comLib._IScriptableControlEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("B33668F0-52C9-4E77-BA36-6E587D1027A4")]
    public partial class ScriptableControlClass : IScriptableControl, ScriptableControl, _IScriptableControlEvents_Event {
        
        /// <summary>
        /// scan has no result, so a failing HRESULT from the native control surfaces as a
        /// COMException whose HResult holds the error code, not as a return value.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void scan();
        
        /// <summary>
        /// rescan is a separate dispatch member (2) from scan (1), so a late-bound caller invoking
        /// by DispId reaches it only through 2.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void rescan();
        
        /// <summary>
        /// Each parameter is [In] by reference, so the marshaler copies the caller's value into a
        /// VARIANT but does not copy native changes back, which leaves the returned object as the
        /// only output. For example, a boxed int 2 in pPages arrives as VT_I4 holding 2, and a C#
        /// string in pUrl arrives as VT_BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object upload(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pPages, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pFilename, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pFormat, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pUrl, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pUploadId);
        
        /// <summary>
        /// The order here is pages, format, path, unlike upload, where filename comes before
        /// format. Since every parameter is object, a swapped argument still compiles and is caught
        /// only by the native side, if at all.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void saveToFile(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pPages, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pFormat, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pPath);
        
        /// <summary>
        /// getDevices returns void, so nothing comes back from this call itself; getDeviceInfo and
        /// getDeviceResolutions are the members in this class that return values.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDevices();
        
        /// <summary>
        /// A null local passed here marshals as VT_EMPTY; how the control treats an empty value is
        /// decided natively, not by this stub.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void panX(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void panY(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// X precedes Y, and both are object, so the compiler cannot catch swapped arguments.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void pan(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pValX, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pValY);
        
        /// <summary>
        /// The VARIANT type follows the boxed C# type: a double 90.0 arrives as VT_R8 and an int 90
        /// as VT_I4, and the native side decides which it accepts.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void rotate(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// crop receives nothing, so whatever it acts on must already be held by the native object.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void crop();
        
        /// <summary>
        /// Only this selection call takes an argument; selectNextImage and selectPreviousImage pass
        /// none, so they act on selection state kept inside the native object.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void selectImage(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void selectNextImage();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void selectPreviousImage();
        
        /// <summary>
        /// The answer comes back as a VARIANT converted to a managed object: VT_EMPTY becomes null
        /// and VT_BSTR a string, so check the runtime type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object getCap(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pCap);
        
        /// <summary>
        /// clear takes no arguments and returns nothing; any error arrives as a COMException.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        
        /// <summary>
        /// Format, pixel type and filter are positional, untyped inputs. Pixel type is also
        /// reachable as a property through get_pixelType/set_pixelType under DispId 52.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setFilter(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pFormat, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pPixelType, 
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pFilter);
        
        /// <summary>
        /// A C# bool true passed as pProceed marshals as VT_BOOL holding VARIANT_TRUE, whose
        /// numeric value is -1, not 1.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void resume(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pProceed);
        
        /// <summary>
        /// initializeDevice passes no arguments, so any device choice must already sit in the
        /// native object, for example through set_device or set_deviceIndex.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void initializeDevice();
        
        /// <summary>
        /// focus is dispatched as member 24 with no arguments.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void focus();
        
        /// <summary>
        /// deleteImage and shiftImage have identical signatures, so only their DispIds (25 and 26)
        /// tell them apart for a late-bound caller.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void deleteImage(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pIndex);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void shiftImage(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pIndex);
        
        /// <summary>
        /// The key to look up goes in by reference as an in-only VARIANT, and the result comes back
        /// as a separate VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object getDeviceInfo(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pDeviceInfo);
        
        /// <summary>
        /// If the native side returns a SAFEARRAY, the marshaler hands it back as a managed array
        /// inside the object, so callers must inspect the runtime type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object getDeviceResolutions();
        
        /// <summary>
        /// The index goes in as a VARIANT, so an int 0 is sent as VT_I4 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object getThumbnailUrl(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pIndex);
        
        /// <summary>
        /// uploadSimple takes only the URL, while upload (DispId 3) takes five inputs; both return
        /// a VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object uploadSimple(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pUrl);
        
        /// <summary>
        /// get_pixelType and set_pixelType share DispId 52. A late-bound IDispatch caller uses 52
        /// for both and picks get or put through the invoke flags. SpecialName marks them as
        /// accessor methods, and C# code calls them as plain methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(52)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_pixelType();
        
        /// <summary>
        /// Because the value is passed by ref, a literal cannot be passed directly; assign it
        /// first, as in object v = 1; set_pixelType(ref v);.
        /// </summary>
        [DispId(52)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_pixelType(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// Resolution is read and written through DispId 53; the getter returns whatever VARIANT
        /// type the native side chooses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(53)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_resolution();
        
        [DispId(53)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_resolution(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// zoomTool (54) and zoom (55) are separate properties with separate DispIds, so setting
        /// one through these stubs does not touch the other's dispatch call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(54)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_zoomTool();
        
        [DispId(54)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_zoomTool(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(55)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_zoom();
        
        /// <summary>
        /// As with every setter here, the [In] ref parameter means the native side cannot change
        /// the caller's variable.
        /// </summary>
        [DispId(55)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_zoom(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// panTool uses DispId 56; the pan, panX and panY methods are distinct members (8, 6, 7).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(56)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_panTool();
        
        [DispId(56)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_panTool(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// driverModel is read and written through DispId 57.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(57)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_driverModel();
        
        [DispId(57)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_driverModel(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// showDeviceUI uses DispId 58; a C# bool marshals as VT_BOOL when passed to the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(58)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_showDeviceUI();
        
        [DispId(58)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_showDeviceUI(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// The selected index under DispId 59 is the same native state that selectImage,
        /// selectNextImage and selectPreviousImage move, as far as the native object links them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(59)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_selectedImageIndex();
        
        [DispId(59)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_selectedImageIndex(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// device (61) and deviceIndex (62) are separate dispatch members; whether setting one
        /// changes the other is decided natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(61)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_device();
        
        [DispId(61)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_device(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(62)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_deviceIndex();
        
        [DispId(62)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_deviceIndex(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// cropTool uses DispId 63, while the crop action itself is method 10.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(63)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_cropTool();
        
        [DispId(63)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_cropTool(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// paperSource is read and written through DispId 64.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(64)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_paperSource();
        
        [DispId(64)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_paperSource(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// imageQuality (65) and contrast (66) each pass a single untyped VARIANT, so an int 50
        /// arrives as VT_I4 50 and a double 50.0 as VT_R8.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(65)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_imageQuality();
        
        [DispId(65)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_imageQuality(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(66)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_contrast();
        
        [DispId(66)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_contrast(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// autoPosition is read and written through DispId 68.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(68)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_autoPosition();
        
        [DispId(68)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_autoPosition(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// autoCompress (69), autoCompressionLevel (70) and autoCompressInBackground (71) are three
        /// independent dispatch members, each with its own getter and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(69)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_autoCompress();
        
        [DispId(69)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_autoCompress(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(70)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_autoCompressionLevel();
        
        [DispId(70)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_autoCompressionLevel(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(71)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_autoCompressInBackground();
        
        [DispId(71)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_autoCompressInBackground(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// autoPause uses DispId 72; resume (21) is the method that takes a proceed value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(72)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_autoPause();
        
        [DispId(72)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_autoPause(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// pageWidth (81) and pageHeight (82) are set in separate calls, so native code sees one
        /// dimension changed before the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(81)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_pageWidth();
        
        [DispId(81)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_pageWidth(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(82)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_pageHeight();
        
        [DispId(82)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_pageHeight(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// For example, object n = 3; set_uploadRetryCount(ref n); sends VT_I4 3 under DispId 83.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(83)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_uploadRetryCount();
        
        [DispId(83)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_uploadRetryCount(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
        
        /// <summary>
        /// thumbnailSize is read and written through DispId 85, separately from getThumbnailUrl
        /// (29).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(85)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_thumbnailSize();
        
        /// <summary>
        /// The last setter follows the same pattern as the others: one in-only VARIANT by reference
        /// and no return value.
        /// </summary>
        [DispId(85)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_thumbnailSize(
            [In()]
            [MarshalAs(UnmanagedType.Struct)]
            ref object pVal);
    }
}
