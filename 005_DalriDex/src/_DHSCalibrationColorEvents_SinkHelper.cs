/*
 * Implements _DHSCalibrationColorEvents, which here carries only Error, by passing each call to
 * m_ErrorDelegate when one is set.
 */
namespace DalriDex
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so callers reach the
    /// object only through _DHSCalibrationColorEvents; FHidden hides the type in type-library
    /// browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DHSCalibrationColorEvents_SinkHelper : _DHSCalibrationColorEvents
    {
        public _DHSCalibrationColorEvents_ErrorEventHandler m_ErrorDelegate;
        public int m_dwCookie;

        public void Error(short ErrorNumber, ref string ErrorDescription, int SCode, string Source, string HelpFile, int HelpContext, ref bool CancelDisplay)
        {
            if (this.m_ErrorDelegate != null)
            {
                this.m_ErrorDelegate(ErrorNumber, ref ErrorDescription, SCode, Source, HelpFile, HelpContext, ref CancelDisplay);
            }
        }

        internal _DHSCalibrationColorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
        }
    }
}
