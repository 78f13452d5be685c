/*
 * Managed delegate shaped like the DatabaseChange event, hidden from COM.
 */
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
	public delegate void _DHSArcEvents_DatabaseChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);
}
