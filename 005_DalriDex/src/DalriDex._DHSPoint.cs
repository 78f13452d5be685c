/*
 * Declares the dispatch-only COM interface of a point object, reached through IDispatch by DispId.
 * It has the same load, save, reset, create, object-pointer and AboutBox members as the line
 * interface, under different DispIds. It adds Angle and Distance, each measured against another
 * point passed as an IDispatch object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("33F93615-2364-4527-A4DE-CCFADE09969D")]
	[TypeLibType((TypeLibTypeFlags)4112)]
	[InterfaceType((ComInterfaceType)2)]
	[ComImport]
	public interface _DHSPoint
	{
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatchPointer([In] bool AddReference);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool Load([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool Save([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Reset();

		/// <summary>
		/// TypeLibFuncFlags 64 hides this member in the type library. Handle is passed as a plain
		/// ulong number.
		/// </summary>
		[TypeLibFunc((TypeLibFuncFlags)64)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(15)]
		bool Create([In] ulong Handle);

		[DispId(16)]
		[TypeLibFunc((TypeLibFuncFlags)64)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		ulong GetObjectPointer();

		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void AboutBox();

		/// <summary>
		/// SourcePoint may be any IDispatch object. The float result comes back directly as the
		/// return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(21)]
		float Angle([MarshalAs(UnmanagedType.IDispatch), In] object SourcePoint);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(22)]
		float Distance([MarshalAs(UnmanagedType.IDispatch), In] object SourcePoint);

		/// <summary>
		/// SourceObject is typed only as IDispatch, so the managed signature does not restrict
		/// which kind of object is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(24)]
		void CopyFormatFrom([MarshalAs(UnmanagedType.IDispatch), In] object SourceObject);
	}
}
