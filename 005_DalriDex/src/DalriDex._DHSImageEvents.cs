/*
 * Declares a dispatch interface whose two callbacks, DatabaseChange and Error, are matched to
 * their targets by DispId. The paired delegate types below carry the same parameter lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("9CDD5808-146B-11D3-A0D4-0050046EF497")]
	[ComImport]
	[InterfaceType((ComInterfaceType)2)]
	[TypeLibType((TypeLibTypeFlags)4096)]
	public interface _DHSImageEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void DatabaseChange([MarshalAs(UnmanagedType.BStr), In] string ProcessName);

		/// <summary>
		/// DispId -608 is the standard DISPID_ERROREVENT. Description and CancelDisplay are in/out,
		/// so changes a receiver makes flow back to the COM caller. Scode is marshalled as an
		/// HRESULT.
		/// </summary>
		[DispId(-608)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Error([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [MarshalAs(UnmanagedType.Error), In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In][Out] ref bool CancelDisplay);
	}
}
