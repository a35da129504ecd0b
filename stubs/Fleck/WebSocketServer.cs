// Replacement for Fleck (not served by NuGet here): a WebSocket server that hands on to
// websocket-sharp, ws:// plain and wss:// with the certificate given.
using System;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Fleck.Interfaces;

namespace Fleck
{
    public class WebSocketServer
    {
        private readonly string _location;
        private WebSocketSharp.Server.WebSocketServer _server;

        public WebSocketServer(string location)
        {
            _location = location;
        }

        public X509Certificate2 Certificate { get; set; }

        public void Start(Action<IWebSocketConnection> config)
        {
            _server = new WebSocketSharp.Server.WebSocketServer(_location);
            if (_server.IsSecure)
            {
                _server.SslConfiguration.ServerCertificate = Certificate;
                _server.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            }
            _server.AddWebSocketService<WebSocketConnection.Behavior>("/", behavior => config(behavior.Connection));
            _server.Start();
        }

        public void Stop()
        {
            if (_server != null)
                _server.Stop();
            _server = null;
        }
    }
}
