using System.Collections.Generic;

namespace midaTra.Core.Interfaces
{
    /// <summary>
    /// Handlers receive the whole current list of messages, not only the newly logged one.
    /// </summary>
    public delegate void MessagesChanged(List<string> messages);

    /// <summary>
    /// Container for messages from current call
    /// </summary>
    public interface IMessageContainer
    {
        /// <summary>
        /// Raised when the stored messages change, by logging or by clearing.
        /// </summary>
        event MessagesChanged OnMessagesChanged;
        
        /// <summary>
        /// Log message
        /// </summary>
        /// <param name="message">Message</param>
        void LogMessage(string message);

        /// <summary>
        /// Get logged messages
        /// </summary>
        /// <returns>Messages</returns>
        List<string> GetMessages();

        /// <summary>
        /// Clear logged messages
        /// </summary>
        void CleanMessages();
    }
}
