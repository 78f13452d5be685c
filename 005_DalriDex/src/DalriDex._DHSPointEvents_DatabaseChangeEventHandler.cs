/*
 * Delegate matching the point DatabaseChange callback. ProcessName arrives marshalled from a BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSPointEvents_DatabaseChangeEventHandler([MarshalAs(UnmanagedType.BStr), In] string ProcessName);
}
