/*
 * Managed delegate with the same parameters as the arc Error event, including both by-reference
 * arguments. It is hidden from COM.
 */
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSArcEvents_ErrorEventHandler(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
}
