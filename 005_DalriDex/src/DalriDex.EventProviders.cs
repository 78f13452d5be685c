/*
 * Completes the ten event providers. Each explicit event sends a subscription to the provider's
 * add_ or remove_ method. Each Finalize holds the provider's lock and passes its connection point,
 * its sink list and a cookie selector to one shared Release helper. Release unadvises each listed
 * sink, releases the connection point and nulls both fields through ref, so a repeat call returns
 * at the null check. CS0465 is suppressed because declaring a method named Finalize would
 * otherwise raise that warning.
 */
namespace DalriDex
{
    // Second parts of the ten event providers: the explicit events of each _Event interface,
    // forwarding to the add_/remove_ methods of the first part, and the Finalize that Dispose calls.
    // A destructor cannot be called as this.Finalize(), so Finalize is a plain method here.
#pragma warning disable CS0465

    /// <summary>
    /// What every provider's Finalize does, under the provider's lock as add and remove: unadvise
    /// every sink still listed and release the connection point, leaving the provider unconnected.
    /// </summary>
    internal static class EventProviderConnection
    {
        /// <summary>
        /// The helper is generic over the sink helper type so that every provider can share it. The
        /// cookie function reads the value each sink was advised with, which Unadvise needs. Both
        /// fields are passed by ref, so the clearing below writes the provider's own fields.
        /// </summary>
        internal static void Release<TSinkHelper>(ref System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint,
            ref System.Collections.ArrayList sinkHelpers, System.Func<TSinkHelper, int> cookie)
        {
            // When nothing is connected, the sink list is left as it is and nothing is released.
            if (connectionPoint == null) return;
            // Each entry is cast to TSinkHelper, so the list must hold only that type and must not
            // be null while a connection point is set.
            foreach (TSinkHelper sinkHelper in sinkHelpers)
            {
                // If Unadvise throws, the loop stops and the connection point is neither released
                // nor cleared.
                connectionPoint.Unadvise(cookie(sinkHelper));
            }
            // The wrapper's reference is released only after every sink has been unadvised,
            // because Unadvise needs the live connection point.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
            connectionPoint = null;
            // With both fields cleared, a later Finalize returns at the null check above.
            sinkHelpers = null;
        }
    }

    internal sealed partial class _DHSArcEvents_EventProvider
    {
        event _DHSArcEvents_ErrorEventHandler _DHSArcEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSArcEvents_DatabaseChangeEventHandler _DHSArcEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        /// <summary>
        /// This method is non-virtual, so it does not override Object.Finalize; it runs only when
        /// it is called.
        /// </summary>
        public void Finalize()
        {
            // This is the same monitor that add and remove take, so no sink can be added or
            // removed between the unadvise loop and the clearing of the list.
            lock (this)
            {
                // The type argument must be this provider's sink helper type, the type its list
                // holds.
                EventProviderConnection.Release<_DHSArcEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSCalibrationEvents_EventProvider
    {
        /// <summary>
        /// Only Error is routed here, matching the one event its interface declares.
        /// </summary>
        event _DHSCalibrationEvents_ErrorEventHandler _DHSCalibrationEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }

        public void Finalize()
        {
            lock (this)
            {
                // The teardown is the same as the Arc provider's; only the sink helper type
                // differs.
                EventProviderConnection.Release<_DHSCalibrationEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSCalibrationColorEvents_EventProvider
    {
        event _DHSCalibrationColorEvents_ErrorEventHandler _DHSCalibrationColorEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }

        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSCalibrationColorEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSDatabaseEvents_EventProvider
    {
        event _DHSDatabaseEvents_ErrorEventHandler _DHSDatabaseEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        /// <summary>
        /// DatabaseChange subscriptions on the database component go to add_DatabaseChange and
        /// remove_DatabaseChange.
        /// </summary>
        event _DHSDatabaseEvents_DatabaseChangeEventHandler _DHSDatabaseEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSDatabaseEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSErrorObjectEvents_EventProvider
    {
        /// <summary>
        /// With no events to route, this provider adds only Finalize, which still unadvises any
        /// listed sinks and releases its connection point.
        /// </summary>
        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSErrorObjectEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSImageEvents_EventProvider
    {
        event _DHSImageEvents_ErrorEventHandler _DHSImageEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSImageEvents_DatabaseChangeEventHandler _DHSImageEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                // As with every Finalize here, a second call returns at once because Release finds
                // the connection point null.
                EventProviderConnection.Release<_DHSImageEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSLineEvents_EventProvider
    {
        event _DHSLineEvents_ErrorEventHandler _DHSLineEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSLineEvents_DatabaseChangeEventHandler _DHSLineEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSLineEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSPointEvents_EventProvider
    {
        event _DHSPointEvents_ErrorEventHandler _DHSPointEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSPointEvents_DatabaseChangeEventHandler _DHSPointEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSPointEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSSceneEvents_EventProvider
    {
        event _DHSSceneEvents_ErrorEventHandler _DHSSceneEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSSceneEvents_DatabaseChangeEventHandler _DHSSceneEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                EventProviderConnection.Release<_DHSSceneEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

    internal sealed partial class _DHSViewEvents_EventProvider
    {
        event _DHSViewEvents_ErrorEventHandler _DHSViewEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSViewEvents_DatabaseChangeEventHandler _DHSViewEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }

        public void Finalize()
        {
            lock (this)
            {
                // This is the last of the ten providers; like the others, it leaves its connection
                // point and sink list null after this returns, unless Unadvise threw.
                EventProviderConnection.Release<_DHSViewEvents_SinkHelper>(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => sinkHelper.m_dwCookie);
            }
        }
    }

#pragma warning restore CS0465
}
