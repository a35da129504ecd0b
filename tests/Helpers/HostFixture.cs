/*
 * A test fixture that starts the real host once for all test classes in the Host collection and
 * records every error the host would show the user. The assembly attribute turns off parallel
 * runs, so tests never run side by side against the one host.
 */
using System;
using System.Collections.Generic;
using midaTra.Core;
using midaTra.Core.Communication;
using midaTra.Core.Interfaces;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Tray.MessageContainers;
using midaTra.Tray.OperationLoggers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace midaTra.Tests.Helpers
{
    /// <summary>
    /// The host as the tray joins it: a Launcher over the real WebSocketServerListener on the
    /// shipped settings, with the tray's logger and message container.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        public readonly List<string> ShownErrors = new List<string>();
        public readonly Launcher Launcher;

        public HostFixture()
        {
            // Localization must load before the host starts; if it fails, the fixture stops here.
            Assert.True(LocalizationManager.Initialize("en").IsSuccess);
            var logger = new LocalFileSystemOperationLogger();
            var messages = new ConsoleMessageContainer();
            var errorViewer = new RecordingErrorViewer(ShownErrors);
            Launcher = new Launcher(logger, messages, new WebSocketServerListener(logger, messages, errorViewer), errorViewer);
            // Run must report success, or every test in the collection fails during setup.
            Assert.True(Launcher.Run());
        }

        public void Dispose()
        {
            Launcher.Dispose();
        }

        private class RecordingErrorViewer : IErrorViewer
        {
            private readonly List<string> shown;
            public RecordingErrorViewer(List<string> shown) { this.shown = shown; }
            /// <summary>
            /// Messages land in the fixture's ShownErrors list, so a test can assert on exactly
            /// what the host showed.
            /// </summary>
            public void ShowError(string message) { shown.Add(message); }
        }
    }

    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }
}
