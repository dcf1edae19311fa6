using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SydeVio.Tests
{
    public class PackageTests
    {
        private const string ProNotLicensed = "The iFlag Pro dash is not unlocked. Activate a licence that includes iFlag Pro to build the dash.";
        private const string RacelogicNotLicensed = "The Racelogic dash is not unlocked. Activate a licence that includes Racelogic to build the dash.";
        private static readonly string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        // The screen names of an embedded dash, from the entries the package code reads.
        private static string[] ScreenNames(string resource, string dash)
        {
            using (var stream = typeof(SydeVio).Assembly.GetManifestResourceStream(resource))
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                Assert.NotNull(zip.GetEntry(dash + "/" + dash + ".djson.metadata"));
                Assert.NotNull(zip.GetEntry(dash + "/" + dash + ".djson.png"));
                Assert.NotNull(zip.GetEntry(dash + "/" + dash + ".djson.00.png"));
                using (var reader = new StreamReader(zip.GetEntry(dash + "/" + dash + ".djson").Open()))
                    return JObject.Parse(reader.ReadToEnd())["Screens"].Select(s => (string)s["Name"]).ToArray();
            }
        }

        [Fact]
        public void TheProDashNeedsItsLicenceAndShipsEveryPickablePage()
        {
            using (var host = new Host())
            {
                var pages = SydeVio.ProDashPages.Select(o => o.key).ToList();
                Assert.Equal((false, ProNotLicensed), host.Plugin.BuildProDashPackage(pages));
                Assert.Equal((false, ProNotLicensed), host.Plugin.ExtractProModule());
                Assert.False(File.Exists(Path.Combine(Desktop, "DalsaLor Pro.simhubdash")));
                Assert.Subset(ScreenNames("SydeVio.Resources.Dashes.DalsaLor Pro.simhubdash", "DalsaLor Pro").ToHashSet(), pages.ToHashSet());
            }
        }

        [Fact]
        public void TheRacelogicDashNeedsItsLicenceAndShipsEveryPickablePage()
        {
            using (var host = new Host())
            {
                var pages = host.Plugin.Settings.RacelogicScreenEnabled.Keys.ToList();
                Assert.Equal(SydeVio.RacelogicDashPages.Select(o => o.key), pages);
                Assert.Equal((false, RacelogicNotLicensed), host.Plugin.BuildRacelogicDashPackage(pages));
                Assert.Equal((false, RacelogicNotLicensed), host.Plugin.CreateRacelogicArchive());
                Assert.Equal((false, RacelogicNotLicensed), host.Plugin.ExportToDesktop());
                Assert.False(File.Exists(Path.Combine(Desktop, "DalsaLor Racelogic.simhubdash")));
                Assert.Subset(ScreenNames("SydeVio.Resources.Dashes.DalsaLor Racelogic.simhubdash", "DalsaLor Racelogic").ToHashSet(), pages.ToHashSet());
            }
        }
    }
}
