/*
 * Read-only properties and the events of the control's coclass, none with a C# body: each getter
 * is an extern InternalCall that the runtime's COM interop forwards to the COM object. Every
 * property is typed object because the control hands back VARIANTs, so callers must convert each
 * value themselves. The events are extern as well and list the same twelve as
 * _IScriptableControlEvents_Event, in the same order.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    public partial class ScriptableControlClass {
        
        /// <summary>
        /// DispId is the dispatch id a late-bound IDispatch call uses to reach this member, so it
        /// must match the control's own id for the member.
        /// </summary>
        [DispId(50)]
        public virtual extern object devices {
            // UnmanagedType.Struct marshals the return as a VARIANT, so the boxed .NET type comes
            // from the variant's own type tag.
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
        
        /// <summary>
        /// Typed object, not bool, so a condition needs Convert.ToBoolean or a cast to whatever
        /// boxed type the control returns.
        /// </summary>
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
        
        /// <summary>
        /// Only a getter is declared, so the selection cannot be changed through this property.
        /// </summary>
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
        
        /// <summary>
        /// deviceCount and imageCount also come back as object; convert them first, for example
        /// with Convert.ToInt32, before using them as loop bounds.
        /// </summary>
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
        
        /// <summary>
        /// Adding or removing a handler has no C# body here; the runtime's COM interop carries it
        /// out.
        /// </summary>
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
}
