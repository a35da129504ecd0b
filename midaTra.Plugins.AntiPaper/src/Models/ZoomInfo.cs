/*
 * Pairs a numeric zoom value with a name.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class ZoomInfo
    {
        public double ZoomValue { get; set; }
        public string ZoomName { get; set; }
    }
}
