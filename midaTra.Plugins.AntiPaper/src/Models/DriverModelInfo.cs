/*
 * Pairs a numeric id with a name for one driver model.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class DriverModelInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
