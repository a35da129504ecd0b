using System;

namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Response object
    /// </summary>
    public class ResponseInfo
    {
        /// <summary>
        /// Has operation been successful
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Is event sent
        /// </summary>
        public bool IsEvent { get; set; }

        /// <summary>
        /// Result item
        /// </summary>
        public object ResultItem { get; set; }

        /// <summary>
        /// Request id
        /// </summary>
        public Guid RequestId { get; set; }
    }
}
