/*
 * Tests the tray program by running Initializer the way Program.Main joins it, and reaches its
 * private icon, menu helper and message container through reflection. Each test gets a new
 * Initializer, started in the constructor and disposed afterwards. The menu helper's handler is
 * also taken off the static language event, so later tests do not keep it. Serves probes a server
 * by sending one Finalize and counting any reply as served. The menu is driven by clicking items
 * found by their English text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using midaTra.Core.Interfaces;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Tests.Helpers;
using midaTra.Tray;
using midaTra.Tray.MessageContainers;
using midaTra.Tray.OperationLoggers;
using Xunit;

namespace midaTra.Tests
{
    /// <summary>
    /// The tray program as Program.Main joins it: Initializer.Run, then its menu items clicked.
    /// </summary>
    public class TrayTests : IDisposable
    {
        private readonly Initializer initializer = new Initializer();

        public TrayTests()
        {
            Assert.True(LocalizationManager.Initialize("en").IsSuccess);
            // Run must succeed, because every test here relies on the ws and wss servers it
            // starts.
            Assert.True(initializer.Run());
        }

        /// <summary>
        /// The menu helper stays on the static language event for the life of the program; here
        /// the program ends with each test, so it is taken off.
        /// </summary>
        public void Dispose()
        {
            initializer.Dispose();
            // Builds a delegate for the helper's private handler on that same helper instance.
            // Removing it detaches the handler the helper added, since delegate equality compares
            // both target and method.
            LocalizationManager.OnLanguageChanged -= (LocalizationManager.LanguageChanged)Delegate.CreateDelegate(
                typeof(LocalizationManager.LanguageChanged), Field<ContextMenuHelper>("ContextMenu"), "LocalizationManager_OnLanguageChanged");
        }

        private T Field<T>(string name)
        {
            // Reads a private instance field of Initializer by name, so renaming that field breaks
            // these tests at run time, not at compile time.
            return (T)typeof(Initializer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(initializer);
        }

        private ToolStripItem MenuItem(string text)
        {
            // Finds a menu item by its shown text, so it depends on English being the current
            // language; Single throws if the text is missing or appears twice.
            return Field<NotifyIcon>("NotificationIcon").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        private static bool Serves(string url)
        {
            try
            {
                using (var page = new PageClient(url))
                    return page.Send(PageClient.Request("Finalize", "TestPlugin")) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [Fact]
        public void RunServesWsAndWss()
        {
            Assert.Equal("midaTra v1.0.0.0", Field<NotifyIcon>("NotificationIcon").Text);
            Assert.True(Serves(PageClient.WsUrl));
            Assert.True(Serves(PageClient.WssUrl));
        }

        [Fact]
        public void OperationLogGetsTheServerLinesAndTheErrors()
        {
            var logPath = new LocalFileSystemOperationLogger().GetLogFilePath();
            var logBefore = File.ReadAllText(logPath).Length;

            // Only log text written after logBefore is checked. Restart and Stop between them must
            // write the stopped and started lines for both servers. The probe between them must
            // produce the no-plugin error line; Contains checks each line's presence, not their
            // order.
            MenuItem("Restart").PerformClick();
            Assert.True(Serves(PageClient.WsUrl));
            MenuItem("Stop").PerformClick();

            var log = File.ReadAllText(logPath).Substring(logBefore);
            Assert.Contains("INFO] Server stopped: ws://localhost:3031", log);
            Assert.Contains("INFO] Server stopped: wss://localhost:3030", log);
            Assert.Contains("INFO] Server started: wss://localhost:3030", log);
            Assert.Contains("INFO] Server started: ws://localhost:3031", log);
            Assert.Contains("ERROR] No plug-in is initialized on this connection.", log);
        }

        [Fact]
        public void StopStartAndRestartSwitchTheServersAndTheMenu()
        {
            var messages = Field<IMessageContainer>("messageContainer");
            Assert.True(Serves(PageClient.WsUrl));
            // The probe leaves messages in the history. The sleep lets the server finish with that
            // connection, so no late message lands after Stop.
            Assert.NotEmpty(messages.GetMessages());
            // Lets the server finish with the page's connection, which logs to the history too.
            System.Threading.Thread.Sleep(500);

            // Stop takes both servers down and swaps which of Start and Stop is enabled. It also
            // clears the history, and GetMessages is expected to return null afterwards.
            MenuItem("Stop").PerformClick();
            Assert.False(Serves(PageClient.WsUrl));
            Assert.True(MenuItem("Start").Enabled);
            Assert.False(MenuItem("Stop").Enabled);
            Assert.Null(messages.GetMessages());

            MenuItem("Start").PerformClick();
            Assert.True(Serves(PageClient.WssUrl));
            Assert.False(MenuItem("Start").Enabled);
            Assert.True(MenuItem("Stop").Enabled);

            MenuItem("Restart").PerformClick();
            Assert.True(Serves(PageClient.WsUrl));
            Assert.True(MenuItem("Stop").Enabled);
        }

        [Fact]
        public void HistoryShowsTheMessagesNewestFirstAndFollowsThem()
        {
            var messages = Field<IMessageContainer>("messageContainer");
            messages.LogMessage("first");
            messages.LogMessage("second");

            // History opens a form that lists messages newest first, with a blank line between
            // entries. A message logged while the form is open appears at the top, and the title
            // follows the switch to German.
            MenuItem("History").PerformClick();
            var history = Application.OpenForms.OfType<frmHistory>().Single();
            try
            {
                var text = history.Controls["txtHistory"];
                Assert.Matches(@"^\[.*\] second\r?\n\r?\n\[.*\] first$", text.Text);

                messages.LogMessage("third");
                Assert.StartsWith("[", text.Text);
                Assert.Contains("] third", text.Text.Split('\n')[0]);

                Assert.Equal("History", history.Text);
                Assert.True(LocalizationManager.Initialize("de").IsSuccess);
                Assert.Equal("Verlauf", history.Text);
            }
            finally
            {
                // English is restored and the form disposed even when an assertion fails, because
                // the language is static and the form would otherwise stay open.
                LocalizationManager.Initialize("en");
                history.Dispose();
            }
        }

        [Fact]
        public void ExitStopsTheServers()
        {
            Assert.True(Serves(PageClient.WsUrl));
            // Exit takes down both the ws and the wss server.
            MenuItem("Exit").PerformClick();
            Assert.False(Serves(PageClient.WsUrl));
            Assert.False(Serves(PageClient.WssUrl));
        }

        [Fact]
        public void MessageContainerKeepsTheNewestLogMessageCount()
        {
            var messages = new ConsoleMessageContainer();
            // After 101 messages the container holds 100. Message 1 is dropped, First is the
            // newest, message 101, and Last is message 2.
            for (var i = 1; i <= 101; i++)
                messages.LogMessage("message " + i);
            Assert.Equal(100, messages.GetMessages().Count);
            Assert.EndsWith("] message 101", messages.GetMessages().First());
            Assert.EndsWith("] message 2", messages.GetMessages().Last());

            // The list read before message 102 still starts with 101, so the test expects
            // GetMessages to return a snapshot, not a live view.
            var read = messages.GetMessages();
            messages.LogMessage("message 102");
            Assert.EndsWith("] message 101", read.First());
        }
    }
}
