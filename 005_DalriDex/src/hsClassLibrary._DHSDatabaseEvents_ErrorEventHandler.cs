/*
 * Delegate carrying the standard error-event arguments. Description and CancelDisplay are in/out,
 * so a handler can change both for the caller.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSDatabaseEvents_ErrorEventHandler([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In, Out] ref bool CancelDisplay);
}
