/*
 * Declares the dispatch-only COM interface through which managed code drives an arc object hosted
 * by a COM control. It covers loading, saving, resetting, copying format from another object and
 * geometric queries. Each call goes through IDispatch by its DispId, so the ids, not the
 * declaration order, must match the control's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("476C6AF4-D8B1-44A6-920C-1F3BA758B82C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSArc
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		object GetDispatchPointer(bool AddReference);
		
		/// <summary>
		/// FileName is marshaled as a VARIANT and marked optional, so a C# caller may leave it out.
		/// </summary>
		[DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Load([Optional, In, MarshalAs(UnmanagedType.Struct)] object FileName);
		
		[DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Save([Optional, In, MarshalAs(UnmanagedType.Struct)] object FileName);
		
		[DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Reset();
		
		/// <summary>
		/// The handle here and the value GetObjectPointer returns are plain 64-bit integers, so no
		/// reference counting or object marshaling applies to them.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Create(ulong Handle);
		
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(21)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        ulong GetObjectPointer();
		
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AboutBox();
		
		[DispId(25)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CopyFormatFrom([MarshalAs(UnmanagedType.IDispatch)] object SourceObject);

		/// <summary>
		/// Intersected is passed by reference, so the control's value for it is written back into
		/// the caller's variable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		object NearestPoint([MarshalAs(UnmanagedType.IDispatch)] object SourceEntity, bool ExtrapolateThis, bool ExtrapolateEntity, ref bool Intersected);
		
		[DispId(27)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool AngleWithinRange(float Angle);
	}
}
