/*
 * A two-valued outcome where Success is 0 and Error is 1.
 */
namespace midaTra.Plugins.AntiPaper.Enums
{
    public enum PluginOperationResult
    {
        Success,
        Error
    }
}
