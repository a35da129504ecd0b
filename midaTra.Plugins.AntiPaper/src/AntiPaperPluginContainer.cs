/*
 * Connects a host to a scanning window that runs on its own thread. Initialize reads and checks
 * the request parameters, builds the default scanning values and the plugin settings, and starts
 * an STA thread. That thread creates the form, reports the startup result, and then pumps Windows
 * messages until StopMessageLoop is set. Subscriptions that touch the form wait on FormCreated
 * first. Finalize, Dispose and the form's exit event all run Dispose(true), which detaches the
 * handlers, raises OnClose and the uninitialized notice, and ends the pump. CallMethod,
 * SetProperty and GetProperty call ThrowRequestNotAllowedException for every request.
 */
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.Plugins.AntiPaper.Enums;
using midaTra.Plugins.AntiPaper.Models;
using midaTra.Plugins.AntiPaper.Models.Common;
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

namespace midaTra.Plugins.AntiPaper
{
    public class AntiPaperPluginContainer : PluginContainerBase
    {
        #region Members

        //** Private

        private bool _initialized = false;
        /// <summary>
        /// Written by whichever thread runs Dispose and read in the pump loop on PluginThread;
        /// volatile makes the loop see the new value instead of a cached one.
        /// </summary>
        private volatile bool StopMessageLoop = false;
        /// <summary>
        /// Created, shown and pumped on PluginThread; null until Start builds it, and set back to
        /// null when startup fails.
        /// </summary>
        private frmScan frmScan;
        /// <summary>
        /// Set once the plugin thread has created the form, or has failed to. Subscriptions to the
        /// form's events wait for it, so one sent right after Initialize finds the form.
        /// </summary>
        private readonly ManualResetEvent FormCreated = new ManualResetEvent(false);
        /// <summary>
        /// The thread that owns frmScan; it lives as long as the pump loop in Start.
        /// </summary>
        private Thread PluginThread;
        /// <summary>
        /// Set and cleared by the OnInitialized subscribe and unsubscribe requests, and read by
        /// ProgramInitialized on the plugin thread.
        /// </summary>
        private bool IsSubscribedOnInitialized;
        /// <summary>
        /// Built in Initialize before the thread starts, so Start and both of its catch blocks can
        /// read messages from it.
        /// </summary>
        private PluginLocalizationManager LocalizationManager;
        /// <summary>
        /// Set at the end of every Dispose(bool) call, including the finalizer's Dispose(false),
        /// which then blocks any later cleanup.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Makes a second Dispose(true) return at once while the first one is still running or has
        /// already failed.
        /// </summary>
        private bool disposeStarted;
        /// <summary>
        /// Desteklenen midaTra Core versiyonları
        /// </summary>
        private List<string> SupportedVersions = new List<string>() { "1.3.5.0" };

        /// <summary>
        /// True only after the form has started and been shown; Dispose sets it back to false first
        /// thing.
        /// </summary>
        public override bool IsInitialized
        {
            get { return _initialized; }
        }
        #endregion

        #region Eventler
        /// <summary>
        /// Passes the defaults the form saved on to the host as an OnSaveDefaultScanningParameters
        /// event with one "Result" parameter.
        /// </summary>
        private void frmScan_OnSaveDefaultScanningParameters(DefaultScanningParametersInfo defaultScanningParameters)
        {
            OnPluginEvent("OnSaveDefaultScanningParameters", new List<PluginParameter>() { new PluginParameter() { 
                ParameterName = "Result", ParameterValue = defaultScanningParameters } });
        }

        //Programdan kapatıldığında açtığı pencerelere haber verir.
        private void frmScan_OnExit()
        {
            // A close that starts in the form takes the same cleanup path as a Finalize request
            // from the host.
            Dispose(true);
        }
        #endregion

        #region PluginContainerBase abstract overrides

        /// <summary>
        /// Eklenti geçerli bir midaTra session’ı ile midaTra’e bağlanır.
        /// </summary>
        public override PluginInitializeResponse Initialize(PluginInitializeRequest request)
        {
            // The body runs inside StandardWrapper, as in every public request method here, which
            // builds the typed response.
            return StandardWrapper<PluginInitializeResponse>(() =>
            {
                CheckParameterExistence(request.InitializeParameters);

                // The seven Default* lookups pass false and the rest pass true; each Default*
                // result's Found flag is copied into the matching Is...Specified field below.
                var defaultDriverModel = GetParameter<string>(request.InitializeParameters, "DefaultDriverModel", false);
                var defaultScanner = GetParameter<int>(request.InitializeParameters, "DefaultScanner", false);
                var defaultPaperSource = GetParameter<int>(request.InitializeParameters, "DefaultPaperSource", false);
                var defaultPixelType = GetParameter<int>(request.InitializeParameters, "DefaultPixelType", false);
                var defaultResolution = GetParameter<int>(request.InitializeParameters, "DefaultResolution", false);
                var defaultContrast = GetParameter<int>(request.InitializeParameters, "DefaultContrast", false);
                var defaultPageSizeName = GetParameter<string>(request.InitializeParameters, "DefaultPageSizeName", false);
                var uploadUrl = GetParameter<string>(request.InitializeParameters, "UploadUrl", true);
                var sessionId = GetParameter<string>(request.InitializeParameters, "SessionId", true);
                var documentId = GetParameter<Guid>(request.InitializeParameters, "DocumentId", true);
                var documentType = GetParameter<int>(request.InitializeParameters, "DocumentType", true);
                var fileType = GetParameter<int>(request.InitializeParameters, "FileType", true);
                var userId = GetParameter<Guid>(request.InitializeParameters, "UserId", true);
                var autoCompress = GetParameter<bool>(request.InitializeParameters, "AutoCompress", true);
                var backgroundCompression = GetParameter<bool>(request.InitializeParameters, "BackgroundCompression", true);
                var autoPause = GetParameter<bool>(request.InitializeParameters, "AutoPause", true);
                var thumbnailSize = GetParameter<int>(request.InitializeParameters, "ThumbnailSize", true);
                var imageQuality = GetParameter<int>(request.InitializeParameters, "ImageQuality", true);
                var uploadRetryCount = GetParameter<int>(request.InitializeParameters, "UploadRetryCount", true);
                var pageSizes = GetParameter<string>(request.InitializeParameters, "PageSizes", true);

                //Localization ayarlarının doğruluğu kontrol edilir.
                //Doğruysa map edilir. Yanlışsa mesaj fırlatılır.
                var localizationMessages = new Dictionary<string, string>();
                // Read directly instead of through GetParameter. If it is absent, the empty
                // dictionary is used; if it is present but not a Dictionary<string,string>, the
                // request fails with a PluginException.
                var localizationParameter = request.InitializeParameters.Find(ip => ip.ParameterName == "LocalizationMessages");

                if (localizationParameter != null)
                {
                    if (localizationParameter.ParameterValue is Dictionary<string, string>)
                        localizationMessages = (Dictionary<string, string>)localizationParameter.ParameterValue;
                    else
                        throw new PluginException(GetParameterParseFailMessage("LocalizationMessages"));
                }

                LocalizationManager = new PluginLocalizationManager(localizationMessages);

                var pageSizesList = new List<PageSizeInfo>();
                try
                {
                    // PageSizes arrives as JSON text for a list of PageSizeInfo; any
                    // deserialization exception is replaced by a PluginException that names
                    // PageSizes.
                    pageSizesList = JsonConvert.DeserializeObject<List<PageSizeInfo>>(pageSizes.Parameter, new JsonSerializerSettings());
                }
                catch
                {
                    throw new PluginException(GetParameterParseFailMessage("PageSizes"));
                }

                // For example, if DefaultResolution is absent, IsResolutionSpecified is false and
                // Resolution keeps whatever Parameter value GetParameter returned for the missing
                // entry.
                var defaultScanningParameters = new DefaultScanningParametersInfo();
                defaultScanningParameters.IsDriverModelSpecified = defaultDriverModel.Found;
                defaultScanningParameters.DriverModel = defaultDriverModel.Parameter;
                defaultScanningParameters.IsScannerSpecified = defaultScanner.Found;
                defaultScanningParameters.Scanner = defaultScanner.Parameter;
                defaultScanningParameters.IsPaperSourceSpecified = defaultPaperSource.Found;
                defaultScanningParameters.PaperSource = defaultPaperSource.Parameter;
                defaultScanningParameters.IsPixelTypeSpecified = defaultPixelType.Found;
                defaultScanningParameters.PixelType = defaultPixelType.Parameter;
                defaultScanningParameters.IsResolutionSpecified = defaultResolution.Found;
                defaultScanningParameters.Resolution = defaultResolution.Parameter;
                defaultScanningParameters.IsContrastSpecified = defaultContrast.Found;
                defaultScanningParameters.Contrast = defaultContrast.Parameter;
                defaultScanningParameters.IsPageSizeNameSpecified = defaultPageSizeName.Found;
                defaultScanningParameters.PageSizeName = defaultPageSizeName.Parameter;

                var pluginSettings = new PluginSettingsInfo();
                pluginSettings.UploadUrl = uploadUrl.Parameter;
                pluginSettings.SessionId = sessionId.Parameter;
                pluginSettings.DocumentId = documentId.Parameter;
                pluginSettings.DocumentType = documentType.Parameter;
                // A plain cast with no range check: an int that matches no FileTypes member still
                // becomes a FileTypes value.
                pluginSettings.FileType = (FileTypes)fileType.Parameter;
                pluginSettings.UserId = userId.Parameter;
                pluginSettings.AutoCompress = autoCompress.Parameter;
                pluginSettings.BackgroundCompression = backgroundCompression.Parameter;
                pluginSettings.AutoPause = autoPause.Parameter;
                pluginSettings.ThumbnailSize = thumbnailSize.Parameter;
                pluginSettings.ImageQuality = imageQuality.Parameter;
                pluginSettings.UploadRetryCount = uploadRetryCount.Parameter;
                pluginSettings.PageSizes = pageSizesList;

                // Initialize returns once the thread starts and does not wait for the form; the
                // startup outcome reaches the host later as OnInitialized. Windows Forms needs the
                // STA apartment.
                PluginThread = new Thread(() => Start(defaultScanningParameters, pluginSettings));
                PluginThread.SetApartmentState(ApartmentState.STA);
                PluginThread.Start();
            });
        }

        /// <summary>
        /// Eklenti üzerinde bir metot çalıştırır.
        /// </summary>
        /// <param name="request">çalıştırılacak metot bilgileri</param>
        /// <returns>dönüş değeri ve hata kodu</returns>
        public override PluginMethodCallResponse CallMethod(PluginMethodCallRequst request)
        {
            return StandardWrapper<PluginMethodCallResponse>(() =>
            {
                // No method calls are offered; every request is rejected.
                ThrowRequestNotAllowedException();
            });
        }

        /// <summary>
        /// Eklenti’deki bir parametreyi değiştirir
        /// </summary>
        /// <param name="request">değiştirilecek parametre bilgileri ve yeni değeri</param>
        /// <returns>eğer hata kodu varsa değiştirilemedi, null ise değiştirildi</returns>
        public override PluginPropertySetResponse SetProperty(PluginPropertySetRequest request)
        {
            return StandardWrapper<PluginPropertySetResponse>(() =>
            {
                // Setting properties is not offered; every request is rejected.
                ThrowRequestNotAllowedException();
            });
        }

        /// <summary>
        /// Eklenti’deki bir parametreyi okur.
        /// </summary>
        /// <param name="request">okunacak parametrenin bilgileri</param>
        /// <returns>değer ve hata kodu</returns>
        public override PluginPropertyGetResponse GetProperty(PluginPropertyGetRequest request)
        {
            return StandardWrapper<PluginPropertyGetResponse>(() =>
            {
                // Reading properties is not offered; every request is rejected.
                ThrowRequestNotAllowedException();
            });
        }

        /// <summary>
        /// Eklenti üzerinde gerçekleşen işlemlere dair olayları dinlemeye başlar.
        /// </summary>
        /// <param name="request">eklentide gerçekleşeceğinde tetiklenen delegelerin referansları</param>
        /// <returns>eğer hata kodu varsa dinlemeye alınamadı, null ise dinlemeye alındı.</returns>
        public override PluginEventSubscribeResponse SubscribeOnEvent(PluginEventSubscribeRequest request)
        {
            return StandardWrapper<PluginEventSubscribeResponse>(() =>
            {
                // Adding this handler removes it first, so repeated subscriptions leave one
                // handler. The OnClose branch adds without removing, so subscribing twice adds
                // frmScan_OnExit twice. OnInitialized only sets a flag, and it takes effect only
                // if set before the plugin thread reaches ProgramInitialized.
                if (request.EventName == "OnSaveDefaultScanningParameters")
                {
                    // Blocks with no timeout until Start has created the form or has ended through
                    // its finally block.
                    FormCreated.WaitOne();
                    frmScan.OnSaveDefaultScanningParameters -= new frmScan.SaveDefaultScanningParameters(frmScan_OnSaveDefaultScanningParameters);
                    frmScan.OnSaveDefaultScanningParameters += new frmScan.SaveDefaultScanningParameters(frmScan_OnSaveDefaultScanningParameters);
                }
                else if (request.EventName == "OnClose")
                {
                    FormCreated.WaitOne();
                    // Not removed before it is added, so each OnClose subscription adds one more
                    // handler; a second run returns early at disposeStarted.
                    frmScan.OnExit += new frmScan.Exit(frmScan_OnExit);
                }
                else if (request.EventName == "OnInitialized")
                {
                    IsSubscribedOnInitialized = true;
                }
                else
                {
                    ThrowRequestNotAllowedException();
                }
            });
        }

        /// <summary>
        /// Eklenti üzerinde gerçekleşen olayları dinlemeyi durdurur.
        /// </summary>
        /// <param name="request">Durdurulacak olay bilgileri</param>
        /// <returns>eğer bir hata kodu varsa olaydan çıkılamadı, null ise olaydan çıkıldı</returns>
        public override PluginEventUnsubscribeResponse UnsubscribeFromEvent(PluginEventUnsubscribeRequest request)
        {
            return StandardWrapper<PluginEventUnsubscribeResponse>(() =>
            {
                // Mirrors SubscribeOnEvent; unknown names are rejected in the same way.
                if (request.EventName == "OnSaveDefaultScanningParameters")
                {
                    // Waits for the form as subscribing does, so an early unsubscribe cannot run
                    // ahead of form creation.
                    FormCreated.WaitOne();
                    frmScan.OnSaveDefaultScanningParameters -= new frmScan.SaveDefaultScanningParameters(frmScan_OnSaveDefaultScanningParameters);
                }
                else if (request.EventName == "OnClose")
                {
                    FormCreated.WaitOne();
                    frmScan.OnExit -= new frmScan.Exit(frmScan_OnExit);
                }
                else if (request.EventName == "OnInitialized")
                {
                    // Clearing the flag before startup finishes means no OnInitialized event is
                    // raised.
                    IsSubscribedOnInitialized = false;
                }
                else
                {
                    ThrowRequestNotAllowedException();
                }
            });
        }
        
        /// <summary>
        /// Eklentinin geçerli bir midaTra session’ı ile midaTra’den bağlantısını kapatır.
        /// </summary>
        public override PluginFinalizeReponse Finalize(PluginFinalizeRequest request)
        {
            return StandardWrapper<PluginFinalizeReponse>(() =>
            {
                // Runs the same cleanup as Dispose but does not call GC.SuppressFinalize.
                Dispose(true);
            });
        }

        #endregion

        #region Yardımcı metodlar

        /// <summary>
        /// Runs on PluginThread and owns the form for its whole life, from creation through the
        /// message pump to the thread's end.
        /// </summary>
        private void Start(DefaultScanningParametersInfo defaultScanningParameters, PluginSettingsInfo pluginSettings)
        {
            try
            {
                frmScan = new frmScan();
                // Signalled right after construction, before InitializeStartupParameters, so
                // waiting subscriptions can attach while startup is still running.
                FormCreated.Set();
                var result = frmScan.InitializeStartupParameters(defaultScanningParameters, pluginSettings, LocalizationManager, SupportedVersions, OnError);

                // Reported before Show, whether startup succeeded or failed.
                ProgramInitialized(result);

                if (result.IsSuccess)
                {
                    frmScan.Show();
                    _initialized = true;
                }
                else
                {
                    // On failure the form is disposed here and _initialized stays false, so the
                    // thread skips the pump and ends.
                    frmScan.Dispose();
                    frmScan = null;
                }

                if (_initialized)
                {
                    //Dispose edilene kadar Message loop da bekletiyoruz.
                    while (!StopMessageLoop)
                    {
                        // DoEvents followed by a 1 ms sleep pumps messages in place of
                        // Application.Run. The loop checks StopMessageLoop on each pass, and the
                        // thread ends once Dispose sets it.
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(1);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                //Bu exception'a düştüğümüzde büyük ihtimalle tarama cihazı bulunamadı ve plugin içinden vazgeçildi.
                //Bu kabul edilebilir bir durum, uyarı ile geçebiliriz.
                ProgramInitialized(new InitializeStartupResult()
                {
                    ErrorMessage = LocalizationManager.GetMessage("ERROR_PLUGIN_FILE_NOT_FOUND")
                });
            }
            catch (Exception)
            {
                // Any other exception becomes an ERROR_SYSTEM_ERROR result; nothing is rethrown
                // and the thread ends.
                ProgramInitialized(new InitializeStartupResult()
                {
                    ErrorMessage = LocalizationManager.GetMessage("ERROR_SYSTEM_ERROR")
                });
            }
            finally
            {
                // Set again so that waiters are released even when the form constructor threw
                // before the first Set; setting an event that is already set has no effect.
                FormCreated.Set();
            }
        }

        private void ProgramInitialized(InitializeStartupResult result)
        {
            if (IsSubscribedOnInitialized)
            {
                // A short pause before the event is raised to the host; when no one has
                // subscribed, the result is dropped.
                Thread.Sleep(50);
                OnPluginEvent("OnInitialized", new List<PluginParameter>() { 
                    new PluginParameter() { ParameterName = "Result", ParameterValue = result } 
                });
            }
        }
        #endregion

        #region Destructor & Dispose

        /// <summary>
        /// Destructor
        /// </summary>
        ~AntiPaperPluginContainer()
        {
            // The finalizer passes false, so Dispose only marks the instance as disposed and
            // touches no managed objects.
            Dispose(false);
        }

        /// <summary>
        /// Arayüz tarafında çağırılır.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            // Stops the finalizer, which would otherwise run Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose metodu
        /// </summary>
        /// <param name="disposing">disposing parametresi</param>
        protected virtual void Dispose(bool disposing)
        {
            // Once disposed is set, whether by Dispose(true) or by the finalizer, every later call
            // skips all cleanup.
            if (!this.disposed)  //disposed zaten dispose edilmiş mi instance dan bilgi verir.
            {
                if (disposing)
                {
                    if (disposeStarted)
                        return;

                    disposeStarted = true;

                    try
                    {
                        this._initialized = false;

                        // The form is disposed only when the caller is on a different thread from
                        // the form; when InvokeRequired is false, the form is neither disposed nor
                        // cleared here.
                        if (this.frmScan != null && this.frmScan.IsHandleCreated)
                        {
                            // Handlers are detached before the form is torn down, so its teardown
                            // cannot call back into this container or the host.
                            this.frmScan.OnExit -= new frmScan.Exit(this.frmScan_OnExit);
                            this.frmScan.OnSaveDefaultScanningParameters -= new frmScan.SaveDefaultScanningParameters(this.frmScan_OnSaveDefaultScanningParameters);

                            if (this.frmScan.InvokeRequired)
                            {
                                // Invoke is synchronous and runs on PluginThread, which can run it
                                // because its DoEvents loop is still pumping messages at this
                                // point.
                                this.frmScan.Invoke((System.Windows.Forms.MethodInvoker)(() =>
                                    {
                                        this.frmScan.Dispose();
                                    }));
                                this.frmScan = null;
                            }
                        }

                        // The host receives OnClose with a null parameter list, and then all
                        // plugin event handlers are detached.
                        this.OnPluginEvent("OnClose", null);

                        this.DetachPluginEvent();

                        Thread.Sleep(50);

                        OnPluginUnInitialized();
                        DetachPluginUnInitialized();
                        // Set only after the host has been notified, so the form thread keeps
                        // pumping until then; Start then returns and the thread ends.
                        StopMessageLoop = true;

                        LocalizationManager.Dispose();

                        // Three rounds of collection and waiting for finalizers, run after the
                        // form and the localization manager are released.
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                    catch (Exception)
                    {
                        // The pump loop is released on a failed cleanup too.
                        StopMessageLoop = true;
                    }
                }
            }
            // Reached on every path except the early return for a Dispose(true) that is already in
            // progress.
            this.disposed = true;
        }
        #endregion
    }
}
