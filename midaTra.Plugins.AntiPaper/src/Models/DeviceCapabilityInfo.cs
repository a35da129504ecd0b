/*
 * The root object that PluginWrapper.GetDeviceResolutions deserializes from the control's JSON.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class DeviceCapabilityInfo
    {
        public DeviceResolutionInfo Resolutions { get; set; }
    }
}
