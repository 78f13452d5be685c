/*
 * Implements _DHSDatabaseEvents by forwarding each incoming Error and DatabaseChange call to its
 * matching public delegate field, and a null field makes that call a no-op. The internal
 * constructor leaves both delegates null and m_dwCookie at zero, so an instance does nothing until
 * a delegate is assigned.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHSDatabaseEvents_SinkHelper : _DHSDatabaseEvents
    {
        
        public _DHSDatabaseEvents_ErrorEventHandler m_ErrorDelegate;
        
        public _DHSDatabaseEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        
        public int m_dwCookie;
        
        public void Error(short a, ref string b, int c, string d, string e, int f, ref bool g)
        {
            if ((this.m_ErrorDelegate != null))
            {
                // Changes the handler makes to b or g flow back to the caller through the ref
                // parameters.
                this.m_ErrorDelegate(a, ref b, c, d, e, f, ref g);
                return;
            }
        }
        
        public void DatabaseChange(string a)
        {
            if ((this.m_DatabaseChangeDelegate != null))
            {
                this.m_DatabaseChangeDelegate(a);
                return;
            }
        }
        
        internal _DHSDatabaseEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
            this.m_DatabaseChangeDelegate = null;
        }
    }
}
