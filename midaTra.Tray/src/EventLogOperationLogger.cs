/*
 * Writes operation messages to the Windows event log, using a log name and source read from
 * settings. Construction first makes sure the source is registered. An administrator registers it
 * and records that in the settings. A non-administrator instead triggers an elevated relaunch of
 * the executable, and the constructor throws. LogError and LogInfo re-read both names on every
 * call and swallow every failure, so logging never raises to the caller.
 */
using midaTra.Core.Interfaces;
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace midaTra.Tray
{
    public class EventLogOperationLogger : IOperationLogger
    {
        public EventLogOperationLogger()
        {
            if (!CreateEventSource())
                throw new Exception("Event source can not be created");
        }

        static bool CreateEventSource()
        {
            string logName = SettingManager.GetSettingSimple("EventLogName");
            string source = SettingManager.GetSettingSimple("EventSourceName");

            // Once the saved flag is true, later runs skip both the administrator check and the
            // source lookup.
            if (!SettingManager.GetSetting<bool>("IsEventSourceCreated").SettingValue)
            {
                bool isAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                if(isAdmin) 
                { 
                    // SourceExists guards this call, because CreateEventSource throws for a source
                    // that already exists.
                    if (!System.Diagnostics.EventLog.SourceExists(source))
                        System.Diagnostics.EventLog.CreateEventSource(source, logName);

                    SettingManager.SaveSetting("IsEventSourceCreated", "true");
                }
                else
                {
                    // CodeBase gives the assembly path as a URI. With UseShellExecute and the
                    // runas verb, the shell shows an elevation prompt for a new copy of the
                    // program.
                    var proc = new ProcessStartInfo(Assembly.GetExecutingAssembly().CodeBase);                                       
                    proc.UseShellExecute = true;
                    proc.Verb = "runas";
                    
                    try 
                    { 
                        // If the user declines the prompt, Process.Start throws and the catch
                        // below shows the message.
                        Process.Start(proc);
                    }
                    catch (Exception) 
                    { 
                        MessageBox.Show("Sorry, this application must be run as Administrator."); 
                    }

                    // Returns false whether or not the elevated copy started, so this instance's
                    // constructor throws and the new copy is left to register the source.
                    return false;
                }
            }

            return true;
        }

        public void LogError(string error)
        {
            try
            {
                string logName = SettingManager.GetSettingSimple("EventLogName");
                string source = SettingManager.GetSettingSimple("EventSourceName");

                // An empty message or an unset source name skips the write, since WriteEntry needs
                // a source.
                if (!string.IsNullOrEmpty(error) && !string.IsNullOrEmpty(source))
                {
                    using (var log = new EventLog(logName))
                    {
                        log.Source = source;
                        log.WriteEntry(error, EventLogEntryType.Error);
                    }
                }
            }
            catch
            {

            }
        }

        public void LogInfo(string info)
        {
            try
            {
                string logName = SettingManager.GetSettingSimple("EventLogName");
                string source = SettingManager.GetSettingSimple("EventSourceName");

                // Same steps as LogError, but with the Information entry type; any exception is
                // discarded in the same way.
                if (!string.IsNullOrEmpty(info) && !string.IsNullOrEmpty(source))
                {
                    using (var log = new EventLog(logName))
                    {
                        log.Source = source;
                        log.WriteEntry(info, EventLogEntryType.Information);
                    }
                }
            }
            catch
            {

            }
        }
    }
}
