using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Request sent by the page as JSON. RequestType and CallType are read as enum names through
    /// StringEnumConverter. A missing CallType stays 0, which matches no CallTypes member.
    /// ProcedureParameters keeps the order given by the JSON because SetProperty takes its first
    /// entry.
    /// </summary>
    public class RequestInfo
    {
        /// <summary>
        /// Request id
        /// </summary>
        public Guid RequestId { get; set; }

        /// <summary>
        /// Request type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RequestTypes RequestType { get; set; }

        /// <summary>
        /// Call type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CallTypes CallType { get; set; }

        /// <summary>
        /// Name of calling plugin
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// Supported versions of midaTra host
        /// </summary>
        public List<string> SupportedVersions { get; set; }

        /// <summary>
        /// Name of calling method or property
        /// </summary>
        public string ProcedureName { get; set; }

        /// <summary>
        /// Name of next procedure
        /// </summary>
        public string NextProcedureName { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Method or property parameter dictionary
        /// </summary>
        public Dictionary<string, object> ProcedureParameters { get; set; }
    }
}
