namespace midaTra.Core.Interfaces
{
    /// <summary>
    /// Operation logger
    /// </summary>
    public interface IOperationLogger
    {
        /// <summary>
        /// Log error
        /// </summary>
        /// <param name="error">Error</param>
        void LogError(string error);
        
        /// <summary>
        /// Log info message
        /// </summary>
        /// <param name="info">Info</param>
        void LogInfo(string info);
    }
}
