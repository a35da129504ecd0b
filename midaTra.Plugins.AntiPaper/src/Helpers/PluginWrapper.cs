using midaTra.Plugins.AntiPaper.Models;
using midaTra.Plugins.AntiPaper.Models.EventArguments;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.PluginInfrastructure.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using AxcomLib;
using midaTra.Plugins.AntiPaper.Enums;

namespace midaTra.Plugins.AntiPaper.Helpers
{
    /// <summary>
    /// Wraps the embedded scanner ActiveX control, turns its variant values into plain .NET types
    /// and passes its events on as typed events.
    /// </summary>
    public class PluginWrapper : IDisposable
    {
        #region EventHandlers
        public delegate void ImageAcquired(ImageAcquiredEventArgs eventArgs);
        public event ImageAcquired OnImageAcquired;

        public delegate void ZoomChanged(ZoomChangedEventArgs eventArgs);
        public event ZoomChanged OnZoomChanged;

        public delegate void SelectedImageChanged(SelectedImageChangedEventArgs eventArgs);
        public event SelectedImageChanged OnSelectedImageChanged;

        public delegate void UploadComplete(UploadCompleteEventArgs eventArgs);
        public event UploadComplete OnUploadComplete;

        public delegate void ScanComplete(ScanCompleteEventArgs eventArgs);
        public event ScanComplete OnScanComplete;

        public delegate void ErrorMessage(ErrorMessageEventArgs eventArgs);
        public event ErrorMessage OnErrorMessage;

        public delegate void DeviceState(DeviceStateEventArgs eventArgs);
        public event DeviceState OnDeviceState;

        public delegate void ImageCount(ImageCountEventArgs eventArgs);
        public event ImageCount OnImageCount;
        #endregion

        /// <summary>
        /// Set to null by Dispose; calls made after disposal fail.
        /// </summary>
        private AxScriptableControl Plugin = null;

        private PluginLocalizationManager LocalizationManager;

        // Flag: Has Dispose already been called? 
        bool disposed = false;

        /// <summary>
        /// The localization manager is stored first because it is needed to build the message when
        /// plugin is null.
        /// </summary>
        public PluginWrapper(AxScriptableControl plugin, PluginLocalizationManager localizationManager)
        {
            LocalizationManager = localizationManager;

            if (plugin == null)
                throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_NOT_INITIALIZED));

            this.Plugin = plugin;

            // Each handler added here is removed in Dispose; keep both lists in step.
            Plugin.onDeviceEvent += new _IScriptableControlEvents_onDeviceEventEventHandler(Plugin_onDeviceEvent);
            Plugin.onErrorMessage += new _IScriptableControlEvents_onErrorMessageEventHandler(Plugin_onErrorMessage);
            Plugin.onImageAcquired += new _IScriptableControlEvents_onImageAcquiredEventHandler(Plugin_onImageAcquired);
            Plugin.onScanComplete += new _IScriptableControlEvents_onScanCompleteEventHandler(Plugin_onScanComplete);
            Plugin.onSelectedImageChanged += new _IScriptableControlEvents_onSelectedImageChangedEventHandler(Plugin_onSelectedImageChanged);
            Plugin.onUploadComplete += new _IScriptableControlEvents_onUploadCompleteEventHandler(Plugin_onUploadComplete);
            Plugin.onZoomChanged += new EventHandler(Plugin_onZoomChanged);
            Plugin.onImageCountChanged += new EventHandler(Plugin_onImageCountChanged);
        }

        #region Getters

        public string GetVersion()
        {
            return (string)Plugin.version;
        }

        /// <summary>
        /// The control may return the value boxed as IntPtr or as int, so both forms are unwrapped.
        /// </summary>
        public int GetPaperSource()
        {
            object paperSource = Plugin.get_paperSource();

            if (paperSource.GetType() == typeof(IntPtr))
                return ((IntPtr)paperSource).ToInt32();

            return (int)paperSource;
        }

        public double GetZoom()
        {
            return (double)Plugin.get_zoom();
        }

        public bool GetPanTool()
        {
            return (bool)Plugin.get_panTool();
        }

        public bool GetCropTool()
        {
            return (bool)Plugin.get_cropTool();
        }

        public bool GetZoomTool()
        {
            return (bool)Plugin.get_zoomTool();
        }

        public double GetFitZoom()
        {
            return (double)Plugin.fitZoom;
        }

        public int GetImageCount()
        {
            object imageCount = Plugin.imageCount;

            if (imageCount.GetType() == typeof(IntPtr))
                return ((IntPtr)imageCount).ToInt32();

            return (int)imageCount;
        }

        /// <summary>
        /// The control returns an unsigned value, boxed as UIntPtr or uint; it is cast to int
        /// unchanged.
        /// </summary>
        public int GetSelectedIndex()
        {
            object selectedIndex = Plugin.selectedIndex;

            if (selectedIndex.GetType() == typeof(UIntPtr))
                return (int)((UIntPtr)selectedIndex).ToUInt32();

            return (int)((uint)selectedIndex);
        }

        public bool GetAutoCompress()
        {
            return (bool)Plugin.get_autoCompress();
        }

        public bool GetBackgroundCompression()
        {
            return (bool)Plugin.get_autoCompressInBackground();
        }

        public bool GetAutoPause()
        {
            return (bool)Plugin.get_autoPause();
        }

        public int GetThumbnailSize()
        {
            return (int)Plugin.get_thumbnailSize();
        }

        public int GetUploadRetryCount()
        {
            return (int)Plugin.get_uploadRetryCount();
        }

        /// <summary>
        /// getDevices must run before deviceCount is read, because it fills the device list that
        /// the count and getDeviceInfo refer to.
        /// </summary>
        public List<DeviceInfo> GetDevices()
        {
            var devices = new List<DeviceInfo>();

            Plugin.getDevices();
            // deviceCount is parsed through its string form, so any boxed numeric type works.
            int n = int.Parse(((object)Plugin.deviceCount).ToString());

            for (int i = 0; i < n; i++)
            {
                object arg = i;
                // The COM method takes its argument by reference as a variant, hence the boxed
                // local.
                object obj = Plugin.getDeviceInfo(ref arg);

                var device = new DeviceInfo();
                device.ExtractFromComObject(obj);
                devices.Add(device);
            }

            return devices;
        }

        /// <summary>
        /// Duplex is offered only together with feeder support; flatbed is listed independently.
        /// </summary>
        public List<EnumInfo> GetPaperSources()
        {
            var paperSources = new List<EnumInfo>();

            bool isFlatbedSupported = (bool)(this.Plugin.isFlatbedSupported);
            bool isFeederSupported = (bool)(this.Plugin.isFeederSupported);
            bool isDuplexSupported = (bool)(this.Plugin.isDuplexSupported);

            if (isFlatbedSupported)
                paperSources.Add(new EnumInfo(PaperSourceTypes.Flatbed));

            if (isFeederSupported)
            {
                paperSources.Add(new EnumInfo(PaperSourceTypes.Feeder));

                if (isDuplexSupported)
                    paperSources.Add(new EnumInfo(PaperSourceTypes.Duplex));
            }

            return paperSources;
        }
        #endregion

        #region Setters

        public void SetAutoCompress(bool autoCompress)
        {
            object vcl_param = (object) autoCompress; 
            Plugin.set_autoCompress(ref vcl_param);
        }

        public void SetAutoCompressInBackground(bool autoCompressInBackground)
        {
            object vcl_param = (object) autoCompressInBackground; 
            Plugin.set_autoCompressInBackground(ref vcl_param);
        }

        public void SetAutoPause(bool autoPause)
        {
            object vcl_param = (object) autoPause; 
            Plugin.set_autoPause(ref vcl_param);
        }

        public void SetThumbnailSize(int thumbnailSize)
        {
            object vcl_param = (object) thumbnailSize; 
            Plugin.set_thumbnailSize(ref vcl_param);
        }

        public void SetImageQuality(int imageQuality)
        {
            object vcl_param = (object) imageQuality; 
            Plugin.set_imageQuality(ref vcl_param);
        }

        public void SetUploadRetryCount(int uploadRetryCount)
        {
            object vcl_param = (object) uploadRetryCount; 
            Plugin.set_uploadRetryCount(ref vcl_param);
        }

        public void SetZoom(double zoom)
        {
            object vcl_param = (object) zoom; 
            Plugin.set_zoom(ref vcl_param);
        }

        public void SetPixelType(int pixelType)
        {
            object vcl_param = (object) pixelType; 
            Plugin.set_pixelType(ref vcl_param);
        }

        public void SetResolution(int resolution)
        {
            object vcl_param = (object) resolution; 
            Plugin.set_resolution(ref vcl_param);
        }

        public void SetPageWidth(double pageWidth)
        {
            object vcl_param = (object) pageWidth; 
            Plugin.set_pageWidth(ref vcl_param);
        }

        public void SetPageHeight(double pageHeight)
        {
            object vcl_param = (object) pageHeight; 
            Plugin.set_pageHeight(ref vcl_param);
        }

        public void SetContrast(int contrast)
        {
            object vcl_param = (object) contrast; 
            Plugin.set_contrast(ref vcl_param);
        }

        public void SetPaperSource(int paperSource)
        {
            object vcl_param = (object) paperSource; 
            Plugin.set_paperSource(ref vcl_param);
        }

        public void SetZoomTool(bool zoomTool)
        {
            object vcl_param = (object) zoomTool; 
            Plugin.set_zoomTool(ref vcl_param);
        }

        public void SetPanTool(bool panTool)
        {
            object vcl_param = (object) panTool; 
            Plugin.set_panTool(ref vcl_param);
        }

        public void SetCropTool(bool cropTool)
        {
            object vcl_param = (object) cropTool; 
            Plugin.set_cropTool(ref vcl_param);
        }

        public void SetDriverModel(int driverModel)
        {
            object vcl_param = (object) driverModel; 
            Plugin.set_driverModel(ref vcl_param);
        }

        public void SetDeviceIndex(int deviceIndex)
        {
            object vcl_param = (object) deviceIndex; 
            Plugin.set_deviceIndex(ref vcl_param);
        }
        #endregion

        #region Methods

        public void InitializeDevice()
        {
            Plugin.initializeDevice();
        }

        /// <summary>
        /// The control returns JSON; a parse failure is turned into a localized PluginException.
        /// JSON text "null" gives a null result.
        /// </summary>
        public DeviceCapabilityInfo GetDeviceResolutions()
        {
            var resultInfo = new DeviceCapabilityInfo();

            var capabilities = (string)Plugin.getDeviceResolutions();

            try
            {
                resultInfo = JsonConvert.DeserializeObject<DeviceCapabilityInfo>(capabilities);
            }
            catch
            {
                throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_DEVICE_RESOLUTIONS_ACQUISITION_FAILED));
            }

            return resultInfo;

        }

        public void SetFilter(string format, int pixelType, int filter)
        {
            object vcl_param = (object) format; 
            object vcl_param_ = (object) pixelType; 
            object vcl_param__ = (object) filter; 
            Plugin.setFilter(ref vcl_param, ref vcl_param_, ref vcl_param__); 
        }

        public void Focus()
        {
            Plugin.focus();
        }

        public void Scan()
        {
            Plugin.scan();
        }

        public string GetThumbnailUrl(int index)
        {
            object vcl_param = (object) index; 
            return (string)Plugin.getThumbnailUrl(ref vcl_param);
        }

        public void Crop()
        {
            Plugin.crop();
        }

        public void Rotate(int degree)
        {
            object vcl_param = (object) degree; 
            Plugin.rotate(ref vcl_param);
        }

        public void ShiftImage(int direction)
        {
            object vcl_param = (object) direction; 
            Plugin.shiftImage(ref vcl_param); 
        }

        /// <summary>
        /// -1 means no index, so a null variant is sent and the control picks the image to delete.
        /// </summary>
        public void DeleteImage(int index = -1)
        {
            object vcl_param = null;

            if (index != -1)
                vcl_param = (object) index;

            Plugin.deleteImage(ref vcl_param);
        }

        public void SelectImage(int index)
        {
            object vcl_param = (object) index; 
            Plugin.selectImage(ref vcl_param);
        }

        public void SelectPreviousImage()
        {
            Plugin.selectPreviousImage();
        }

        public void SelectNextImage()
        {
            Plugin.selectNextImage();
        }

        public void Clear()
        {
            Plugin.clear();
        }

        public void Upload(string url)
        {
            object vcl_param = (object) url;
            Plugin.uploadSimple(ref vcl_param);
        }
        #endregion

        #region CallBack

        /// <summary>
        /// The callbacks below raise the wrapper's event only when a handler is attached.
        /// </summary>
        void Plugin_onZoomChanged(object sender, EventArgs e)
        {
            if (OnZoomChanged != null)
                OnZoomChanged.Invoke(new ZoomChangedEventArgs());
        }

        void Plugin_onUploadComplete(object sender, _IScriptableControlEvents_onUploadCompleteEvent e)
        {
            if (OnUploadComplete != null)
            {
                var uploadId = (int)e.pUploadId;
                var resultCode = (int)e.pResultCode;

                OnUploadComplete.Invoke(new UploadCompleteEventArgs { UploadId = uploadId, ResultCode = resultCode });
            }
        }

        void Plugin_onSelectedImageChanged(object sender, _IScriptableControlEvents_onSelectedImageChangedEvent e)
        {
            if (OnSelectedImageChanged != null)
            {
                // The control's index is one-based; subtracting 1 makes it zero-based, e.g. 1
                // becomes 0.
                OnSelectedImageChanged.Invoke(new SelectedImageChangedEventArgs { Index = (int)e.pIndex - 1 });
            }
        }

        void Plugin_onScanComplete(object sender, _IScriptableControlEvents_onScanCompleteEvent e)
        {
            if (OnScanComplete != null)
            {
                var numberOfScannedPages = (int)e.pNumberOfPages;

                OnScanComplete.Invoke(new ScanCompleteEventArgs { NumberOfScannedPages = numberOfScannedPages });
            }
        }

        void Plugin_onImageAcquired(object sender, _IScriptableControlEvents_onImageAcquiredEvent e)
        {
            if (OnImageAcquired != null)
            {
                // Converted to zero-based before the thumbnail lookup, so GetThumbnailUrl is
                // called with the zero-based index.
                var imageIndex = (int)e.pIndex - 1;
                var thumbNailUrl = GetThumbnailUrl(imageIndex);

                OnImageAcquired.Invoke(new ImageAcquiredEventArgs { ImageIndex = imageIndex, ThumbnailUrl = thumbNailUrl });
            }
        }

        void Plugin_onErrorMessage(object sender, _IScriptableControlEvents_onErrorMessageEvent e)
        {
            if (OnErrorMessage != null)
            {
                var errorCode = DecodeString((string)e.pErrorCode);
                OnErrorMessage.Invoke(new ErrorMessageEventArgs { ErrorCode = errorCode });
            }
        }

        /// <summary>
        /// Unescapes again and again until the text stops changing, so multiply encoded text is
        /// fully decoded, e.g. "%2541" gives "%41" and then "A"; then '+' becomes a space.
        /// </summary>
        private string DecodeString(string val)
        {
            string decodeResult;

            while ((decodeResult = Uri.UnescapeDataString(val)) != val)
            {
                val = decodeResult;
            }

            if (!string.IsNullOrEmpty(decodeResult))
                decodeResult = decodeResult.Replace("+", " ");

            return decodeResult;
        }

        void Plugin_onDeviceEvent(object sender, _IScriptableControlEvents_onDeviceEventEvent e)
        {
            if (OnDeviceState != null)
            {
                // Any nonzero numeric event value becomes true.
                var isEnabled = System.Convert.ToBoolean(e.pEvent);

                OnDeviceState.Invoke(new DeviceStateEventArgs { EventState = isEnabled });
            }
        }

        void Plugin_onImageCountChanged(object sender, EventArgs e)
        {
            if (OnImageCount != null)
            {
                OnImageCount.Invoke(new ImageCountEventArgs());
            }
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }

        ~PluginWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Standard dispose pattern; the disposed flag makes repeated calls do nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // The control is touched only when called from Dispose, not from the finalizer,
            // because it may already be finalized then.
            if (disposing)
            {
                // Release managed resources. 
                try
                {
                    // Handlers are removed before clear so that events raised while clearing reach
                    // no host handler.
                    if (Plugin != null)
                    {
                        Plugin.onDeviceEvent -= new _IScriptableControlEvents_onDeviceEventEventHandler(Plugin_onDeviceEvent);
                        Plugin.onErrorMessage -= new _IScriptableControlEvents_onErrorMessageEventHandler(Plugin_onErrorMessage);
                        Plugin.onImageAcquired -= new _IScriptableControlEvents_onImageAcquiredEventHandler(Plugin_onImageAcquired);
                        Plugin.onScanComplete -= new _IScriptableControlEvents_onScanCompleteEventHandler(Plugin_onScanComplete);
                        Plugin.onSelectedImageChanged -= new _IScriptableControlEvents_onSelectedImageChangedEventHandler(Plugin_onSelectedImageChanged);
                        Plugin.onUploadComplete -= new _IScriptableControlEvents_onUploadCompleteEventHandler(Plugin_onUploadComplete);
                        Plugin.onZoomChanged -= new EventHandler(Plugin_onZoomChanged);
                        Plugin.onImageCountChanged -= new EventHandler(Plugin_onImageCountChanged);

                        Plugin.clear();
                        Plugin.Dispose();

                        Plugin = null;

                        // garbage collection release managed resources
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
                catch
                {

                }
            }

            disposed = true;
        }
        #endregion
    }
}
