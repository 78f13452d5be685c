/*
 * Delegate matching the DatabaseChange callback. ProcessName arrives marshalled from a BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSImageEvents_DatabaseChangeEventHandler([In][MarshalAs(UnmanagedType.BStr)] string ProcessName);
}
