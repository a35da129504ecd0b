/*
 * Holds the upload identifier and result code from the control's completion event.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class UploadCompleteEventArgs:EventArgs
    {
        public int UploadId { get; set; }

        public int ResultCode { get; set; }
    }
}
