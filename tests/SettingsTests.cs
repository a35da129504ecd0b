/*
 * Checks SettingManager.GetSetting against the configured settings. The known port reads as 3031,
 * and a missing or wrongly typed name fails with a message that names it. English is loaded first
 * because the expected messages are the English ones.
 */
using midaTra.PluginInfrastructure.Helpers;
using Xunit;

namespace midaTra.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void MissingAndMistypedSettingsAreReportedByName()
        {
            Assert.True(LocalizationManager.Initialize("en").IsSuccess);
            Assert.Equal(3031, SettingManager.GetSetting<int>("WsServerPort").SettingValue);

            var missing = SettingManager.GetSetting<string>("NoSuchSetting");
            Assert.False(missing.IsSuccess);
            Assert.Equal("The setting NoSuchSetting was not found.", missing.ErrorMessage);

            var mistyped = SettingManager.GetSetting<int>("ServerAddress");
            Assert.False(mistyped.IsSuccess);
            Assert.Equal("The setting ServerAddress has the wrong type.", mistyped.ErrorMessage);
        }
    }
}
