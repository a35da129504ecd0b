/*
 * Looks up display messages by key in a dictionary supplied at construction, and returns the key
 * itself when the dictionary is null or lacks that key. Dispose clears and drops the dictionary,
 * after which every lookup returns its key. The finalizer path skips that clearing.
 */
using System;
using System.Collections.Generic;

namespace midaTra.PluginInfrastructure.Helpers
{
    public class PluginLocalizationManager : IDisposable
    {
        #region Attributes

        private bool disposed;

        #endregion

        #region Properties

        private Dictionary<string, string> Messages { get; set; }

        #endregion

        #region Constructors

        public PluginLocalizationManager(Dictionary<string, string> messages)
        {
            Messages = messages;
        }

        #endregion

        #region Public Methods

        public string GetMessage(string key)
        {
            string retVal = key;
            if (Messages != null && Messages.ContainsKey(key))
            {
                retVal = Messages[key];
            }
            return retVal;
        }

        #endregion

        #region Clean Up Methods

        private void CleanUp()
        {
            if (Messages != null)
            {
                // The stored reference is the caller's own dictionary, not a copy, so clearing it
                // empties the caller's dictionary as well.
                Messages.Clear();
                Messages = null;
            }
        }

        #region IDisposable Pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~PluginLocalizationManager()
        {
            // Passes false so that finalization does not touch the managed dictionary.
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    CleanUp();
                }
                disposed = true;
            }
        }

        #endregion

        #endregion
    }
}
