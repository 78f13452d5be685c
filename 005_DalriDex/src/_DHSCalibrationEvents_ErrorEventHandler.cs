/*
 * Managed delegate with the same parameters as the calibration Error event, including the
 * by-reference ones, not exposed to COM.
 */
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
    public delegate void _DHSCalibrationEvents_ErrorEventHandler(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
}
