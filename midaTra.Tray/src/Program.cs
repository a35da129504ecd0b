/*
 * Entry point of the tray application. It reads the default language and initializes localization,
 * then takes a named mutex built from the ApplicationId setting so only one copy runs. It wires
 * the global exception handlers to the Initializer and, if initialization succeeds, runs a message
 * loop with no main form. Each failure along the way shows a message box and returns.
 */
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace midaTra.Tray
{
    static class Program
    {
        /// <summary>
        /// Windows Forms expects a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                var defaultLanguageSetting = SettingManager.GetSetting<string>("DefaultLanguage");
                if (!defaultLanguageSetting.IsSuccess)
                {
                    // These error texts come from settings, because localization is not ready yet
                    // at this point.
                    MessageBox.Show(SettingManager.GetSettingSimple("ErrorDefaultLanguageNotDefined"));
                    return;
                }

                var localizationResult = LocalizationManager.Initialize(defaultLanguageSetting.SettingValue);
                if (!localizationResult.IsSuccess)
                {
                    MessageBox.Show(SettingManager.GetSettingSimple("ErrorLocalizationFileNotFound"));
                    return;
                }

                var applicationId = SettingManager.GetSetting<string>("ApplicationId");
                if (!applicationId.IsSuccess)
                {
                    MessageBox.Show(applicationId.ErrorMessage);
                    return;
                }

                // WaitOne with a zero timeout tries to take the mutex without blocking. The using
                // block keeps it held for the whole message loop.
                using (var mutex = new Mutex(false, applicationId.SettingValue))
                {
                    // Only one instance of midaTra allowed
                    if (!mutex.WaitOne(0, false))
                    {
                        MessageBox.Show(LocalizationManager.GetMessage("ErrorApplicationInstanceAlreadyRunning"));
                        return;
                        
                    }
                    GC.Collect();

                    Initializer initializer = new Initializer();

                    // Exceptions on the UI thread arrive through ThreadException, and others
                    // through UnhandledException. Both are shown and logged by the Initializer.
                    Application.ThreadException += delegate(object s, ThreadExceptionEventArgs e)
                    {
                        initializer.HandleAppException(e.Exception);
                    };
                    AppDomain.CurrentDomain.UnhandledException += delegate(object s, UnhandledExceptionEventArgs e)
                    {
                        initializer.HandleAppException(e.ExceptionObject as Exception);
                    };

                    var success = initializer.Run();

                    // Application.Run without a form keeps running until Application.Exit, which
                    // Initializer.Dispose calls on Exit.
                    if (success)
                        Application.Run();
                    else
                        MessageBox.Show(LocalizationManager.GetMessage("ErrorInitializationFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationManager.GetMessage("ErrorInitializationFailed"));
            }
        }
    }    
}
