/*
 * Turns JSON request messages into calls on one plugin container that is loaded by reflection from
 * an assembly, and reports each outcome in a ResponseInfo. ParseRequest deserializes the text.
 * ProcessRequest checks the plugin name and the host version against the request's supported list,
 * then dispatches by request type to Initialize, MakeCall, Finalize or the event subscribe
 * methods. Calls and subscriptions all go through the stored InitializedPlugin, so a successful
 * Initialize has to come first. Plugin events and un-initialization notices are relayed through
 * the handler's own public events. Finalize and Dispose both release the plugin through CleanUp,
 * and a flag keeps it from running twice for the same stored plugin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using midaTra.Core.Exceptions;
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Core.Contracts;
using midaTra.Core.Interfaces;
using Newtonsoft.Json;

namespace midaTra.Core.Helpers
{
    public partial class ComponentCallHandler : IDisposable
    {
        /// <summary>
        /// CleanUp returns at once while this is true. Initialize sets it back to false after
        /// storing a new plugin, so the next CleanUp can act on it.
        /// </summary>
        private bool disposeStarted = false;
        /// <summary>
        /// Set once by Dispose(bool). After that, every later Dispose call returns without doing
        /// anything.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// The single plugin container this handler drives. It is null before the first successful
        /// Initialize and again after CleanUp.
        /// </summary>
        private PluginContainerBase InitializedPlugin { get; set; }

        /// <summary>
        /// Receives the error text from every failure path. It is also handed to each plugin
        /// container as that container's error callback.
        /// </summary>
        private IOperationLogger OperationLogger { get; set; }

        /// <summary>
        /// Raised by OnEvent whenever the stored plugin raises its PluginEvent. CleanUp strips all
        /// handlers from it.
        /// </summary>
        public event PluginEventDelegate OnPluginEvent;
        /// <summary>
        /// Raised when the stored plugin reports PluginUnInitialized. CleanUp also strips all of
        /// its handlers.
        /// </summary>
        public event Action OnPluginUnInitialized;

        /// <summary>
        /// Create new instance of ComponentCallHandler
        /// </summary>
        /// <param name="operationLogger">Logger for operation errors</param>
        public ComponentCallHandler(IOperationLogger operationLogger)
        {
            this.OperationLogger = operationLogger;
        }

        /// <summary>
        /// Forwards the container's PluginUnInitialized to the handler's own subscribers, and does
        /// nothing if none are attached.
        /// </summary>
        private void Plugin_OnPluginUnInitialized()
        {
            if (OnPluginUnInitialized != null)
                OnPluginUnInitialized();
        }

        /// <summary>
        /// Returns null instead of throwing when the message cannot be deserialized into
        /// RequestInfo. A null passed on to ProcessRequest fails on its first property read and
        /// ends in the general ErrorProcessingRequestMessage text.
        /// </summary>
        public static RequestInfo ParseRequest(string message)
        {
            RequestInfo request = null;
            try
            {
                request = JsonConvert.DeserializeObject<RequestInfo>(message, new JsonSerializerSettings() { });
            }
            catch
            {
            }
            return request;
        }

        /// <summary>
        /// Process request (create, call methods and properties)
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>Result</returns>
        public ResponseInfo ProcessRequest(RequestInfo request)
        {
            // A new response starts with IsSuccess false. Only the request handlers set it to
            // true, so any exception or unknown request type leaves a failed response.
            var response = new ResponseInfo();
            try
            {
                // These checks run before dispatch and apply to every request type. Even a
                // Finalize request must carry a plugin name and a non-empty supported-version
                // list.
                if (string.IsNullOrEmpty(request.PluginName))
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginNameNotSpecified"));

                if (request.SupportedVersions == null || request.SupportedVersions.Count == 0)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginHosterSupportedVersionsNotSpecified"));

                // The host's own version comes from settings. If the lookup fails, its error
                // message becomes the response error.
                var versionResult = SettingManager.GetSetting<string>("PluginHosterVersion");
                if (!versionResult.IsSuccess)
                    throw new OperationException(versionResult.ErrorMessage);

                // Matching is an exact, case-sensitive string comparison. For example, with a host
                // version of "1.0", a request that lists only "1.0.0" is rejected.
                if (!request.SupportedVersions.Contains(versionResult.SettingValue))
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginHosterVersionNotSupported"));

                // Each handler catches its own exceptions and writes ErrorMessage itself. The
                // outer catch blocks therefore mostly see failures from the checks above.
                if (request.RequestType == RequestTypes.Initialize)
                {
                    this.Initialize(request, response);
                }
                else if (request.RequestType == RequestTypes.Call)
                {
                    this.MakeCall(request, response);
                }
                else if (request.RequestType == RequestTypes.Finalize)
                {
                    this.Finalize(request, response);
                }
                else if (request.RequestType == RequestTypes.SubscribeOnEvent)
                {
                    this.SubscribeOnEvent(request, response);
                }
                else if (request.RequestType == RequestTypes.UnsubscribeFromEvent)
                {
                    this.UnsubscribeFromEvent(request, response);
                }
                else
                {
                    // Reached when RequestType holds a value outside the five defined names, such
                    // as an undefined number in the JSON.
                    response.ErrorMessage = LocalizationManager.GetMessage("ErrorRequestMessageFormattedNotProperly");
                }
            }
            catch (OperationException opException)
            {
                // OperationException messages are already localized and are returned to the
                // client. Other exceptions are replaced by a generic localized text, and their
                // details go only to the log.
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + ": " + opException.ToString());
            }
            catch (Exception ex)
            {
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorProcessingRequestMessage");
                OperationLogger.LogError(response.ErrorMessage + ": " + ex.ToString());
            };
            return response;
        }

        #region Plugin Management

        /// <summary>
        /// Initialize new instance of plugin container
        /// </summary>
        /// <param name="request">REquest</param>
        /// <param name="response">Response</param>
        private void Initialize(RequestInfo request, ResponseInfo response)
        {
            try
            {
                // A second plugin is refused only while the stored one still reports itself
                // initialized. A stored plugin that has un-initialized can be replaced.
                if (InitializedPlugin != null && InitializedPlugin.IsInitialized)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginAlreadyInitialized"));

                var directoryResult = SettingManager.GetSetting<string>("PluginDirectory");
                if (!directoryResult.IsSuccess)
                    throw new OperationException(directoryResult.ErrorMessage);

                // Rejects an empty name, "." and "..", and any name containing characters that are
                // invalid in file names. This way the name is a single file name with no directory
                // parts. For example, "Reports" passes, while "a/b" fails.
                if (!IsPlainPluginName(request.PluginName))
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginAssemblyNotFound"));

                // The PluginDirectory setting is used as a format string, with the plugin name as
                // argument 0. For example, the pattern "plugins\{0}.dll" with the name Foo loads
                // "plugins\Foo.dll". If the file is missing, LoadFrom throws, and the generic
                // catch reports ErrorInitializingComponent.
                Assembly assembly = Assembly.LoadFrom(string.Format(directoryResult.SettingValue, request.PluginName));
                if (assembly == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginAssemblyNotFound"));

                PluginContainerBase pluginContainer = null;

                // Uses the first type from GetTypes that is assignable to PluginContainerBase. It
                // is instantiated by namespace-qualified name, and the loop stops there even if
                // the result is null.
                foreach (var type in assembly.GetTypes())
                {
                    if (typeof(PluginContainerBase).IsAssignableFrom(type))
                    {
                        pluginContainer = assembly.CreateInstance(type.Namespace + "." + type.Name) as PluginContainerBase;
                        break;
                    }
                }

                if (pluginContainer == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginContainerNotFound"));

                // Gives the container localized texts for a fixed set of error keys, so its own
                // messages match the host language. Constructor is called before the container's
                // Initialize.
                var localizationDictionary = new Dictionary<string, string>();
                localizationDictionary.Add("ErrorSystemError", LocalizationManager.GetMessage("ErrorSystemError"));
                localizationDictionary.Add("ErrorNoParametersPassed", LocalizationManager.GetMessage("ErrorNoParametersPassed"));
                localizationDictionary.Add("ErrorRequiredParameterNotPassed", LocalizationManager.GetMessage("ErrorRequiredParameterNotPassed"));
                localizationDictionary.Add("ErrorParameterParsingFailed", LocalizationManager.GetMessage("ErrorParameterParsingFailed"));
                localizationDictionary.Add("ErrorRequestNotAllowed", LocalizationManager.GetMessage("ErrorRequestNotAllowed"));
                localizationDictionary.Add("ErrorNoSuchTypeOfEvent", LocalizationManager.GetMessage("ErrorNoSuchTypeOfEvent"));

                pluginContainer.Constructor(localizationDictionary, OperationLogger.LogError);

                var initializeRequest = new PluginInitializeRequest();
                // The initialization parameters are the request's ProcedureParameters, converted
                // by ParseProcedureParameters.
                initializeRequest.InitializeParameters = ParseProcedureParameters(request.ProcedureParameters);

                var initializeResponse = pluginContainer.Initialize(initializeRequest);

                // Handlers are attached only after a successful initialize. On failure the new
                // container is disposed and the stored plugin is left as it was.
                if (initializeResponse.IsSuccess)
                {
                    pluginContainer.PluginEvent += OnEvent;
                    pluginContainer.PluginUnInitialized += new Action(Plugin_OnPluginUnInitialized);
                    response.ResultItem = initializeResponse.ResultItem;
                }
                else
                {
                    pluginContainer.Dispose();
                    throw new OperationException(initializeResponse.ErrorMessage);
                }

                // A stored plugin that no longer reports itself initialized is detached and
                // disposed before it is replaced.
                if (InitializedPlugin != null)
                {
                    InitializedPlugin.PluginEvent -= OnEvent;
                    InitializedPlugin.PluginUnInitialized -= new Action(Plugin_OnPluginUnInitialized);
                    InitializedPlugin.Dispose();
                }

                // Assigned last, so any failure above leaves the previously stored plugin
                // reference untouched. The new plugin is cleaned up by the next CleanUp.
                InitializedPlugin = pluginContainer;
                // Without this reset, CleanUp would still see true from an earlier Finalize and
                // would never dispose the newly stored plugin.
                disposeStarted = false;
                response.IsSuccess = true;
            }
            catch (OperationException opException)
            {
                // Failures are handled here and never reach ProcessRequest's catch blocks.
                // Unexpected ones are reported as ErrorInitializingComponent.
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + "; " + opException.ToString());
            }
            catch (Exception ex)
            {
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorInitializingComponent");
                OperationLogger.LogError(response.ErrorMessage + "; " + ex.ToString());
            }
        }

        /// <summary>
        /// Handle plugin finalization
        /// </summary>
        /// <param name="request">Request</param> 
        /// <param name="response">Response</param>
        private void Finalize(RequestInfo request, ResponseInfo response)
        {
            try
            {
                // Only a null reference is checked here, so a plugin that has already
                // un-initialized is still asked to finalize.
                if (InitializedPlugin == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginInstanceNotFound"));

                // If the plugin refuses to finalize, its message is returned, and the plugin is
                // kept and not cleaned up.
                var finalizeResponse = InitializedPlugin.Finalize(new PluginFinalizeRequest());

                if (finalizeResponse.IsSuccess)
                {
                    // The event handler is detached first. CleanUp then disposes the container,
                    // clears the reference and removes every external subscriber.
                    InitializedPlugin.PluginEvent -= OnEvent;
                    response.ResultItem = finalizeResponse.ResultItem;
                   
                }
                else
                {
                    throw new OperationException(finalizeResponse.ErrorMessage);
                }

                // CleanUp runs once for each stored plugin: disposeStarted is reset when Initialize
                // stores a new one.
                this.CleanUp();
                response.IsSuccess = true;
            }
            catch (OperationException opException)
            {
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + ": " + opException.ToString());
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are reported with the localized ErrorFinalizingComponent
                // text.
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorFinalizingComponent");
                OperationLogger.LogError(response.ErrorMessage + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Handle plugin method and property calls
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="response">Response</param>
        private void MakeCall(RequestInfo request, ResponseInfo response)
        {
            try
            {
                // A call needs a stored container that still reports IsInitialized. An empty
                // ProcedureName is rejected for every call type.
                if (InitializedPlugin == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginInstanceNotFound"));

                if (!InitializedPlugin.IsInitialized)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginNotInitialized"));

                if (string.IsNullOrEmpty(request.ProcedureName))
                    throw new OperationException(LocalizationManager.GetMessage("ErrorProcedureNameEmpty"));

                // Each branch builds the plugin's own request type and copies ResultItem back on
                // success. A plugin failure is rethrown as OperationException so that its message
                // reaches the client.
                if (request.CallType == CallTypes.InvokeMethod)
                {
                    PluginMethodCallRequst methodCallRequest = new PluginMethodCallRequst();
                    methodCallRequest.MethodName = request.ProcedureName;
                    methodCallRequest.MethodParameters = this.ParseProcedureParameters(request.ProcedureParameters);

                    var methodCallResponse = InitializedPlugin.CallMethod(methodCallRequest);
                    
                    if (methodCallResponse.IsSuccess)
                    {
                        response.ResultItem = methodCallResponse.ResultItem;
                    }
                    else
                    {
                        throw new OperationException(methodCallResponse.ErrorMessage);
                    }
                }
                else if (request.CallType == CallTypes.SetProperty)
                {
                    // A property set needs exactly one parameter. Its key is ignored and its value
                    // becomes the new value; for example, {"x": 5} sets the property named by
                    // ProcedureName to 5.
                    if (request.ProcedureParameters == null)
                        throw new OperationException(LocalizationManager.GetMessage("ErrorPropertyValueNotPassed"));

                    if (request.ProcedureParameters.Count != 1)
                        throw new OperationException(LocalizationManager.GetMessage("ErrorPropertyValuePassedNotCorrectly"));

                    var setPropertyRequest = new PluginPropertySetRequest();
                    setPropertyRequest.PropertyName = request.ProcedureName;
                    setPropertyRequest.PropertyValue = request.ProcedureParameters[request.ProcedureParameters.Keys.First<string>()];
                    
                    var propertySetResponse = InitializedPlugin.SetProperty(setPropertyRequest);
                    
                    if (propertySetResponse.IsSuccess)
                    {
                        response.ResultItem = propertySetResponse.ResultItem;
                    }
                    else
                    {
                        throw new OperationException(propertySetResponse.ErrorMessage);
                    }
                }
                else if (request.CallType == CallTypes.GetProperty)
                {
                    // Any parameters sent with a get request are ignored.
                    PluginPropertyGetRequest getPropertyRequest = new PluginPropertyGetRequest();
                    getPropertyRequest.PropertyName = request.ProcedureName;
                    
                    var propertyGetResponse = InitializedPlugin.GetProperty(getPropertyRequest);
                    
                    if (propertyGetResponse.IsSuccess)
                    {
                        response.ResultItem = propertyGetResponse.ResultItem;
                    }
                    else
                    {
                        throw new OperationException(propertyGetResponse.ErrorMessage);
                    }
                }

                // Also reached when CallType matches none of the three branches. In that case no
                // plugin call is made and ResultItem stays null.
                response.IsSuccess = true;
            }
            catch (OperationException opException)
            {
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + ": " + opException.ToString());
            }
            catch (Exception ex)
            {
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorCallingComponent");
                OperationLogger.LogError(response.ErrorMessage + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Sends ProcedureName to the plugin as the event name. Unlike MakeCall, it checks only
        /// that a container is stored, not IsInitialized or an empty name. Matching events arrive
        /// through OnEvent and are raised as OnPluginEvent.
        /// </summary>
        private void SubscribeOnEvent(RequestInfo request, ResponseInfo response)
        {
            try
            {
                if (InitializedPlugin == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginInstanceNotFound"));

                PluginEventSubscribeRequest subscribeRequest = new PluginEventSubscribeRequest();
                subscribeRequest.EventName = request.ProcedureName;
                
                var subscribeResponse = InitializedPlugin.SubscribeOnEvent(subscribeRequest);
                
                if (subscribeResponse.IsSuccess)
                {
                    response.ResultItem = subscribeResponse.ResultItem;
                }
                else
                {
                    throw new OperationException(subscribeResponse.ErrorMessage);
                }

                response.IsSuccess = true;
            }
            catch (OperationException opException)
            {
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + ": " + opException.ToString());
            }
            catch (Exception ex)
            {
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorSubscribingOnComponentEvent");
                OperationLogger.LogError(response.ErrorMessage + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors SubscribeOnEvent, using the plugin's UnsubscribeFromEvent and its own localized
        /// error text for unexpected failures.
        /// </summary>
        private void UnsubscribeFromEvent(RequestInfo request, ResponseInfo response)
        {
            try
            {
                if (InitializedPlugin == null)
                    throw new OperationException(LocalizationManager.GetMessage("ErrorPluginInstanceNotFound"));

                PluginEventUnsubscribeRequest unsubscribeRequest = new PluginEventUnsubscribeRequest();
                unsubscribeRequest.EventName = request.ProcedureName;
                
                var unsubscribeResponse = InitializedPlugin.UnsubscribeFromEvent(unsubscribeRequest);
                
                if (unsubscribeResponse.IsSuccess)
                {
                    response.ResultItem = unsubscribeResponse.ResultItem;
                }
                else
                {
                    throw new OperationException(unsubscribeResponse.ErrorMessage);
                }

                response.IsSuccess = true;
            }
            catch (OperationException opException)
            {
                response.ErrorMessage = opException.Message;
                OperationLogger.LogError(response.ErrorMessage + ": " + opException.ToString());
            }
            catch (Exception ex)
            {
                response.ErrorMessage = LocalizationManager.GetMessage("ErrorUnsubscribingFromComponentEvent");
                OperationLogger.LogError(response.ErrorMessage + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Used only by Initialize, before the name is formatted into the assembly path.
        /// </summary>
        private static bool IsPlainPluginName(string pluginName)
        {
            if (string.IsNullOrEmpty(pluginName) || pluginName == "." || pluginName == "..")
                return false;
            return pluginName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Relays the container's PluginEvent with the event name and parameters unchanged.
        /// </summary>
        private void OnEvent(string eventName, List<PluginParameter> eventParameters)
        {
            if (OnPluginEvent != null)
                OnPluginEvent(eventName, eventParameters);
        }

        #endregion

        #region Clean up

        /// <summary>
        /// Guarded by disposeStarted so both Finalize and Dispose can call it without disposing
        /// the same plugin twice; handlers on both public events are removed so the host's
        /// subscribers are released.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (disposeStarted)
                    return;
                disposeStarted = true;

                // Once the reference is disposed and cleared, MakeCall, Finalize and subscription
                // requests fail with ErrorPluginInstanceNotFound until a new Initialize succeeds.
                if (InitializedPlugin != null)
                {
                    InitializedPlugin.Dispose();
                    InitializedPlugin = null;
                }

                if (OnPluginEvent != null)
                {
                    // Each delegate in the invocation list is removed in turn, which leaves the
                    // event with no subscribers.
                    foreach (var invocation in OnPluginEvent.GetInvocationList())
                    {
                        OnPluginEvent -= invocation as PluginEventDelegate;
                    }
                }

                if (OnPluginUnInitialized != null)
                {
                    foreach (var invocation in OnPluginUnInitialized.GetInvocationList())
                    {
                        OnPluginUnInitialized -= invocation as Action;
                    }
                }

                // Two rounds of collection and finalizer waits let objects released by the
                // disposal be finalized, then collect whatever those finalizers freed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // Failures are only logged. Finalize still reports success afterwards, and Dispose
                // still marks itself disposed.
                OperationLogger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ComponentCallHandler" /> class.
        /// </summary>
        ~ComponentCallHandler()
        {
            // Passes false, so CleanUp is skipped and neither the plugin nor any event is touched
            // from the finalizer.
            Dispose(false);
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs CleanUp. SuppressFinalize then stops the finalizer from calling
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here. The flag is set even on the finalizer path, where
            // disposing is false.
            if (disposed)
                return;
            if (disposing)
            {
                CleanUp();
            }
            disposed = true;
        }
        #endregion
    }
}
