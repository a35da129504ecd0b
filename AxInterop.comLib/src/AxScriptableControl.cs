#pragma warning disable 1591

namespace AxcomLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using comLib;
    
    
    /// <summary>
    ///Events and properties to use a scriptable control to scan, rescan, delete scans, reorder scans, rotate images, crop an
    ///image, zoom in/out, and upload scans to a web service.
    ///</summary>
    [DefaultEvent("onScanComplete")]
    [DesignTimeVisible(true)]
    [ClsidAttribute("{b33668f0-52c9-4e77-ba36-6e587d1027a4}")]
    public class AxScriptableControl : AxHost
    {
        
        /// <summary>
        /// Assigned only in AttachInterfaces. It is null before the control has been created, and
        /// it stays null if the interface cast there fails. Every public member checks it before
        /// touching the control.
        /// </summary>
        private IScriptableControl ocx;
        
        /// <summary>
        /// Created in CreateSink and passed to the connection point as the object that receives the
        /// control's events.
        /// </summary>
        private AxScriptableControlEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Stays null until CreateSink succeeds. DetachSink relies on it to break the event
        /// connection.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        ///Called when the control is done receiving data from the device.
        ///</summary>
        public event _IScriptableControlEvents_onScanCompleteEventHandler onScanComplete;
        
        /// <summary>
        ///Called when the files posted to the upload web service have been uploaded.
        ///</summary>
        public event _IScriptableControlEvents_onUploadCompleteEventHandler onUploadComplete;
        
        /// <summary>
        ///Called when the files have been saved to the local file system.
        ///</summary>
        public event _IScriptableControlEvents_onSaveCompleteEventHandler onSaveComplete;
        
        /// <summary>
        ///Called when the selected image has changed.
        ///</summary>
        public event _IScriptableControlEvents_onSelectedImageChangedEventHandler onSelectedImageChanged;
        
        /// <summary>
        ///Called when the image count has been incremented or decremented.
        ///</summary>
        public event EventHandler onImageCountChanged;
        
        /// <summary>
        ///Called after the control has acquired an image.
        ///</summary>
        public event _IScriptableControlEvents_onImageAcquiredEventHandler onImageAcquired;
        
        /// <summary>
        ///Called when a device event occurs.
        ///</summary>
        public event _IScriptableControlEvents_onDeviceEventEventHandler onDeviceEvent;
        
        /// <summary>
        ///Called when the zoom has been adjusted.
        ///</summary>
        public event EventHandler onZoomChanged;
        
        /// <summary>
        ///Called when the state of the selection, zoom, pan, crop, or filter tools changes.
        ///</summary>
        public event _IScriptableControlEvents_onToolStateChangedEventHandler onToolStateChanged;
        
        /// <summary>
        ///Called when one or more image properties change.
        ///</summary>
        public event _IScriptableControlEvents_onImagePropertiesChangedEventHandler onImagePropertiesChanged;
        
        /// <summary>
        ///Called when there is an error that can be handled by the client.
        ///</summary>
        public event _IScriptableControlEvents_onErrorEventHandler onError;
        
        /// <summary>
        ///Called when there is an error message that can be shown to the user.
        ///</summary>
        public event _IScriptableControlEvents_onErrorMessageEventHandler onErrorMessage;
        
        /// <summary>
        /// This CLSID string has to match the ClsidAttribute on the class. AxHost uses it to create
        /// the control, and a mismatch would create a different COM object or none at all.
        /// </summary>
        public AxScriptableControl() : 
                base("b33668f0-52c9-4e77-ba36-6e587d1027a4")
        {
        }
        
        /// <summary>
        ///Readonly property that gets all available imaging device names.
        ///</summary>
        [DispId(50)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object devices
        {
            get
            {
                if ((this.ocx == null))
                {
                    // Thrown when the control is not yet created or the interface cast failed. The
                    // same guard opens every member below, and each one names itself and says
                    // whether it was a property get or a method call.
                    throw new AxHost.InvalidActiveXStateException("devices", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The list comes back as object rather than a typed collection, so callers have to
                // cast it to whatever the control supplies.
                return this.ocx.devices;
            }
        }
        
        /// <summary>
        ///Readonly property to get the current version of the component.
        ///</summary>
        [DispId(67)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object version
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("version", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.version;
            }
        }
        
        /// <summary>
        ///Readonly property to get whether the component is supported on the current platform.
        ///</summary>
        [DispId(73)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object isPlatformSupported
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("isPlatformSupported", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The support flag comes back as object rather than bool, so callers have to cast
                // before testing it.
                return this.ocx.isPlatformSupported;
            }
        }
        
        /// <summary>
        ///Readonly property to get whether the device flatbed is supported.
        ///</summary>
        [DispId(74)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object isFlatbedSupported
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("isFlatbedSupported", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Like the other support flags, this comes back as object and has to be cast.
                return this.ocx.isFlatbedSupported;
            }
        }
        
        /// <summary>
        ///Readonly property to get whether the device feeder is supported.
        ///</summary>
        [DispId(75)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object isFeederSupported
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("isFeederSupported", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.isFeederSupported;
            }
        }
        
        /// <summary>
        ///Readonly property to get whether the device supports duplex.
        ///</summary>
        [DispId(76)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object isDuplexSupported
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("isDuplexSupported", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.isDuplexSupported;
            }
        }
        
        /// <summary>
        ///Readonly property to get the current image buffer index.
        ///</summary>
        [DispId(77)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object selectedIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("selectedIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads the control's selectedIndex member. get_selectedImageIndex below reads a
                // different member, selectedImageIndex, and nothing here ties the two together.
                return this.ocx.selectedIndex;
            }
        }
        
        /// <summary>
        ///Readonly property to get the images held by the control.
        ///</summary>
        [DispId(78)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object images
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("images", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.images;
            }
        }
        
        /// <summary>
        ///Readonly property to get number of connected devices.
        ///</summary>
        [DispId(79)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object deviceCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("deviceCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returned as object. It is read from the control's own deviceCount, not derived
                // from the devices list.
                return this.ocx.deviceCount;
            }
        }
        
        /// <summary>
        ///Readonly property to get number of images stored in the image buffer.
        ///</summary>
        [DispId(80)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object imageCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("imageCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returned as object. Cast it before comparing it with an index passed to
                // selectImage or deleteImage.
                return this.ocx.imageCount;
            }
        }
        
        /// <summary>
        ///Readonly property to get whether the fit to screen zoom option is turned on.
        ///</summary>
        [DispId(84)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object fitZoom
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("fitZoom", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reports the fit-to-screen setting only. The zoom percentage itself comes from
                // get_zoom.
                return this.ocx.fitZoom;
            }
        }
        
        /// <summary>
        ///Method to acquire images from a device.
        ///</summary>
        public virtual void scan()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("scan", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The outcome is not returned. The onScanComplete, onImageAcquired and onError events
            // declared above are documented as carrying progress and errors.
            this.ocx.scan();
        }
        
        /// <summary>
        ///Method to attempt to acquire images from a device again.
        ///</summary>
        public virtual void rescan()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("rescan", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments, so whatever was used for the earlier scan is up to the control.
            this.ocx.rescan();
        }
        
        /// <summary>
        ///Method to upload selected images to a web service.
        ///</summary>
        public virtual object upload(ref object pPages, ref object pFilename, ref object pFormat, ref object pUrl, ref object pUploadId)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("upload", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The ref arguments go straight to the control. Any value the control writes back into
            // pPages, pFilename, pFormat, pUrl or pUploadId is visible to the caller afterwards.
            // Nothing is checked or converted here; the result is returned untouched as object.
            object result = this.ocx.upload(ref pPages, ref pFilename, ref pFormat, ref pUrl, ref pUploadId);
            return result;
        }
        
        /// <summary>
        ///Method to save the selected images to the local system.
        ///</summary>
        public virtual void saveToFile(ref object pPages, ref object pFormat, ref object pPath)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("saveToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Nothing is returned. The onSaveComplete event is documented as the signal that the
            // files have been saved. The ref arguments pass straight through to the control, so
            // any value it writes back is visible to the caller.
            this.ocx.saveToFile(ref pPages, ref pFormat, ref pPath);
        }
        
        /// <summary>
        ///Method to get all available imaging device names.
        ///</summary>
        public virtual void getDevices()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("getDevices", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns nothing. The devices property above reads the device names.
            this.ocx.getDevices();
        }
        
        /// <summary>
        ///Method to set the horizontal pan.
        ///</summary>
        public virtual void panX(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("panX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The offset is forwarded by ref unchanged; no range is enforced here.
            this.ocx.panX(ref pVal);
        }
        
        /// <summary>
        ///Method to set the vertical pan.
        ///</summary>
        public virtual void panY(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("panY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.panY(ref pVal);
        }
        
        /// <summary>
        ///Method to set the pan.
        ///</summary>
        public virtual void pan(ref object pValX, ref object pValY)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("pan", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Sets both offsets in one call. panX and panY above each set only one.
            this.ocx.pan(ref pValX, ref pValY);
        }
        
        /// <summary>
        ///Method to rotate the current image.
        ///</summary>
        public virtual void rotate(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("rotate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The rotation value is forwarded by ref as given; its units and allowed values are
            // left to the control.
            this.ocx.rotate(ref pVal);
        }
        
        /// <summary>
        ///Method to crop the current image.
        ///</summary>
        public virtual void crop()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("crop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments, so the crop area has to come from the control's own state.
            this.ocx.crop();
        }
        
        /// <summary>
        ///Method to set the viewable image.
        ///</summary>
        public virtual void selectImage(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("selectImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is forwarded without any check against imageCount. Any change of selection
            // is reported through onSelectedImageChanged.
            this.ocx.selectImage(ref pVal);
        }
        
        /// <summary>
        ///Method to select the next viewable image.
        ///</summary>
        public virtual void selectNextImage()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("selectNextImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.selectNextImage();
        }
        
        /// <summary>
        ///Method to select the previous viewable image.
        ///</summary>
        public virtual void selectPreviousImage()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("selectPreviousImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.selectPreviousImage();
        }
        
        /// <summary>
        ///Method to get the value of a device capability.
        ///</summary>
        public virtual object getCap(ref object pCap)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("getCap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The capability is passed by ref, so the control may write back into pCap. The value
            // it reports comes back as object and is not interpreted here.
            object result = this.ocx.getCap(ref pCap);
            return result;
        }
        
        /// <summary>
        ///Method to clear the image buffer.
        ///</summary>
        public virtual void clear()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("clear", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Clears the control's image buffer. imageCount and the image events reflect the
            // change only as the control reports it.
            this.ocx.clear();
        }
        
        /// <summary>
        ///Method to set the filter.
        ///</summary>
        public virtual void setFilter(ref object pFormat, ref object pPixelType, ref object pFilter)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("setFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All three arguments go to the control together by ref. None of them is validated
            // here.
            this.ocx.setFilter(ref pFormat, ref pPixelType, ref pFilter);
        }
        
        /// <summary>
        ///Method to resume the scanning process when the device has paused.
        ///</summary>
        public virtual void resume(ref object pProceed)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("resume", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pProceed is forwarded by ref, so the control decides how to read it when the device
            // has paused.
            this.ocx.resume(ref pProceed);
        }
        
        /// <summary>
        ///Method to initialize the device.
        ///</summary>
        public virtual void initializeDevice()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("initializeDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.initializeDevice();
        }
        
        /// <summary>
        ///Method to set the focus.
        ///</summary>
        public virtual void focus()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("focus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.focus();
        }
        
        /// <summary>
        ///Method to remove an image from the image buffer by its index.
        ///</summary>
        public virtual void deleteImage(ref object pIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("deleteImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is forwarded by ref without any range or type check. An empty buffer or an
            // out-of-range index is left to the control to handle.
            this.ocx.deleteImage(ref pIndex);
        }
        
        /// <summary>
        ///Method to shift the order of image positions.
        ///</summary>
        public virtual void shiftImage(ref object pIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("shiftImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is forwarded by ref without any check; the control alone decides how the
            // order changes.
            this.ocx.shiftImage(ref pIndex);
        }
        
        /// <summary>
        ///Method to get device information values.
        ///</summary>
        public virtual object getDeviceInfo(ref object pDeviceInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("getDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Which information is read depends entirely on pDeviceInfo, which is handed to the
            // control by ref without any check.
            object result = this.ocx.getDeviceInfo(ref pDeviceInfo);
            return result;
        }
        
        /// <summary>
        ///Method to get the device resolutions.
        ///</summary>
        public virtual object getDeviceResolutions()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("getDeviceResolutions", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The resolutions come back as one object; its shape is up to the control.
            object result = this.ocx.getDeviceResolutions();
            return result;
        }
        
        /// <summary>
        ///Method to get the thumbnail URL by passing in the image index.
        ///</summary>
        public virtual object getThumbnailUrl(ref object pIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("getThumbnailUrl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is forwarded by ref unchecked. The URL comes back as object.
            object result = this.ocx.getThumbnailUrl(ref pIndex);
            return result;
        }
        
        /// <summary>
        ///Method to upload images to the given URL.
        ///</summary>
        public virtual object uploadSimple(ref object pUrl)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("uploadSimple", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Only the URL is supplied here. Unlike upload, there are no page, filename, format or
            // id arguments to pass.
            object result = this.ocx.uploadSimple(ref pUrl);
            return result;
        }
        
        /// <summary>
        ///Method to get the image pixel type.
        ///</summary>
        public virtual object get_pixelType()
        {
            // Written as a get_ method rather than a property; set_pixelType below writes it. Every
            // get_ method below reads one control value in the same way and returns it as object.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_pixelType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_pixelType();
            return result;
        }
        
        /// <summary>
        ///Method to set the image pixel type.
        ///</summary>
        public virtual void set_pixelType(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_pixelType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_pixelType(ref pVal);
        }
        
        /// <summary>
        ///Method to get the image resolution.
        ///</summary>
        public virtual object get_resolution()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_resolution", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_resolution();
            return result;
        }
        
        /// <summary>
        ///Method to set the image resolution.
        ///</summary>
        public virtual void set_resolution(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_resolution", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_resolution(ref pVal);
        }
        
        /// <summary>
        ///Method to get the state of zoom tool (enabled/disabled).
        ///</summary>
        public virtual object get_zoomTool()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_zoomTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_zoomTool();
            return result;
        }
        
        /// <summary>
        ///Method to set the state of zoom tool (enabled/disabled).
        ///</summary>
        public virtual void set_zoomTool(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_zoomTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_zoomTool(ref pVal);
        }
        
        /// <summary>
        ///Method to get the zoom percentage of the current image.
        ///</summary>
        public virtual object get_zoom()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_zoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_zoom();
            return result;
        }
        
        /// <summary>
        ///Method to set the zoom percentage of the current image.
        ///</summary>
        public virtual void set_zoom(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_zoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_zoom(ref pVal);
        }
        
        /// <summary>
        ///Method to get the state of pan tool (enabled/disabled).
        ///</summary>
        public virtual object get_panTool()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_panTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_panTool();
            return result;
        }
        
        /// <summary>
        ///Method to set the state of pan tool (enabled/disabled).
        ///</summary>
        public virtual void set_panTool(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_panTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_panTool(ref pVal);
        }
        
        /// <summary>
        ///Method to get the device driver model being used.
        ///</summary>
        public virtual object get_driverModel()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_driverModel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_driverModel();
            return result;
        }
        
        /// <summary>
        ///Method to set the device driver model being used.
        ///</summary>
        public virtual void set_driverModel(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_driverModel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_driverModel(ref pVal);
        }
        
        /// <summary>
        ///Method to get whether the device UI is shown.
        ///</summary>
        public virtual object get_showDeviceUI()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_showDeviceUI", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_showDeviceUI();
            return result;
        }
        
        /// <summary>
        ///Method to get the index of the selected image in the image buffer.
        ///</summary>
        public virtual object get_selectedImageIndex()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_selectedImageIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads selectedImageIndex, which is separate from the selectedIndex property above.
            object result = this.ocx.get_selectedImageIndex();
            return result;
        }
        
        /// <summary>
        ///Method to get the device name of the selected imaging device.
        ///</summary>
        public virtual object get_device()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_device", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_device();
            return result;
        }
        
        /// <summary>
        ///Method to get the index of the selected imaging device.
        ///</summary>
        public virtual object get_deviceIndex()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_deviceIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the device's index. get_device returns its name.
            object result = this.ocx.get_deviceIndex();
            return result;
        }
        
        /// <summary>
        ///Method to set the index of the selected imaging device.
        ///</summary>
        public virtual void set_deviceIndex(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_deviceIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_deviceIndex(ref pVal);
        }
        
        /// <summary>
        ///Method to get the state of the crop tool (enabled/disabled).
        ///</summary>
        public virtual object get_cropTool()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_cropTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_cropTool();
            return result;
        }
        
        /// <summary>
        ///Method to set the state of the crop tool (enabled/disabled).
        ///</summary>
        public virtual void set_cropTool(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_cropTool", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_cropTool(ref pVal);
        }
        
        /// <summary>
        ///Method to get the paper source.
        ///</summary>
        public virtual object get_paperSource()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_paperSource", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_paperSource();
            return result;
        }
        
        /// <summary>
        ///Method to set the paper source.
        ///</summary>
        public virtual void set_paperSource(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_paperSource", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_paperSource(ref pVal);
        }
        
        /// <summary>
        ///Method to get the image quality.
        ///</summary>
        public virtual object get_imageQuality()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_imageQuality", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_imageQuality();
            return result;
        }
        
        /// <summary>
        ///Method to set the image quality.
        ///</summary>
        public virtual void set_imageQuality(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_imageQuality", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_imageQuality(ref pVal);
        }
        
        /// <summary>
        ///Method to get the image contrast.
        ///</summary>
        public virtual object get_contrast()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_contrast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_contrast();
            return result;
        }
        
        /// <summary>
        ///Method to set the image contrast.
        ///</summary>
        public virtual void set_contrast(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_contrast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_contrast(ref pVal);
        }
        
        /// <summary>
        ///Method to get the auto position setting.
        ///</summary>
        public virtual object get_autoPosition()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_autoPosition", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_autoPosition();
            return result;
        }
        
        /// <summary>
        ///Method to get whether the image compression is turned on.
        ///</summary>
        public virtual object get_autoCompress()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_autoCompress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_autoCompress();
            return result;
        }
        
        /// <summary>
        ///Method to set whether the image compression is turned on.
        ///</summary>
        public virtual void set_autoCompress(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_autoCompress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_autoCompress(ref pVal);
        }
        
        /// <summary>
        ///Method to get the image compression level.
        ///</summary>
        public virtual object get_autoCompressionLevel()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_autoCompressionLevel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_autoCompressionLevel();
            return result;
        }
        
        /// <summary>
        ///Method to get whether to run the image compression in the background or not.
        ///</summary>
        public virtual object get_autoCompressInBackground()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_autoCompressInBackground", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_autoCompressInBackground();
            return result;
        }
        
        /// <summary>
        ///Method to set whether to run the image compression in the background or not.
        ///</summary>
        public virtual void set_autoCompressInBackground(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_autoCompressInBackground", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_autoCompressInBackground(ref pVal);
        }
        
        /// <summary>
        ///Method to get whether the device pauses automatically.
        ///</summary>
        public virtual object get_autoPause()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_autoPause", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_autoPause();
            return result;
        }
        
        /// <summary>
        ///Method to set whether the device pauses automatically.
        ///</summary>
        public virtual void set_autoPause(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_autoPause", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_autoPause(ref pVal);
        }
        
        /// <summary>
        ///Method to get the page width.
        ///</summary>
        public virtual object get_pageWidth()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_pageWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_pageWidth();
            return result;
        }
        
        /// <summary>
        ///Method to set the page width.
        ///</summary>
        public virtual void set_pageWidth(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_pageWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_pageWidth(ref pVal);
        }
        
        /// <summary>
        ///Method to get the page height.
        ///</summary>
        public virtual object get_pageHeight()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_pageHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_pageHeight();
            return result;
        }
        
        /// <summary>
        ///Method to set the page height.
        ///</summary>
        public virtual void set_pageHeight(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_pageHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_pageHeight(ref pVal);
        }
        
        /// <summary>
        ///Method to get the number of times to retry the upload.
        ///</summary>
        public virtual object get_uploadRetryCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_uploadRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_uploadRetryCount();
            return result;
        }
        
        /// <summary>
        ///Method to set the number of times to retry the upload.
        ///</summary>
        public virtual void set_uploadRetryCount(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_uploadRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_uploadRetryCount(ref pVal);
        }
        
        /// <summary>
        ///Method to get the thumbnail size.
        ///</summary>
        public virtual object get_thumbnailSize()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_thumbnailSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.get_thumbnailSize();
            return result;
        }
        
        /// <summary>
        ///Method to set the thumbnail size.
        ///</summary>
        public virtual void set_thumbnailSize(ref object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_thumbnailSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_thumbnailSize(ref pVal);
        }
        
        protected override void CreateSink()
        {
            try
            {
                // The multicaster has to exist before the cookie is built, because the connection
                // point is given this object as the receiver of the control's events. It is handed
                // this wrapper so the events can be routed back to it.
                this.eventMulticaster = new AxScriptableControlEventMulticaster(this);
                // Connects the control's _IScriptableControlEvents source to the multicaster. If
                // this fails, the exception is swallowed and cookie stays null. Calls into the
                // control still work, but none of the events declared above is ever raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_IScriptableControlEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // Disconnect ends the event connection made in CreateSink. When CreateSink failed,
                // cookie is null; the exception that follows is caught like any other, so
                // detaching never throws.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx hands back the running COM object. If that object does not implement
                // IScriptableControl, the cast throws and the exception is swallowed, so ocx stays
                // null. From then on every property and method of this wrapper throws
                // InvalidActiveXStateException instead of calling into the control.
                this.ocx = ((IScriptableControl)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can raise the event. When nothing is subscribed
        /// the call does nothing. The sender is passed through unchanged rather than replaced by
        /// this wrapper. All the Raise methods below follow the same pattern.
        /// </summary>
        internal void RaiseOnonScanComplete(object sender, _IScriptableControlEvents_onScanCompleteEvent e)
        {
            if ((this.onScanComplete != null))
            {
                this.onScanComplete(sender, e);
            }
        }
        
        internal void RaiseOnonUploadComplete(object sender, _IScriptableControlEvents_onUploadCompleteEvent e)
        {
            if ((this.onUploadComplete != null))
            {
                this.onUploadComplete(sender, e);
            }
        }
        
        internal void RaiseOnonSaveComplete(object sender, _IScriptableControlEvents_onSaveCompleteEvent e)
        {
            if ((this.onSaveComplete != null))
            {
                this.onSaveComplete(sender, e);
            }
        }
        
        internal void RaiseOnonSelectedImageChanged(object sender, _IScriptableControlEvents_onSelectedImageChangedEvent e)
        {
            if ((this.onSelectedImageChanged != null))
            {
                this.onSelectedImageChanged(sender, e);
            }
        }
        
        /// <summary>
        /// The event carries a plain EventArgs, so handlers have to read imageCount themselves to
        /// learn the new count.
        /// </summary>
        internal void RaiseOnonImageCountChanged(object sender, System.EventArgs e)
        {
            if ((this.onImageCountChanged != null))
            {
                this.onImageCountChanged(sender, e);
            }
        }
        
        internal void RaiseOnonImageAcquired(object sender, _IScriptableControlEvents_onImageAcquiredEvent e)
        {
            if ((this.onImageAcquired != null))
            {
                this.onImageAcquired(sender, e);
            }
        }
        
        internal void RaiseOnonDeviceEvent(object sender, _IScriptableControlEvents_onDeviceEventEvent e)
        {
            if ((this.onDeviceEvent != null))
            {
                this.onDeviceEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Carries a plain EventArgs, so handlers have to call get_zoom to learn the new zoom.
        /// </summary>
        internal void RaiseOnonZoomChanged(object sender, System.EventArgs e)
        {
            if ((this.onZoomChanged != null))
            {
                this.onZoomChanged(sender, e);
            }
        }
        
        internal void RaiseOnonToolStateChanged(object sender, _IScriptableControlEvents_onToolStateChangedEvent e)
        {
            if ((this.onToolStateChanged != null))
            {
                this.onToolStateChanged(sender, e);
            }
        }
        
        internal void RaiseOnonImagePropertiesChanged(object sender, _IScriptableControlEvents_onImagePropertiesChangedEvent e)
        {
            if ((this.onImagePropertiesChanged != null))
            {
                this.onImagePropertiesChanged(sender, e);
            }
        }
        
        internal void RaiseOnonError(object sender, _IScriptableControlEvents_onErrorEvent e)
        {
            if ((this.onError != null))
            {
                this.onError(sender, e);
            }
        }
        
        internal void RaiseOnonErrorMessage(object sender, _IScriptableControlEvents_onErrorMessageEvent e)
        {
            if ((this.onErrorMessage != null))
            {
                this.onErrorMessage(sender, e);
            }
        }
    }
}
