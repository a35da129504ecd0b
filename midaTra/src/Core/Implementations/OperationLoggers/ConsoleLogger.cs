/*
 * Writes each log call to the console after the local time in brackets. Messages, errors and info
 * share one format, so the output does not show the level.
 */
using System;
using midaTra.Core.Interfaces;

namespace midaTra.Core.Implementations.OperationLoggers
{
    public class ConsoleLogger : IOperationLogger
    {
        public void LogMessage(string message)
        {
            Console.WriteLine("[" + DateTime.Now + "] - " + message);
        }

        public void LogError(string error)
        {
            Console.WriteLine("[" + DateTime.Now + "] - " + error);
        }

        public void LogInfo(string info)
        {
            Console.WriteLine("[" + DateTime.Now + "] - " + info);
        }
    }
}
