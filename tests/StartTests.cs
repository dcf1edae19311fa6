using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SydeVio.Tests
{
    public class StartTests
    {
        private static readonly string BadSignatureKey = "SW1-" + new string('A', 117);

        [Fact]
        public void StartWithStoredInvalidKeyPublishesLicenceStateAndKeepsTheKey()
        {
            using (var host = new Host(new JObject { ["LicenceKey"] = "SW1-AAAA" }))
            {
                Assert.Equal(false, host.Property(Names.ProLicensed));
                Assert.Equal(false, host.Property(Names.RacelogicLicensed));
                Assert.Equal("The activation key is damaged - copy the whole key and try again.", host.Property(Names.LicenceMessage));
                Assert.Equal("SW1-AAAA", host.Plugin.Settings.LicenceKey);
            }
        }

        [Fact]
        public void ActivationRefusesEachKindOfBadKeyWithItsMessage()
        {
            using (var host = new Host())
            {
                Assert.Equal("No activation key is installed.", host.Plugin.ActivateLicence(" ").Message);
                Assert.Equal("This is not a DalsaLor activation key - activation keys start SW1-.", host.Plugin.ActivateLicence("XX1-ABCD").Message);
                Assert.Equal("The activation key is damaged - copy the whole key and try again.", host.Plugin.ActivateLicence("SW1-AB!D").Message);
                Assert.Equal("This activation key is not valid for this app.", host.Plugin.ActivateLicence(BadSignatureKey).Message);
                Assert.False(host.Plugin.ProUnlocked);
            }
        }

        [Fact]
        public void FailedActivationKeepsTheStoredKeyAndItsLicenceState()
        {
            using (var host = new Host(new JObject { ["LicenceKey"] = "SW1-AAAA" }))
            {
                host.Plugin.ActivateLicence(BadSignatureKey);
                Assert.Equal("SW1-AAAA", host.Plugin.Settings.LicenceKey);
                Assert.Equal("The activation key is damaged - copy the whole key and try again.", host.Property(Names.LicenceMessage));
                host.Plugin.DeactivateLicence();
                Assert.Equal("", host.StoredSettings["LicenceKey"].ToString());
                Assert.Equal("No activation key is installed.", host.Property(Names.LicenceMessage));
            }
        }

        [Fact]
        public void StopSavesTheSettingsChangedWhileRunning()
        {
            var host = new Host();
            host.Plugin.Settings.IFlagProPage = 2;
            host.Plugin.End(host.Manager);
            Assert.Equal(2, (int)host.StoredSettings["IFlagProPage"]);
        }
    }
}
