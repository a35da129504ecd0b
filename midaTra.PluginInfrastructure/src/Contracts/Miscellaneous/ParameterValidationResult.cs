namespace midaTra.PluginInfrastructure.Contracts.Miscellaneous
{
    /// <summary>
    /// Found is false with Parameter at default(T) when an optional parameter is absent or null.
    /// </summary>
    public class ParameterValidationResult<T>
    {
        /// <summary>
        /// Returns true if the given parameter was found in the list.
        /// Returns false otherwise.
        /// </summary>
        public bool Found { get; set; }

        /// <summary>
        /// The given parameter.
        /// </summary>
        public T Parameter { get; set; }
    }
}
