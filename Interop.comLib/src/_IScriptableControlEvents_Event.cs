/*
 * Declares the .NET event surface that ScriptableControl inherits, one event per callback of the
 * _IScriptableControlEvents source interface. FHidden hides it from type-library browsers, and
 * ComVisible false keeps it out of COM.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The control's events as .NET events. Adding or removing a handler goes through
    /// _IScriptableControlEvents_EventProvider, which connects to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_IScriptableControlEvents), typeof(_IScriptableControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IScriptableControlEvents_Event {
        
        /// <summary>
        /// The names and order here match ScriptableControlClass and the provider, which implements
        /// each event explicitly.
        /// </summary>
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
        
        /// <summary>
        /// onError and onErrorMessage have separate delegate types, so a handler on one never
        /// receives the other.
        /// </summary>
        event _IScriptableControlEvents_onErrorEventHandler onError;
        
        event _IScriptableControlEvents_onErrorMessageEventHandler onErrorMessage;
    }
}
