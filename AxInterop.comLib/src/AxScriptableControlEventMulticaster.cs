/*
 * Relays callbacks from a COM control's event interface to a .NET host as ordinary events. For
 * each callback that carries data, there is an argument class with public fields and a matching
 * handler delegate. AxScriptableControlEventMulticaster implements
 * comLib._IScriptableControlEvents. For each incoming callback it wraps the ref parameters in an
 * argument object, passes that object to the matching RaiseOn method on its parent
 * AxScriptableControl, and then writes the fields back into the ref parameters. Because of that
 * write-back, a handler that changes a field changes the value left in the callback's ref
 * parameter. Callbacks without parameters get a new System.EventArgs.
 */
namespace AxcomLib
{
	/// <summary>
	/// Represents the "onScanComplete" event.
	/// </summary>
	public class _IScriptableControlEvents_onScanCompleteEvent
	{
		/// <summary>
		/// Public and writable so a handler can replace it; onScanComplete copies whatever is here
		/// after the handlers run back into its ref argument.
		/// </summary>
		public object pNumberOfPages;
	
		public _IScriptableControlEvents_onScanCompleteEvent(object pNumberOfPages) 
		{
			this.pNumberOfPages = pNumberOfPages;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onScanCompleteEventHandler(object sender, _IScriptableControlEvents_onScanCompleteEvent e);

	/// <summary>
	/// Represents the "onUploadComplete" event.
	/// </summary>
	public class _IScriptableControlEvents_onUploadCompleteEvent
	{
		/// <summary>
		/// Holds the callback's first ref argument unchanged; typed object because the callback
		/// passes it untyped.
		/// </summary>
		public object pUploadId;

	
		/// <summary>
		/// Written back to the callback's pResultCode after pUploadId, once the parent's raise call
		/// returns.
		/// </summary>
		public object pResultCode;

	
		public _IScriptableControlEvents_onUploadCompleteEvent(object pUploadId, object pResultCode) 
		{
			this.pUploadId = pUploadId;
			this.pResultCode = pResultCode;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onUploadCompleteEventHandler(object sender, _IScriptableControlEvents_onUploadCompleteEvent e);

	/// <summary>
	/// Represents the "onSaveComplete" event.
	/// </summary>
	public class _IScriptableControlEvents_onSaveCompleteEvent
	{
		/// <summary>
		/// Same write-back rule as the upload event: both fields are copied back after the handlers
		/// return.
		/// </summary>
		public object pSaveId;
	
		public object pResultCode;
	
		public _IScriptableControlEvents_onSaveCompleteEvent(object pSaveId, object pResultCode) 
		{
			this.pSaveId = pSaveId;
			this.pResultCode = pResultCode;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onSaveCompleteEventHandler(object sender, _IScriptableControlEvents_onSaveCompleteEvent e);

	/// <summary>
	/// Represents the "onSelectedImageChanged" event.
	/// </summary>
	public class _IScriptableControlEvents_onSelectedImageChangedEvent
	{
		/// <summary>
		/// Round-trips through onSelectedImageChanged's ref parameter, so a handler's change
		/// replaces the value there.
		/// </summary>
		public object pIndex;
	
		public _IScriptableControlEvents_onSelectedImageChangedEvent(object pIndex) 
		{
			this.pIndex = pIndex;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onSelectedImageChangedEventHandler(object sender, _IScriptableControlEvents_onSelectedImageChangedEvent e);

	/// <summary>
	/// Represents the "onImageAcquired" event.
	/// </summary>
	public class _IScriptableControlEvents_onImageAcquiredEvent
	{
		/// <summary>
		/// Copied back into onImageAcquired's ref pIndex after the handlers run.
		/// </summary>
		public object pIndex;
	
		public _IScriptableControlEvents_onImageAcquiredEvent(object pIndex) 
		{
			this.pIndex = pIndex;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onImageAcquiredEventHandler(object sender, _IScriptableControlEvents_onImageAcquiredEvent e);

	/// <summary>
	/// Represents the "onDeviceEvent" event.
	/// </summary>
	public class _IScriptableControlEvents_onDeviceEventEvent
	{
		/// <summary>
		/// The device event payload is passed through as an untyped object; a handler's change
		/// replaces the callback's ref value.
		/// </summary>
		public object pEvent;
	
		public _IScriptableControlEvents_onDeviceEventEvent(object pEvent) 
		{
			this.pEvent = pEvent;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onDeviceEventEventHandler(object sender, _IScriptableControlEvents_onDeviceEventEvent e);

	/// <summary>
	/// Represents the "onToolStateChanged" event.
	/// </summary>
	public class _IScriptableControlEvents_onToolStateChangedEvent
	{
		/// <summary>
		/// Kept as an untyped object; with pState, both values are copied back to the callback in
		/// declaration order.
		/// </summary>
		public object pToolId;
	
		public object pState;
	
		public _IScriptableControlEvents_onToolStateChangedEvent(object pToolId, object pState) 
		{
			this.pToolId = pToolId;
			this.pState = pState;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onToolStateChangedEventHandler(object sender, _IScriptableControlEvents_onToolStateChangedEvent e);

	/// <summary>
	/// Represents the "onImagePropertiesChanged" event.
	/// </summary>
	public class _IScriptableControlEvents_onImagePropertiesChangedEvent
	{
		/// <summary>
		/// Handled the same way as the other single-index events: a handler's change is written
		/// back to the ref parameter.
		/// </summary>
		public object pIndex;
	
		public _IScriptableControlEvents_onImagePropertiesChangedEvent(object pIndex) 
		{
			this.pIndex = pIndex;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onImagePropertiesChangedEventHandler(object sender, _IScriptableControlEvents_onImagePropertiesChangedEvent e);

	/// <summary>
	/// Represents the "onError" event.
	/// </summary>
	public class _IScriptableControlEvents_onErrorEvent
	{
		/// <summary>
		/// Carried by the onError callback; onErrorMessage uses its own class with a field of the
		/// same name, so handlers subscribe to each event separately.
		/// </summary>
		public object pErrorCode;
	
		public _IScriptableControlEvents_onErrorEvent(object pErrorCode) 
		{
			this.pErrorCode = pErrorCode;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onErrorEventHandler(object sender, _IScriptableControlEvents_onErrorEvent e);

	/// <summary>
	/// Represents the "onErrorMessage" event.
	/// </summary>
	public class _IScriptableControlEvents_onErrorMessageEvent
	{
		/// <summary>
		/// Copied back into onErrorMessage's ref pErrorCode after the parent's raise call returns.
		/// </summary>
		public object pErrorCode;
	
		public _IScriptableControlEvents_onErrorMessageEvent(object pErrorCode) 
		{
			this.pErrorCode = pErrorCode;
		}
	}

	/// <summary>
	/// Delegate declaration.
	/// </summary>
	public delegate void _IScriptableControlEvents_onErrorMessageEventHandler(object sender, _IScriptableControlEvents_onErrorMessageEvent e);

	/// <summary>
	/// ClassInterfaceType.None means COM gets no generated class interface; callers reach this
	/// object only through the event interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxScriptableControlEventMulticaster : comLib._IScriptableControlEvents
	{
		/// <summary>
		/// Set once by the constructor and dereferenced by every callback, so it must be non-null
		/// before any event arrives.
		/// </summary>
		AxScriptableControl parent;
		

		public AxScriptableControlEventMulticaster(AxScriptableControl parent) 
		{
			this.parent = parent;
		}
	
		/// <summary>
		/// Wrap, raise, write back: for example, if a handler sets e.pNumberOfPages from 3 to 5,
		/// the ref argument holds 5 when this method returns. If the raise call throws, the
		/// write-back is skipped.
		/// </summary>
		public virtual void onScanComplete(ref object pNumberOfPages)
		{
			_IScriptableControlEvents_onScanCompleteEvent e = new _IScriptableControlEvents_onScanCompleteEvent(pNumberOfPages);
			parent.RaiseOnonScanComplete(parent, e);
			pNumberOfPages = e.pNumberOfPages;
		}
			
		/// <summary>
		/// Both ref values go into one argument object, and both are copied back only after the
		/// single raise call completes.
		/// </summary>
		public virtual void onUploadComplete(ref object pUploadId, ref object pResultCode)
		{
			_IScriptableControlEvents_onUploadCompleteEvent e = new _IScriptableControlEvents_onUploadCompleteEvent(pUploadId, pResultCode);
			parent.RaiseOnonUploadComplete(parent, e);
			pUploadId = e.pUploadId;
			pResultCode = e.pResultCode;
		}
			
		/// <summary>
		/// Same sequence as onUploadComplete, but using the save-specific argument class and raise
		/// method.
		/// </summary>
		public virtual void onSaveComplete(ref object pSaveId, ref object pResultCode)
		{
			_IScriptableControlEvents_onSaveCompleteEvent e = new _IScriptableControlEvents_onSaveCompleteEvent(pSaveId, pResultCode);
			parent.RaiseOnonSaveComplete(parent, e);
			pSaveId = e.pSaveId;
			pResultCode = e.pResultCode;
		}
			
		public virtual void onSelectedImageChanged(ref object pIndex)
		{
			_IScriptableControlEvents_onSelectedImageChangedEvent e = new _IScriptableControlEvents_onSelectedImageChangedEvent(pIndex);
			parent.RaiseOnonSelectedImageChanged(parent, e);
			pIndex = e.pIndex;
		}
			
		/// <summary>
		/// There is no payload to round-trip, so a fresh EventArgs is raised and nothing is written
		/// back.
		/// </summary>
		public virtual void onImageCountChanged()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnonImageCountChanged(parent, e);
		}
			
		public virtual void onImageAcquired(ref object pIndex)
		{
			_IScriptableControlEvents_onImageAcquiredEvent e = new _IScriptableControlEvents_onImageAcquiredEvent(pIndex);
			parent.RaiseOnonImageAcquired(parent, e);
			pIndex = e.pIndex;
		}
			
		public virtual void onDeviceEvent(ref object pEvent)
		{
			_IScriptableControlEvents_onDeviceEventEvent e = new _IScriptableControlEvents_onDeviceEventEvent(pEvent);
			parent.RaiseOnonDeviceEvent(parent, e);
			pEvent = e.pEvent;
		}
			
		/// <summary>
		/// Like onImageCountChanged, this has no ref parameters, so a handler cannot send anything
		/// back through it.
		/// </summary>
		public virtual void onZoomChanged()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnonZoomChanged(parent, e);
		}
			
		/// <summary>
		/// The tool id and the state are restored in the same order they were captured.
		/// </summary>
		public virtual void onToolStateChanged(ref object pToolId, ref object pState)
		{
			_IScriptableControlEvents_onToolStateChangedEvent e = new _IScriptableControlEvents_onToolStateChangedEvent(pToolId, pState);
			parent.RaiseOnonToolStateChanged(parent, e);
			pToolId = e.pToolId;
			pState = e.pState;
		}
			
		public virtual void onImagePropertiesChanged(ref object pIndex)
		{
			_IScriptableControlEvents_onImagePropertiesChangedEvent e = new _IScriptableControlEvents_onImagePropertiesChangedEvent(pIndex);
			parent.RaiseOnonImagePropertiesChanged(parent, e);
			pIndex = e.pIndex;
		}
			
		/// <summary>
		/// The error code passes through the handlers and is written back, so a handler can replace
		/// the code left in the ref parameter.
		/// </summary>
		public virtual void onError(ref object pErrorCode)
		{
			_IScriptableControlEvents_onErrorEvent e = new _IScriptableControlEvents_onErrorEvent(pErrorCode);
			parent.RaiseOnonError(parent, e);
			pErrorCode = e.pErrorCode;
		}
			
		/// <summary>
		/// Identical in shape to onError but raised through the parent's separate
		/// RaiseOnonErrorMessage method.
		/// </summary>
		public virtual void onErrorMessage(ref object pErrorCode)
		{
			_IScriptableControlEvents_onErrorMessageEvent e = new _IScriptableControlEvents_onErrorMessageEvent(pErrorCode);
			parent.RaiseOnonErrorMessage(parent, e);
			pErrorCode = e.pErrorCode;
		}
	}
}
