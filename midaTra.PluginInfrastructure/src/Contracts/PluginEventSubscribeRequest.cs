/*
 * Request naming the plugin event the caller wants to subscribe to.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginEventSubscribeRequest
    {
        public string EventName { get; set; }
    }
}
