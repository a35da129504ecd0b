/*
 * Declares the outgoing IDispatch event interface of a COM control, plus one delegate type for
 * each of its events with a matching signature. A COM source calls a sink through
 * IDispatch::Invoke by DispId, so the DispId on each method routes a call to it. Every parameter
 * crosses as a VARIANT passed by reference, which reaches .NET as a boxed object that a handler
 * may replace. The delegates are hidden from COM and only give .NET code typed handlers shaped
 * like the interface methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace comLib
{
	/// <summary>
	/// ComImport with this Guid binds the type to the existing COM interface with that IID; a
	/// different Guid would no longer match what the source fires.
	/// </summary>
	[ComImport]
	[Guid("078CF228-7C0E-48B3-8310-3B05645E1DEB")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IScriptableControlEvents
	{
		/// <summary>
		/// MarshalAs Struct maps object to VARIANT, and ref passes it by reference, so an
		/// assignment to the parameter can flow back to the caller.
		/// </summary>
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
		/// The DispIds jump from 10 to 100 here; a sink is matched on these exact numbers, so they
		/// must not be renumbered.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onError([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);

		/// <summary>
		/// Its signature is the same as onError's, so only the DispId, 101 against 100, tells the
		/// two calls apart.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void onErrorMessage([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegates out of COM; each copies its interface method's
	/// parameters, including ref and VARIANT marshaling, so a typed handler can stand in for that
	/// method.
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
