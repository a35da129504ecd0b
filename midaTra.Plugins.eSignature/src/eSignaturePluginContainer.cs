/*
 * Wraps a COM eSignature control as a plugin. Initialize reads localization messages, creates the
 * control from a fixed CLSID, and keeps going only if the control reports a version listed in
 * SupportedVersions. CallMethod, GetProperty and SetProperty turn request names into calls on the
 * control. Values are passed as ref object locals, and PINs are decoded from Base64 to UTF-8 text
 * first. SubscribeOnEvent connects the control's onError and onErrorMessage events to handlers
 * that re-raise them through OnPluginEvent. Finalize and Dispose release the COM object. Every
 * member uses the single eSignatureControlClass field, so Initialize must succeed before any other
 * call, or those calls dereference null.
 */
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Contracts.Miscellaneous;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.PluginInfrastructure.Helpers;
using comLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace midaTra.Plugins.eSignature
{
    /// <summary>
    /// Error keys whose values equal their names. Initialize uses each one twice: as a prefix in
    /// log messages and as the lookup key passed to LocalizationManager.GetMessage.
    /// </summary>
    public class Constants
    {
        public const string ERROR_PLUGIN_NOT_FOUND = "ERROR_PLUGIN_NOT_FOUND";
        public const string ERROR_PLUGIN_NOT_REGISTERED = "ERROR_PLUGIN_NOT_REGISTERED";
        public const string ERROR_PLUGIN_NOT_INITIALIZED = "ERROR_PLUGIN_NOT_INITIALIZED";
        public const string ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED = "ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED";
        public const string ERROR_PLUGIN_VERSION_NOT_SUPPORTED = "ERROR_PLUGIN_VERSION_NOT_SUPPORTED";
    }

    public class eSignaturePluginContainer : PluginContainerBase
    {
        #region Plugin instantiation

        /// <summary>
        /// Holds the COM control created in Initialize. CleanUp releases it and sets it back to
        /// null, so its null state is what IsInitialized reports.
        /// </summary>
        private comLib.ScriptableControl eSignatureControlClass { get; set; }

        public override bool IsInitialized
        {
            get { return eSignatureControlClass != null; }
        }

        #endregion

        #region Support attributes

        /// <summary>
        /// Versions are compared as exact strings against the control's version property. A control
        /// reporting "1.2" would therefore not match "1.2.0".
        /// </summary>
        private List<string> SupportedVersions = new List<string>()
        {
            "1.2.0"
        };

        #endregion

        #region Localization

        /// <summary>
        /// Built near the start of Initialize, before the COM object is created, so the catch
        /// blocks there can already look up localized error text.
        /// </summary>
        private PluginLocalizationManager LocalizationManager;

        #endregion

        #region Plugin triggered events

        /// <summary>
        /// Handler for the control's onErrorMessage event. It forwards the COM error code unchanged
        /// as a single parameter named errorCode, under the same event name.
        /// </summary>
        private void onErrorMessage(ref object errorCode)
        {
            OnPluginEvent("onErrorMessage", new List<PluginParameter>()
            {
                new PluginParameter()
                {
                    ParameterName = "errorCode",
                    ParameterValue = errorCode
                }
            });
        }

        /// <summary>
        /// Handler for the control's onError event. It has the same shape as onErrorMessage and
        /// differs only in the event name it raises.
        /// </summary>
        private void onError(ref object errorCode)
        {
            OnPluginEvent("onError", new List<PluginParameter>()
            {
                new PluginParameter()
                {
                    ParameterName = "errorCode",
                    ParameterValue = errorCode
                }
            });
        }

        #endregion

        #region Implemented public interface

        public override PluginInitializeResponse Initialize(PluginInitializeRequest request)
        {
            return StandardWrapper<PluginInitializeResponse>(() =>
            {
                try
                {
                    // Process initialization parameters
                    var localizationMessages = new Dictionary<string, string>();
                    // LocalizationMessages is optional. When it is absent, the empty dictionary
                    // above is used. When it is present, its value must be exactly a
                    // Dictionary<string, string>, otherwise a PluginException with a parse-failure
                    // message is thrown.
                    var localizationMessagesParameter = request.InitializeParameters.Find(
                        ip => ip.ParameterName == "LocalizationMessages");
                    if (localizationMessagesParameter != null)
                    {
                        if (localizationMessagesParameter.ParameterValue is Dictionary<string, string>)
                            localizationMessages = (Dictionary<string, string>)localizationMessagesParameter.ParameterValue;
                        else
                            throw new PluginException(GetParameterParseFailMessage("LocalizationMessages"));
                    }

                    LocalizationManager = new PluginLocalizationManager(localizationMessages);

                    // Create eSignature COM control class
                    Type comControlType = Type.GetTypeFromCLSID(new Guid("501609cc-cd40-441f-b1c0-f05409d13bef"));
                    // Creating the instance through its CLSID needs the COM class to be registered
                    // on the machine. The catch blocks below turn registration and load failures
                    // into localized PluginExceptions.
                    eSignatureControlClass = (ScriptableControl)Activator.CreateInstance(comControlType);
                }
                catch (PluginException exception)
                {
                    LogError(exception.ToString());
                    // PluginExceptions thrown inside the try, such as the LocalizationMessages
                    // parse failure, are logged and passed on to the caller.
                    throw exception;
                }
                catch (FileNotFoundException fnfe)
                {
                    LogError(string.Format("{0}: {1}", Constants.ERROR_PLUGIN_NOT_FOUND, fnfe.ToString()));
                    throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_NOT_FOUND));
                }
                catch (COMException comex)
                {
                    // Named HRESULT for a COM class that is not registered. Only this code becomes
                    // ERROR_PLUGIN_NOT_REGISTERED. Any other COMException is logged under the
                    // ERROR_PLUGIN_NOT_FOUND key but rethrown as the original COMException.
                    const int REGDBE_CLASSNOTREG = -2147221164;
                    if (comex.ErrorCode == REGDBE_CLASSNOTREG)
                    {
                        LogError(string.Format("{0}: {1}", Constants.ERROR_PLUGIN_NOT_REGISTERED, comex.ToString()));
                        throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_NOT_REGISTERED));
                    }
                    else
                    {
                        LogError(string.Format("{0}: {1}", Constants.ERROR_PLUGIN_NOT_FOUND, comex.ToString()));
                        throw;
                    }

                }
                catch (Exception exception)
                {
                    LogError(exception.ToString());
                    throw;
                }

                // Check after instantiating that the control is available and reports a version
                if (this.eSignatureControlClass == null || eSignatureControlClass.version == null)
                {
                    LogError(Constants.ERROR_PLUGIN_NOT_INITIALIZED);
                    throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_NOT_INITIALIZED));
                }

                // Check if SupportedVersions is set
                if (SupportedVersions == null || SupportedVersions.Count == 0)
                {
                    LogError(Constants.ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED);
                    throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED));
                }

                // Check for supported version
                if (!SupportedVersions.Contains((string)eSignatureControlClass.version))
                {
                    LogError(string.Format("{0}: {1}, {2}", Constants.ERROR_PLUGIN_VERSION_NOT_SUPPORTED, (string)eSignatureControlClass.version, string.Join(",", SupportedVersions.ToArray())));
                    throw new PluginException(LocalizationManager.GetMessage(Constants.ERROR_PLUGIN_VERSION_NOT_SUPPORTED));
                }
            });
        }

        /// <summary>
        /// Dispatches on an exact, case-sensitive method name. Any name not listed goes to
        /// ThrowRequestNotAllowedException. The control's return value becomes the response result,
        /// and clearSettings always yields null.
        /// </summary>
        public override PluginMethodCallResponse CallMethod(PluginMethodCallRequst request)
        {
            return StandardWrapper<PluginMethodCallResponse>(() =>
                {
                    object result = null;
                    try
                    {
                        if (request.MethodName == "setSetting")
                        {
                            CheckParameterExistence(request.MethodParameters);
                            var settingKeyParam = GetParameter<string>(request.MethodParameters, "settingKey", true);
                            var settingValueParam = GetParameter<string>(request.MethodParameters, "settingValue", true);
                            // The COM methods take ref object arguments, so each typed parameter
                            // is first copied into an object local that can be passed by
                            // reference.
                            object settingKey = settingKeyParam.Parameter;
                            object settingValue = settingValueParam.Parameter;
                            result = eSignatureControlClass.setSetting(ref settingKey, ref settingValue);
                        }
                        else if (request.MethodName == "getModelList")
                        {
                            result = eSignatureControlClass.getModelList();
                        }
                        else if (request.MethodName == "setModel")
                        {
                            CheckParameterExistence(request.MethodParameters);
                            var modelIdParameterResult = GetParameter<int>(request.MethodParameters, "modelId", true);
                            object modelId = modelIdParameterResult.Parameter;
                            result = eSignatureControlClass.setModel(ref modelId);
                        }
                        else if (request.MethodName == "getCertificates")
                        {
                            ParameterValidationResult<string> pin = null;
                            // The pin is looked up only when at least one parameter was sent. A
                            // missing list, an empty list or an empty pin all end up as a null
                            // password for getCertificates.
                            if (request.MethodParameters != null && request.MethodParameters.Count > 0)
                            {
                                pin = GetParameter<string>(request.MethodParameters, "pin", false);
                                if (String.IsNullOrEmpty(pin.Parameter))
                                {
                                    pin = null;
                                }
                                else
                                {
                                    // PINs arrive Base64-encoded and are decoded to UTF-8 text
                                    // before going to the control. For example, "MTIzNA==" becomes
                                    // "1234". Input that is not valid Base64 throws
                                    // FormatException, which the outer catch logs and rethrows.
                                    pin.Parameter = Encoding.UTF8.GetString(Convert.FromBase64String(pin.Parameter));
                                }
                            }

                            object password = (pin != null ? pin.Parameter : null);
                            result = this.eSignatureControlClass.getCertificates(ref password); 
                        }
                        else if (request.MethodName == "setCertificateIndex")
                        {
                            CheckParameterExistence(request.MethodParameters);
                            var certificateIndexParameterResult = GetParameter<int>(request.MethodParameters, "certificateIndex", true);
                            // Unlike certificateIndex, the pin is fetched with false as the last
                            // argument to GetParameter. An empty pin string is then turned into a
                            // null password.
                            var pinParameterResult = GetParameter<string>(request.MethodParameters, "pin", false);
                            object certificateIndex = certificateIndexParameterResult.Parameter;
                            if (pinParameterResult != null && String.IsNullOrEmpty(pinParameterResult.Parameter))
                            {
                                pinParameterResult = null;
                            }
                            else
                            {
                                pinParameterResult.Parameter = Encoding.UTF8.GetString(Convert.FromBase64String(pinParameterResult.Parameter));
                            }

                            object password = (pinParameterResult != null ? pinParameterResult.Parameter : null);
                            result = eSignatureControlClass.setCertificateIndex(ref certificateIndex, ref password);
                        }
                        else if (request.MethodName == "getCertificateIndex")
                        {
                            result = eSignatureControlClass.getCertificateIndex();
                        }
                        else if (request.MethodName == "sign")
                        {
                            CheckParameterExistence(request.MethodParameters);
                            var urlParameterResult = GetParameter<string>(request.MethodParameters, "url", true);
                            var urlParamsParameterResult = GetParameter<string>(request.MethodParameters, "urlParams", true);
                            // url and urlParams are fetched with true and pin with false. The pin
                            // then goes through the same empty-to-null and Base64-decoding steps
                            // as in setCertificateIndex before the three values are passed by
                            // reference to sign.
                            var pinParameterResult = GetParameter<string>(request.MethodParameters, "pin", false);
                            object url = urlParameterResult.Parameter;
                            object urlParams = urlParamsParameterResult.Parameter;

                            if (pinParameterResult != null && String.IsNullOrEmpty(pinParameterResult.Parameter))
                            {
                                pinParameterResult = null;
                            }
                            else
                            {
                                pinParameterResult.Parameter = Encoding.UTF8.GetString(Convert.FromBase64String(pinParameterResult.Parameter));
                            }

                            object password = (pinParameterResult != null ? pinParameterResult.Parameter : null);
                            result = eSignatureControlClass.sign(ref url, ref urlParams, ref password);
                        }
                        else if (request.MethodName == "clearSettings")
                        {
                            eSignatureControlClass.clearSettings();
                            result = null;
                        }
                        else
                        {
                            ThrowRequestNotAllowedException();
                        }
                    }
                    catch (Exception exception)
                    {
                        LogError(exception.ToString());
                        throw;
                    }

                    return result;

                });
        }


        /// <summary>
        /// Only showOnlyConnected is handled. Any other property name is silently ignored rather
        /// than rejected, unlike in GetProperty.
        /// </summary>
        public override PluginPropertySetResponse SetProperty(PluginPropertySetRequest request)
        {
            return StandardWrapper<PluginPropertySetResponse>(() =>
            {
                try
                {
                    if (request.PropertyName == "showOnlyConnected")
                    {
                        object propertyValue = request.PropertyValue;
                        eSignatureControlClass.set_showOnlyConnected(ref propertyValue);
                    }
                }
                catch (Exception exception)
                {
                    LogError(exception.ToString());
                    throw;
                }
            });
        }

        public override PluginPropertyGetResponse GetProperty(PluginPropertyGetRequest request)
        {
            return StandardWrapper<PluginPropertyGetResponse>(() =>
            {
                object result = null;

                try
                {
                    if (request.PropertyName == "showOnlyConnected")
                    {
                        // Returns from the lambda directly with the control's value. The result
                        // local is returned only when no branch returns, which happens only if
                        // ThrowRequestNotAllowedException returns without throwing.
                        return eSignatureControlClass.get_showOnlyConnected();
                    }
                    else if (request.PropertyName == "version")
                    {
                        return eSignatureControlClass.version;
                    }
                    else if (request.PropertyName == "certificateCount")
                    {
                        return eSignatureControlClass.certificateCount;
                    }
                    else
                    {
                        ThrowRequestNotAllowedException();
                    }
                }
                catch (Exception exception)
                {
                    LogError(exception.ToString());
                    throw;
                }

                return result;
            });
        }

        public override PluginEventSubscribeResponse SubscribeOnEvent(PluginEventSubscribeRequest request)
        {
            return StandardWrapper<PluginEventSubscribeResponse>(() =>
            {
                // Event names are matched exactly. Each subscription attaches one of the private
                // forwarding handlers to the COM control's event, and the event must be subscribed
                // after Initialize has created the control.
                switch (request.EventName)
                {
                    case "onErrorMessage":
                        {
                            eSignatureControlClass.onErrorMessage += this.onErrorMessage;
                            break;
                        }
                    case "onError":
                        {
                            eSignatureControlClass.onError += this.onError;
                            break;
                        }
                    default:
                        {
                            ThrowNoSuchTypeOfEventException();
                            break;
                        }
                }
            });
        }

        public override PluginEventUnsubscribeResponse UnsubscribeFromEvent(PluginEventUnsubscribeRequest request)
        {
            return StandardWrapper<PluginEventUnsubscribeResponse>(() =>
            {

                // Detaches the same handler method that SubscribeOnEvent attached, so the host
                // stops receiving that control event.
                switch (request.EventName)
                {
                    case "onErrorMessage":
                        {
                            eSignatureControlClass.onErrorMessage -= this.onErrorMessage;
                            break;
                        }
                    case "onError":
                        {
                            eSignatureControlClass.onError -= this.onError;
                            break;
                        }
                    default:
                        {
                            ThrowNoSuchTypeOfEventException();
                            break;
                        }
                }
            });
        }

        public override PluginFinalizeReponse Finalize(PluginFinalizeRequest request)
        {
            return StandardWrapper<PluginFinalizeReponse>(() =>
                {
                    // Releases everything directly through CleanUp. This path does not set the
                    // disposed flag, so a later Dispose call runs CleanUp a second time.
                    this.CleanUp();
                });
        }

        #endregion

        #region CleanUp methods

        private void LogError(string message)
        {
            // A new PluginOperationLogger with the "eSign" source name is created for every
            // message instead of being kept in a field.
            var pluginLogger = new PluginOperationLogger("eSign");
            pluginLogger.LogError(message);
        }
        private void CleanUp()
        {
            try
            {
                // The order matters. Host-facing events are detached first, then the uninitialized
                // notification is raised and its handlers detached, before the COM object goes
                // away.
                DetachPluginEvent();
                OnPluginUnInitialized();
                DetachPluginUnInitialized();
                if (this.eSignatureControlClass != null)
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this.eSignatureControlClass);

                // Setting the field to null makes IsInitialized report false from here on.
                this.eSignatureControlClass = null;
                // LocalizationManager is assigned only when Initialize runs. If CleanUp runs
                // without a prior Initialize, this call throws, and the catch below logs the
                // error.
                LocalizationManager.Dispose();
                // Three rounds of collect-and-wait-for-finalizers let objects freed by one round's
                // finalizers be collected by the next.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception exception)
            {
                // Failures during cleanup are only logged and never reach Finalize, Dispose or
                // their callers.
                LogError(exception.ToString());
            }
        }

        #endregion

        #region Dispose methods

        // Call this method from your application.
        public override void Dispose()
        {
            // Errors from Dispose(true) are logged and swallowed. If Dispose(true) throws,
            // SuppressFinalize is skipped and the finalizer still runs later.
            try
            {
                // Dispose of unmanaged resources.
                Dispose(true);

                // Supress finalization.
                GC.SuppressFinalize(this);
            }
            catch (Exception exception)
            {
                LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Guards only Dispose(bool). Once it is set, further Dispose calls and the finalizer do
        /// nothing.
        /// </summary>
        private bool disposed = false; // to detect redundant calls

        ~eSignaturePluginContainer()
        {
            // Passes false, so the finalizer never calls CleanUp. The COM control is released only
            // through Dispose or Finalize.
            Dispose(false);
        }

        /// <summary>
        /// When disposing is true, cleanup goes through CleanUp. In both cases the object is marked
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // A repeated call, for example Dispose followed later by the finalizer, returns
                // here without cleaning up again.
                if (disposed) return;

                if (disposing)
                {
                    CleanUp();
                }

                disposed = true;
            }
            catch (Exception exception)
            {
                LogError(exception.ToString());
            }
        }

        #endregion

    }
}
