/*
 * Implements _DHSErrorObjectEvents with no handler methods or delegate fields. An instance carries
 * only the integer m_dwCookie, which the internal constructor sets to zero.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHSErrorObjectEvents_SinkHelper : _DHSErrorObjectEvents
    {
        
        public int m_dwCookie;
        
        internal _DHSErrorObjectEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
