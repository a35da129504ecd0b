/*
 * Request naming the plugin event the caller wants to stop receiving.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginEventUnsubscribeRequest
    {
        public string EventName { get; set; }
    }
}
