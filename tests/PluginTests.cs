/*
 * Tests the AntiPaper, OpenDocuments and eSignature plugins in two ways. The first sends requests
 * over a PageClient connection to the shared host, as a page would, and checks the replies and
 * pushed events. The second calls a container built by Container<T> directly, which gives the base
 * class the error texts the assertions compare against. SystemError and NotAllowed are those same
 * strings, so a matching reply shows which error path the container took. The eSignature tests
 * read the plugin's log before and after each call and look only at the appended text, so lines
 * from earlier runs never count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Contracts;
using midaTra.Plugins.AntiPaper;
using midaTra.Plugins.eSignature;
using midaTra.Plugins.OpenDocuments;
using midaTra.Tests.Helpers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace midaTra.Tests
{
    /// <summary>
    /// The three shipped plugins, loaded by the host by name. Each stops at its COM control here;
    /// the paths behind that call are driven on the container itself.
    /// </summary>
    [Collection("Host")]
    public class PluginTests
    {
        /// <summary>
        /// These texts serve both as the error strings handed to Constructor and as expected reply
        /// messages. Over a PageClient the host's own answer must equal them too, so changing them
        /// on one side alone breaks the assertions.
        /// </summary>
        private const string SystemError = "A system error occurred in the plug-in.";
        private const string NotAllowed = "The request is not allowed.";

        /// <summary>
        /// The HostFixture is taken only so xUnit provides the shared host for the "Host"
        /// collection; no reference to it is kept.
        /// </summary>
        public PluginTests(HostFixture host)
        {
        }

        /// <summary>
        /// Builds a complete, correctly typed AntiPaper Initialize parameter set. Each call makes a
        /// new dictionary with new Guids, so a test can remove or overwrite one key and check one
        /// refusal. PageSizes is a JSON array inside a string and LocalizationMessages is a
        /// string-to-string dictionary; the refusal test replaces each of them with plain text.
        /// </summary>
        private static Dictionary<string, object> AntiPaperParameters()
        {
            return new Dictionary<string, object>
            {
                { "UploadUrl", "http://localhost/upload" }, { "SessionId", "session" },
                { "DocumentId", Guid.NewGuid() }, { "DocumentType", 1 }, { "FileType", 1 }, { "UserId", Guid.NewGuid() },
                { "AutoCompress", true }, { "BackgroundCompression", false }, { "AutoPause", false },
                { "ThumbnailSize", 100 }, { "ImageQuality", 50 }, { "UploadRetryCount", 3 },
                { "PageSizes", "[{\"Name\":\"A4\",\"Width\":8.27,\"Height\":11.69}]" },
                { "LocalizationMessages", new Dictionary<string, string> { { "ERROR_FAILED_INITIALIZING_PLUGIN", "The scanner could not be started." } } },
            };
        }

        /// <summary>
        /// Creates a container with no host and passes Constructor the error texts keyed by name.
        /// The {0} placeholders yield messages such as "The required parameter docUrl was not
        /// passed." The error callback ignores its argument, so these tests see failures only
        /// through the returned ErrorMessage.
        /// </summary>
        private static T Container<T>() where T : PluginContainerBase, new()
        {
            var container = new T();
            container.Constructor(new Dictionary<string, string>
            {
                { "ErrorSystemError", SystemError }, { "ErrorRequestNotAllowed", NotAllowed },
                { "ErrorNoSuchTypeOfEvent", "The plug-in has no such event." },
                { "ErrorParameterParsingFailed", "The parameter {0} could not be parsed." },
                { "ErrorRequiredParameterNotPassed", "The required parameter {0} was not passed." },
            }, error => { });
            return container;
        }

        [Fact]
        public void AntiPaperReportsItsStartupThroughOnInitializedAndClosesOnFinalize()
        {
            using (var page = new PageClient())
            {
                // Initialize and both subscriptions go out together through SendAll, and every
                // reply must succeed. The outcome of starting the scanner then arrives afterwards
                // as an OnInitialized event.
                foreach (var reply in page.SendAll(PageClient.Request("Initialize", "AntiPaper", parameters: AntiPaperParameters()),
                                                   PageClient.Request("SubscribeOnEvent", "AntiPaper", "OnInitialized"),
                                                   PageClient.Request("SubscribeOnEvent", "AntiPaper", "OnClose")))
                    ReplyAssert.Succeeded(reply);

                // The scanner is expected to fail here, so the event carries IsSuccess false and
                // the text given in LocalizationMessages under ERROR_FAILED_INITIALIZING_PLUGIN.
                var initialized = page.NextEvent()["ResultItem"];
                Assert.Equal("OnInitialized", initialized.Value<string>("EventName"));
                var result = initialized["EventParameters"][0]["ParameterValue"];
                Assert.False(result.Value<bool>("IsSuccess"));
                Assert.Equal("The scanner could not be started.", result.Value<string>("ErrorMessage"));

                // AntiPaper refuses an event name it does not know with NotAllowed, not with the
                // no-such-event text.
                ReplyAssert.Failed(page.Send(PageClient.Request("SubscribeOnEvent", "AntiPaper", "OnUnknown")), NotAllowed);

                // Finalize succeeds, pushes OnClose to the subscriber, and the host then closes
                // the connection; the test waits up to 10 seconds for that.
                ReplyAssert.Succeeded(page.Send(PageClient.Request("Finalize", "AntiPaper")));
                Assert.Equal("OnClose", page.NextEvent()["ResultItem"].Value<string>("EventName"));
                Assert.True(page.Closed.Wait(10000));
            }
        }

        [Fact]
        public void AntiPaperRefusesInitializeParametersItCannotUse()
        {
            using (var page = new PageClient())
            {
                // Each case starts from the full set and breaks one key, so the reply names
                // exactly that parameter. A missing key gives the required-parameter text, and a
                // wrong type or shape gives the parsing text with the name put into {0}.
                var missing = AntiPaperParameters();
                missing.Remove("SessionId");
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "AntiPaper", parameters: missing)), "The required parameter SessionId was not passed.");

                var wrongType = AntiPaperParameters();
                wrongType["ThumbnailSize"] = "large";
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "AntiPaper", parameters: wrongType)), "The parameter ThumbnailSize could not be parsed.");

                var pageSizes = AntiPaperParameters();
                pageSizes["PageSizes"] = "A4";
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "AntiPaper", parameters: pageSizes)), "The parameter PageSizes could not be parsed.");

                var localization = AntiPaperParameters();
                localization["LocalizationMessages"] = "en";
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "AntiPaper", parameters: localization)), "The parameter LocalizationMessages could not be parsed.");
            }
        }

        [Fact]
        public void AntiPaperRefusesCallsAndProperties()
        {
            // AntiPaper takes no method calls and no property reads or writes, and it refuses each
            // of them with NotAllowed whatever the name.
            var container = Container<AntiPaperPluginContainer>();
            Assert.Equal(NotAllowed, container.CallMethod(new PluginMethodCallRequst { MethodName = "scan" }).ErrorMessage);
            Assert.Equal(NotAllowed, container.SetProperty(new PluginPropertySetRequest { PropertyName = "zoom", PropertyValue = 1 }).ErrorMessage);
            Assert.Equal(NotAllowed, container.GetProperty(new PluginPropertyGetRequest { PropertyName = "zoom" }).ErrorMessage);
        }

        [Fact]
        public void OpenDocumentsChecksItsLocalizationAndStopsAtTheComControl()
        {
            using (var page = new PageClient())
            {
                // LocalizationMessages sent as a nested object passes parameter parsing and then
                // fails with SystemError, at the COM control. Sent as plain text, it fails parsing
                // first and the reply names the parameter.
                var asObject = new { LocalizationMessages = new { ERROR_TYPE_NOT_FOUND = "not found" } };
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "OpenDocuments", parameters: asObject)), SystemError);
                var asText = new { LocalizationMessages = "en" };
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "OpenDocuments", parameters: asText)), "The parameter LocalizationMessages could not be parsed.");
            }
        }

        [Fact]
        public void OpenDocumentsRefusesAllButEditDocument()
        {
            // Of these requests, only EditDocument is not refused outright. Its required
            // parameters are checked, so sending only varProgID gives the missing-docUrl message.
            // The other method, property reads and writes, and event subscribing and unsubscribing
            // are all answered with NotAllowed.
            var container = Container<OpenDocumentsPluginContainer>();
            Assert.Equal(NotAllowed, container.CallMethod(new PluginMethodCallRequst { MethodName = "ViewDocument" }).ErrorMessage);
            Assert.Equal("The required parameter docUrl was not passed.", container.CallMethod(new PluginMethodCallRequst
            {
                MethodName = "EditDocument",
                MethodParameters = new List<PluginParameter> { new PluginParameter { ParameterName = "varProgID", ParameterValue = "x" } }
            }).ErrorMessage);
            Assert.Equal(NotAllowed, container.SetProperty(new PluginPropertySetRequest { PropertyName = "p" }).ErrorMessage);
            Assert.Equal(NotAllowed, container.GetProperty(new PluginPropertyGetRequest { PropertyName = "p" }).ErrorMessage);
            Assert.Equal(NotAllowed, container.SubscribeOnEvent(new PluginEventSubscribeRequest { EventName = "e" }).ErrorMessage);
            Assert.Equal(NotAllowed, container.UnsubscribeFromEvent(new PluginEventUnsubscribeRequest { EventName = "e" }).ErrorMessage);
        }

        private static string PluginLog()
        {
            // Returns the whole eSign log, or an empty string while the file does not exist.
            // Callers compare lengths before and after a call to isolate the new lines.
            var path = new PluginOperationLogger("eSign").GetLogFilePath();
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        [Fact]
        public void ESignatureAnswersWithItsErrorWhenTheControlCannotBeCreatedAndLogsIt()
        {
            // The length is taken before the request, so Substring(logBefore) holds only what this
            // Initialize wrote, and that text must contain an error line tagged eSign.
            var logBefore = PluginLog().Length;
            using (var page = new PageClient())
                ReplyAssert.Failed(page.Send(PageClient.Request("Initialize", "eSignature")), SystemError);
            Assert.Contains("ERROR-eSign]", PluginLog().Substring(logBefore));
        }

        [Fact]
        public void ESignatureRefusesUnknownMethodsAndEvents()
        {
            var container = Container<eSignaturePluginContainer>();
            // eSignature answers an unknown method with NotAllowed, but an unknown event with the
            // no-such-event text, both when subscribing and when unsubscribing.
            Assert.Equal(NotAllowed, container.CallMethod(new PluginMethodCallRequst { MethodName = "format" }).ErrorMessage);
            Assert.Equal("The plug-in has no such event.", container.SubscribeOnEvent(new PluginEventSubscribeRequest { EventName = "onSigned" }).ErrorMessage);
            Assert.Equal("The plug-in has no such event.", container.UnsubscribeFromEvent(new PluginEventUnsubscribeRequest { EventName = "onSigned" }).ErrorMessage);
        }

        [Fact]
        public void ESignatureRefusesAPinThatIsNotBase64AndLogsIt()
        {
            var container = Container<eSignaturePluginContainer>();
            // Every method gets otherwise usable arguments plus a pin that is not Base64. Each
            // reply must be the generic SystemError, while the log text written during that call
            // must name FormatException.
            var calls = new Dictionary<string, Dictionary<string, object>>
            {
                { "getCertificates", new Dictionary<string, object> { { "pin", "not base64!" } } },
                { "setCertificateIndex", new Dictionary<string, object> { { "certificateIndex", 0 }, { "pin", "not base64!" } } },
                { "sign", new Dictionary<string, object> { { "url", "http://localhost/sign" }, { "urlParams", "a=1" }, { "pin", "not base64!" } } },
            };
            foreach (var call in calls)
            {
                var logBefore = PluginLog().Length;
                // Turns the name/value pairs into the PluginParameter list that CallMethod takes,
                // keeping each value's type, so certificateIndex stays an int.
                var parameters = new List<PluginParameter>();
                foreach (var parameter in call.Value)
                    parameters.Add(new PluginParameter { ParameterName = parameter.Key, ParameterValue = parameter.Value });
                Assert.Equal(SystemError, container.CallMethod(new PluginMethodCallRequst { MethodName = call.Key, MethodParameters = parameters }).ErrorMessage);
                Assert.Contains("FormatException", PluginLog().Substring(logBefore));
            }
        }
    }
}
