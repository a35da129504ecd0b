/*
 * Gives each WebSocket connection its own ComponentCallHandler, kept in a dictionary keyed by the
 * connection Guid. Each incoming message is parsed, may switch the global language, is processed
 * by that connection's handler, and the response goes back as JSON. Plugin events are pushed to
 * the same connection as event responses, and a plugin that uninitializes gets its connection
 * closed. The server starts through Run and on logon or connect session switches, and stops on
 * logoff or disconnect; Abort and Dispose stop it and unsubscribe from session events. After
 * construction the dictionary is only touched under lockObject.
 */
using midaTra.PluginInfrastructure.Contracts;
using midaTra.PluginInfrastructure.Helpers;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using midaTra.Core.Contracts;
using midaTra.Core.Exceptions;
using midaTra.Core.Helpers;
using midaTra.Core.Interfaces;
using Exception = System.Exception;

namespace midaTra.Core
{
	public class Launcher : IDisposable
    {
        public delegate void ServerStarted();
        public delegate void ServerStopped();
        public event ServerStarted OnServerStarted;
        public event ServerStopped OnServerStopped;
        /// <summary>
        /// Set from the result of the listener's StartServer and cleared by StopServer.
        /// </summary>
        public bool IsRunning { get { return _isRunning; } }
        private bool disposed;
        private bool _isRunning;
		private IOperationLogger OperationLogger { get; set; }
        private IMessageContainer MessageContainer { get; set; }
        private IServerListener ServerListener { get; set; }
        private IErrorViewer ErrorViewer { get; set; }
        /// <summary>
        /// One handler per open connection: created in OnOpen, disposed and removed in OnClose, and
        /// all disposed and cleared by StopServer.
        /// </summary>
        private Dictionary<Guid, ComponentCallHandler> ComponentCallHandlers { get; set; }
        private object lockObject = new object();

        public Launcher(IOperationLogger operationLogger, IMessageContainer messageContainer, IServerListener serverListener, IErrorViewer errorViewer)
        {
            OperationLogger = operationLogger;
            MessageContainer = messageContainer;
            ServerListener = serverListener;
            ErrorViewer = errorViewer;

            ComponentCallHandlers = new Dictionary<Guid, ComponentCallHandler>();

            // SystemEvents keeps a reference to this instance through the handler until CleanUp
            // unsubscribes it.
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
        }

        /// <summary>
        /// Logon and connect reasons start the server, logoff and disconnect reasons stop it, and
        /// any other reason, such as a lock or unlock, is ignored.
        /// </summary>
        void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            switch (e.Reason)
            {
                case SessionSwitchReason.ConsoleConnect:
                case SessionSwitchReason.RemoteConnect:
                case SessionSwitchReason.SessionLogon:
                    StartServer();
                    break;
                case SessionSwitchReason.ConsoleDisconnect:
                case SessionSwitchReason.RemoteDisconnect:
                case SessionSwitchReason.SessionLogoff:
                    StopServer();
                    break;
            }
        }

        /// <summary>
        /// Each message gets a JSON reply. A parse failure yields only an error message; otherwise
        /// the reply carries the request's RequestId and either the handler's response or an error.
        /// </summary>
        private void OnMessage(Guid connectionId, string message)
        {
            var response = new ResponseInfo();

            var parsedRequest = ComponentCallHandler.ParseRequest(message);

            if (parsedRequest != null)
            {   
                // The lock serializes the language switch with request processing, since
                // LocalizationManager keeps one static table shared by all connections.
                lock (lockObject)
                {
                    var operationPermitted = true;


                    // An empty or missing Language keeps the current language. For example, a
                    // request with Language fr whose file cannot be loaded gets the localization
                    // error, the handler is not called, and the RequestId is still echoed.
                    if (!string.IsNullOrEmpty(parsedRequest.Language))
                    {
                        var localizationInitializationResult = LocalizationManager.Initialize(parsedRequest.Language);

                        if (!localizationInitializationResult.IsSuccess)
                        {
                            response.ErrorMessage = localizationInitializationResult.ErrorMessage;
                            operationPermitted = false;
                        }
                    }

                    if (operationPermitted)
                    {
                        if (ComponentCallHandlers.ContainsKey(connectionId))
                        {
                            // The handler's response replaces the default one; RequestId is
                            // assigned afterwards, so the reply echoes the request's id.
                            response = ComponentCallHandlers[connectionId].ProcessRequest(parsedRequest);
                        }
                        else
                        {
                            response.ErrorMessage = LocalizationManager.GetMessage(Constants.ERROR_CONNECTION_SESSION_NOT_FOUND);
                        }
                    }

                    response.RequestId = parsedRequest.RequestId;
                }
            }
            else
            {
                response.ErrorMessage = LocalizationManager.GetMessage(Constants.ERROR_PARSING_REQUEST_MESSAGE);
            }

            var responseJson = JsonConvert.SerializeObject(response);

            // Sent after the lock is released; if the connection is gone, the listener reports it
            // back through OnError.
            ServerListener.SendMessage(connectionId, responseJson);

            MessageContainer.LogMessage("SesionID: " + connectionId + " Message Sent: " + responseJson);
        }

        /// <summary>
        /// The listener logs socket errors only when a callback is set, so passing this empty
        /// handler keeps that logging on.
        /// </summary>
        private void OnError(Guid connectionId, Exception exception)
        {
        }

        /// <summary>
        /// A Guid without an entry, such as one already cleared by StopServer, is ignored.
        /// </summary>
        private void OnClose(Guid connectionId)
        {
            lock (lockObject)
            {
                if (ComponentCallHandlers.ContainsKey(connectionId))
                {
                    ComponentCallHandlers[connectionId].Dispose();
                    ComponentCallHandlers.Remove(connectionId);
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the Guid already has a handler.
        /// </summary>
        private void OnOpen(Guid connectionId)
        {
            lock (lockObject)
            {
                var componentHandler = new ComponentCallHandler(OperationLogger);

                componentHandler.OnPluginEvent += delegate(string eventName, List<PluginParameter> eventParameters)
                {
                    OnEvent(connectionId, eventName, eventParameters);
                };

                // Closing the socket leads, through the listener's close event, to OnClose, which
                // disposes this handler.
                componentHandler.OnPluginUnInitialized += delegate
                {
                    ServerListener.CloseConnection(connectionId);
                };

                ComponentCallHandlers.Add(connectionId, componentHandler);
            }
        }

        /// <summary>
        /// Plugin events go out with IsEvent set and no RequestId, which sets them apart from
        /// request replies.
        /// </summary>
        private void OnEvent(Guid connectionId, string eventName, List<PluginParameter> eventParameters)
        {
            var eventResponse = new ResponseInfo
            {
                IsEvent = true,
                ResultItem = new EventInfo {EventName = eventName, EventParameters = eventParameters},
                IsSuccess = true
            };

            var json = JsonConvert.SerializeObject(eventResponse);

            ServerListener.SendMessage(connectionId, json);

            MessageContainer.LogMessage("SesionID: " + connectionId + " Message Sent: " + json);
        }

        /// <summary>
        /// Configuration problems make StartServer return false without throwing. An exception is
        /// logged with its details, shown, and rethrown as a plain Exception carrying only the
        /// localized text.
        /// </summary>
        public bool Run()
        {
            try
            {
                return StartServer();
            }
            catch (Exception exception)
			{
                var errorMessage = string.Format(LocalizationManager.GetMessage(Constants.ERROR_LAUNCHING_SERVER));

                OperationLogger.LogError(errorMessage + ": " + exception);

                ErrorViewer.ShowError(errorMessage);

			    throw new Exception(errorMessage);
			}
        }

        /// <summary>
        /// Runs the same CleanUp as Dispose without marking the instance disposed; a failure is
        /// logged and rethrown.
        /// </summary>
        public void Abort()
        {
            try
            {
                CleanUp();
            }
            catch (Exception e)
            {
                OperationLogger.LogError(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// With no listener the current flag is returned unchanged; OnServerStarted fires only when
        /// the listener reports success.
        /// </summary>
        private bool StartServer()
        {
            if (ServerListener != null)
            {
                _isRunning = ServerListener.StartServer(OnOpen, OnClose, OnMessage, OnError);

                if (_isRunning && OnServerStarted != null)
                    OnServerStarted();
            }

            return _isRunning;
        }

        /// <summary>
        /// Handlers are disposed before the listener stops. OnServerStopped fires whenever a
        /// listener exists, even if the server was not running.
        /// </summary>
        private void StopServer()
        {
            if (ServerListener != null)
            {
                // The lock keeps OnOpen and OnClose from changing the dictionary while it is
                // enumerated here.
                lock (lockObject)
                if (ComponentCallHandlers != null)
                {
                    // The keys are copied first, so handlers are disposed while iterating the copy
                    // rather than the dictionary itself.
                    var guids = new List<Guid>();

                    foreach (var kvp in ComponentCallHandlers)
                    {
                        guids.Add(kvp.Key);
                    }

                    foreach (var guid in guids)
                    {
                        if (ComponentCallHandlers.ContainsKey(guid))
                        {
                            ComponentCallHandlers[guid].Dispose();
                        }
                    }

                    ComponentCallHandlers.Clear();
                }

                ServerListener.StopServer();
                _isRunning = false;

                if (OnServerStopped != null)
                    OnServerStopped();
            }
        }

        /// <summary>
        /// After this, session switches no longer restart the server.
        /// </summary>
        private void CleanUp()
        {
            StopServer();
            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;
        }

        /// <summary>
        /// Finalization only sets the disposed flag; CleanUp runs only from Dispose.
        /// </summary>
        ~Launcher()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            try
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            catch (Exception e)
            {
                OperationLogger.LogError(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// If CleanUp throws, disposed stays false, so a later Dispose tries again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                catch (Exception e)
                {
                    OperationLogger.LogError(e.ToString());
                    throw;
                }
            }

            disposed = true;
        }
    }
}
