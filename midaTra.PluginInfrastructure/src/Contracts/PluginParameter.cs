/*
 * A named value; GetParameter treats a null ParameterValue as if the parameter were missing.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginParameter
    {
        public string ParameterName { get; set; }

        public object ParameterValue { get; set; }
    }
}
