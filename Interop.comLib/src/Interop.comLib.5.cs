namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("A129934E-EB94-402F-9389-7E8E0324D77D")]
    [CoClass(typeof(ScriptableControlClass))]
    public interface ScriptableControl : IScriptableControl, _IScriptableControlEvents_Event {
    }
    
    [ComImport()]
    [Guid("F3875995-5865-4C5E-ADB6-91CE2B96BAB0")]
    [CoClass(typeof(ScriptableImageClass))]
    public interface ScriptableImage : IScriptableImage {
    }
    
    /// <summary>
    /// The control's events as .NET events. Adding or removing a handler goes through
    /// _IScriptableControlEvents_EventProvider, which connects to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_IScriptableControlEvents), typeof(_IScriptableControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IScriptableControlEvents_Event {
        
        event _IScriptableControlEvents_onScanCompleteEventHandler onScanComplete;
        
        event _IScriptableControlEvents_onUploadCompleteEventHandler onUploadComplete;
        
        event _IScriptableControlEvents_onSaveCompleteEventHandler onSaveComplete;
        
        event _IScriptableControlEvents_onSelectedImageChangedEventHandler onSelectedImageChanged;
        
        event _IScriptableControlEvents_onImageCountChangedEventHandler onImageCountChanged;
        
        event _IScriptableControlEvents_onImageAcquiredEventHandler onImageAcquired;
        
        event _IScriptableControlEvents_onDeviceEventEventHandler onDeviceEvent;
        
        event _IScriptableControlEvents_onZoomChangedEventHandler onZoomChanged;
        
        event _IScriptableControlEvents_onToolStateChangedEventHandler onToolStateChanged;
        
        event _IScriptableControlEvents_onImagePropertiesChangedEventHandler onImagePropertiesChanged;
        
        event _IScriptableControlEvents_onErrorEventHandler onError;
        
        event _IScriptableControlEvents_onErrorMessageEventHandler onErrorMessage;
    }
    
    public partial class ScriptableControlClass {
        
        [DispId(50)]
        public virtual extern object devices {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(67)]
        public virtual extern object version {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(73)]
        public virtual extern object isPlatformSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(74)]
        public virtual extern object isFlatbedSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(75)]
        public virtual extern object isFeederSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(76)]
        public virtual extern object isDuplexSupported {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(77)]
        public virtual extern object selectedIndex {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(78)]
        public virtual extern object images {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(79)]
        public virtual extern object deviceCount {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(80)]
        public virtual extern object imageCount {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(84)]
        public virtual extern object fitZoom {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern event _IScriptableControlEvents_onScanCompleteEventHandler onScanComplete;
        
        public virtual extern event _IScriptableControlEvents_onUploadCompleteEventHandler onUploadComplete;
        
        public virtual extern event _IScriptableControlEvents_onSaveCompleteEventHandler onSaveComplete;
        
        public virtual extern event _IScriptableControlEvents_onSelectedImageChangedEventHandler onSelectedImageChanged;
        
        public virtual extern event _IScriptableControlEvents_onImageCountChangedEventHandler onImageCountChanged;
        
        public virtual extern event _IScriptableControlEvents_onImageAcquiredEventHandler onImageAcquired;
        
        public virtual extern event _IScriptableControlEvents_onDeviceEventEventHandler onDeviceEvent;
        
        public virtual extern event _IScriptableControlEvents_onZoomChangedEventHandler onZoomChanged;
        
        public virtual extern event _IScriptableControlEvents_onToolStateChangedEventHandler onToolStateChanged;
        
        public virtual extern event _IScriptableControlEvents_onImagePropertiesChangedEventHandler onImagePropertiesChanged;
        
        public virtual extern event _IScriptableControlEvents_onErrorEventHandler onError;
        
        public virtual extern event _IScriptableControlEvents_onErrorMessageEventHandler onErrorMessage;
    }
    
    internal sealed partial class _IScriptableControlEvents_EventProvider {
        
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
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        foreach (_IScriptableControlEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        }
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
