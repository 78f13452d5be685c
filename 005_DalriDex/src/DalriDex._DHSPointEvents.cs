/*
 * Declares the dispatch interface for the point object's Error and DatabaseChange callbacks,
 * matched by DispId. The paired delegate types carry the same parameter lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[TypeLibType((TypeLibTypeFlags)4096)]
	[InterfaceType((ComInterfaceType)2)]
	[Guid("33F93616-2364-4527-A4DE-CCFADE09969D")]
	[ComImport]
	public interface _DHSPointEvents
	{
		/// <summary>
		/// DispId -608 is the standard error-event id. Description and CancelDisplay are in/out,
		/// and Scode is a plain int.
		/// </summary>
		[DispId(-608)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Error([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In][Out] ref bool CancelDisplay);

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void DatabaseChange([MarshalAs(UnmanagedType.BStr), In] string ProcessName);
	}
}
