/*
 * Receives Error calls on _DHSCalibrationEvents and forwards each one to the single public
 * delegate m_ErrorDelegate. It also holds the integer m_dwCookie, which the internal constructor
 * sets to zero.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHSCalibrationEvents_SinkHelper : _DHSCalibrationEvents
    {
        
        public _DHSCalibrationEvents_ErrorEventHandler m_ErrorDelegate;
        
        public int m_dwCookie;
        
        public void Error(short a, ref string b, int c, string d, string e, int f, ref bool g)
        {
            // With no delegate assigned, the call is ignored and b and g reach the caller
            // unchanged.
            if ((this.m_ErrorDelegate != null))
            {
                this.m_ErrorDelegate(a, ref b, c, d, e, f, ref g);
                return;
            }
        }
        
        internal _DHSCalibrationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
        }
    }
}
