/*
 * Connects managed handlers for a COM object's Error event to that object's connection point. The
 * first add looks up the connection point through the container given to the constructor. Each
 * handler then gets its own sink helper and Advise cookie. When the last helper is removed, the
 * connection point is released, so a later add looks it up again. Every add and remove locks on
 * the instance.
 */
namespace DalriDex
{
    internal sealed partial class _DHSCalibrationColorEvents_EventProvider : _DHSCalibrationColorEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per advised handler. It is null until the first add and becomes
        /// null again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            System.Guid _uuid = new System.Guid(new byte[] { 0x48, 0x00, 0xd2, 0x71, 0x1b, 0x25, 0xd4, 0x11, 0xa8, 0x47, 0x00, 0x10, 0x5a, 0x1c, 0xf0, 0xef });

            // The GUID names the outgoing event interface whose connection point is requested from
            // the container.
            m_ConnectionPointContainer.FindConnectionPoint(ref _uuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Error(_DHSCalibrationColorEvents_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DHSCalibrationColorEvents_SinkHelper helper = new _DHSCalibrationColorEvents_SinkHelper();
                int cookie = 0;

                // Advise runs before the helper joins the list, so if it throws, nothing is
                // stored.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_Error(_DHSCalibrationColorEvents_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n, cnt;
                    cnt = m_aEventSinkHelpers.Count;
                    for (n = 0; n < cnt; n++)
                    {
                        _DHSCalibrationColorEvents_SinkHelper helper = (_DHSCalibrationColorEvents_SinkHelper)m_aEventSinkHelpers[n];
                        // Only the first matching helper is removed, so a handler added twice
                        // stays advised once. A handler that was never added changes nothing.
                        if ((helper.m_ErrorDelegate != null) && (helper.m_ErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt was read before RemoveAt, so 1 means the list is now empty. For
                            // example, with a single helper cnt = 1, and the connection point is
                            // released.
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

        public _DHSCalibrationColorEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
