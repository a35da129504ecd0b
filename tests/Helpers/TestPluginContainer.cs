using System.Collections.Generic;
using midaTra.PluginInfrastructure.Bases;
using midaTra.PluginInfrastructure.Contracts;

namespace midaTra.Tests.Helpers
{
    /// <summary>
    /// A plugin of the tests' own, for the host paths no shipped plugin reaches here (each stops
    /// at its COM call). The build copies this assembly to Plugins/midaTra.Plugins.TestPlugin.dll,
    /// so the host loads it by the name "TestPlugin".
    /// </summary>
    public class TestPluginContainer : PluginContainerBase
    {
        public static volatile bool Disposed;
        private bool initialized;
        private object property;

        public override bool IsInitialized { get { return initialized; } }

        /// <summary>
        /// Without parameters it stays uninitialized, as a plugin whose startup goes on after
        /// Initialize returns.
        /// </summary>
        public override PluginInitializeResponse Initialize(PluginInitializeRequest request)
        {
            initialized = request.InitializeParameters.Count > 0;
            return new PluginInitializeResponse { ResultItem = request.InitializeParameters.Count };
        }

        public override PluginMethodCallResponse CallMethod(PluginMethodCallRequst request)
        {
            return StandardWrapper<PluginMethodCallResponse>(() =>
            {
                if (request.MethodName != "Echo")
                    ThrowRequestNotAllowedException();
                return request.MethodParameters[0].ParameterValue;
            });
        }

        public override PluginPropertySetResponse SetProperty(PluginPropertySetRequest request)
        {
            property = request.PropertyValue;
            return new PluginPropertySetResponse();
        }

        public override PluginPropertyGetResponse GetProperty(PluginPropertyGetRequest request)
        {
            return new PluginPropertyGetResponse { ResultItem = property };
        }

        public override PluginEventSubscribeResponse SubscribeOnEvent(PluginEventSubscribeRequest request)
        {
            OnPluginEvent(request.EventName, new List<PluginParameter> { new PluginParameter { ParameterName = "Result", ParameterValue = property } });
            return new PluginEventSubscribeResponse();
        }

        public override PluginEventUnsubscribeResponse UnsubscribeFromEvent(PluginEventUnsubscribeRequest request)
        {
            return new PluginEventUnsubscribeResponse();
        }

        public override PluginFinalizeReponse Finalize(PluginFinalizeRequest request)
        {
            initialized = false;
            OnPluginUnInitialized();
            return new PluginFinalizeReponse();
        }

        public override void Dispose()
        {
            Disposed = true;
        }
    }
}
