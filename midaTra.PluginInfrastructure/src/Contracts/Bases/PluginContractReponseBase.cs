namespace midaTra.PluginInfrastructure.Contracts.Bases
{
    /// <summary>
    /// The base class for all contract responses (returned as a result from
    /// the Plugins).
    /// </summary>
    public class PluginContractReponseBase
    {
        /// <summary>
        /// If the operation ended with no error, this property is true.
        /// If there are errors, ErrorMessage will be set and this property
        /// will be false.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                // Success is derived, so an empty string in ErrorMessage also counts as success.
                return string.IsNullOrEmpty(ErrorMessage);
            }
        }

        /// <summary>
        /// If the method ended with error(s), this property will contain
        /// the error message; otherwise it will be null.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// If the method returns anything, it must be set in this property.
        /// This is a generic placeholder for any kind of result that must
        /// be returned from the Plugin method.
        /// </summary>
        public object ResultItem { get; set; }
    }
}
