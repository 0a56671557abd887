/*
 * Lets .NET handlers subscribe to the events of a COM object that acts as a connection point
 * container, for five events: CoordDisplay, GetHeader, TicketTruncated, SignalUpdate and
 * PrtCodeButtonPress. The first add of any event looks up the container's connection point for one
 * events interface. Every add after that creates its own sink helper holding one delegate and
 * registers it with Advise. Each remove finds the helper that holds an equal delegate, unregisters
 * it with Unadvise, and releases the connection point once no helpers remain. All add and remove
 * calls lock on the provider instance, so the helper list and the connection point change
 * together.
 */
namespace RVTICKETLib
{
    using System;
    using System.Collections;

    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DRvTicketEvents_EventProvider : _DRvTicketEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared; Init queries it again whenever the
        /// connection point has been dropped.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add, in the order they were added. It is null before the
        /// first add and again after the last remove, always together with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and after the last remove. Each add method checks it to decide
        /// whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only while the lock is held and only when m_ConnectionPoint is null. It fills
        /// both lazily created fields, so a removal that emptied the list can be followed by a
        /// fresh setup on the next add.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The interface identifier of the events interface. The connection point is looked up
            // by this exact value.
            System.Guid eventsInterfaceId = new Guid(new byte[] { 245, 162, 156, 239, 236, 226, 177, 73, 171, 167, 148, 149, 23, 115, 140, 8 });
            // A failing lookup surfaces as an exception, so neither field is assigned and the
            // caller's add registers nothing.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // Any list left from an earlier session was already nulled by the last remove, so
            // starting a new empty list loses no helpers.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Adding the same handler twice creates two helpers with two cookies, so the source then
        /// calls it twice per event, and each remove call undoes only one of them.
        /// </summary>
        public void add_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                // lockTaken becomes true only once the lock is actually held, so the finally block never
                // exits a lock it did not take. Locking on this serializes all add and remove
                // calls on this provider.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Covers both the first add ever and the first add after the last remove released
                // the connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each handler gets its own sink object and its own subscription, rather than
                // sharing one helper.
                _DRvTicketEvents_SinkHelper helper = new _DRvTicketEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is never stored, so the list holds only helpers
                // that actually own a cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper because Unadvise in the matching remove needs
                // it to end this one subscription.
                helper.m_dwCookie = cookie;
                helper.m_CoordDisplayDelegate = handler;
                // The list index has no meaning beyond the search order; a remove scans it from
                // the front.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Does nothing when no handler was ever added, when all helpers were already removed, or
        /// when no stored delegate equals the argument.
        /// </summary>
        public void remove_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Holds the list length from before the removal. Testing it later tells whether
                // the removed helper was the last one.
                int count;
                // A non-null list implies a non-null connection point, because Init sets both and
                // the last remove clears both, so the Unadvise below needs no null check.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Helpers stored for other events have a null CoordDisplay delegate and are
                    // skipped by the test inside the loop.
                    count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DRvTicketEvents_SinkHelper helper = (_DRvTicketEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same method and instance still matches.
                        if ((helper.m_CoordDisplayDelegate != null) && helper.m_CoordDisplayDelegate.Equals(handler))
                        {
                            // Removal during the loop is safe only because the break below ends
                            // the scan right away; the stale count is never used to index again.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Ends just this helper's subscription; other helpers keep receiving
                            // events through the same connection point.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with 2 helpers, count is 2 and the connection point stays;
                            // removing the remaining one sees count 1 and tears everything down.
                            if (count <= 1)
                            {
                                // Drops the runtime's reference to the COM connection point now
                                // that nothing is subscribed, instead of waiting for garbage
                                // collection.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first matching helper is removed per call, which pairs one
                            // remove with one earlier add of the same handler.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as add_CoordDisplay; the new helper carries only a GetHeader delegate.
        /// </summary>
        public void add_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRvTicketEvents_SinkHelper helper = new _DRvTicketEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetHeaderDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same search and teardown as remove_CoordDisplay, but it matches the GetHeader delegate.
        /// The count test still counts helpers of every event, so the connection point is released
        /// only when no subscriptions of any kind remain.
        /// </summary>
        public void remove_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DRvTicketEvents_SinkHelper helper = (_DRvTicketEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper.m_GetHeaderDelegate != null) && helper.m_GetHeaderDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as add_CoordDisplay; the new helper carries only a TicketTruncated delegate.
        /// </summary>
        public void add_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRvTicketEvents_SinkHelper helper = new _DRvTicketEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TicketTruncatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as remove_CoordDisplay, but it matches the TicketTruncated delegate; helpers
        /// for other events are left untouched.
        /// </summary>
        public void remove_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DRvTicketEvents_SinkHelper helper = (_DRvTicketEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper.m_TicketTruncatedDelegate != null) && helper.m_TicketTruncatedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as add_CoordDisplay; the new helper carries only a SignalUpdate delegate.
        /// </summary>
        public void add_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRvTicketEvents_SinkHelper helper = new _DRvTicketEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SignalUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as remove_CoordDisplay, but it matches the SignalUpdate delegate; the shared
        /// connection point survives while helpers of any event remain.
        /// </summary>
        public void remove_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DRvTicketEvents_SinkHelper helper = (_DRvTicketEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper.m_SignalUpdateDelegate != null) && helper.m_SignalUpdateDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as add_CoordDisplay; the new helper carries only a PrtCodeButtonPress
        /// delegate.
        /// </summary>
        public void add_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRvTicketEvents_SinkHelper helper = new _DRvTicketEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PrtCodeButtonPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same steps as remove_CoordDisplay, but it matches the PrtCodeButtonPress delegate.
        /// </summary>
        public void remove_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler)
        {

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DRvTicketEvents_SinkHelper helper = (_DRvTicketEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper.m_PrtCodeButtonPressDelegate != null) && helper.m_PrtCodeButtonPressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Does no COM work, so building a provider is cheap even if no handler is ever added.
        /// </summary>
        public _DRvTicketEvents_EventProvider(object container)
        {
            // An object that is not a connection point container makes this cast throw, so such a
            // provider cannot be created.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Holds no lock and does not touch the helper list or the connection point itself.
        /// </summary>
        public void Dispose()
        {
            // Finalize is protected, so it is reached through reflection with NonPublic and
            // Instance flags. Invoke dispatches virtually on this instance.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            // Stops the collector from running finalization again for an object whose finalization
            // has just been run by hand.
            GC.SuppressFinalize(this);
        }
    }
}
