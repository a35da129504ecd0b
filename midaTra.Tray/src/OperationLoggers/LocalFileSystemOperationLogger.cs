/*
 * Appends error and info lines to a log file in a folder under the user's local application data,
 * creating that folder on first use. Each line holds the local time as year-month-day
 * hours:minutes:seconds, then the level and the message.
 */
using midaTra.Core.Interfaces;
using System;
using System.IO;

namespace midaTra.Tray.OperationLoggers
{
    public class LocalFileSystemOperationLogger : IOperationLogger
    {
        string ApplicationFolderName = "PELDERIA/midaTra";
        string LogFileName = "operation-log.log";

        public void LogError(string error)
        {
            Log("ERROR", error);
        }

        public void LogInfo(string info)
        {
            Log("INFO", info);
        }

        /// <summary>
        /// There is no exception handling here, so a failed file write reaches the caller.
        /// </summary>
        void Log(string type, string message)
        {
            File.AppendAllText(GetLogFilePath(), string.Format("[{0:yyyy-MM-dd HH:mm:ss}:{1}] {2}\r\n", DateTime.Now, type, message));
        }

        /// <summary>
        /// Every call checks the folder again, so a folder deleted while the program runs is
        /// recreated on the next write.
        /// </summary>
        public string GetLogFilePath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationFolderName);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return Path.Combine(path, LogFileName);
        }

    }
}
