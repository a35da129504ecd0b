using System.Collections.Generic;
using midaTra.PluginInfrastructure.Contracts;
using Newtonsoft.Json.Linq;

namespace midaTra.Core.Helpers
{
    public partial class ComponentCallHandler
    {
        /// <summary>
        /// Turns the request's parameters, as Json.NET read them, into plugin parameters in the
        /// request's order. A JSON object becomes a Dictionary&lt;string, string&gt;, a JSON value its
        /// plain .NET value; a request without parameters gives an empty list.
        /// </summary>
        private List<PluginParameter> ParseProcedureParameters(Dictionary<string, object> procedureParameters)
        {
            var parameters = new List<PluginParameter>();

            if (procedureParameters == null)
                return parameters;

            foreach (var procedureParameter in procedureParameters)
            {
                var value = procedureParameter.Value;

                if (value is JObject)
                {
                    var dictionary = new Dictionary<string, string>();
                    foreach (var property in (JObject)value)
                        dictionary.Add(property.Key, property.Value.ToString());
                    value = dictionary;
                }
                else if (value is JValue)
                {
                    value = ((JValue)value).Value;
                }

                parameters.Add(new PluginParameter { ParameterName = procedureParameter.Key, ParameterValue = value });
            }

            return parameters;
        }
    }
}
