/*
 * Delegate matching the Error callback. Description and CancelDisplay are by reference, so a
 * handler can rewrite the message or set CancelDisplay.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSImageEvents_ErrorEventHandler([In] short Number, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Description, [MarshalAs(UnmanagedType.Error), In] int Scode, [MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string HelpFile, [In] int HelpContext, [In][Out] ref bool CancelDisplay);
}
