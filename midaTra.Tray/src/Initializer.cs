/*
 * Sets up the tray application and owns the lifetime of the server launcher. Run creates the error
 * viewer, file logger and message container, then installs certificates and adjusts a registry
 * setting. It then reads the icon title and version, shows the tray icon with its menu and starts
 * the server; any failing step returns false. Menu clicks start, stop, restart or show history,
 * and the launcher's started and stopped events keep Start and Stop in step. Exit disposes this
 * object, which removes the icon, disposes the launcher and ends the message loop.
 */
using midaTra.Core;
using midaTra.Core.Communication;
using midaTra.Core.Interfaces;
using midaTra.Core.Security;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Tray.MessageContainers;
using midaTra.Tray.OperationLoggers;
using midaTra.Tray.Properties;
using System;
using System.IO;
using System.Windows.Forms;

namespace midaTra.Tray
{
    public class Initializer : IDisposable
    {
        /// <summary>
        /// Created in the constructor. Run sets its icon, text and menu, and Dispose releases it.
        /// </summary>
        NotifyIcon NotificationIcon;
        /// <summary>
        /// Replaced on every Start and set to null by Stop, so null means no server has been
        /// started since the last stop.
        /// </summary>
        Core.Launcher launcher;
        ContextMenuHelper ContextMenu;
        IOperationLogger operationLogger;
        IMessageContainer messageContainer;
        IErrorViewer errorViewer;
        IServerListener serverListener;
        /// <summary>
        /// Set once Dispose has run, so a second call, including one from the finalizer, returns at
        /// once.
        /// </summary>
        bool disposed;

        public Initializer()
        {
            NotificationIcon = new NotifyIcon();
        }

        #region ContextMenu Events

        void ContextMenu_OnStartClick()
        {
            // Start is skipped while a launcher is running, so repeated clicks do not build a
            // second listener.
            if (launcher == null || !launcher.IsRunning)
                Start();
        }

        void ContextMenu_OnStopClick()
        {
            if (launcher != null && launcher.IsRunning)
                Stop();
        }

        void ContextMenu_OnRestartClick()
        {
            // Stop also clears the message history, so a restart begins with an empty log.
            Stop();
            Start();
        }

        void ContextMenu_OnHistoryClick()
        {
            // Each click opens a new window. It reads the current messages on load and follows
            // later changes through the container's event.
            var history = new frmHistory(messageContainer);
            history.Show();
        }

        void ContextMenu_OnClosedClick()
        {
            // Calls the disposing overload directly. The disposed flag it sets still makes the
            // later finalizer return at once.
            this.Dispose(true);
        }

        #endregion

        #region Launcher Events

        void launcher_OnServerStarted()
        {
            // Disables Start and enables Stop once the launcher reports that the server is up.
            ToggleStartMenu(true);
        }

        void launcher_OnServerStopped()
        {
            ToggleStartMenu(false);
        }

        #endregion

        void NotificationIcon_MouseClick(object sender, MouseEventArgs e)
        {

        }

        public bool Run()
        {
            try
            {
                errorViewer = new MessageBoxErrorViewer();
                operationLogger = new LocalFileSystemOperationLogger();
                messageContainer = new ConsoleMessageContainer();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }

            // Collects one line for each security step that reports true. The lines are logged as
            // a single info entry only when at least one step did.
            string result = string.Empty;

            try
            {
                CertificateHelper certificateHelper = new CertificateHelper();

                if (certificateHelper.InstallCertificatesToTrustedRoot())
                    result += Environment.NewLine + "Certificate sucessfully installed to Trusted Root Certification Authorities";

                FirefoxHelper firefoxHelper = new FirefoxHelper();
                if (firefoxHelper.InstallCertificateToFirefox())
                    result += Environment.NewLine + "Certificate sucessfully installed to Mozilla Firefox user profiles";

                RegistryHelper registryHelper = new RegistryHelper();
                if (registryHelper.SetAutoDetectMode())
                    result += Environment.NewLine + "Automatically Detect Intranet Network checked";

                if (!string.IsNullOrEmpty(result))
                    operationLogger.LogInfo(result);
            }
            catch (Exception ex)
            {
                // Any exception in these steps ends Run before the tray icon is shown. The current
                // time is formatted into the logged message.
                result = string.Format("midaTra security inicialization failed on: {0}. Exception info: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), ex.ToString());
                operationLogger.LogError(result);
                return false;
            }

            // Both settings are needed for the tooltip text "Title vVersion"; for example, title
            // "Tray" and version "1.2" give "Tray v1.2".
            var trayIconTitle = SettingManager.GetSetting<string>("TrayIconTitle");
            if (!trayIconTitle.IsSuccess)
            {
                errorViewer.ShowError(trayIconTitle.ErrorMessage);
                return false;
            }

            var versionSetting = SettingManager.GetSetting<string>("PluginHosterVersion");
            if (!versionSetting.IsSuccess)
            {
                errorViewer.ShowError(versionSetting.ErrorMessage);
                return false;
            }

            var trayIconText = string.Format("{0} v{1}", trayIconTitle.SettingValue, versionSetting.SettingValue);
            // The handler is empty, so a click only brings up what NotifyIcon does by itself, the
            // context menu on right click.
            NotificationIcon.MouseClick += new MouseEventHandler(NotificationIcon_MouseClick);
            NotificationIcon.Icon = Resources.SystemTray;
            NotificationIcon.Text = trayIconText;            
            NotificationIcon.Visible = true;

            ContextMenu = new ContextMenuHelper();
            ContextMenu.OnStartClick += new ContextMenuHelper.StartClick(ContextMenu_OnStartClick);
            ContextMenu.OnStopClick += new ContextMenuHelper.StopClick(ContextMenu_OnStopClick);
            ContextMenu.OnRestartClick += new ContextMenuHelper.RestartClick(ContextMenu_OnRestartClick);
            ContextMenu.OnHistoryClick += new ContextMenuHelper.HistoryClick(ContextMenu_OnHistoryClick);
            ContextMenu.OnClosedClick += new ContextMenuHelper.ClosedClick(ContextMenu_OnClosedClick);
            // Create runs before Start below, so the launcher's started event finds a menu to
            // toggle.
            NotificationIcon.ContextMenuStrip = ContextMenu.Create();

            try
            {
                return Start();
            }
            catch (Exception ex)
            {
                operationLogger.LogError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Program's application-wide exception handlers call this. It shows only the message but
        /// logs the full exception text.
        /// </summary>
        public void HandleAppException(Exception exception)
        {
            errorViewer.ShowError(exception.Message);
            operationLogger.LogError(exception.ToString());
        }

        bool Start()
        {
            // A new listener and launcher are built on every start. The events are attached before
            // Run so that any event raised during Run still reaches this object.
            serverListener = new WebSocketServerListener(operationLogger, messageContainer, errorViewer);            
            launcher = new Core.Launcher(operationLogger, messageContainer, serverListener, errorViewer);

            launcher.OnServerStarted += new Core.Launcher.ServerStarted(launcher_OnServerStarted);
            launcher.OnServerStopped += new Core.Launcher.ServerStopped(launcher_OnServerStopped);

            return launcher.Run();
        }

        void Stop()
        {
            if (launcher != null)
            {
                launcher.Abort();

                // Removing a new delegate of the same target and method matches the one added in
                // Start, because delegate equality compares target and method.
                launcher.OnServerStarted -= new Core.Launcher.ServerStarted(launcher_OnServerStarted);
                launcher.OnServerStopped -= new Core.Launcher.ServerStopped(launcher_OnServerStopped);

                launcher = null;
                serverListener = null;
                GC.Collect();
            }

            // Runs even when there is no launcher, so Stop always clears the message history.
            messageContainer.CleanMessages();
        }

        void ToggleStartMenu(bool started)
        {
            if (ContextMenu != null)
                ContextMenu.ToggleMenuItem(started);
        }

        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set and no managed member is
        /// touched.
        /// </summary>
        ~Initializer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Disposes the icon first so it leaves the tray, then the launcher, then clears the
            // messages and ends the message loop.
            if (disposing)
            {
                NotificationIcon.Dispose();
                if (launcher != null)
                    launcher.Dispose();
                messageContainer.CleanMessages();

                // Ending the loop makes Application.Run return in Program, whose using block then
                // disposes the single-instance mutex.
                System.Windows.Forms.Application.Exit();
            }

            disposed = true;
        }
    }
}
