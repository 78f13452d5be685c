/*
 * Wraps COM connection points as .NET event add and remove methods for five event interfaces, with
 * one provider class each. A provider gets the COM object as an IConnectionPointContainer when it
 * is built, but it does not look up its connection point until the first handler is added. Each
 * add creates a new sink helper, advises it on the connection point and keeps it in a list
 * together with its cookie and handler. Each remove finds the first helper holding an equal
 * handler, unadvises it, and releases the connection point once the last helper is gone. Both
 * directions lock on the provider instance, so a provider's list and connection point stay
 * consistent across threads.
 */
namespace DalriDex
{
    
    
    /// <summary>
    /// Event Provider class
    /// </summary>
    internal sealed partial class _DHSArcEvents_EventProvider : _DHSArcEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Source of the connection point. It is set once in the constructor and never cleared, so
        /// Init can run again after the last handler has been removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers that are currently advised, in the order they were added. It is null until
        /// the first add, and it becomes null again whenever m_ConnectionPoint does, because Init
        /// sets both and the last removal clears both.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for this event interface. Null means "not yet looked up" or "released
        /// after the last removal", and every add method checks it to decide whether to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and starts a fresh, empty helper list. The add methods
        /// call it only while holding the lock and only when m_ConnectionPoint is null, so an
        /// existing list is never dropped.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed interface ID of the outgoing event interface, built from its 16 bytes in
            // System.Guid byte-array order.
            System.Guid tmp = new System.Guid(new byte[] { 245, 106, 108, 71, 177, 216, 166, 68, 146, 12, 31, 59, 167, 88, 184, 44 });
            // A failing HRESULT surfaces as an exception here. In that case neither field is
            // assigned, m_ConnectionPoint stays null, and the next add tries the lookup again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // The list is created only after the lookup succeeds, so a non-null list always comes
            // with a usable connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one Error handler by advising a dedicated sink helper. Adding the same
        /// handler twice creates two helpers and two advisements, so it takes two matching removals
        /// to undo.
        /// </summary>
        public void add_Error(_DHSArcEvents_ErrorEventHandler handler)
        {
            _DHSArcEvents_SinkHelper sinkHelper;
            int cookie;
            // Locks on the provider itself, so adds and removes on the same instance run one at a
            // time. The finally block releases the lock even when Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Runs the lookup lazily on first use, and again after the last removal has
                // released the connection point.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each subscription gets its own sink helper, so each one has its own cookie and
                // can be unadvised on its own.
                sinkHelper = new _DHSArcEvents_SinkHelper();
                // If Advise throws, the helper is never stored and the lock is released, so the
                // list only holds helpers that the connection point accepted.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is kept on the helper because Unadvise needs it later to identify
                // this exact subscription.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ErrorDelegate = handler;
                // The helper is stored only after it is fully set up with both cookie and handler,
                // so remove_Error never sees a half-built entry.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose Error delegate equals the given handler, comparing
        /// target and method by delegate equality. Nothing happens if the list is null or if no
        /// helper matches.
        /// </summary>
        public void remove_Error(_DHSArcEvents_ErrorEventHandler handler)
        {
            int count;
            int index;
            _DHSArcEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing was ever added, or everything has already been removed
                // and released.
                if ((null != this.m_aEventSinkHelpers))
                {
                    // Count is taken before any removal, so a value of 1 means the matching helper
                    // is the last one.
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSArcEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers with a null Error delegate are skipped, so the helper of a
                        // different event on the same list is never matched.
                        if ((((null != sinkHelper.m_ErrorDelegate) 
                                    && sinkHelper.m_ErrorDelegate.Equals(handler)) 
                                    == true))
                        {
                            // Removing inside the loop is safe because every path after a match
                            // leaves the loop with break.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise is called after the removal from the list, using the cookie
                            // saved by add_Error.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // With two helpers, removing one leaves one, and the connection point
                            // is kept for it. With one helper, the count is 1 and the else branch
                            // releases everything.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // After the last helper goes, the runtime wrapper for the
                                // connection point is released and both fields are cleared
                                // together. This keeps the rule that both are null or both are
                                // set, and lets a later add run Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed, so one call undoes one add.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same flow as add_Error, except that the handler is stored in the DatabaseChange slot of
        /// the new helper. The helper list and the connection point are shared with Error
        /// subscriptions.
        /// </summary>
        public void add_DatabaseChange(_DHSArcEvents_DatabaseChangeEventHandler handler)
        {
            _DHSArcEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSArcEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DatabaseChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same matching and release rules as remove_Error, but it matches on the DatabaseChange
        /// delegate. Because the list is shared, removing the last DatabaseChange handler releases
        /// the connection point only if no Error helpers remain.
        /// </summary>
        public void remove_DatabaseChange(_DHSArcEvents_DatabaseChangeEventHandler handler)
        {
            int count;
            int index;
            _DHSArcEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSArcEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((((null != sinkHelper.m_DatabaseChangeDelegate) 
                                    && sinkHelper.m_DatabaseChangeDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only casts the container here; no COM call that finds or advises a connection point
        /// happens until the first add. The cast throws if the object does not support
        /// IConnectionPointContainer.
        /// </summary>
        public _DHSArcEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the class's Finalize method directly, then tells the garbage collector not to run
        /// the finalizer again for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Event Provider class
    /// </summary>
    internal sealed partial class _DHSErrorObjectEvents_EventProvider : _DHSErrorObjectEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Container the connection point is looked up on, set only in the constructor.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helper list, created together with the connection point in Init.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for this interface. It stays null until Init runs.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lookup and list reset as the other providers' Init, but for the error-object event
        /// interface.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed interface ID of this provider's outgoing event interface, in System.Guid
            // byte-array order.
            System.Guid tmp = new System.Guid(new byte[] { 246, 33, 167, 0, 95, 200, 211, 17, 161, 233, 0, 16, 90, 28, 240, 239 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Stores the container only, so no lookup happens at construction.
        /// </summary>
        public _DHSErrorObjectEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs Finalize directly and then suppresses the garbage collector's own finalizer call
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Event Provider class
    /// </summary>
    internal sealed partial class _DHSDatabaseEvents_EventProvider : _DHSDatabaseEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Container set only in the constructor, kept so Init can be repeated.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helper list. It is null before the first add and after the last removal, in step with
        /// m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point. Null means Init must run on the next add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lookup for the database event interface, with the same rules as the arc-events provider.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed interface ID of this provider's outgoing event interface, in System.Guid
            // byte-array order.
            System.Guid tmp = new System.Guid(new byte[] { 20, 88, 221, 156, 107, 20, 211, 17, 160, 212, 0, 80, 4, 110, 244, 151 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes an Error handler through a new sink helper under the instance lock, running
        /// Init first if the connection point is null.
        /// </summary>
        public void add_Error(_DHSDatabaseEvents_ErrorEventHandler handler)
        {
            _DHSDatabaseEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSDatabaseEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ErrorDelegate = handler;
                // Stored only after Advise succeeds and the cookie and handler are set.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose Error delegate equals the handler; no match or a null
        /// list leaves everything unchanged.
        /// </summary>
        public void remove_Error(_DHSDatabaseEvents_ErrorEventHandler handler)
        {
            int count;
            int index;
            _DHSDatabaseEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    // Count taken before removal, so a value of 1 identifies the last helper.
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSDatabaseEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((((null != sinkHelper.m_ErrorDelegate) 
                                    && sinkHelper.m_ErrorDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Worked case: after one Error add and one DatabaseChange add, the
                            // count is 2, so removing either helper keeps the connection point for
                            // the other one.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // The last helper is gone, so the connection point is released and
                                // both fields are cleared, which lets the next add run Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a DatabaseChange handler through its own helper on the shared list and
        /// connection point.
        /// </summary>
        public void add_DatabaseChange(_DHSDatabaseEvents_DatabaseChangeEventHandler handler)
        {
            _DHSDatabaseEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSDatabaseEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DatabaseChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one DatabaseChange subscription; the connection point is released only when this
        /// was the last helper of either kind.
        /// </summary>
        public void remove_DatabaseChange(_DHSDatabaseEvents_DatabaseChangeEventHandler handler)
        {
            int count;
            int index;
            _DHSDatabaseEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSDatabaseEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers that carry only an Error delegate are skipped here.
                        if ((((null != sinkHelper.m_DatabaseChangeDelegate) 
                                    && sinkHelper.m_DatabaseChangeDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releases the shared connection point and clears both fields
                                // together.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the container for the later lazy lookup, and throws on the cast if the object is
        /// not a connection point container.
        /// </summary>
        public _DHSDatabaseEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs Finalize directly, then stops the garbage collector from finalizing this instance
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Event Provider class
    /// </summary>
    internal sealed partial class _DHSLineEvents_EventProvider : _DHSLineEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Container set only in the constructor, kept so Init can be repeated.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helper list, null in exactly the same states as m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for the line event interface. It is null until the first add and after
        /// the last removal.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lookup and fresh list for the line event interface. It runs only under the lock, when no
        /// connection point is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed interface ID of this provider's outgoing event interface, in System.Guid
            // byte-array order.
            System.Guid tmp = new System.Guid(new byte[] { 125, 100, 51, 14, 2, 46, 139, 78, 152, 50, 21, 14, 172, 131, 162, 138 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes an Error handler; each call advises a separate helper, even when the handler
        /// is a repeat.
        /// </summary>
        public void add_Error(_DHSLineEvents_ErrorEventHandler handler)
        {
            _DHSLineEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSLineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ErrorDelegate = handler;
                // Added only after a successful Advise, so every stored helper has a valid cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first matching Error subscription and unadvises it by its cookie.
        /// </summary>
        public void remove_Error(_DHSLineEvents_ErrorEventHandler handler)
        {
            int count;
            int index;
            _DHSLineEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    // Pre-removal count; a value of 1 means this removal empties the list.
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSLineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((((null != sinkHelper.m_ErrorDelegate) 
                                    && sinkHelper.m_ErrorDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // More helpers remain, so the connection point stays in place for
                            // them.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // The list is empty, so the connection point is released and both
                                // fields are cleared for a later Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a DatabaseChange handler through its own helper, sharing the list and
        /// connection point with Error subscriptions.
        /// </summary>
        public void add_DatabaseChange(_DHSLineEvents_DatabaseChangeEventHandler handler)
        {
            _DHSLineEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSLineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DatabaseChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose DatabaseChange delegate equals the handler. A null list
        /// or no match changes nothing.
        /// </summary>
        public void remove_DatabaseChange(_DHSLineEvents_DatabaseChangeEventHandler handler)
        {
            int count;
            int index;
            _DHSLineEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSLineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((((null != sinkHelper.m_DatabaseChangeDelegate) 
                                    && sinkHelper.m_DatabaseChangeDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // The last helper of either kind is gone, so the shared connection
                                // point is released and both fields are reset.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only casts and stores the container; the connection point lookup waits for the first
        /// add.
        /// </summary>
        public _DHSLineEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls Finalize directly and then suppresses the garbage collector's finalizer call for
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Event Provider class
    /// </summary>
    internal sealed partial class _DHSCalibrationEvents_EventProvider : _DHSCalibrationEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Container set only in the constructor, kept so Init can be repeated.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helper list, created in Init and cleared on the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point. Null means Init runs on the next add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lookup and list reset for the calibration event interface. Only Error subscriptions use
        /// it in this class.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed interface ID of this provider's outgoing event interface, in System.Guid
            // byte-array order.
            System.Guid tmp = new System.Guid(new byte[] { 72, 0, 210, 113, 27, 37, 212, 17, 162, 71, 0, 16, 90, 28, 240, 239 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes an Error handler under the instance lock, running Init when no connection
        /// point is held.
        /// </summary>
        public void add_Error(_DHSCalibrationEvents_ErrorEventHandler handler)
        {
            _DHSCalibrationEvents_SinkHelper sinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _DHSCalibrationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ErrorDelegate = handler;
                // Stored after the cookie and handler are set on the helper.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose Error delegate equals the handler. Here every helper
        /// carries an Error delegate, so only the equality test selects one.
        /// </summary>
        public void remove_Error(_DHSCalibrationEvents_ErrorEventHandler handler)
        {
            int count;
            int index;
            _DHSCalibrationEvents_SinkHelper sinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null != this.m_aEventSinkHelpers))
                {
                    // Count before removal; a value of 1 means the match is the only helper.
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1))
                    {
                        sinkHelper = ((_DHSCalibrationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if ((((null != sinkHelper.m_ErrorDelegate) 
                                    && sinkHelper.m_ErrorDelegate.Equals(handler)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Worked case: with three Error handlers the count is 3, so one is
                            // removed and the connection point is kept; it is released only when a
                            // removal starts from a count of 1.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releases the connection point and clears both fields, so the
                                // next add looks it up again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only casts and stores the container, which throws if the object is not an
        /// IConnectionPointContainer.
        /// </summary>
        public _DHSCalibrationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs Finalize directly, then suppresses the garbage collector's own finalizer call for
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
