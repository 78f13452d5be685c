/*
 * Declares the dispatch-only COM interface of a line object, called through IDispatch by the
 * DispId on each member. It loads and saves, resets, creates from a handle and copies format from
 * another object. It also answers geometric queries: Perpendicular and NearestPoint return their
 * results as IDispatch objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComImport]
	[TypeLibType((TypeLibTypeFlags)4112)]
	[InterfaceType((ComInterfaceType)2)]
	[Guid("0E33647C-2E02-4E8B-9832-150EAC83A28A")]
	public interface _DHSLine
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatchPointer([In] bool AddReference);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(16)]
		bool Load([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool Save([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Reset();

		/// <summary>
		/// Create and GetObjectPointer are hidden in the type library by TypeLibFuncFlags 64. They
		/// pass the handle and address as plain ulong numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(19)]
		[TypeLibFunc((TypeLibFuncFlags)64)]
		bool Create([In] ulong Handle);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[TypeLibFunc((TypeLibFuncFlags)64)]
		ulong GetObjectPointer();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// SourcePoint is typed as HSPoint and marshalled as an interface pointer. The other
		/// members of this interface take their object parameters as IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(23)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Perpendicular([MarshalAs(UnmanagedType.Interface), In] HSPoint SourcePoint);

		/// <summary>
		/// Intersected is passed by reference, so the COM object can report through it alongside
		/// the returned object. The two Extrapolate flags travel in one direction only.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object NearestPoint([MarshalAs(UnmanagedType.IDispatch), In] object SourceEntity, [In] bool ExtrapolateThis, [In] bool ExtrapolateEntity, ref bool Intersected);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void CopyFormatFrom([MarshalAs(UnmanagedType.IDispatch), In] object SourceObject);
	}
}
