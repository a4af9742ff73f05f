/*
 * Checks the settings reader against this assembly's config file, and checks what the licence
 * check answers in this build.
 */
using GalneVan.Tools;
using PrinoVex.UIFramework;
using Xunit;

namespace Controls.Tests
{
    public class SettingsAndLicenceTests
    {
        [Fact]
        public void SettingsReadTheConfigFileAndGiveEmptyForAMissingKey()
        {
            // This assembly's own config file holds VersionShort = 1.0.
            Assert.Equal("1.0", Settings.GetSettingValue("VersionShort"));
            // A key that is absent from the config gives an empty string, not null.
            Assert.Equal("", Settings.GetSettingValue("NoSuchKey"));
        }

        [Fact]
        public void LicenceCheckAnswersDemo()
        {
            Assert.False(SysUtil.IsFullVersion());
        }
    }
}
