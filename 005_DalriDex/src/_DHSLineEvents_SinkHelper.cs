/*
 * Forwards Error and DatabaseChange calls arriving on _DHSLineEvents to m_ErrorDelegate and
 * m_DatabaseChangeDelegate, one delegate per event, and keeps m_dwCookie beside them. Because the
 * constructor is internal, only code in this assembly can create an instance. A new instance
 * starts with both delegates null and a zero cookie, and each event is dropped until its delegate
 * is assigned.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHSLineEvents_SinkHelper : _DHSLineEvents
    {
        
        public _DHSLineEvents_ErrorEventHandler m_ErrorDelegate;
        
        public _DHSLineEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        
        public int m_dwCookie;
        
        public void Error(short a, ref string b, int c, string d, string e, int f, ref bool g)
        {
            if ((this.m_ErrorDelegate != null))
            {
                this.m_ErrorDelegate(a, ref b, c, d, e, f, ref g);
                return;
            }
        }
        
        public void DatabaseChange(string a)
        {
            // The string is passed straight to the delegate with no check on its value, null
            // included.
            if ((this.m_DatabaseChangeDelegate != null))
            {
                this.m_DatabaseChangeDelegate(a);
                return;
            }
        }
        
        internal _DHSLineEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
            this.m_DatabaseChangeDelegate = null;
        }
    }
}
