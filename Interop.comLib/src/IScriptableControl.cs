/*
 * Declares the managed view of a COM dual interface so .NET code can call an unmanaged scripting
 * control directly. Every argument and every return value travels as a VARIANT, so callers pass
 * and receive plain object values and must cast results themselves. Settings appear as get_ and
 * set_ method pairs that share one DISPID, while read-only values appear as getter-only properties
 * at the end. Early-bound calls go through the vtable in declaration order and late-bound calls go
 * through IDispatch by DISPID, so both the member order and each DISPID must match the control's
 * type library.
 */
namespace comLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with the Guid below means the runtime generates no COM type of its own. Casting a
    /// COM object to this interface issues a QueryInterface for that IID and throws
    /// InvalidCastException if the object doesn't expose it.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("A129934E-EB94-402F-9389-7E8E0324D77D")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface IScriptableControl {
        
        /// <summary>
        /// PreserveSig isn't set, so even parameterless members return an HRESULT natively, and a
        /// failing HRESULT surfaces as a COMException or a mapped .NET exception instead of a
        /// return value.
        /// </summary>
        [DispIdAttribute(1)]
        void scan();
        
        [DispIdAttribute(2)]
        void rescan();
        
        /// <summary>
        /// Each ref object marked In is passed as a pointer to a VARIANT built from the managed
        /// value, but nothing is copied back, so the caller's variables are unchanged afterwards.
        /// C# still requires assignable variables here, so literals must first be stored in locals.
        /// The result VARIANT becomes an object: a BSTR arrives as string and VT_EMPTY as null.
        /// </summary>
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object upload(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pPages, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pFilename, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pFormat, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pUrl, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pUploadId);
        
        /// <summary>
        /// Arguments are positional in the vtable call, and all three are object. Swapping pFormat
        /// and pPath still compiles but sends each value to the other slot.
        /// </summary>
        [DispIdAttribute(4)]
        void saveToFile(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pPages, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pFormat, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pPath);
        
        [DispIdAttribute(5)]
        void getDevices();
        
        /// <summary>
        /// The VARIANT type follows the boxed managed value: a boxed int goes as VT_I4 and a double
        /// as VT_R8, so the control receives whichever numeric type the caller boxed.
        /// </summary>
        [DispIdAttribute(6)]
        void panX(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(7)]
        void panY(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        /// <summary>
        /// Both offsets travel as separate VARIANTs in the order shown, X first and then Y.
        /// </summary>
        [DispIdAttribute(8)]
        void pan(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pValX, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pValY);
        
        [DispIdAttribute(9)]
        void rotate(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(10)]
        void crop();
        
        [DispIdAttribute(11)]
        void selectImage(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(12)]
        void selectNextImage();
        
        [DispIdAttribute(13)]
        void selectPreviousImage();
        
        /// <summary>
        /// The returned VARIANT is unboxed only as far as object, so a VT_I4 result comes back as a
        /// boxed int that still needs an explicit cast.
        /// </summary>
        [DispIdAttribute(16)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getCap(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pCap);
        
        [DispIdAttribute(18)]
        void clear();
        
        /// <summary>
        /// A null managed argument is sent as a VARIANT of type VT_EMPTY, not as a null pointer, so
        /// the control receives an empty VARIANT for any value the caller leaves as null.
        /// </summary>
        [DispIdAttribute(19)]
        void setFilter(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pFormat, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pPixelType, 
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pFilter);
        
        /// <summary>
        /// A managed bool is sent as VT_BOOL, so true arrives as VARIANT_TRUE.
        /// </summary>
        [DispIdAttribute(21)]
        void resume(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pProceed);
        
        [DispIdAttribute(23)]
        void initializeDevice();
        
        [DispIdAttribute(24)]
        void focus();
        
        [DispIdAttribute(25)]
        void deleteImage(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pIndex);
        
        [DispIdAttribute(26)]
        void shiftImage(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pIndex);
        
        /// <summary>
        /// pDeviceInfo is in-only, so any data comes back through the returned VARIANT and never
        /// through the argument.
        /// </summary>
        [DispIdAttribute(27)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getDeviceInfo(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pDeviceInfo);
        
        /// <summary>
        /// If the control returns a SAFEARRAY, the marshaler converts it to a managed array, for
        /// example object[] for an array of VARIANTs.
        /// </summary>
        [DispIdAttribute(28)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getDeviceResolutions();
        
        [DispIdAttribute(29)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getThumbnailUrl(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pIndex);
        
        [DispIdAttribute(30)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object uploadSimple(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pUrl);
        
        /// <summary>
        /// No C# property wraps this pair, so it is called as a method. The getter and the setter
        /// below share DISPID 52, as the get and put halves of one dispatch property do.
        /// </summary>
        [DispIdAttribute(52)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_pixelType();
        
        /// <summary>
        /// The new value is passed by reference but only inward. To see the value the control
        /// reports afterwards, call get_pixelType.
        /// </summary>
        [DispIdAttribute(52)]
        void set_pixelType(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(53)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_resolution();
        
        [DispIdAttribute(53)]
        void set_resolution(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(54)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_zoomTool();
        
        [DispIdAttribute(54)]
        void set_zoomTool(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(55)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_zoom();
        
        [DispIdAttribute(55)]
        void set_zoom(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(56)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_panTool();
        
        [DispIdAttribute(56)]
        void set_panTool(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_driverModel();
        
        [DispIdAttribute(57)]
        void set_driverModel(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(58)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_showDeviceUI();
        
        [DispIdAttribute(58)]
        void set_showDeviceUI(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(59)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_selectedImageIndex();
        
        [DispIdAttribute(59)]
        void set_selectedImageIndex(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        /// <summary>
        /// Each getter in this block is followed directly by its setter with the same DISPID. A new
        /// pair has to keep both halves adjacent in vtable order and give them one DISPID.
        /// </summary>
        [DispIdAttribute(61)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_device();
        
        [DispIdAttribute(61)]
        void set_device(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(62)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_deviceIndex();
        
        [DispIdAttribute(62)]
        void set_deviceIndex(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(63)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_cropTool();
        
        [DispIdAttribute(63)]
        void set_cropTool(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(64)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_paperSource();
        
        [DispIdAttribute(64)]
        void set_paperSource(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(65)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_imageQuality();
        
        [DispIdAttribute(65)]
        void set_imageQuality(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(66)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_contrast();
        
        [DispIdAttribute(66)]
        void set_contrast(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(68)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_autoPosition();
        
        [DispIdAttribute(68)]
        void set_autoPosition(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(69)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_autoCompress();
        
        [DispIdAttribute(69)]
        void set_autoCompress(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        /// <summary>
        /// Only the boxed value's VARIANT type reaches the control. Passing a string where a number
        /// is expected compiles, and any error appears only at call time as an exception.
        /// </summary>
        [DispIdAttribute(70)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_autoCompressionLevel();
        
        [DispIdAttribute(70)]
        void set_autoCompressionLevel(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(71)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_autoCompressInBackground();
        
        [DispIdAttribute(71)]
        void set_autoCompressInBackground(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(72)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_autoPause();
        
        [DispIdAttribute(72)]
        void set_autoPause(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(81)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_pageWidth();
        
        [DispIdAttribute(81)]
        void set_pageWidth(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(82)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_pageHeight();
        
        [DispIdAttribute(82)]
        void set_pageHeight(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        /// <summary>
        /// Like every setter here, the argument must be a variable because of ref, even though the
        /// value only flows into the control.
        /// </summary>
        [DispIdAttribute(83)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_uploadRetryCount();
        
        [DispIdAttribute(83)]
        void set_uploadRetryCount(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        [DispIdAttribute(85)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_thumbnailSize();
        
        [DispIdAttribute(85)]
        void set_thumbnailSize(
                    [InAttribute()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object pVal);
        
        /// <summary>
        /// The read-only values are C# properties with only a get accessor. Each getter occupies a
        /// vtable slot after all the methods above, so moving these properties shifts every slot
        /// that follows.
        /// </summary>
        [DispIdAttribute(50)]
        object devices {
            // MarshalAs on the get accessor applies to its return value, so the VARIANT becomes an
            // object just as it does for the methods above.
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(67)]
        object version {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// A VT_BOOL result arrives as a boxed bool, so it must be cast or pattern-matched before
        /// use in a condition.
        /// </summary>
        [DispIdAttribute(73)]
        object isPlatformSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(74)]
        object isFlatbedSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(75)]
        object isFeederSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(76)]
        object isDuplexSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(77)]
        object selectedIndex {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// If the control returns an IDispatch pointer here, it arrives as a runtime-callable
        /// wrapper object, which can be used late-bound through dynamic or cast to a known COM
        /// interface.
        /// </summary>
        [DispIdAttribute(78)]
        object images {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// A count comes back boxed in whatever integer VARIANT type the control chooses.
        /// Convert.ToInt32 handles any of them, while a direct int cast of a boxed short throws
        /// InvalidCastException.
        /// </summary>
        [DispIdAttribute(79)]
        object deviceCount {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispIdAttribute(80)]
        object imageCount {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Each read of this property makes a fresh COM call, so it can raise a COMException
        /// whenever the control reports a failure.
        /// </summary>
        [DispIdAttribute(84)]
        object fitZoom {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }
}
