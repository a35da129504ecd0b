using System;

namespace midaTra.Core.Interfaces
{
    /// <summary>
    /// Server interface
    /// </summary>
    public interface IServerListener
    {
        /// <summary>
        /// Release server resources
        /// </summary>
        void Dispose();

        /// <summary>
        /// Send message to client
        /// </summary>
        /// <param name="connectionId">Client connection id</param>
        /// <param name="message">Message</param>
        void SendMessage(Guid connectionId, string message);

        /// <summary>
        /// Start server
        /// </summary>
        /// <param name="onOpen">On open action</param>
        /// <param name="onClose">On close action</param>
        /// <param name="onMessage">on message action</param>
        /// <param name="onError">On error action</param>
        /// <returns>Operation success</returns>
        bool StartServer(Action<Guid> onOpen, Action<Guid> onClose, Action<Guid, string> onMessage, Action<Guid, Exception> onError);

        /// <summary>
        /// Stop server
        /// </summary>
        void StopServer();

        /// <summary>
        /// Close client connection
        /// </summary>
        /// <param name="connectionId">Client connection id</param>
        void CloseConnection(Guid connectionId);
    }
}
