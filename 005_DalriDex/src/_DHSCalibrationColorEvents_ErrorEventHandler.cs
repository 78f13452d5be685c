/*
 * Managed delegate mirroring the color calibration Error event, including its by-reference
 * arguments, and hidden from COM.
 */
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComVisible(false)]
    public delegate void _DHSCalibrationColorEvents_ErrorEventHandler(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
}
