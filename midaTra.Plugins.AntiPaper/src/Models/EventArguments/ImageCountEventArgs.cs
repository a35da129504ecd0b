/*
 * Carries no data; receivers read the image count through GetImageCount.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class ImageCountEventArgs:EventArgs
    {
    }
}
