/*
 * Holds the zero-based index of the newly selected image, converted from the control's 1-based
 * value.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class SelectedImageChangedEventArgs:EventArgs
    {
        public int Index { get; set; }
    }
}
