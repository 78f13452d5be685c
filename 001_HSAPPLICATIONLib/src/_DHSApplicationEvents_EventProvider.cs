/*
 * Connects .NET handlers of the eight HSApplication events to the component's connection point.
 * Each add_ method passes AddSink a lambda that sets one delegate field of a new sink. Each
 * remove_ method passes RemoveSink a predicate that finds the sink holding that delegate. Init
 * creates the connection point and the sink list together on the first add, and the last remove or
 * Finalize clears them together. All three paths lock on the provider, so the list and the
 * connection point change as one.
 */
namespace HSAPPLICATIONLib
{
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Event provider of HSApplicationClass, on the pattern of the DalriDex providers: the
    /// connection point is found when the first handler is added, each handler gets its own sink
    /// and cookie, and removing the last handler releases the connection point.
    /// </summary>
    internal sealed class _DHSApplicationEvents_EventProvider : _DHSApplicationEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point again each time the
        /// provider is attached after the last sink was removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added handler, for all eight events; null while nothing is advised.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and again after the last remove or Finalize. AddSink takes
        /// null as its signal to call Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        public _DHSApplicationEvents_EventProvider(object pContainer)
        {
            // The cast is where an object that lacks IConnectionPointContainer fails, at
            // construction rather than at the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        private void Init()
        {
            IConnectionPoint pCPOut = null;
            // The Guid of _DHSApplicationEvents in Guid(byte[]) order, passed to FindConnectionPoint.
            System.Guid _uuid = new System.Guid(new byte[] { 0x72, 0xf0, 0x5a, 0x9b, 0x1f, 0xaa, 0xd2, 0x11, 0xa0, 0xee, 0x00, 0x10, 0x5a, 0x1c, 0xf0, 0xef });

            // If FindConnectionPoint throws, the list is not created and both fields stay null, so
            // the next add calls Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref _uuid, out pCPOut);
            m_ConnectionPoint = pCPOut;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Advises a new sink, then lets setHandler put the handler in the sink's field for its
        /// event. The sink is listed only after Advise returns its cookie.
        /// </summary>
        private void AddSink(System.Action<_DHSApplicationEvents_SinkHelper> setHandler)
        {
            // Shares the provider's lock with RemoveSink and Finalize, so a concurrent remove
            // cannot release the connection point between Init and Advise.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DHSApplicationEvents_SinkHelper helper = new _DHSApplicationEvents_SinkHelper();
                int cookie = 0;

                // If Advise throws, the sink is neither given the handler nor listed, so no later
                // remove can find it.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Each sink carries exactly one delegate. A handler added twice gets two sinks and
                // two cookies.
                setHandler(helper);
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unadvises the first sink that holds the handler; removing the last sink of any event
        /// releases the connection point, and the next add runs Init again.
        /// </summary>
        private void RemoveSink(System.Predicate<_DHSApplicationEvents_SinkHelper> holdsHandler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is the count before removal, so cnt <= 1 means the sink being removed is
                    // the only one listed. For example, with two sinks, removing one leaves one
                    // and keeps the connection point; removing that one, with cnt 1, releases it.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int n = 0; n < cnt; n++)
                    {
                        _DHSApplicationEvents_SinkHelper helper = (_DHSApplicationEvents_SinkHelper)m_aEventSinkHelpers[n];
                        // Stops at the first match, so one remove undoes one add. A handler found
                        // in no sink is ignored, and so is any remove while the list is null.
                        if (holdsHandler(helper))
                        {
                            // The sink leaves the list before Unadvise runs, so if Unadvise
                            // throws, the sink is no longer listed.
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

        public void add_AskDatabase(_DHSApplicationEvents_AskDatabaseEventHandler handler)
        {
            AddSink(helper => helper.m_AskDatabaseDelegate = handler);
        }

        public void remove_AskDatabase(_DHSApplicationEvents_AskDatabaseEventHandler handler)
        {
            // The null check is needed because sinks made for other events leave this field null.
            // Equals then compares the delegates by target and method.
            RemoveSink(helper => helper.m_AskDatabaseDelegate != null && helper.m_AskDatabaseDelegate.Equals(handler));
        }

        public void add_DatabaseChange(_DHSApplicationEvents_DatabaseChangeEventHandler handler)
        {
            AddSink(helper => helper.m_DatabaseChangeDelegate = handler);
        }

        public void remove_DatabaseChange(_DHSApplicationEvents_DatabaseChangeEventHandler handler)
        {
            RemoveSink(helper => helper.m_DatabaseChangeDelegate != null && helper.m_DatabaseChangeDelegate.Equals(handler));
        }

        public void add_Done(_DHSApplicationEvents_DoneEventHandler handler)
        {
            AddSink(helper => helper.m_DoneDelegate = handler);
        }

        public void remove_Done(_DHSApplicationEvents_DoneEventHandler handler)
        {
            RemoveSink(helper => helper.m_DoneDelegate != null && helper.m_DoneDelegate.Equals(handler));
        }

        public void add_Error(_DHSApplicationEvents_ErrorEventHandler handler)
        {
            AddSink(helper => helper.m_ErrorDelegate = handler);
        }

        public void remove_Error(_DHSApplicationEvents_ErrorEventHandler handler)
        {
            RemoveSink(helper => helper.m_ErrorDelegate != null && helper.m_ErrorDelegate.Equals(handler));
        }

        public void add_ExplorerSelectionChange(_DHSApplicationEvents_ExplorerSelectionChangeEventHandler handler)
        {
            AddSink(helper => helper.m_ExplorerSelectionChangeDelegate = handler);
        }

        public void remove_ExplorerSelectionChange(_DHSApplicationEvents_ExplorerSelectionChangeEventHandler handler)
        {
            RemoveSink(helper => helper.m_ExplorerSelectionChangeDelegate != null && helper.m_ExplorerSelectionChangeDelegate.Equals(handler));
        }

        public void add_ItiInportInterrupt(_DHSApplicationEvents_ItiInportInterruptEventHandler handler)
        {
            AddSink(helper => helper.m_ItiInportInterruptDelegate = handler);
        }

        public void remove_ItiInportInterrupt(_DHSApplicationEvents_ItiInportInterruptEventHandler handler)
        {
            RemoveSink(helper => helper.m_ItiInportInterruptDelegate != null && helper.m_ItiInportInterruptDelegate.Equals(handler));
        }

        public void add_ProcessManagerModeChange(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler handler)
        {
            AddSink(helper => helper.m_ProcessManagerModeChangeDelegate = handler);
        }

        public void remove_ProcessManagerModeChange(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler handler)
        {
            RemoveSink(helper => helper.m_ProcessManagerModeChangeDelegate != null && helper.m_ProcessManagerModeChangeDelegate.Equals(handler));
        }

        public void add_PropertiesChange(_DHSApplicationEvents_PropertiesChangeEventHandler handler)
        {
            AddSink(helper => helper.m_PropertiesChangeDelegate = handler);
        }

        public void remove_PropertiesChange(_DHSApplicationEvents_PropertiesChangeEventHandler handler)
        {
            RemoveSink(helper => helper.m_PropertiesChangeDelegate != null && helper.m_PropertiesChangeDelegate.Equals(handler));
        }

        /// <summary>
        /// These explicit interface events forward to the public add_ and remove_ methods. Adding
        /// through _DHSApplicationEvents_Event and calling add_ directly therefore reach the same
        /// AddSink and RemoveSink.
        /// </summary>
        event _DHSApplicationEvents_AskDatabaseEventHandler _DHSApplicationEvents_Event.AskDatabase { add { add_AskDatabase(value); } remove { remove_AskDatabase(value); } }
        event _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_Event.DatabaseChange { add { add_DatabaseChange(value); } remove { remove_DatabaseChange(value); } }
        event _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_Event.Done { add { add_Done(value); } remove { remove_Done(value); } }
        event _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_Event.Error { add { add_Error(value); } remove { remove_Error(value); } }
        event _DHSApplicationEvents_ExplorerSelectionChangeEventHandler _DHSApplicationEvents_Event.ExplorerSelectionChange { add { add_ExplorerSelectionChange(value); } remove { remove_ExplorerSelectionChange(value); } }
        event _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_Event.ItiInportInterrupt { add { add_ItiInportInterrupt(value); } remove { remove_ItiInportInterrupt(value); } }
        event _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_Event.ProcessManagerModeChange { add { add_ProcessManagerModeChange(value); } remove { remove_ProcessManagerModeChange(value); } }
        event _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_Event.PropertiesChange { add { add_PropertiesChange(value); } remove { remove_PropertiesChange(value); } }

        public void Dispose()
        {
            // Runs the same unadvise-and-release path as Finalize, so disposing detaches every
            // handler at once.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point, under the same lock
        /// as add and remove. A destructor cannot be called as this.Finalize(), so this is a method.
        /// </summary>
#pragma warning disable CS0465
        public void Finalize()
#pragma warning restore CS0465
        {
            lock (this)
            {
                // Does nothing when no sink is advised. A second call finds the connection point
                // already null.
                if (m_ConnectionPoint != null)
                {
                    foreach (_DHSApplicationEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        // Each sink is identified to Unadvise by the cookie that AddSink stored on
                        // it.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
