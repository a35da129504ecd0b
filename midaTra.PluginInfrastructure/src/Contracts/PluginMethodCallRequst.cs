/*
 * Method-call request holding the method name and the named parameters passed to CallMethod.
 */
using System.Collections.Generic;

namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginMethodCallRequst
    {
        public string MethodName { get; set; }

        public List<PluginParameter> MethodParameters { get; set; }
    }
}
