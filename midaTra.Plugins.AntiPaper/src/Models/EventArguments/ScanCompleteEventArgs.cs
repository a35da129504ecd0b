/*
 * Holds the page count the control reports when a scan completes.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class ScanCompleteEventArgs:EventArgs
    {
        public int NumberOfScannedPages { get; set; }
    }
}
