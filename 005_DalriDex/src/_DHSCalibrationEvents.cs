/*
 * Declares the event interface of the calibration control, holding only an Error event under a
 * reserved negative DispId. Its by-reference Description and CancelDisplay carry a handler's
 * changes back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("71D20048-251B-11D4-A247-00105A1CF0EF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
    public interface _DHSCalibrationEvents
	{
		[DispId(-608)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Error(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
	}
}
