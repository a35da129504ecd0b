namespace midaTra.Core.Interfaces
{
    /// <summary>
    /// Error viewer
    /// </summary>
    public interface IErrorViewer
    {
        /// <summary>
        /// Show error to user/client
        /// </summary>
        /// <param name="message">Error message</param>
        void ShowError(string message);
    }
}
