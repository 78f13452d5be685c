/*
 * Delegate matching the line Error callback. Description and CancelDisplay are by reference, so a
 * handler's changes return to the caller.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSLineEvents_ErrorEventHandler([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In][Out] ref bool CancelDisplay);
}
