/*
 * A WebSocket test client that plays a web page against the host. One socket handler parses each
 * incoming message as JSON and sorts it by its IsEvent flag into a reply queue or an event queue.
 * The send methods block on the reply queue and NextEvent blocks on the event queue, each with a
 * timeout that fails the test. Replies are paired with requests only by arrival order, and their
 * RequestId is checked after they are taken.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using Xunit;

namespace midaTra.Tests.Helpers
{
    /// <summary>
    /// Talks to the host as a web page does: JSON requests in, replies and pushed events out.
    /// </summary>
    public sealed class PageClient : IDisposable
    {
        /// <summary>
        /// Plain and TLS endpoints of the host; HostVersion goes into each request's
        /// SupportedVersions.
        /// </summary>
        public const string WsUrl = "ws://localhost:3031";
        public const string WssUrl = "wss://localhost:3030";
        public const string HostVersion = "1.0.0.0";

        private readonly WebSocket socket;
        /// <summary>
        /// Filled on the socket's receive thread and drained on the test thread; BlockingCollection
        /// makes that handoff thread-safe.
        /// </summary>
        private readonly BlockingCollection<JObject> replies = new BlockingCollection<JObject>();
        private readonly BlockingCollection<JObject> events = new BlockingCollection<JObject>();
        public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();

        public PageClient(string url = WsUrl)
        {
            socket = new WebSocket(url);
            // For wss only: TLS 1.2, and a callback that accepts any server certificate, so a
            // self-signed one passes.
            if (url.StartsWith("wss"))
            {
                socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
                socket.SslConfiguration.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }
            socket.OnMessage += (sender, e) =>
            {
                // A message that is not JSON throws inside this handler, not in the test; one
                // without IsEvent counts as a reply, since Value<bool> of a missing key gives
                // false.
                var message = JObject.Parse(e.Data);
                (message.Value<bool>("IsEvent") ? events : replies).Add(message);
            };
            // Set on any close, from either side; tests can wait on it to see the connection drop.
            socket.OnClose += (sender, e) => Closed.Set();
            socket.Connect();
            // Connect blocks until the handshake ends, so a refused or failed connection shows up
            // here as a state other than Open.
            Assert.Equal(WebSocketState.Open, socket.ReadyState);
        }

        public static JObject Request(string requestType, string pluginName, string procedureName = null, object parameters = null, string callType = null, string language = null)
        {
            var request = new JObject
            {
                ["RequestId"] = Guid.NewGuid().ToString(),
                ["RequestType"] = requestType,
                ["PluginName"] = pluginName,
                ["SupportedVersions"] = new JArray(HostVersion),
            };
            if (procedureName != null) request["ProcedureName"] = procedureName;
            if (callType != null) request["CallType"] = callType;
            if (language != null) request["Language"] = language;
            if (parameters != null) request["ProcedureParameters"] = JObject.FromObject(parameters);
            return request;
        }

        /// <summary>
        /// Sends the text and returns the one reply to it.
        /// </summary>
        public JObject SendText(string text)
        {
            socket.Send(text);
            JObject reply;
            // Waits up to ten seconds and takes the first queued reply, even if it answers another
            // request.
            Assert.True(replies.TryTake(out reply, 10000), "no reply to " + text);
            return reply;
        }

        /// <summary>
        /// Sends the request and returns its reply, checking that it echoes the RequestId.
        /// </summary>
        public JObject Send(JObject request)
        {
            var reply = SendText(request.ToString(Formatting.None));
            Assert.Equal(request.Value<string>("RequestId"), reply.Value<string>("RequestId"));
            return reply;
        }

        /// <summary>
        /// Sends the requests one after another without waiting, as a page that subscribes right
        /// after it initializes, and returns their replies in order.
        /// </summary>
        public JObject[] SendAll(params JObject[] requests)
        {
            // All requests go out before any wait, so the host may handle them back to back; their
            // replies must arrive in request order for the RequestId checks below to pass.
            foreach (var request in requests)
                socket.Send(request.ToString(Formatting.None));
            var received = new JObject[requests.Length];
            for (var i = 0; i < requests.Length; i++)
            {
                Assert.True(replies.TryTake(out received[i], 10000), "no reply to " + requests[i]);
                Assert.Equal(requests[i].Value<string>("RequestId"), received[i].Value<string>("RequestId"));
            }
            return received;
        }

        public JObject NextEvent(int timeoutMilliseconds = 10000)
        {
            JObject pushed;
            Assert.True(events.TryTake(out pushed, timeoutMilliseconds), "no event pushed");
            // Pushed events carry Guid.Empty as RequestId, unlike replies, which echo their
            // request's id.
            Assert.Equal(Guid.Empty.ToString(), pushed.Value<string>("RequestId"));
            return pushed;
        }

        public void Close()
        {
            socket.Close();
        }

        public void Dispose()
        {
            // Skips closing a socket that is no longer open, so disposing after Close or after the
            // host dropped the connection does not close it twice.
            if (socket.ReadyState == WebSocketState.Open)
                socket.Close();
        }
    }

    public static class ReplyAssert
    {
        public static void Failed(JObject reply, string errorMessage)
        {
            Assert.False(reply.Value<bool>("IsSuccess"));
            Assert.Equal(errorMessage, reply.Value<string>("ErrorMessage"));
        }

        public static void Succeeded(JObject reply)
        {
            // A success must carry no error message at all, not only IsSuccess set to true.
            Assert.Null(reply.Value<string>("ErrorMessage"));
            Assert.True(reply.Value<bool>("IsSuccess"));
        }
    }
}
