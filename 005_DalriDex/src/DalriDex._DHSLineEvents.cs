/*
 * Declares the dispatch interface for the line object's Error and DatabaseChange callbacks,
 * matched by DispId. The paired delegate types carry the same parameter lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("0E33647D-2E02-4E8B-9832-150EAC83A28A")]
	[InterfaceType((ComInterfaceType)2)]
	[TypeLibType((TypeLibTypeFlags)4096)]
	[ComImport]
	public interface _DHSLineEvents
	{
		/// <summary>
		/// Scode here is a plain int with no HRESULT marshalling, unlike the image events. DispId
		/// -608 is the standard error-event id.
		/// </summary>
		[DispId(-608)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Error([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In][Out] ref bool CancelDisplay);

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void DatabaseChange([MarshalAs(UnmanagedType.BStr), In] string ProcessName);
	}
}
