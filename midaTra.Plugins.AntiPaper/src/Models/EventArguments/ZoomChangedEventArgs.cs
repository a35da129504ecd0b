/*
 * Carries no data; receivers read the new zoom through GetZoom.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class ZoomChangedEventArgs:EventArgs
    {
    }
}
