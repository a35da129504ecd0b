/*
 * Distinguishes a main file from an attachment; PluginSettingsInfo.FileType holds one.
 */
namespace midaTra.Plugins.AntiPaper.Enums
{
    public enum FileTypes
    {
        Main = 1,

        Attachment = 2
    }
}
