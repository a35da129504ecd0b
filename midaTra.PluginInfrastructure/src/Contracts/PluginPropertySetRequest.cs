/*
 * Request giving a property name and the value that SetProperty should assign.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginPropertySetRequest
    {
        public string PropertyName { get; set; }

        public object PropertyValue { get; set; }
    }
}
