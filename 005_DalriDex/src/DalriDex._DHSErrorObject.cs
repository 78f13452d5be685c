/*
 * Declares a dispatch-only COM interface. The runtime calls each member through IDispatch using
 * the DispId on that member, so those numbers must match the COM object, while member order does
 * not matter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComImport]
	[TypeLibType((TypeLibTypeFlags)4112)]
	[Guid("00A721F5-C85F-11D3-A1E9-00105A1CF0EF")]
	[InterfaceType((ComInterfaceType)2)]
	public interface _DHSErrorObject
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(6)]
		void Clear();

		/// <summary>
		/// Parent is a ulong, so the runtime passes it as a plain 64-bit number and converts
		/// nothing. ControlName is marshalled as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(7)]
		void AboutBoxCustom([MarshalAs(UnmanagedType.BStr), In] string ControlName, [In] ulong Parent);
	}
}
