/*
 * Wraps the scanner ActiveX control so callers work with typed .NET methods and events instead of
 * its boxed COM interface. The constructor attaches a private handler to each control event. Each
 * handler turns the COM event data into a model EventArgs object and raises the matching public
 * event only when something has subscribed. Getters unbox the control's object results, setters
 * box their arguments into objects passed by ref, and action methods forward straight to the
 * control. Dispose detaches the same handlers, then clears and disposes the control and drops the
 * reference; no other member can be used after that.
 */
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
    public class PluginWrapper : IDisposable
    {
        #region EventHandlers
        /// <summary>
        /// Each public event uses its own single-argument delegate rather than EventHandler, so
        /// subscribers receive only the args object and no sender.
        /// </summary>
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
        /// Every member forwards to this control. The constructor guarantees it is non-null, and it
        /// becomes null only in Dispose, after which any member call throws a
        /// NullReferenceException.
        /// </summary>
        private AxScriptableControl Plugin = null;

        private PluginLocalizationManager LocalizationManager;

        // Flag: Has Dispose already been called? 
        bool disposed = false;

        public PluginWrapper(AxScriptableControl plugin, PluginLocalizationManager localizationManager)
        {
            // The localization manager is stored before the null check because the exception
            // thrown for a missing control takes its text from it.
            LocalizationManager = localizationManager;

            if (plugin == null)
                throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_NOT_INITIALIZED));

            this.Plugin = plugin;

            // Each control event is routed to a private handler below. Dispose removes the same
            // set using freshly built delegates, which works because delegate removal matches on
            // target and method, not on the delegate instance.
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

        public int GetPaperSource()
        {
            // The control may return the value boxed as either IntPtr or int. Unboxing an IntPtr
            // straight to int would throw InvalidCastException, so the runtime type is checked
            // first; for example, an IntPtr holding 2 yields 2.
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
            // This uses the same IntPtr-or-int handling as GetPaperSource.
            object imageCount = Plugin.imageCount;

            if (imageCount.GetType() == typeof(IntPtr))
                return ((IntPtr)imageCount).ToInt32();

            return (int)imageCount;
        }

        public int GetSelectedIndex()
        {
            // The index arrives unsigned, as UIntPtr or uint, and is narrowed to int; in an
            // unchecked context 4294967295 becomes -1. Unlike the event handlers, this method does
            // not subtract 1.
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

        public List<DeviceInfo> GetDevices()
        {
            var devices = new List<DeviceInfo>();

            // getDevices must run before deviceCount is read. The count is parsed from its text
            // form so that any boxed numeric type works, and non-numeric text makes int.Parse
            // throw FormatException.
            Plugin.getDevices();
            int n = int.Parse(Plugin.deviceCount.ToString());

            for (int i = 0; i < n; i++)
            {
                // The COM method takes its argument as a ref object, so the loop index is boxed
                // first. ExtractFromComObject throws a PluginException if the control returns null
                // for an index.
                object arg = i;
                object obj = Plugin.getDeviceInfo(ref arg);

                var device = new DeviceInfo();
                device.ExtractFromComObject(obj);
                devices.Add(device);
            }

            return devices;
        }

        public List<EnumInfo> GetPaperSources()
        {
            var paperSources = new List<EnumInfo>();

            bool isFlatbedSupported = (bool)(this.Plugin.isFlatbedSupported);
            bool isFeederSupported = (bool)(this.Plugin.isFeederSupported);
            bool isDuplexSupported = (bool)(this.Plugin.isDuplexSupported);

            // Sources are added in the order Flatbed, Feeder, Duplex, and Duplex is added only
            // when the feeder is supported. For example, flatbed true, feeder false and duplex
            // true gives just Flatbed.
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

        /// <summary>
        /// Every setter boxes its argument into a local object because the control's setters take a
        /// ref object. Any value the control writes back lands in that local, so the caller's
        /// argument is unaffected.
        /// </summary>
        public void SetAutoCompress(bool autoCompress)
        {
            object value = autoCompress;
            Plugin.set_autoCompress(ref value);
        }

        public void SetAutoCompressInBackground(bool autoCompressInBackground)
        {
            object value = autoCompressInBackground;
            Plugin.set_autoCompressInBackground(ref value);
        }

        public void SetAutoPause(bool autoPause)
        {
            object value = autoPause;
            Plugin.set_autoPause(ref value);
        }

        public void SetThumbnailSize(int thumbnailSize)
        {
            object value = thumbnailSize;
            Plugin.set_thumbnailSize(ref value);
        }

        public void SetImageQuality(int imageQuality)
        {
            object value = imageQuality;
            Plugin.set_imageQuality(ref value);
        }

        public void SetUploadRetryCount(int uploadRetryCount)
        {
            object value = uploadRetryCount;
            Plugin.set_uploadRetryCount(ref value);
        }

        public void SetZoom(double zoom)
        {
            object value = zoom;
            Plugin.set_zoom(ref value);
        }

        public void SetPixelType(int pixelType)
        {
            object value = pixelType;
            Plugin.set_pixelType(ref value);
        }

        public void SetResolution(int resolution)
        {
            object value = resolution;
            Plugin.set_resolution(ref value);
        }

        public void SetPageWidth(double pageWidth)
        {
            object value = pageWidth;
            Plugin.set_pageWidth(ref value);
        }

        public void SetPageHeight(double pageHeight)
        {
            object value = pageHeight;
            Plugin.set_pageHeight(ref value);
        }

        public void SetContrast(int contrast)
        {
            object value = contrast;
            Plugin.set_contrast(ref value);
        }

        public void SetPaperSource(int paperSource)
        {
            object value = paperSource;
            Plugin.set_paperSource(ref value);
        }

        public void SetZoomTool(bool zoomTool)
        {
            object value = zoomTool;
            Plugin.set_zoomTool(ref value);
        }

        public void SetPanTool(bool panTool)
        {
            object value = panTool;
            Plugin.set_panTool(ref value);
        }

        public void SetCropTool(bool cropTool)
        {
            object value = cropTool;
            Plugin.set_cropTool(ref value);
        }

        public void SetDriverModel(int driverModel)
        {
            object value = driverModel;
            Plugin.set_driverModel(ref value);
        }

        public void SetDeviceIndex(int deviceIndex)
        {
            object value = deviceIndex;
            Plugin.set_deviceIndex(ref value);
        }
        #endregion

        #region Methods

        public void InitializeDevice()
        {
            Plugin.initializeDevice();
        }

        public DeviceCapabilityInfo GetDeviceResolutions()
        {
            var resultInfo = new DeviceCapabilityInfo();

            // The control reports its capabilities as a JSON string. This cast sits outside the
            // try, so a non-string result throws InvalidCastException rather than the localized
            // error.
            var capabilities = (string)Plugin.getDeviceResolutions();

            try
            {
                // Any deserialization failure is replaced by a localized PluginException, and the
                // original exception is dropped. A JSON literal null deserializes to null, so in
                // that case the method returns null rather than the empty object created above.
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
            // All three values are boxed separately because setFilter takes each of them as a ref
            // object.
            object formatValue = format;
            object pixelTypeValue = pixelType;
            object filterValue = filter;
            Plugin.setFilter(ref formatValue, ref pixelTypeValue, ref filterValue);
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
            object value = index;
            // The index is passed on unchanged. Plugin_onImageAcquired calls this method with the
            // index after it has already subtracted 1.
            return (string)Plugin.getThumbnailUrl(ref value);
        }

        public void Crop()
        {
            Plugin.crop();
        }

        public void Rotate(int degree)
        {
            object value = degree;
            Plugin.rotate(ref value);
        }

        public void ShiftImage(int direction)
        {
            object value = direction;
            Plugin.shiftImage(ref value);
        }

        public void DeleteImage(int index = -1)
        {
            // The default of -1 sends null to the control instead of an index, so DeleteImage()
            // and DeleteImage(-1) behave identically, while DeleteImage(3) sends a boxed 3.
            object value = null;

            if (index != -1)
                value = index;

            Plugin.deleteImage(ref value);
        }

        public void SelectImage(int index)
        {
            // The index is passed through without the 1-based shift that the event handlers undo.
            object value = index;
            Plugin.selectImage(ref value);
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
            object value = url;
            Plugin.uploadSimple(ref value);
        }
        #endregion

        #region CallBack

        void Plugin_onZoomChanged(object sender, EventArgs e)
        {
            // The event carries no data, so subscribers read the new value with GetZoom.
            if (OnZoomChanged != null)
                OnZoomChanged.Invoke(new ZoomChangedEventArgs());
        }

        void Plugin_onUploadComplete(object sender, _IScriptableControlEvents_onUploadCompleteEvent e)
        {
            if (OnUploadComplete != null)
            {
                // Both fields must arrive boxed as int, because unboxing to int fails for any
                // other boxed type.
                var uploadId = (int)e.pUploadId;
                var resultCode = (int)e.pResultCode;

                OnUploadComplete.Invoke(new UploadCompleteEventArgs { UploadId = uploadId, ResultCode = resultCode });
            }
        }

        void Plugin_onSelectedImageChanged(object sender, _IScriptableControlEvents_onSelectedImageChangedEvent e)
        {
            if (OnSelectedImageChanged != null)
            {
                // The control's index is shifted down by one, so a pIndex of 1 becomes an Index of
                // 0.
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
                // The index is shifted down by one, as in Plugin_onSelectedImageChanged. Because
                // this runs inside the subscriber check, the thumbnail URL is fetched only when
                // someone is listening.
                var imageIndex = (int)e.pIndex - 1;
                var thumbNailUrl = GetThumbnailUrl(imageIndex);

                OnImageAcquired.Invoke(new ImageAcquiredEventArgs { ImageIndex = imageIndex, ThumbnailUrl = thumbNailUrl });
            }
        }

        void Plugin_onErrorMessage(object sender, _IScriptableControlEvents_onErrorMessageEvent e)
        {
            if (OnErrorMessage != null)
            {
                // The raw error code is passed through DecodeString before the event is raised.
                var errorCode = DecodeString((string)e.pErrorCode);
                OnErrorMessage.Invoke(new ErrorMessageEventArgs { ErrorCode = errorCode });
            }
        }

        private string DecodeString(string val)
        {
            string decodeResult;

            // Unescapes repeatedly until the text stops changing, so multiply-encoded input is
            // fully decoded: %2541 becomes %41, then A, and the next pass leaves it unchanged.
            // Empty input ends the loop at once.
            while ((decodeResult = Uri.UnescapeDataString(val)) != val)
            {
                val = decodeResult;
            }

            // Uri.UnescapeDataString leaves plus signs alone, so they are turned into spaces
            // afterwards; disk+full becomes disk full. Because this happens after unescaping, an
            // encoded %2B also ends up as a space.
            if (!string.IsNullOrEmpty(decodeResult))
                decodeResult = decodeResult.Replace("+", " ");

            return decodeResult;
        }

        void Plugin_onDeviceEvent(object sender, _IScriptableControlEvents_onDeviceEventEvent e)
        {
            if (OnDeviceState != null)
            {
                // Convert.ToBoolean maps a numeric 0 to false and any other number to true, and it
                // parses the strings True and False.
                var isEnabled = System.Convert.ToBoolean(e.pEvent);

                OnDeviceState.Invoke(new DeviceStateEventArgs { EventState = isEnabled });
            }
        }

        void Plugin_onImageCountChanged(object sender, EventArgs e)
        {
            if (OnImageCount != null)
            {
                // The event carries no data, so subscribers read the new count with GetImageCount.
                OnImageCount.Invoke(new ImageCountEventArgs());
            }
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running once explicit disposal has done
            // the work.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~PluginWrapper()
        {
            // The finalizer passes false, so it only sets the flag and never touches Plugin, which
            // may already have been finalized.
            Dispose(false);
        }

        protected void Dispose(bool disposing)
        {
            // This flag makes repeated calls do nothing.
            if (disposed)
                return;

            if (disposing)
            {
                // Release managed resources. 
                try
                {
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

                        // The handlers are detached first, so any events that clear() raises are
                        // not forwarded to the wrapper's subscribers.
                        Plugin.clear();
                        Plugin.Dispose();

                        // Dropping the reference lets the control be collected. Each
                        // collect-and-wait pair below blocks until pending finalizers have run, so
                        // objects released by one pass's finalizers can be reclaimed by the next
                        // pass.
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

            // This line is reached even when teardown threw, since the empty catch swallows every
            // exception, so a failed dispose is never retried.
            disposed = true;
        }
        #endregion
    }
}
