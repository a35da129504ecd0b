/*
 * Explicit implementations of the twelve control events for the provider named by
 * _IScriptableControlEvents_Event, plus the teardown that detaches it from the control. Each
 * event's add and remove only forward to the add_ or remove_ method of the same name, which
 * handles the sink helpers and the connection point. Finalize, under the provider's own monitor,
 * unadvises each listed helper by its cookie, releases the connection point and then clears both
 * fields.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class _IScriptableControlEvents_EventProvider {
        
        /// <summary>
        /// Explicit implementation, so these events are reached only through an
        /// _IScriptableControlEvents_Event reference, not on the provider type itself.
        /// </summary>
        event _IScriptableControlEvents_onScanCompleteEventHandler _IScriptableControlEvents_Event.onScanComplete {
            add { add_onScanComplete(value); }
            remove { remove_onScanComplete(value); }
        }
        
        event _IScriptableControlEvents_onUploadCompleteEventHandler _IScriptableControlEvents_Event.onUploadComplete {
            add { add_onUploadComplete(value); }
            remove { remove_onUploadComplete(value); }
        }
        
        event _IScriptableControlEvents_onSaveCompleteEventHandler _IScriptableControlEvents_Event.onSaveComplete {
            add { add_onSaveComplete(value); }
            remove { remove_onSaveComplete(value); }
        }
        
        event _IScriptableControlEvents_onSelectedImageChangedEventHandler _IScriptableControlEvents_Event.onSelectedImageChanged {
            add { add_onSelectedImageChanged(value); }
            remove { remove_onSelectedImageChanged(value); }
        }
        
        event _IScriptableControlEvents_onImageCountChangedEventHandler _IScriptableControlEvents_Event.onImageCountChanged {
            add { add_onImageCountChanged(value); }
            remove { remove_onImageCountChanged(value); }
        }
        
        event _IScriptableControlEvents_onImageAcquiredEventHandler _IScriptableControlEvents_Event.onImageAcquired {
            add { add_onImageAcquired(value); }
            remove { remove_onImageAcquired(value); }
        }
        
        event _IScriptableControlEvents_onDeviceEventEventHandler _IScriptableControlEvents_Event.onDeviceEvent {
            add { add_onDeviceEvent(value); }
            remove { remove_onDeviceEvent(value); }
        }
        
        event _IScriptableControlEvents_onZoomChangedEventHandler _IScriptableControlEvents_Event.onZoomChanged {
            add { add_onZoomChanged(value); }
            remove { remove_onZoomChanged(value); }
        }
        
        event _IScriptableControlEvents_onToolStateChangedEventHandler _IScriptableControlEvents_Event.onToolStateChanged {
            add { add_onToolStateChanged(value); }
            remove { remove_onToolStateChanged(value); }
        }
        
        event _IScriptableControlEvents_onImagePropertiesChangedEventHandler _IScriptableControlEvents_Event.onImagePropertiesChanged {
            add { add_onImagePropertiesChanged(value); }
            remove { remove_onImagePropertiesChanged(value); }
        }
        
        event _IScriptableControlEvents_onErrorEventHandler _IScriptableControlEvents_Event.onError {
            add { add_onError(value); }
            remove { remove_onError(value); }
        }
        
        event _IScriptableControlEvents_onErrorMessageEventHandler _IScriptableControlEvents_Event.onErrorMessage {
            add { add_onErrorMessage(value); }
            remove { remove_onErrorMessage(value); }
        }
        
        /// <summary>
        /// Unadvises every helper still listed and releases the connection point, as the remove
        /// methods do for the last one. Called from Dispose.
        /// </summary>
        public void Finalize()
        {
            // Locking this instance serializes teardown with any other code that locks this
            // provider; the finally block releases the lock on every path.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Without a connection point, the loop and the release are skipped and only the
                // fields are reset.
                if (this.m_ConnectionPoint != null)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // Each helper holds the cookie its Advise returned; Unadvise with that
                        // cookie stops the control from calling that helper.
                        foreach (_IScriptableControlEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        }
                    }
                    // Drops this provider's reference to the connection point's runtime callable
                    // wrapper.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Reset even when Unadvise or the release threw, since the empty catch swallows
                // any exception; a repeated call then finds no connection point and does nothing.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                // Pairs with the Enter above; placing it in finally keeps the lock from being held
                // after an exception.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
