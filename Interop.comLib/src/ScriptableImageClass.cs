/*
 * The image coclass, whose methods are extern InternalCall members that runtime COM interop routes
 * to the COM object by dispatch id. Every argument is passed by reference and marshaled as a
 * VARIANT, so callers box each value into an object local before the call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace comLib
{
	/// <summary>
	/// FCanCreate marks the class as creatable with new, and ClassInterfaceType.None means no class
	/// interface is generated, only IScriptableImage.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5E787946-99AC-45F4-B3CC-FFBA68C2F6A5")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ScriptableImageClass : IScriptableImage, ScriptableImage
	{
		/// <summary>
		/// The rectangle is given by origin and size; the type of the returned VARIANT is decided
		/// by the control.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getImageData([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pWidth, [In] [MarshalAs(UnmanagedType.Struct)] ref object pHeight);

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getThumbnailUrl();

		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object getPixel([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setPixel([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pValue);

		/// <summary>
		/// The degrees value travels as a VARIANT, so the control decides which numeric types it
		/// accepts.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void rotate([In] [MarshalAs(UnmanagedType.Struct)] ref object pDegrees);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void crop([In] [MarshalAs(UnmanagedType.Struct)] ref object pX, [In] [MarshalAs(UnmanagedType.Struct)] ref object pY, [In] [MarshalAs(UnmanagedType.Struct)] ref object pWidth, [In] [MarshalAs(UnmanagedType.Struct)] ref object pHeight);
	}
}
