/*
 * Exception whose message StandardWrapper copies unchanged into ErrorMessage, unlike other
 * exceptions.
 */
using System;

namespace midaTra.PluginInfrastructure.Exceptions
{
    public class PluginException : Exception
    {
        public PluginException(string message) :
            base(message)
        {
        }
    }
}
