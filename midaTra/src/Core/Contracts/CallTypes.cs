namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Call types
    /// </summary>
    public enum CallTypes
    {
        /// <summary>
        /// Invoke component method
        /// </summary>
        InvokeMethod = 1,

        /// <summary>
        /// Set component property
        /// </summary>
        SetProperty = 2,

        /// <summary>
        /// Get component property
        /// </summary>
        GetProperty = 3,
    }
}
