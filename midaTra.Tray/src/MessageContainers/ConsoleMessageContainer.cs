/*
 * Keeps a bounded, newest-first list of time-stamped messages and raises an event with a snapshot
 * whenever the list changes. The LogMessageCount setting gives the maximum count, and construction
 * throws if that setting cannot be read.
 */
using midaTra.Core.Helpers;
using midaTra.Core.Interfaces;
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Collections.Generic;

namespace midaTra.Tray.MessageContainers
{
    public class ConsoleMessageContainer : IMessageContainer
    {
        /// <summary>
        /// A value of zero turns message logging off entirely.
        /// </summary>
        int MessageCount;
        ThreadSafeMessageList<string> Messages;

        public event MessagesChanged OnMessagesChanged;
        
        public ConsoleMessageContainer()
        {
            Messages = new ThreadSafeMessageList<string>();

            var result = SettingManager.GetSetting<int>("LogMessageCount");
            if (result.IsSuccess)
                MessageCount = result.SettingValue;
            else
                throw new Exception(result.ErrorMessage);
        }

        public void LogMessage(string message)
        {
            if (MessageCount == 0) return;

            // CleanMessages sets the list to null, so it is recreated here on the next message. The
            // list is read once, so a CleanMessages on another thread cannot null it midway.
            var messages = Messages;
            if (messages == null)
                Messages = messages = new ThreadSafeMessageList<string>();

            // Trims to MessageCount - 1 entries before inserting, so the list never holds more
            // than MessageCount. With MessageCount 3 and three entries, the entry at index 2 is
            // removed, and the new message then goes to index 0.
            if (messages.Count >= MessageCount)
            {
                for (; messages.Count >= MessageCount; )
                    messages.TryRemoveAt(MessageCount - 1);
            }

            messages.Insert(0, "[" + DateTime.Now.ToString() + "] " + message);

            if (OnMessagesChanged != null)
                OnMessagesChanged(GetMessages());
        }

        /// <summary>
        /// Returns null after CleanMessages until the next message recreates the list.
        /// </summary>
        public List<string> GetMessages()
        {
            var messages = Messages;
            if (messages == null)
                return null;
            
            return messages.ToList();
        }

        /// <summary>
        /// Subscribers receive null here, because the list has just been dropped.
        /// </summary>
        public void CleanMessages()
        {
            if (Messages != null)
            {
                Messages.Clear();
                Messages = null;
            }

            if(OnMessagesChanged != null)
                OnMessagesChanged(GetMessages());
        }

    }
}
