/*
 * Default scanning choices, each value paired with an Is...Specified flag so that a zero or null
 * value can be told apart from one that was never set. Resolution is a double while
 * PluginWrapper.SetResolution takes an int, so the value must be converted before it is passed on.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class DefaultScanningParametersInfo
    {
        public bool IsDriverModelSpecified { get; set; }

        public bool IsScannerSpecified { get; set; }

        public bool IsPaperSourceSpecified { get; set; }

        public bool IsPixelTypeSpecified { get; set; }

        public bool IsResolutionSpecified { get; set; }

        public bool IsContrastSpecified { get; set; }

        public bool IsPageSizeNameSpecified { get; set; }

        public string DriverModel { get; set; }

        public int Scanner { get; set; }

        public int PaperSource { get; set; }

        public int PixelType { get; set; }

        public double Resolution { get; set; }

        public int Contrast { get; set; }

        public string PageSizeName { get; set; }
    }
}
