/*
 * A resolution capability read from JSON, made up of a ResolutionType, a list of discrete values,
 * and minimum and maximum bounds.
 */
using midaTra.Plugins.AntiPaper.Enums;
using System.Collections.Generic;

namespace midaTra.Plugins.AntiPaper.Models
{
    public class DeviceResolutionInfo
    {
        public ResolutionTypes ResolutionType { get; set; }
        public List<double> DiscreeteResolutions { get; set; }
        public double MinResolution { get; set; }
        public double MaxResolution { get; set; }
    }
}
