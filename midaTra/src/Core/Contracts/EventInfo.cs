using System.Collections.Generic;
using midaTra.PluginInfrastructure.Contracts;

namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Event info
    /// </summary>
    public class EventInfo
    {
        /// <summary>
        /// Event name
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Event parameters
        /// </summary>
        public List<PluginParameter> EventParameters { get; set; }
    }
}
