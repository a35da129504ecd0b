/*
 * A named page size with width and height; PluginSettingsInfo.PageSizes lists these.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class PageSizeInfo
    {
        public string Name { get; set; }

        public double Width {get; set;}

        public double Height { get; set; }
    }
}
