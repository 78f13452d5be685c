/*
 * Declares the dispatch event interface of the arc control: an Error event under a reserved
 * negative DispId, and a DatabaseChange notification carrying a process name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("476C6AF5-D8B1-44A6-920C-1F3BA758B82C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSArcEvents
	{
		/// <summary>
		/// Description and CancelDisplay are passed by reference, so whatever a handler writes to
		/// them goes back to the control.
		/// </summary>
		[DispId(-608)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Error(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DatabaseChange([MarshalAs(UnmanagedType.BStr)] string ProcessName);
	}
}
