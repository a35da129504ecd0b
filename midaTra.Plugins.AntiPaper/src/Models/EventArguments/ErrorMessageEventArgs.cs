/*
 * Holds the decoded error code text raised through PluginWrapper.OnErrorMessage.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class ErrorMessageEventArgs:EventArgs
    {
        public string ErrorCode { get; set; }
    }
}
