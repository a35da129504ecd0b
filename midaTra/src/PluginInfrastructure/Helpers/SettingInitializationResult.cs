/*
 * A success flag paired with error text for a settings operation.
 */
namespace midaTra.PluginInfrastructure.Helpers
{
    public class SettingInitializationResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
