/*
 * Paper sources numbered from 1, which GetPaperSources wraps in EnumInfo objects.
 */
namespace midaTra.Plugins.AntiPaper.Enums
{
    public enum PaperSourceTypes
    {
        Flatbed = 1,
        Feeder = 2,
        Duplex = 3
    }
}
