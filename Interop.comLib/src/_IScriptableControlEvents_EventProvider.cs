/*
 * Bridges COM connection-point events from a scriptable control to .NET delegates. The provider
 * wraps an object cast to IConnectionPointContainer, and on the first handler added it looks up
 * one connection point and starts a list of sink objects. Each add creates a fresh sink, registers
 * it with Advise, and stores the returned cookie and the handler in it before listing it. The
 * source fires an event by calling it on each advised sink, and a sink forwards only the event
 * whose delegate field is set. Each remove finds the first listed sink holding an equal delegate
 * for that event and unregisters it with its cookie. When that was the last sink in the list, the
 * remove also releases the connection point, so the next add starts over; all add and remove
 * methods lock on the provider instance.
 */
namespace comLib {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// There is one instance per subscribed handler. Each event method here forwards to its
    /// delegate field only when that field is non-null. FHidden marks the type hidden in a type
    /// library. ClassInterfaceType.None keeps the runtime from generating a class interface, so COM
    /// reaches the sink only through the event interface it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IScriptableControlEvents_SinkHelper : _IScriptableControlEvents {

        /// <summary>
        /// These are twelve handler slots, one per event. Each provider add method sets exactly one
        /// of them on the sink it creates. A sink made for scan completion therefore leaves the
        /// other eleven null and ignores those events.
        /// </summary>
        public _IScriptableControlEvents_onScanCompleteEventHandler m_onScanCompleteDelegate = null;
        public _IScriptableControlEvents_onUploadCompleteEventHandler m_onUploadCompleteDelegate = null;
        public _IScriptableControlEvents_onSaveCompleteEventHandler m_onSaveCompleteDelegate = null;
        public _IScriptableControlEvents_onSelectedImageChangedEventHandler m_onSelectedImageChangedDelegate = null;
        public _IScriptableControlEvents_onImageCountChangedEventHandler m_onImageCountChangedDelegate = null;
        public _IScriptableControlEvents_onImageAcquiredEventHandler m_onImageAcquiredDelegate = null;
        public _IScriptableControlEvents_onDeviceEventEventHandler m_onDeviceEventDelegate = null;
        public _IScriptableControlEvents_onZoomChangedEventHandler m_onZoomChangedDelegate = null;
        public _IScriptableControlEvents_onToolStateChangedEventHandler m_onToolStateChangedDelegate = null;
        public _IScriptableControlEvents_onImagePropertiesChangedEventHandler m_onImagePropertiesChangedDelegate = null;
        public _IScriptableControlEvents_onErrorEventHandler m_onErrorDelegate = null;
        public _IScriptableControlEvents_onErrorMessageEventHandler m_onErrorMessageDelegate = null;

        /// <summary>
        /// Holds the cookie that IConnectionPoint.Advise returned for this sink. The provider
        /// passes it back to Unadvise when the handler is removed, so it must stay unchanged while
        /// the sink is registered.
        /// </summary>
        public int m_dwCookie;


        /// <summary>
        /// Forwards the single by-reference argument. Because it stays ref, a handler that assigns
        /// to it changes the value this method's caller holds after the call. With no delegate set,
        /// the call does nothing.
        /// </summary>
        public void onScanComplete(ref object value)
        {
            if (!(m_onScanCompleteDelegate == null))
            {
                m_onScanCompleteDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// This is a two-argument event. Both arguments pass through by reference, in the order
        /// they arrive.
        /// </summary>
        public void onUploadComplete(ref object first, ref object second)
        {
            if (!(m_onUploadCompleteDelegate == null))
            {
                m_onUploadCompleteDelegate(ref first, ref second);
                return;
            }
        }

        /// <summary>
        /// Follows the same pattern as upload completion: both ref arguments reach the save
        /// delegate, and any value the handler assigns is visible to the caller afterwards.
        /// </summary>
        public void onSaveComplete(ref object first, ref object second)
        {
            if (!(m_onSaveCompleteDelegate == null))
            {
                m_onSaveCompleteDelegate(ref first, ref second);
                return;
            }
        }

        /// <summary>
        /// Every advised sink receives this call. Only the sink created for a selected-image
        /// handler has this field set; all others return without effect.
        /// </summary>
        public void onSelectedImageChanged(ref object value)
        {
            if (!(m_onSelectedImageChangedDelegate == null))
            {
                m_onSelectedImageChangedDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// This event has no arguments, so the sink only invokes the delegate when one is attached.
        /// </summary>
        public void onImageCountChanged()
        {
            if (!(m_onImageCountChangedDelegate == null))
            {
                m_onImageCountChangedDelegate();
                return;
            }
        }

        /// <summary>
        /// An image-acquired notification carries one ref value. It is forwarded unchanged unless
        /// the handler replaces it.
        /// </summary>
        public void onImageAcquired(ref object value)
        {
            if (!(m_onImageAcquiredDelegate == null))
            {
                m_onImageAcquiredDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// Device events use the same single ref argument as the other one-value events.
        /// </summary>
        public void onDeviceEvent(ref object value)
        {
            if (!(m_onDeviceEventDelegate == null))
            {
                m_onDeviceEventDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// This parameterless event matches image-count change. Sinks registered for other events
        /// skip it here.
        /// </summary>
        public void onZoomChanged()
        {
            if (!(m_onZoomChangedDelegate == null))
            {
                m_onZoomChangedDelegate();
                return;
            }
        }

        /// <summary>
        /// Two ref arguments are passed straight through. The handler may replace either before
        /// control returns to the caller.
        /// </summary>
        public void onToolStateChanged(ref object first, ref object second)
        {
            if (!(m_onToolStateChangedDelegate == null))
            {
                m_onToolStateChangedDelegate(ref first, ref second);
                return;
            }
        }

        /// <summary>
        /// Forwarded only by the sink that holds an image-properties handler.
        /// </summary>
        public void onImagePropertiesChanged(ref object value)
        {
            if (!(m_onImagePropertiesChangedDelegate == null))
            {
                m_onImagePropertiesChangedDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// A sink registered for a different event still receives this error call and drops it here
        /// because its error field is null.
        /// </summary>
        public void onError(ref object value)
        {
            if (!(m_onErrorDelegate == null))
            {
                m_onErrorDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// Error messages arrive as one ref value, like error codes above, but through their own
        /// delegate field.
        /// </summary>
        public void onErrorMessage(ref object value)
        {
            if (!(m_onErrorMessageDelegate == null))
            {
                m_onErrorMessageDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as the provider's add
        /// methods, creates sinks. The cookie starts at zero and is overwritten right after Advise
        /// returns.
        /// </summary>
        internal _IScriptableControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }


    internal sealed partial class _IScriptableControlEvents_EventProvider : _IScriptableControlEvents_Event, IDisposable
    {

        /// <summary>
        /// Holds the source object supplied to the constructor. It is kept for the provider's
        /// lifetime so Init can look up the connection point again after the last handler has been
        /// removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Lists the sinks currently advised, in the order they were added. It is null before the
        /// first add and again after the last remove. Init replaces it with a new empty list each
        /// time the connection point is acquired.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Holds the connection point for the event interface. Null means it has not been acquired
        /// yet, or it was released. Every add method tests it to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;


        /// <summary>
        /// Acquires the connection point and starts an empty sink list. It is called only from add
        /// methods, under the instance lock, when the connection point is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // This is the interface ID of the event interface whose connection point is requested.
            // The bytes are passed to the Guid constructor in its 16-byte array form.
            Guid g = new System.Guid(new byte[] {
					0x28,
					0xf2,
					0x8c,
					0x07,
					0x0e,
					0x7c,
					0xb3,
					0x48,
					0x83,
					0x10,
					0x3b,
					0x05,
					0x64,
					0x5e,
					0x1d,
					0xeb});
            
            // FindConnectionPoint takes the ID by ref and returns the connection point through the
            // out parameter. If the container rejects the ID, the call surfaces as an exception
            // and neither field of the provider has been changed yet.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            
            // The list is created only after a successful lookup, so a failed lookup leaves both
            // the list and the connection point as they were.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        /// <summary>
        /// Adds a scan-completion handler by advising a new sink on the connection point. Every
        /// call creates and advises a separate sink, even for a handler already added. The same
        /// delegate added twice therefore runs twice per event and needs two removes.
        /// </summary>
        public void add_onScanComplete(_IScriptableControlEvents_onScanCompleteEventHandler
            handler)
        {
            // Locking on the instance serializes all add and remove methods, which share the
            // connection point and the sink list.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point is acquired lazily, by the first add or by the first add
                // after the last remove.
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the sink to the source, which returns a cookie identifying this
                // registration. If Advise throws, the sink never reaches the list, and the finally
                // block still releases the lock.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // The handler is stored after Advise. Until this line the advised sink has every
                // field null, so an event raised in between is not forwarded.
                tempSinkHelper.m_onScanCompleteDelegate = handler;
                // Listing the sink is what lets the matching remove method find it and its cookie
                // later.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes one registration of the handler. It scans the list from the start, takes the
        /// first sink whose scan-completion delegate equals the handler, and unregisters it.
        /// Delegate.Equals compares target and method, so a separately created delegate for the
        /// same method also matches. An unknown handler, or a call before any add, changes nothing.
        /// </summary>
        public void remove_onScanComplete(_IScriptableControlEvents_onScanCompleteEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null when nothing was added yet or the last sink was removed; then
                // there is nothing to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once, before the loop. The loop breaks right after a removal,
                    // so the shrinking list is never indexed past its end.
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            // Sinks made for other events have this field null and are skipped,
                            // even if they hold the same delegate under another event.
                            if (((tempSinkHelper.m_onScanCompleteDelegate != null) && tempSinkHelper.m_onScanCompleteDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                // Unadvise uses the cookie saved at add time, telling the source
                                // to stop calling this sink.
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // count is the size of the whole list before removal, across all
                                // event kinds, so this branch runs only when the removed sink was
                                // the last one. For example, with one scan sink and one zoom sink
                                // listed, removing the scan handler sees count 2 and keeps the
                                // connection point. Removing the zoom handler afterwards sees
                                // count 1 and releases it.
                                if (count <= 1)
                                {
                                    // Releasing the runtime callable wrapper and nulling both
                                    // fields returns the provider to its starting state. The next
                                    // add then calls Init again and gets a fresh list.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // This cannot overflow, because c is below count, which is itself an
                            // int.
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// This is the upload-completion counterpart of the scan add: lazy Init, one new sink per
        /// call, and the cookie stored before the handler.
        /// </summary>
        public void add_onUploadComplete(_IScriptableControlEvents_onUploadCompleteEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                // The cookie from this Advise is the only key later used to unregister the upload
                // sink.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_onUploadCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Only sinks whose upload delegate is set can match. A sink added for another event with
        /// the same delegate is left in place.
        /// </summary>
        public void remove_onUploadComplete(_IScriptableControlEvents_onUploadCompleteEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onUploadCompleteDelegate != null) && tempSinkHelper.m_onUploadCompleteDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // The connection point is released once the list loses its last
                                // sink, whatever events the earlier sinks served.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a save-completion handler. A failure in Init or Advise propagates to the caller
        /// after the lock is released, and nothing is listed.
        /// </summary>
        public void add_onSaveComplete(_IScriptableControlEvents_onSaveCompleteEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                // Advise may call back into the sink at any time after this, but the sink forwards
                // nothing until the save delegate is stored.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_onSaveCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes the first save sink whose delegate equals the handler. Later duplicates stay
        /// registered until removed by further calls.
        /// </summary>
        public void remove_onSaveComplete(_IScriptableControlEvents_onSaveCompleteEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onSaveCompleteDelegate != null) && tempSinkHelper.m_onSaveCompleteDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // count still holds the pre-removal size, so a value of 1 means
                                // the list is now empty.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a selected-image handler. Each call adds one list entry and one registration with
        /// the source.
        /// </summary>
        public void add_onSelectedImageChanged(_IScriptableControlEvents_onSelectedImageChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                // The out cookie is written by Advise; the zero it was initialized with is only a
                // placeholder until then.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_onSelectedImageChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Matching is by delegate equality on the selected-image field alone. If no sink matches,
        /// the loop ends without changes.
        /// </summary>
        public void remove_onSelectedImageChanged(_IScriptableControlEvents_onSelectedImageChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onSelectedImageChangedDelegate != null) && tempSinkHelper.m_onSelectedImageChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                // The sink was removed from the list first, then unregistered with
                                // the cookie it carried.
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a handler for the parameterless image-count event, using the same sink type as
        /// every other event.
        /// </summary>
        public void add_onImageCountChanged(_IScriptableControlEvents_onImageCountChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // Only this field is set, so the sink reacts to image-count changes alone.
                tempSinkHelper.m_onImageCountChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes one image-count registration. Any remaining sinks, of this or other events, stay
        /// advised.
        /// </summary>
        public void remove_onImageCountChanged(_IScriptableControlEvents_onImageCountChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onImageCountChangedDelegate != null) && tempSinkHelper.m_onImageCountChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After release the provider holds no connection point, and a
                                    // later remove finds a null list and returns at once.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds an image-acquired handler with its own sink and cookie.
        /// </summary>
        public void add_onImageAcquired(_IScriptableControlEvents_onImageAcquiredEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                // Each sink gets its own cookie, so removing one handler never unregisters
                // another.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_onImageAcquiredDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Searches in insertion order, so the earliest matching registration is the one removed.
        /// </summary>
        public void remove_onImageAcquired(_IScriptableControlEvents_onImageAcquiredEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onImageAcquiredDelegate != null) && tempSinkHelper.m_onImageAcquiredDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Releasing here drops the provider's reference to the
                                    // connection point's wrapper; the container reference kept
                                    // since construction remains.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a device-event handler. It locks, lazily initializes, advises, stores the cookie,
        /// stores the handler and lists the sink, in that order.
        /// </summary>
        public void add_onDeviceEvent(_IScriptableControlEvents_onDeviceEventEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // Sinks are independent, so device handlers and handlers for other events can be
                // added in any order.
                tempSinkHelper.m_onDeviceEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes the first device-event sink equal to the handler and unregisters it from the
        /// source.
        /// </summary>
        public void remove_onDeviceEvent(_IScriptableControlEvents_onDeviceEventEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onDeviceEventDelegate != null) && tempSinkHelper.m_onDeviceEventDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // This is reached only by a successful match, so a failed search
                                // never releases the connection point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a zoom-changed handler. Like every add, it advises a new sink rather than combining
        /// with an existing one.
        /// </summary>
        public void add_onZoomChanged(_IScriptableControlEvents_onZoomChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // The delegate is stored on the new sink only; previously listed sinks are
                // untouched.
                tempSinkHelper.m_onZoomChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes one zoom registration. Adding the same handler twice leaves one registration
        /// after this call.
        /// </summary>
        public void remove_onZoomChanged(_IScriptableControlEvents_onZoomChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onZoomChangedDelegate != null) && tempSinkHelper.m_onZoomChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Both fields are nulled after the release, so neither a stale
                                    // connection point nor a stale list survives into the next
                                    // Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds a tool-state handler for the two-argument event, through the same sink and cookie
        /// bookkeeping.
        /// </summary>
        public void add_onToolStateChanged(_IScriptableControlEvents_onToolStateChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // Stores the handler for the two-ref-argument tool-state event.
                tempSinkHelper.m_onToolStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes the first tool-state sink whose delegate equals the handler.
        /// </summary>
        public void remove_onToolStateChanged(_IScriptableControlEvents_onToolStateChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onToolStateChangedDelegate != null) && tempSinkHelper.m_onToolStateChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // The release happens inside the lock, so no concurrent add can
                                // use the connection point while it is being dropped.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds an image-properties handler. A new sink is advised even when other sinks already
        /// exist.
        /// </summary>
        public void add_onImagePropertiesChanged(_IScriptableControlEvents_onImagePropertiesChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // This field is the only one the image-properties remove method compares.
                tempSinkHelper.m_onImagePropertiesChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes one image-properties registration, or does nothing if none matches.
        /// </summary>
        public void remove_onImagePropertiesChanged(_IScriptableControlEvents_onImagePropertiesChangedEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onImagePropertiesChangedDelegate != null) && tempSinkHelper.m_onImagePropertiesChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // The same last-sink release as every remove method, triggered
                                    // by whichever event's handler happens to be removed last.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds an error handler. Error notifications reach it only through this sink's error
        /// field.
        /// </summary>
        public void add_onError(_IScriptableControlEvents_onErrorEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // The error and error-message events use separate fields, so a handler added here
                // does not receive error messages.
                tempSinkHelper.m_onErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes the first sink whose error delegate equals the handler, leaving error-message
        /// sinks alone.
        /// </summary>
        public void remove_onError(_IScriptableControlEvents_onErrorEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onErrorDelegate != null) && tempSinkHelper.m_onErrorDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Once the release completes, the provider can start over: a
                                    // new add reacquires the connection point through Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Adds an error-message handler, the last of the twelve event kinds, with the same lock,
        /// lazy Init and advise sequence.
        /// </summary>
        public void add_onErrorMessage(_IScriptableControlEvents_onErrorMessageEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                _IScriptableControlEvents_SinkHelper tempSinkHelper = new _IScriptableControlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // Binds the handler to the error-message slot of this sink only.
                tempSinkHelper.m_onErrorMessageDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Removes one error-message registration by delegate equality and unregisters its cookie.
        /// </summary>
        public void remove_onErrorMessage(_IScriptableControlEvents_onErrorMessageEventHandler
            handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int c = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IScriptableControlEvents_SinkHelper tempSinkHelper = (_IScriptableControlEvents_SinkHelper)this.m_aEventSinkHelpers[c];
                            if (((tempSinkHelper.m_onErrorMessageDelegate != null) && tempSinkHelper.m_onErrorMessageDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(c);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // This is the final release of the connection point when the
                                    // list empties, shared by all twelve remove methods.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            c = checked(c + 1);
                        }
                        while (c < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Casts the source object to IConnectionPointContainer, so an object that does not
        /// implement it fails here with InvalidCastException. No connection point is looked up
        /// until the first handler is added.
        /// </summary>
        public _IScriptableControlEvents_EventProvider(object topObject)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)topObject;
        }


        /// <summary>
        /// Calls Finalize directly, then tells the garbage collector not to run the finalizer again
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
