/*
 * Tests the request protocol end to end through a PageClient against the shared host. It covers
 * malformed text, requests rejected before dispatch, language switching, and a plugin's life on
 * one connection through Initialize, Call, events and Finalize. Most tests use TestPlugin; they
 * reset its static Disposed flag and read it later to learn whether the host disposed the
 * container. One test drives ComponentCallHandler directly with parsed request text, with no
 * connection at all. The language test restores English in a finally block, because the language
 * is static state that every other test sees.
 */
using System;
using System.Collections.Generic;
using midaTra.Core.Helpers;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Tests.Helpers;
using midaTra.Tray.OperationLoggers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace midaTra.Tests
{
    /// <summary>
    /// The request protocol, driven over ws and wss as a page does.
    /// </summary>
    [Collection("Host")]
    public class ProtocolTests
    {
        /// <summary>
        /// The fixture is requested only so that the shared host is running for this collection.
        /// </summary>
        public ProtocolTests(HostFixture host)
        {
        }

        [Fact]
        public void TextThatIsNotARequestGetsTheParsingErrorWithoutRequestId()
        {
            using (var page = new PageClient())
            {
                // Text that cannot be parsed as a request fails. With no request to take an id
                // from, the reply carries Guid.Empty as its RequestId.
                var reply = page.SendText("hello");
                ReplyAssert.Failed(reply, "The request message could not be parsed.");
                Assert.Equal(Guid.Empty.ToString(), reply.Value<string>("RequestId"));
            }
        }

        [Fact]
        public void RequestsAreCheckedBeforeDispatch()
        {
            // Runs over wss. Each request breaks one check: a null plugin name, a removed
            // SupportedVersions, a version list without this version, a plugin name with a path
            // part, and an unknown name. Each fails with its own message.
            using (var page = new PageClient(PageClient.WssUrl))
            {
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", null)), "The plug-in name is not specified.");

                var noVersions = PageClient.Request("Initialize", "OpenDocuments");
                noVersions.Remove("SupportedVersions");
                ReplyAssert.Failed(page.Send(noVersions), "The supported versions of midaTra are not specified.");

                var otherVersion = PageClient.Request("Initialize", "OpenDocuments");
                otherVersion["SupportedVersions"] = new JArray("1.0");
                ReplyAssert.Failed(page.Send(otherVersion), "This version of midaTra is not supported.");

                // A name with a path part is reported as not found, while a plain unknown name is
                // reported as failing to initialize, so the two are caught by different checks.
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "../OpenDocuments")), "The plug-in was not found.");
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "NoSuchPlugin")), "The plug-in could not be initialized.");
            }
        }

        [Fact]
        public void LanguageSwitchesTheMessagesAndAMissingLanguageKeepsThem()
        {
            using (var page = new PageClient())
            {
                try
                {
                    // The "de" language switches the messages for this request and later ones. The
                    // unknown "zz" and the malformed "repeated" file both fail. The last request
                    // carries no language and still gets German, so a failed switch keeps the
                    // earlier language.
                    ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", null, language: "de")), "Der Name des Plug-ins fehlt.");
                    ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "OpenDocuments", language: "zz")), "The localization file was not found.");
                    ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "OpenDocuments", language: "repeated")), "The localization file is not formatted properly.");
                    ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", null)), "Der Name des Plug-ins fehlt.");
                }
                finally
                {
                    // Restores English for the other tests, since LocalizationManager holds the
                    // language statically.
                    Assert.True(LocalizationManager.Initialize("en").IsSuccess);
                }
            }
        }

        [Fact]
        public void RequestsBeforeInitializeFindNoPlugin()
        {
            using (var page = new PageClient())
            {
                // Every request type other than Initialize fails with the same message while the
                // connection has no plugin, whatever plugin name is sent.
                foreach (var requestType in new[] { "Call", "SubscribeOnEvent", "UnsubscribeFromEvent", "Finalize" })
                    ReplyAssert.Failed(page.Send(PageClient.Request(requestType, "TestPlugin", "Echo", callType: "InvokeMethod")), "No plug-in is initialized on this connection.");
            }
        }

        [Fact]
        public void RequestsReachThePluginAndItsUninitializeClosesTheConnection()
        {
            using (var page = new PageClient())
            {
                // TestPlugin answers Initialize with the number of parameters it received, 2 for a
                // and b. A second Initialize on the same connection is then refused.
                var initialized = page.Send(PageClient.Request("Initialize", "TestPlugin", parameters: new { a = 1, b = "x" }));
                ReplyAssert.Succeeded(initialized);
                Assert.Equal(2, initialized.Value<int>("ResultItem"));
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "TestPlugin")), "The plug-in is already initialized.");

                Assert.Equal("hi", page.Send(PageClient.Request("Call", "TestPlugin", "Echo", new { text = "hi" }, "InvokeMethod")).Value<string>("ResultItem"));
                ReplyAssert.Failed(page.Send(PageClient.Request("Call", "TestPlugin", "Other", callType: "InvokeMethod")), "The request is not allowed.");
                // SetProperty with two parameters is refused as not passed correctly. With the
                // single value 7 it succeeds, and GetProperty then reads 7 back.
                ReplyAssert.Failed(page.Send(PageClient.Request("Call", "TestPlugin", "Value", new { a = 1, b = 2 }, "SetProperty")), "The property value was not passed correctly.");
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Call", "TestPlugin", "Value", new { value = 7 }, "SetProperty")));
                Assert.Equal(7, page.Send(PageClient.Request("Call", "TestPlugin", "Value", callType: "GetProperty")).Value<int>("ResultItem"));

                // Subscribing to OnTest makes TestPlugin push the event at once, carrying the
                // current Value, 7, as its first parameter.
                ReplyAssert.Succeeded(page.Send(PageClient.Request("SubscribeOnEvent", "TestPlugin", "OnTest")));
                var pushed = page.NextEvent();
                Assert.True(pushed.Value<bool>("IsSuccess"));
                Assert.Equal("OnTest", pushed["ResultItem"].Value<string>("EventName"));
                Assert.Equal(7, pushed["ResultItem"]["EventParameters"][0].Value<int>("ParameterValue"));
                ReplyAssert.Succeeded(page.Send(PageClient.Request("UnsubscribeFromEvent", "TestPlugin", "OnTest")));

                // Finalize succeeds and the host then closes the connection, which the test waits
                // up to 10 seconds to see.
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Finalize", "TestPlugin")));
                Assert.True(page.Closed.Wait(10000));
            }
        }

        [Fact]
        public void InitializeAgainReplacesAPluginThatIsNoLongerInitialized()
        {
            using (var page = new PageClient())
            {
                // Here the first Initialize carries no parameters, and a second Initialize on the
                // same connection is accepted rather than refused. Disposed is reset between the
                // two, so only the replacement of the first container can set it. The new
                // container then answers Echo.
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Initialize", "TestPlugin")));
                TestPluginContainer.Disposed = false;
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Initialize", "TestPlugin", parameters: new { a = 1 })));
                Assert.True(TestPluginContainer.Disposed);
                Assert.Equal("hi", page.Send(PageClient.Request("Call", "TestPlugin", "Echo", new { text = "hi" }, "InvokeMethod")).Value<string>("ResultItem"));
            }
        }

        /// <summary>
        /// A page's connection closes on Finalize; the handler itself takes a new plugin after it.
        /// </summary>
        [Fact]
        public void EachFinalizeDisposesThePluginThatInitializeStored()
        {
            // Disposed is reset after each Initialize so that only the Finalize can set it. The
            // loop runs twice, which shows the handler accepts a new plugin after a Finalize.
            var handler = new ComponentCallHandler(new LocalFileSystemOperationLogger());
            for (var i = 0; i < 2; i++)
            {
                Assert.True(handler.ProcessRequest(ComponentCallHandler.ParseRequest(PageClient.Request("Initialize", "TestPlugin", parameters: new { a = 1 }).ToString())).IsSuccess);
                TestPluginContainer.Disposed = false;
                Assert.True(handler.ProcessRequest(ComponentCallHandler.ParseRequest(PageClient.Request("Finalize", "TestPlugin").ToString())).IsSuccess);
                Assert.True(TestPluginContainer.Disposed);
            }
        }

        [Fact]
        public void ClosingTheConnectionDisposesItsPlugin()
        {
            TestPluginContainer.Disposed = false;
            using (var page = new PageClient())
            {
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Initialize", "TestPlugin")));
                page.Close();
            }
            // The disposal after Close is observed by polling the flag every 50 ms for up to 10
            // seconds.
            var deadline = DateTime.Now.AddSeconds(10);
            while (!TestPluginContainer.Disposed && DateTime.Now < deadline)
                System.Threading.Thread.Sleep(50);
            Assert.True(TestPluginContainer.Disposed);
        }
    }
}
