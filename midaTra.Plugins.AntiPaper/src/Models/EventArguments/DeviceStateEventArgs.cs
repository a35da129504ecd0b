/*
 * Holds the device state flag converted from the control's device event value.
 */
using System;

namespace midaTra.Plugins.AntiPaper.Models.EventArguments
{
    public class DeviceStateEventArgs:EventArgs
    {
        public bool EventState { get; set; }
    }
}
