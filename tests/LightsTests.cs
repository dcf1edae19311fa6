using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GameReaderCommon;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SydeVio.Tests
{
    public class LightsTests
    {
        private static object Flag(Host host, string key) => host.Property("Lights.FlagOn." + key);

        [Fact]
        public void AFlagLightFollowsTheGameUnlessTheSettingsDisableIt()
        {
            using (var host = new Host())
            {
                host.Frame(new StatusDataBase { Flag_Yellow = 1 });
                Assert.Equal(true, Flag(host, "YELLOW"));
                Assert.Equal(false, Flag(host, "GREEN"));
                host.Frame(new StatusDataBase());
                Assert.Equal(false, Flag(host, "YELLOW"));
                host.Frame(new StatusDataBase { Flag_Name = "red" });
                Assert.Equal(true, Flag(host, "RED"));
                host.Plugin.SetFlagEnabled("YELLOW", false);
                host.Frame(new StatusDataBase { Flag_Yellow = 1 });
                Assert.Equal(false, Flag(host, "YELLOW"));
            }
        }

        [Fact]
        public void AFeatureLightFollowsTheGameUnlessTheSettingsDisableIt()
        {
            using (var host = new Host())
            {
                host.Frame(new StatusDataBase { PitLimiterOn = 1, Rpms = 8500, CarSettings_RedLineRPM = 8500 });
                Assert.Equal(true, host.Property("Lights.PitLimiterOn"));
                Assert.Equal(true, host.Property("Lights.ShiftLightOn"));
                Assert.Equal(false, host.Property("Lights.LowFuelOn"));
                host.Frame(new StatusDataBase());
                Assert.Equal(false, host.Property("Lights.PitLimiterOn"));
                host.Plugin.Settings.FeatureEnabled["PIT_LIMITER"] = false;
                host.Frame(new StatusDataBase { PitLimiterOn = 1 });
                Assert.Equal(false, host.Property("Lights.PitLimiterOn"));
            }
        }

        [Fact]
        public void GearAndSpotterLightsFollowTheGame()
        {
            using (var host = new Host())
            {
                host.Frame(new StatusDataBase { Gear = "3", SpotterCarLeft = 1 });
                Assert.Equal(true, host.Property("Lights.Gears.3"));
                Assert.Equal(false, host.Property("Lights.Gears.N"));
                Assert.Equal(true, host.Property("Lights.SpotterLeftOn"));
                Assert.Equal(false, host.Property("Lights.SpotterRightOn"));
                Assert.Equal("Left", host.Property("Lights.SpotterState"));
                host.Frame(new StatusDataBase { Gear = "N", SpotterCarRight = 1 });
                Assert.Equal(false, host.Property("Lights.Gears.3"));
                Assert.Equal(true, host.Property("Lights.Gears.N"));
                Assert.Equal("Right", host.Property("Lights.SpotterState"));
            }
        }

        [Fact]
        public void APreviewShowsUntilItsTimeoutAndANewerOneKeepsShowing()
        {
            using (var host = new Host())
            {
                host.Plugin.QueueFlagCommand("BLUE");
                host.Frame(new StatusDataBase());
                Assert.Equal(true, Flag(host, "BLUE"));
                Thread.Sleep(3000);
                host.Plugin.QueueFlagCommand("RED");
                Thread.Sleep(2500);
                host.Frame(new StatusDataBase());
                Assert.Equal(true, Flag(host, "RED"));
                Assert.Equal(false, Flag(host, "BLUE"));
                Thread.Sleep(4500);
                host.Frame(new StatusDataBase());
                Assert.Equal(false, Flag(host, "RED"));
            }
        }

        [Fact]
        public void ExportedProfilesReadThePropertiesAsPublished()
        {
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            using (var host = new Host())
            {
                host.Frame(new StatusDataBase());
                var published = host.Manager.PropertyNames.ToList();
                host.Plugin.SetMatrixBrightness(80);
                Assert.True(host.Plugin.ExportSettings().ok);
                Assert.True(host.Plugin.ExportDeviceProfile().ok);
                foreach (string file in new[] { "DalsaLor Matrix.ledsprofile", "DalsaLor LEDs.ledsprofile" })
                {
                    string path = Path.Combine(documents, file);
                    string text = File.ReadAllText(path);
                    File.Delete(path);
                    var profile = JObject.Parse(text);
                    if (file.Contains("Matrix")) Assert.Equal(80, (int)profile["GlobalBrightness"]);
                    var names = Regex.Matches(text, @"\[(SydeVio\.[^\]]+)\]").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
                    Assert.NotEmpty(names);
                    Assert.All(names, name => Assert.Contains(name, published));
                }
            }
        }

        [Fact]
        public void BrightnessPatchesTheSavedDeviceProfile()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PluginsData", "Common", "MatrixSettings.json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, new JObject
            {
                ["GlobalBrightness"] = 10,
                ["GlobalBrightnessConfig"] = new JObject { ["Brightness"] = 10 },
                ["Profiles"] = new JArray(new JObject { ["GlobalBrightness"] = 10, ["UseProfileBrightness"] = true })
            }.ToString());
            using (var host = new Host())
            {
                host.Plugin.SetMatrixBrightness(140);
                var root = JObject.Parse(File.ReadAllText(file));
                File.Delete(file);
                Assert.Equal(100, (int)root["GlobalBrightness"]);
                Assert.Equal(100, (int)root["GlobalBrightnessConfig"]["Brightness"]);
                Assert.Equal(100, (int)root["Profiles"][0]["GlobalBrightness"]);
                Assert.False((bool)root["Profiles"][0]["UseProfileBrightness"]);
                Assert.Equal(100, host.Plugin.Settings.BrightnessLevelMatrix);
            }
        }
    }
}
