/*
 * Runs up to two Fleck WebSocket servers on the address and ports read from app settings: a plain
 * ws one and a TLS wss one. It relays each socket's open, close, message and error events to the
 * callbacks handed to StartServer, identified by the socket's connection Guid. Sockets that have
 * opened and not yet closed are kept in a list under lockObject, and SendMessage and
 * CloseConnection search that list by Guid. Events only reach the owner after StartServer has
 * stored the callbacks. StopServer, Dispose and a failed start all run CleanUp, which drops the
 * callbacks, closes every listed socket and stops whichever servers exist.
 */
using System;
using System.Collections.Generic;
using midaTra.Core.Exceptions;
using midaTra.Core.Interfaces;
using midaTra.Core.Security;
using midaTra.PluginInfrastructure.Helpers;
using Fleck;
using Fleck.Interfaces;

namespace midaTra.Core.Communication
{
    public class WebSocketServerListener : IDisposable, IServerListener
    {
        /// <summary>
        /// Null until StartServer creates it and again after CleanUp stops it; WsServer serves
        /// plain ws, WssServer serves wss with a certificate.
        /// </summary>
        private WebSocketServer WsServer { get; set; }
        private WebSocketServer WssServer { get; set; }
        /// <summary>
        /// Sockets are added on open and removed on close; every read and write of this list
        /// happens under lockObject.
        /// </summary>
        private List<IWebSocketConnection> Connections { get; set; }
        private IOperationLogger OperationLogger { get; set; }
        private IMessageContainer MessageContainer { get; set; }
        private IErrorViewer ErrorViewer { get; set; }
        /// <summary>
        /// Built in StartServer and reused by CleanUp for the stop log line.
        /// </summary>
        private string wsServerLocation;
        private string wssServerLocation;
        /// <summary>
        /// Callbacks stored by StartServer; CleanUp sets them to null, after which the socket
        /// handlers skip notifying and logging.
        /// </summary>
        private Action<Guid> OnOpen { get; set; }
        private Action<Guid> OnClose { get; set; }
        private Action<Guid, string> OnMessage { get; set; }
        private Action<Guid, Exception> OnError { get; set; }
        private object lockObject = new object();
        private bool disposed;

        public WebSocketServerListener(IOperationLogger operationLogger, IMessageContainer messageContainer, IErrorViewer errorViewer)
        {
            OperationLogger = operationLogger;
            ErrorViewer = errorViewer;
            MessageContainer = messageContainer;
            Connections = new List<IWebSocketConnection>();
        }

        #region Connection Event Handlers
        /// <summary>
        /// Forwards the text to the owner, then logs it; with no callback set the message is
        /// dropped without a log entry.
        /// </summary>
        private void Socket_OnMessage(IWebSocketConnection socket, string message)
        {
            if (OnMessage != null)
            {
                OnMessage(socket.ConnectionInfo.Id, message);
                MessageContainer.LogMessage("SesionID: " + socket.ConnectionInfo.Id + " Message Received: " + message);
            }
        }

        /// <summary>
        /// Follows the same pattern as messages: errors are forwarded and written to the operation
        /// log only while a callback is set.
        /// </summary>
        private void Socket_OnError(IWebSocketConnection socket, Exception exception)
        {
            if (OnError != null)
            {
                OnError(socket.ConnectionInfo.Id, exception);
                OperationLogger.LogError("SesionID: " + socket.ConnectionInfo.Id + " Error: " + exception);
            }
        }

        /// <summary>
        /// The owner is told first, then the socket leaves the list. The removal runs even without
        /// a callback, so sockets closed by CleanUp after the callbacks were cleared are still
        /// taken out.
        /// </summary>
        private void Socket_OnClose(IWebSocketConnection socket)
        {
            if (OnClose != null)
            {
                OnClose(socket.ConnectionInfo.Id);
                MessageContainer.LogMessage("SesionID: " + socket.ConnectionInfo.Id + " Closed");
            }

            lock (lockObject)
            {
                if (Connections != null && Connections.Count > 0 && Connections.Contains(socket))
                {
                    Connections.Remove(socket);
                }
            }
        }

        /// <summary>
        /// The socket is listed before the owner hears of it, so a reply sent through SendMessage
        /// from inside the OnOpen callback can already find it.
        /// </summary>
        private void Socket_OnOpen(IWebSocketConnection socket)
        {
            lock (lockObject)
            {
                if (Connections != null)
                {
                    Connections.Add(socket);
                }
            }

            if (OnOpen != null)
            {
                OnOpen(socket.ConnectionInfo.Id);
                MessageContainer.LogMessage("SesionID: " + socket.ConnectionInfo.Id + " Opened");
            }
        }
        #endregion

        #region IServerListener interface implementation

        public bool StartServer(Action<Guid> onOpen, Action<Guid> onClose, Action<Guid, string> onMessage, Action<Guid, Exception> onError)
        {
            try
            {
                #region Setup event handlers

                OnOpen = onOpen;
                OnClose = onClose;
                OnMessage = onMessage;
                OnError = onError;

                #endregion
                
                #region Initialize WS server

                var serverAddressSetting = SettingManager.GetSetting<string>(Constants.APP_SETTING_SERVER_ADDRESS);
                var wsPortSetting = SettingManager.GetSetting<int>(Constants.APP_SETTING_WS_SERVER_PORT);
                var wssPortSetting = SettingManager.GetSetting<int>(Constants.APP_SETTING_WSS_SERVER_PORT);

                if (!serverAddressSetting.IsSuccess)
                {
                    ErrorViewer.ShowError(serverAddressSetting.ErrorMessage);
                    return false;
                }

                if (!wsPortSetting.IsSuccess && !wssPortSetting.IsSuccess)
                {
                    // Both settings failed on this path, so the plain port's message is the one
                    // shown.
                    var errorMessage = !wsPortSetting.IsSuccess ? wsPortSetting.ErrorMessage : wssPortSetting.ErrorMessage;
                    ErrorViewer.ShowError(errorMessage);
                    return false;
                }

                var serverAddress = serverAddressSetting.SettingValue;

                // The secure server is started first; its certificate comes from
                // CertificateHelper.
                if (wssPortSetting.IsSuccess)
                {
                    var wssPort = wssPortSetting.SettingValue;

                    wssServerLocation = "wss://" + serverAddress + ":" + wssPort;
                    
                    var certificate = new CertificateHelper().GetCertificate();

                    WssServer = new WebSocketServer(wssServerLocation);
                    WssServer.Certificate = certificate;
                    // Fleck calls this for every new connection; the four handlers capture that
                    // socket so each event can be tied to its connection Guid.
                    WssServer.Start(wssSocket =>
                    {
                        wssSocket.OnOpen =() => Socket_OnOpen(wssSocket);
                        wssSocket.OnClose = () => Socket_OnClose(wssSocket);
                        wssSocket.OnMessage = message => Socket_OnMessage(wssSocket, message);
                        wssSocket.OnError = exception => Socket_OnError(wssSocket, exception);
                    });

                    OperationLogger.LogInfo(string.Format("{0}: {1}", LocalizationManager.GetMessage(Constants.INFO_SERVER_STARTED), wssServerLocation));
                }

                if (wsPortSetting.IsSuccess)
                {
                    var wsPort = wsPortSetting.SettingValue;

                    wsServerLocation = "ws://" + serverAddress + ":" + wsPort;

                    WsServer = new WebSocketServer(wsServerLocation);
                    WsServer.Start(wsSocket =>
                    {
                        wsSocket.OnOpen = () => Socket_OnOpen(wsSocket);
                        wsSocket.OnClose = () => Socket_OnClose(wsSocket);
                        wsSocket.OnMessage = message => Socket_OnMessage(wsSocket, message);
                        wsSocket.OnError = exception => Socket_OnError(wsSocket, exception);
                    });

                    OperationLogger.LogInfo(string.Format("{0}: {1}", LocalizationManager.GetMessage(Constants.INFO_SERVER_STARTED), wsServerLocation));
                }
                #endregion
            }
            catch (Exception exception)
            {
                // The localized error text serves as a format string with the exception as its
                // argument.
                OperationLogger.LogError(string.Format(LocalizationManager.GetMessage(Constants.ERROR_LAUNCHING_SERVER), exception));
                // A server that did start is stopped again, so its port is free for the next start.
                CleanUp();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Goes through the same teardown as a failed start, so StartServer can be called again
        /// later with fresh callbacks.
        /// </summary>
        public void StopServer()
        {
            CleanUp();
        }

        /// <summary>
        /// An unknown Guid is reported through the OnError callback as an OperationException
        /// instead of being thrown, and nothing is sent; with no callback set the call does
        /// nothing.
        /// </summary>
        public void SendMessage(Guid connectionId, string message)
        {
            var connection = LocateConnection(connectionId);

            if (connection == null)
            {
                if (OnError != null)
                    OnError(connectionId, new OperationException(LocalizationManager.GetMessage(Constants.ERROR_CONNECTION_NOT_FOUND)));
                return;
            }

            connection.Send(message);
            
        }

        /// <summary>
        /// Only asks the socket to close; the socket leaves Connections later through
        /// Socket_OnClose. An unknown Guid is ignored.
        /// </summary>
        public void CloseConnection(Guid connectionId)
        {
            var connection = LocateConnection(connectionId);

            lock (lockObject)
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// A linear scan under the lock that returns the first socket with the Guid, or null when
        /// none matches or the list is empty.
        /// </summary>
        private IWebSocketConnection LocateConnection(Guid connectionId)
        {
            IWebSocketConnection connection = null;

            lock (lockObject)
            {
                foreach (var conn in Connections)
                {
                    if (conn != null && conn.ConnectionInfo.Id == connectionId)
                    {
                        connection = conn;
                        break;
                    }
                }
            }

            return connection;
        }
        #endregion
        #region Cleaning Up

        /// <summary>
        /// The callbacks are cleared before the sockets are closed, so the closes started here
        /// never reach the owner's OnClose.
        /// </summary>
        private void CleanUp()
        {
            OnOpen = null;
            OnClose = null;
            OnError = null;
            OnMessage = null;

            lock (lockObject)
            {
                if (Connections != null)
                {
                    // Each socket is closed once from a copy of the list; a close completes later
                    // and removes its socket through Socket_OnClose, once this lock is released.
                    foreach (var connection in Connections.ToArray())
                    {
                        connection.Close();
                    }
                }
            }

            // Each server is stopped only if it exists and is then set to null, so a second
            // CleanUp neither stops nor logs it again. The location is appended to the log line
            // only when one was recorded.
            if (WsServer != null)
            {
                WsServer.Stop();
                WsServer = null;
                OperationLogger.LogInfo(string.Format("{0}{1}", LocalizationManager.GetMessage(Constants.INFO_SERVER_STOPPED), string.IsNullOrEmpty(wsServerLocation) ? string.Empty : ": " + wsServerLocation));
            }

            if (WssServer != null)
            {
                WssServer.Stop();
                WssServer = null;
                OperationLogger.LogInfo(string.Format("{0}{1}", LocalizationManager.GetMessage(Constants.INFO_SERVER_STOPPED), string.IsNullOrEmpty(wssServerLocation) ? string.Empty : ": " + wssServerLocation));
            }
        }

        /// <summary>
        /// Finalization only marks the instance disposed; sockets and servers are shut down only
        /// through Dispose or StopServer.
        /// </summary>
        ~WebSocketServerListener()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeat calls into no-ops; it does not keep StartServer from
        /// being used afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
