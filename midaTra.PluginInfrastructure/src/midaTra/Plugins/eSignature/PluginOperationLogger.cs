/*
 * Appends one line per call to a log file in a folder under the user's local application data,
 * creating the folder if it does not exist. Each line has the form "[timestamp:TYPE-source]
 * message", with an ERROR or INFO type. Any failure while resolving the path or writing is
 * swallowed inside Log.
 */
using System;
using System.IO;

namespace midaTra.Plugins.eSignature
{
    public class PluginOperationLogger
    {
        private string Source;

        private string ApplicationFolderName = "FAS/midaTra";
        private string LogFileName = "operation-log.log";

        public PluginOperationLogger(string logSource)
        {
            // A null or empty source is stored as null, and the line then shows just "-" after the
            // type; for example " Sign " becomes "Sign" and appears as "ERROR-Sign".
            this.Source = string.IsNullOrEmpty(logSource) ? null : logSource.Trim();
        }

        public void LogError(string error)
        {
            this.Log("ERROR", error);
        }

        public void LogInfo(string info)
        {
            this.Log("INFO", info);
        }

        private void Log(string type, string message)
        {
            try
            {
                // The file is opened and appended for each message, so no handle stays open
                // between calls.
                File.AppendAllText(this.GetLogFilePath(), string.Format("[{0:yyyy-MM-dd HH:mm:ss}:{1}{2}] {3}\r\n", DateTime.Now, type, "-" + this.Source, message));
            }
            catch { }
        }

        public string GetLogFilePath()
        {
            var logFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                this.ApplicationFolderName);

            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }

            return Path.Combine(logFolder, this.LogFileName);
        }
    }
}
