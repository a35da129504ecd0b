using midaTra.PluginInfrastructure.Helpers;
using Xunit;

namespace midaTra.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void DefaultLanguageLoads()
        {
            Assert.True(LocalizationManager.Initialize("en").IsSuccess);
            Assert.Equal("Server started", LocalizationManager.GetMessage("InfoServerStarted"));
        }
    }
}
