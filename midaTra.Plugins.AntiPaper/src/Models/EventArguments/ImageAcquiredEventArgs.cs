/*
 * Holds the zero-based index of a newly acquired image and its thumbnail URL.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class ImageAcquiredEventArgs:EventArgs
    {
        public int ImageIndex { get; set; }

        public string ThumbnailUrl { get; set; }
    }
}
