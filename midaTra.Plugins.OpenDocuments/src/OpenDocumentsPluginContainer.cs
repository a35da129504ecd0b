/*
 * The container wraps the COM class registered under the SharePoint.OpenDocuments ProgID and
 * exposes a single call on it to the plugin host. Initialize must run first. It builds the
 * localization manager from an optional host parameter, resolves the COM type and creates an
 * instance, and stores both in the two properties that IsInitialized checks. CallMethod forwards
 * only EditDocument to that instance through late-bound reflection. Property, event-subscribe and
 * event-unsubscribe requests are rejected, as are other method names. Finalize and Dispose both go
 * through Dispose(bool), which releases the COM object, detaches events, notifies the host and
 * frees localization.
 */
using System;
using System.Collections.Generic;
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.PluginInfrastructure.Helpers;
using System.Threading;

namespace midaTra.Plugins.OpenDocuments
{
    /// <summary>
    /// 
    /// Plugin for SharePoint.OpenDocuments
    /// 
    /// </summary>
   
    public class OpenDocumentsPluginContainer : PluginContainerBase
    {
        #region private

        #region localization

        /// <summary>
        /// Built in Initialize from the host-supplied messages; its GetMessage turns the Constants
        /// keys into exception text.
        /// </summary>
        private PluginLocalizationManager LocalizationManager;

        #endregion

        #region local properties

        /// <summary>
        /// The resolved COM type and the instance created from it are set together in Initialize
        /// and cleared in Dispose, and IsInitialized needs both.
        /// </summary>
        private Type CurrentType { get; set; }
        private object CurrentObject { get; set; }

        #endregion

        /// <summary>
        /// disposed makes any later Dispose(bool) return at once; disposeStarted is set before
        /// cleanup so that re-entering Dispose(true) during cleanup does not repeat it.
        /// </summary>
        private bool disposed;
        private bool disposeStarted;

        #endregion


        #region PluginContainerBase Members

        #region public

        #region methods

        /// <summary>
        /// True only after Initialize got through both the type lookup and instance creation.
        /// </summary>
        public override bool IsInitialized
        {
            get { return ((CurrentType != null) && (CurrentObject != null)); }
        }

        public override PluginInitializeResponse Initialize(PluginInitializeRequest request)
        {
            return StandardWrapper<PluginInitializeResponse>(() =>
                {
                    ///< инициализация локализации

                    Dictionary<String, String> localizationMessages = new Dictionary<String, String>();

                    // The LocalizationMessages parameter is optional: if it is absent, an empty
                    // dictionary is used; if it is present but not a Dictionary<String, String>,
                    // initialization fails.
                    PluginParameter localizationParameter = request.InitializeParameters.Find(ip => ip.ParameterName == "LocalizationMessages");
                    if (localizationParameter != null)
                    {
                        if (localizationParameter.ParameterValue is Dictionary<String, String>)
                            localizationMessages = (Dictionary<String, String>)localizationParameter.ParameterValue;
                        else
                            throw new PluginException(GetParameterParseFailMessage("LocalizationMessages"));
                    }

                    LocalizationManager = new PluginLocalizationManager(localizationMessages);

                    String progID = "SharePoint.OpenDocuments";
                    // This overload returns null rather than throwing when the ProgID is not
                    // registered, hence the check below.
                    CurrentType = Type.GetTypeFromProgID(progID);

                    if (CurrentType == null)
                        throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_TYPE_NOT_FOUND));

                    CurrentObject = Activator.CreateInstance(CurrentType);
                    if (CurrentObject == null)
                    {
                        // Clearing the type keeps IsInitialized false after a failed creation.
                        CurrentType = null;
                        throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_INSTANCE_OF_TYPE_NOT_CREATED));
                    }
                });
        }

        public override PluginMethodCallResponse CallMethod(PluginMethodCallRequst request)
        {
            return StandardWrapper<PluginMethodCallResponse>(delegate()
            {
                // Only EditDocument is forwarded; any other method name goes to
                // ThrowRequestNotAllowedException.
                if (request.MethodName == "EditDocument")
                {
                    
                    # region EditDocument

                    CheckParameterExistence(request.MethodParameters);

                    // docUrl is required and varProgID is optional; when varProgID is missing, the
                    // second array slot stays null and is passed to the COM method as null.
                    var url = GetParameter<String>(request.MethodParameters, "docUrl", true);
                    var progId = GetParameter<String>(request.MethodParameters, "varProgID", false);

                    var callParameters = new Object[2];
                    callParameters[0] = url.Parameter;

                    if (progId.Found)
                    {
                        callParameters[1] = progId.Parameter;
                    }

                    // Public instance methods only, invoked by name on the COM object.
                    var flags = System.Reflection.BindingFlags.Public |
                                System.Reflection.BindingFlags.InvokeMethod |
                                System.Reflection.BindingFlags.Instance;

                    // Needs Initialize to have set CurrentType and CurrentObject; the COM method's
                    // return value becomes the delegate's result.
                    return CurrentType.InvokeMember(request.MethodName, flags, null, CurrentObject, callParameters);
                    #endregion
                }
                else
                    ThrowRequestNotAllowedException();

                return null;

            });
        }

        /// <summary>
        /// Property access and event subscription are not supported; each of these four requests
        /// goes straight to ThrowRequestNotAllowedException.
        /// </summary>
        public override PluginPropertySetResponse SetProperty(PluginPropertySetRequest request)
        {
            return StandardWrapper<PluginPropertySetResponse>(delegate()
                {
                    ThrowRequestNotAllowedException();
                });
        }

        public override PluginPropertyGetResponse GetProperty(PluginPropertyGetRequest request)
        {
            return StandardWrapper<PluginPropertyGetResponse>(delegate()
                {
                    ThrowRequestNotAllowedException();

                });
        }

        public override PluginEventSubscribeResponse SubscribeOnEvent(PluginEventSubscribeRequest request)
        {
            return StandardWrapper<PluginEventSubscribeResponse>(delegate()
                {
                    ThrowRequestNotAllowedException();
                });
        }

        public override PluginEventUnsubscribeResponse UnsubscribeFromEvent(PluginEventUnsubscribeRequest request)
        {
            return StandardWrapper<PluginEventUnsubscribeResponse>(delegate()
                {
                    ThrowRequestNotAllowedException();
                });
        }

        public override PluginFinalizeReponse Finalize(PluginFinalizeRequest request)
        {
            return StandardWrapper<PluginFinalizeReponse>(delegate()
                {
                    // Runs the same managed cleanup as Dispose() but leaves finalization enabled;
                    // the finalizer later finds disposed set and does nothing.
                    Dispose(true);
                });
        }

        #endregion

        #region IDisposable Members

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~OpenDocumentsPluginContainer()
        {
            // Finalizer path: disposing is false, so no COM or event cleanup runs and only the
            // disposed flag is set.
            Dispose(false);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposed) return;

            if (disposing)
            {
                #region deallocate managed resources

                if (disposeStarted)
                    return;

                disposeStarted = true;

                try
                {
                    
                    if (CurrentType != null)
                    {
                        CurrentType = null;
                    }
                    //освободим менеджер объектов плагина
                    if (CurrentObject != null)
                    {
                        // Drops the runtime callable wrapper's reference so the COM component can
                        // be released. This comes before the host is notified below, so a
                        // throwing notification cannot keep it.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(CurrentObject);
                        CurrentObject = null;
                    }
                    // Events are detached before the host is told the plugin is uninitialized, and
                    // that notification's handler is detached after it fires.
                    DetachPluginEvent();
                    Thread.Sleep(50);
                    OnPluginUnInitialized();
                    DetachPluginUnInitialized();
                    LocalizationManager.Dispose();

                    // Each collect/wait round runs pending finalizers, which can free further
                    // objects for the next round.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    #endregion
                }

                catch (Exception)
                {
                }
            }
            // Set even when cleanup threw, because the empty catch swallows the exception, so
            // cleanup is not attempted again.
            disposed = true;
        }
        #endregion

        #endregion

        #endregion
    }
}
