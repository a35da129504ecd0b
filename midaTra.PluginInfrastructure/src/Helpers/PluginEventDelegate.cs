/*
 * Handler signature for plugin events: an event name plus that event's named parameters.
 */
using midaTra.PluginInfrastructure.Contracts;
using System.Collections.Generic;

namespace midaTra.PluginInfrastructure.Helpers
{
    public delegate void PluginEventDelegate(string eventName, List<PluginParameter> eventParameters);
}
