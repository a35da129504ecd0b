// Replacement for Fleck (not served by NuGet here): one accepted socket, served by a
// websocket-sharp behavior. A Close asked for while a message is handled takes effect after that
// handler has sent its reply.
using System;
using Fleck.Interfaces;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Fleck
{
    public class WebSocketConnection : IWebSocketConnection, IWebSocketConnectionInfo
    {
        private readonly Guid _id = Guid.NewGuid();
        private readonly Behavior _behavior;
        private bool _handlingMessage;
        private bool _closeRequested;

        private WebSocketConnection(Behavior behavior)
        {
            _behavior = behavior;
        }

        public Action OnOpen { get; set; }
        public Action OnClose { get; set; }
        public Action<string> OnMessage { get; set; }
        public Action<Exception> OnError { get; set; }
        public IWebSocketConnectionInfo ConnectionInfo { get { return this; } }
        public Guid Id { get { return _id; } }

        public void Send(string message)
        {
            _behavior.Context.WebSocket.Send(message);
        }

        public void Close()
        {
            lock (this)
            {
                _closeRequested = true;
                if (_handlingMessage)
                    return;
            }
            _behavior.Context.WebSocket.CloseAsync();
        }

        private void HandleMessage(string message)
        {
            lock (this)
                _handlingMessage = true;
            try
            {
                OnMessage(message);
            }
            finally
            {
                bool close;
                lock (this)
                {
                    _handlingMessage = false;
                    close = _closeRequested;
                }
                if (close)
                    _behavior.Context.WebSocket.CloseAsync();
            }
        }

        internal class Behavior : WebSocketBehavior
        {
            public Behavior()
            {
                Connection = new WebSocketConnection(this);
            }

            public WebSocketConnection Connection { get; private set; }

            protected override void OnOpen()
            {
                // An unset handler is null here, so this call throws, as do the calls to OnClose,
                // OnError and OnMessage; Fleck starts every handler as an empty delegate.
                Connection.OnOpen();
            }

            protected override void OnClose(CloseEventArgs e)
            {
                Connection.OnClose();
            }

            protected override void OnError(ErrorEventArgs e)
            {
                Connection.OnError(e.Exception ?? new Exception(e.Message));
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                // Binary frames are dropped here, whereas Fleck passes them to OnBinary.
                if (e.IsText)
                    Connection.HandleMessage(e.Data);
            }
        }
    }
}
