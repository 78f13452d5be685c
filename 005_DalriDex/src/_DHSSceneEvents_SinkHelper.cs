/*
 * Implements _DHSSceneEvents by passing Error and DatabaseChange calls on to whichever delegates
 * are stored in its public fields; events arrive with no effect until a field is set.
 */
namespace DalriDex
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHSSceneEvents_SinkHelper : _DHSSceneEvents
    {
        /// <summary>
        /// Assigning null to either field detaches its handler; later calls for that event return
        /// without action.
        /// </summary>
        public _DHSSceneEvents_ErrorEventHandler m_ErrorDelegate;
        public _DHSSceneEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Example: a handler that sets ErrorDescription to "x" makes the caller see "x" after
        /// Error returns.
        /// </summary>
        public void Error(short ErrorNumber, ref string ErrorDescription, int SCode, string Source, string HelpFile, int HelpContext, ref bool CancelDisplay)
        {
            if (this.m_ErrorDelegate != null)
            {
                this.m_ErrorDelegate(ErrorNumber, ref ErrorDescription, SCode, Source, HelpFile, HelpContext, ref CancelDisplay);
            }
        }

        public void DatabaseChange(string Tablename)
        {
            if (this.m_DatabaseChangeDelegate != null)
            {
                this.m_DatabaseChangeDelegate(Tablename);
            }
        }

        internal _DHSSceneEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
            this.m_DatabaseChangeDelegate = null;
        }
    }
}
