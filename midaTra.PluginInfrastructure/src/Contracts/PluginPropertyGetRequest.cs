/*
 * Request naming the plugin property whose value GetProperty should return.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginPropertyGetRequest
    {
        public string PropertyName { get; set; }
    }
}
