/*
 * Base class for plugins, derived from MarshalByRefObject so it can be called by reference across
 * an application-domain boundary. The public virtual entry points (Initialize, CallMethod,
 * property get/set, event subscribe/unsubscribe, Finalize) return null here unless a subclass
 * overrides them. StandardWrapper turns anything thrown inside an operation into ErrorMessage on a
 * response. Parameter checks and the Throw helpers raise PluginException with text from the
 * dictionary given to Constructor; until Constructor runs, the message keys themselves are used.
 * PluginEvent and PluginUnInitialized are raised through the On methods and emptied by the Detach
 * methods.
 */
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Contracts.Bases;
using midaTra.PluginInfrastructure.Contracts.Miscellaneous;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Collections.Generic;

namespace midaTra.PluginInfrastructure.Bases
{
    public abstract class PluginContainerBase : MarshalByRefObject, IDisposable
    {
        #region Message Keys

        /// <summary>
        /// Unknown system error in the Plugin
        /// </summary>
        private const string ERROR_SYSTEM_ERROR = "ErrorSystemError";
        /// <summary>
        /// No parameters were passed to a method, which has at least
        /// one required parameter.
        /// </summary>
        private const string ERROR_NO_PARAMETERS_PASSED = "ErrorNoParametersPassed";
        /// <summary>
        /// A required parameter was not passed to a method.
        /// It must contain one parameter for the parameter name.
        /// </summary>
        private const string ERROR_REQUIRED_PARAMETER_NOT_PASSED = "ErrorRequiredParameterNotPassed";
        /// <summary>
        /// Paraeter parsing failed, because the parameter is not the
        /// expected type or format.
        /// It must contain one parameter for the parameter name.
        /// </summary>
        private const string ERROR_PARAMETER_PARSING_FAILED = "ErrorParameterParsingFailed";
        /// <summary>
        /// Some requests are not allowed, because the Plugin has
        /// not been initialized yet (and that request cannot happen before
        /// the PluginInitialize is called).
        /// </summary>
        private const string ERROR_REQUEST_NOT_ALLOWED = "ErrorRequestNotAllowed";
        /// <summary>
        /// The plugin has no event of the requested name.
        /// </summary>
        private const string ERROR_NO_SUCH_TYPE_OF_EVENT = "ErrorNoSuchTypeOfEvent";

        #endregion

        #region Delegates

        /// <summary>
        /// Parameterless operation whose return value the second StandardWrapper overload stores in
        /// ResultItem.
        /// </summary>
        protected delegate object ReturnObjectDelegate();

        #endregion

        #region Events

        public event PluginEventDelegate PluginEvent;

        public event Action PluginUnInitialized;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Maps message keys to display text; null until Constructor is called, and any key missing
        /// here falls back to the key string itself.
        /// </summary>
        private Dictionary<string, string> Messages { get; set; }

        /// <summary>
        /// Receives the full exception text (ex.ToString()) only for exceptions other than
        /// PluginException; when null, those details are not reported anywhere.
        /// </summary>
        protected Action<string> OnError { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// An ordinary method, not a C# constructor, so a new instance has no messages and no error
        /// callback until this is called; calling it again replaces both.
        /// </summary>
        public void Constructor(
            Dictionary<string, string> messages,
            Action<string> onError)
        {
            this.Messages = messages;
            this.OnError = onError;

        }

        #region Feature Wrappers

        /// <summary>
        /// Builds a fresh T, runs the action and copies the text of a thrown PluginException
        /// unchanged into ErrorMessage, so IsSuccess becomes false; ResultItem stays null in this
        /// overload.
        /// </summary>
        protected T StandardWrapper<T>(Action action) where T : PluginContractReponseBase, new()
        {
            var retVal = new T();
            try
            {
                action();
            }
            catch (PluginException px)
            {
                retVal.ErrorMessage = px.Message;
            }
            catch (Exception ex)
            {
                if (this.OnError != null)
                {
                    this.OnError(ex.ToString());
                }
                // The response gets only the generic system-error text; exception details go to
                // OnError alone.
                retVal.ErrorMessage = GetMessage(ERROR_SYSTEM_ERROR);
            }
            return retVal;
        }

        /// <summary>
        /// Same handling as the Action overload, but stores the action's return value in
        /// ResultItem; if the action throws, ResultItem stays null.
        /// </summary>
        protected T StandardWrapper<T>(ReturnObjectDelegate action) where T : PluginContractReponseBase, new()
        {
            var retVal = new T();
            try
            {
                retVal.ResultItem = action();
            }
            catch (PluginException px)
            {
                retVal.ErrorMessage = px.Message;
            }
            catch (Exception ex)
            {
                if (this.OnError != null)
                {
                    this.OnError(ex.ToString());
                }
                retVal.ErrorMessage = GetMessage(ERROR_SYSTEM_ERROR);
            }
            return retVal;
        }

        #endregion

        #region Parameter Handling

        /// <summary>
        /// Throws when the list is null or empty; GetParameter calls Find on the list directly, so
        /// this check has to come first whenever the list may be null.
        /// </summary>
        protected void CheckParameterExistence(List<PluginParameter> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                throw new PluginException(GetMessage(ERROR_NO_PARAMETERS_PASSED));
            }
        }

        /// <summary>
        /// Returns the parameter value, if it exists; otherwise the
        /// isRequired flag is checked. If the parameter is required and
        /// not found, a Plugin Exception is thrown, otherwise retVal is
        /// returned with Found = false.
        /// The parameter value is also converted to the desired type,
        /// if it exists (using the desired type's converter).
        /// </summary>
        protected ParameterValidationResult<T> GetParameter<T>(
            List<PluginParameter> parameters,
            string parameterName,
            bool isRequired = true)
        {
            var retVal = new ParameterValidationResult<T>();
            retVal.Parameter = default(T);
            retVal.Found = false;

            // Matching is exact and case-sensitive, and only the first entry with the name counts;
            // later duplicates are ignored.
            var param = parameters.Find(mp => mp.ParameterName == parameterName);

            // An entry that exists but has a null value is treated the same as a missing one.
            if (param == null || param.ParameterValue == null)
            {
                if (isRequired)
                {
                    // When Messages lacks this key, the format string is the key itself, which has
                    // no {0}, so the parameter name does not appear in the text.
                    throw new PluginException(string.Format(
                        GetMessage(ERROR_REQUIRED_PARAMETER_NOT_PASSED),
                        parameterName));
                }
            }
            else
            {
                retVal.Found = true;
            }

            if (retVal.Found)
            {
                try
                {
                    // The value is turned into text first and then parsed with T's converter using
                    // invariant culture. For example, the string "42" with T = int gives 42, the
                    // int 5 with T = string gives "5", and "abc" with T = int makes the converter
                    // throw.
                    var invariantText = param.ParameterValue.ToString();
                    retVal.Parameter = (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof(T)).
                        ConvertFromInvariantString(invariantText);
                }
                catch
                {
                    throw new PluginException(string.Format(
                        GetMessage(ERROR_PARAMETER_PARSING_FAILED),
                        parameterName));
                }
            }
            // For an optional missing parameter, Found is false and Parameter is default(T), for
            // example 0 for int or null for string.
            return retVal;
        }

        #endregion

        /// <summary>
        /// Removes handlers one at a time, leaving the event null. The loop runs over the array
        /// returned by GetInvocationList, so the removals do not disturb it.
        /// </summary>
        protected void DetachPluginEvent()
        {
            if (PluginEvent != null)
            {
                foreach (Delegate d in PluginEvent.GetInvocationList())
                {
                    PluginEvent -= d as PluginEventDelegate;
                }
            }
        }

        /// <summary>
        /// Same removal as DetachPluginEvent, applied to the uninitialize event.
        /// </summary>
        protected void DetachPluginUnInitialized()
        {
            if (PluginUnInitialized != null)
            {
                foreach (Delegate d in PluginUnInitialized.GetInvocationList())
                {
                    PluginUnInitialized -= d as Action;
                }
            }
        }

        #region Message Getter

        /// <summary>
        /// Returns the parse-failed text without throwing, for callers that report the failure
        /// themselves.
        /// </summary>
        protected string GetParameterParseFailMessage(string parameterName)
        {
            return string.Format(
                GetMessage(ERROR_PARAMETER_PARSING_FAILED),
                parameterName);
        }

        /// <summary>
        /// Thrown as PluginException so StandardWrapper puts this text into ErrorMessage as it
        /// stands.
        /// </summary>
        protected void ThrowRequestNotAllowedException()
        {
            throw new PluginException(GetMessage(ERROR_REQUEST_NOT_ALLOWED));
        }

        protected void ThrowNoSuchTypeOfEventException()
        {
            throw new PluginException(GetMessage(ERROR_NO_SUCH_TYPE_OF_EVENT));
        }

        /// <summary>
        /// Example: with Messages null or lacking "ErrorSystemError", the returned text is
        /// "ErrorSystemError".
        /// </summary>
        private string GetMessage(string key)
        {
            string retVal = key;
            if (Messages != null && Messages.ContainsKey(key))
            {
                retVal = Messages[key];
            }
            return retVal;
        }

        #endregion

        public virtual void OnPluginEvent(string eventName, List<PluginParameter> eventParameters)
        {
            if (PluginEvent != null)
            {
                // Handlers run synchronously in subscription order; an exception from one reaches
                // the caller and skips the handlers after it.
                var handler = PluginEvent;
                if (handler != null) handler(eventName, eventParameters);
            }
        }

        public virtual void OnPluginUnInitialized()
        {
            if (PluginUnInitialized != null)
            {
                var handler = PluginUnInitialized;
                if (handler != null) handler();
            }
        }

        /// <summary>
        /// False unless a subclass overrides it.
        /// </summary>
        public virtual bool IsInitialized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This method and the request methods below return null unless overridden, so a caller
        /// receives no response object at all, not a failed one.
        /// </summary>
        public virtual PluginInitializeResponse Initialize(PluginInitializeRequest request)
        {
            return null;
        }

        public virtual PluginMethodCallResponse CallMethod(PluginMethodCallRequst request)
        {
            return null;
        }

        public virtual PluginPropertySetResponse SetProperty(PluginPropertySetRequest request)
        {
            return null;
        }

        public virtual PluginPropertyGetResponse GetProperty(PluginPropertyGetRequest request)
        {
            return null;
        }

        public virtual PluginEventSubscribeResponse SubscribeOnEvent(PluginEventSubscribeRequest request)
        {
            return null;
        }

        public virtual PluginEventUnsubscribeResponse UnsubscribeFromEvent(PluginEventUnsubscribeRequest request)
        {
            return null;
        }

        /// <summary>
        /// Because it takes a request argument, this is a separate overload, not the parameterless
        /// Object.Finalize that the garbage collector calls.
        /// </summary>
        public virtual PluginFinalizeReponse Finalize(PluginFinalizeRequest request)
        {
            return null;
        }

        /// <summary>
        /// Does nothing here; a subclass that holds resources overrides it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion
    }
}
