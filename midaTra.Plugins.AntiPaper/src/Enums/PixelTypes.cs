/*
 * Pixel formats with implicit values 0, 1 and 2 in declaration order.
 */
namespace midaTra.Plugins.AntiPaper.Enums
{
    public enum PixelTypes
    {
        BW,
        Grayscale,
        RGB
    }
}
