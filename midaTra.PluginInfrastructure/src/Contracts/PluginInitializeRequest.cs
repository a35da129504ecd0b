/*
 * Initialize request carrying named parameters that a plugin can read with GetParameter.
 */
using System.Collections.Generic;

namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginInitializeRequest
    {
        public List<PluginParameter> InitializeParameters { get; set; }
    }
}
