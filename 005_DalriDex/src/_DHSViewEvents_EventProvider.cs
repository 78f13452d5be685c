/*
 * Hooks managed handlers to a COM object's Error and DatabaseChange events via its connection
 * point. The first add has Init request the connection point from the container supplied to the
 * constructor. From then on, each handler is wrapped in a new sink helper and advised on that
 * single connection point, with the cookie saved for Unadvise. Both events use the same helper
 * list. Removing the last helper of any kind releases the connection point and nulls the fields,
 * so a later add repeats the lookup. A lock on the instance serializes every change.
 */
namespace DalriDex
{
    internal sealed partial class _DHSViewEvents_EventProvider : _DHSViewEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Lists one sink helper per advised handler, Error and DatabaseChange alike; it is null
        /// when there are no subscriptions.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null here makes the add methods run Init before advising.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // The GUID selects the outgoing event interface, and FindConnectionPoint returns the
            // connection point that fires it.
            System.Guid _uuid = new System.Guid(new byte[] { 0x10, 0x58, 0xdd, 0x9c, 0x6b, 0x14, 0xd3, 0x11, 0xa0, 0xd4, 0x00, 0x50, 0x04, 0x6e, 0xf4, 0x97 });

            m_ConnectionPointContainer.FindConnectionPoint(ref _uuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            // A new empty list is paired with each newly found connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Error(_DHSViewEvents_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DHSViewEvents_SinkHelper helper = new _DHSViewEvents_SinkHelper();
                int cookie = 0;

                // The cookie from Advise is stored on the helper so remove_Error can pass it to
                // Unadvise; if Advise throws, the helper is never listed.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_Error(_DHSViewEvents_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n, cnt;
                    cnt = m_aEventSinkHelpers.Count;
                    for (n = 0; n < cnt; n++)
                    {
                        _DHSViewEvents_SinkHelper helper = (_DHSViewEvents_SinkHelper)m_aEventSinkHelpers[n];
                        // The null test skips DatabaseChange helpers that share the list with
                        // Error helpers.
                        if ((helper.m_ErrorDelegate != null) && (helper.m_ErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because cnt is read before RemoveAt and spans both events, only
                            // removing the sole remaining helper (cnt = 1) releases the connection
                            // point; with two helpers of any kind, it stays open.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This matches add_Error step for step, except that the handler goes into the
        /// DatabaseChange delegate field.
        /// </summary>
        public void add_DatabaseChange(_DHSViewEvents_DatabaseChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DHSViewEvents_SinkHelper helper = new _DHSViewEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DatabaseChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_DatabaseChange(_DHSViewEvents_DatabaseChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n, cnt;
                    cnt = m_aEventSinkHelpers.Count;
                    for (n = 0; n < cnt; n++)
                    {
                        _DHSViewEvents_SinkHelper helper = (_DHSViewEvents_SinkHelper)m_aEventSinkHelpers[n];
                        // Equals compares delegate target and method, so an equal delegate matches
                        // even if it is a different instance, and only the first match is
                        // unadvised.
                        if ((helper.m_DatabaseChangeDelegate != null) && (helper.m_DatabaseChangeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public _DHSViewEvents_EventProvider(object pContainer)
        {
            // The cast rejects an object that is not a connection point container at construction;
            // no lookup happens until the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // Invokes the class's Finalize cleanup directly, then suppresses finalization so it
            // does not run twice.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
