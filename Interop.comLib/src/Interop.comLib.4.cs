using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace comLib
{
	/// <summary>
	/// Runtime-callable wrapper for the scriptable image COM class; FCanCreate lets "new" activate
	/// it by this CLSID. With ClassInterfaceType.None all calls go through IScriptableImage, so the
	/// DispIds here must match that interface.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5E787946-99AC-45F4-B3CC-FFBA68C2F6A5")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ScriptableImageClass : IScriptableImage, ScriptableImage
	{
		/// <summary>
		/// Every argument is passed by ref as a VARIANT, so callers must box values into object
		/// locals before the call. The region is given as X, Y, Width, Height.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getImageData([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pWidth, [In] [MarshalAs(UnmanagedType.Struct)] ref object pHeight);

		/// <summary>
		/// The result comes back as a VARIANT typed object, so callers must cast it to the expected
		/// type.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getThumbnailUrl();

		/// <summary>
		/// The pixel value comes back as a VARIANT. Its type depends on the control and is not
		/// fixed by this signature.
		/// </summary>
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getPixel([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY);

		/// <summary>
		/// The value passed in is marshalled as a VARIANT.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setPixel([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pValue);

		/// <summary>
		/// The angle is passed as a VARIANT.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void rotate([In] [MarshalAs(UnmanagedType.Struct)] ref object pDegrees);

		/// <summary>
		/// The region arguments are in the same order as getImageData: X, Y, Width, Height.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void crop([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pWidth, [In] [MarshalAs(UnmanagedType.Struct)] ref object pHeight);
	}

	/// <summary>
	/// This is the dispatch-only outgoing event interface. The control raises events by DispId, so
	/// each DispId must match the control's type library, not the order of the methods here.
	/// </summary>
	[ComImport]
	[Guid("078CF228-7C0E-48B3-8310-3B05645E1DEB")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IScriptableControlEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onScanComplete([MarshalAs(UnmanagedType.Struct)] ref object pNumberOfPages);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onUploadComplete([MarshalAs(UnmanagedType.Struct)] ref object pUploadId, [MarshalAs(UnmanagedType.Struct)] ref object pResultCode);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onSaveComplete([MarshalAs(UnmanagedType.Struct)] ref object pSaveId, [MarshalAs(UnmanagedType.Struct)] ref object pResultCode);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onSelectedImageChanged([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onImageCountChanged();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onImageAcquired([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onDeviceEvent([MarshalAs(UnmanagedType.Struct)] ref object pEvent);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onZoomChanged();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onToolStateChanged([MarshalAs(UnmanagedType.Struct)] ref object pToolId, [MarshalAs(UnmanagedType.Struct)] ref object pState);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onImagePropertiesChanged([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

		/// <summary>
		/// Error events use DispIds 100 and 101, apart from the state events numbered 1 to 10.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onError([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);

		/// <summary>
		/// This event carries a single argument named pErrorCode, just like onError.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onErrorMessage([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);
	}

	/// <summary>
	/// Each delegate matches one event method's parameters exactly, including the by-ref VARIANT
	/// arguments, so handlers can be wired to the source interface. ComVisible(false) keeps the
	/// delegates out of COM exposure.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onScanCompleteEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pNumberOfPages);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onUploadCompleteEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pUploadId, [MarshalAs(UnmanagedType.Struct)] ref object pResultCode);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onSaveCompleteEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pSaveId, [MarshalAs(UnmanagedType.Struct)] ref object pResultCode);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onSelectedImageChangedEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onImageCountChangedEventHandler();

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onImageAcquiredEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onDeviceEventEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pEvent);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onZoomChangedEventHandler();

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onToolStateChangedEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pToolId, [MarshalAs(UnmanagedType.Struct)] ref object pState);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onImagePropertiesChangedEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pIndex);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onErrorEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);

	[ComVisible(false)]
	public delegate void _IScriptableControlEvents_onErrorMessageEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);
}
