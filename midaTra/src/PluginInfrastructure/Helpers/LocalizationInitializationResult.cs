/*
 * Result of LocalizationManager.Initialize: a success flag, or error text on failure.
 */
namespace midaTra.PluginInfrastructure.Helpers
{
    public class LocalizationInitializationResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
