using System;
using System.Diagnostics;
using System.Threading;
using Newtonsoft.Json.Linq;
using SimHub.Stub;
using Xunit;

namespace SydeVio.Tests
{
    public class UpdateTests
    {
        // Checks the feed and waits until the check has had its effect (or, for none, a while after the request).
        private static Host CheckAgainst(ReleaseFeed feed, Func<SydeVio, bool> checkedWhen = null)
        {
            var host = new Host(new JObject { ["UpdateFeedUrl"] = feed.LatestUrl });
            host.Plugin.CheckForUpdatesAsync();
            var watch = Stopwatch.StartNew();
            while (!(checkedWhen ?? (p => feed.Requests > 0))(host.Plugin) && watch.ElapsedMilliseconds < 10000) Thread.Sleep(20);
            if (checkedWhen == null) Thread.Sleep(1000);
            return host;
        }

        [Fact]
        public void ANewerReleaseIsOfferedWithItsAsset()
        {
            using (var feed = new ReleaseFeed("99.0.0", Names.UpdateAsset, new byte[] { 1 }))
            using (var host = CheckAgainst(feed, p => p.AvailableUpdateVersion != null))
            {
                Assert.Equal("99.0.0", host.Plugin.AvailableUpdateVersion);
                Assert.Equal(feed.AssetUrl, host.Plugin.AvailableUpdateUrl);
                Assert.True(host.Plugin.UpdateAvailable);
            }
        }

        [Fact]
        public void TheCurrentReleaseOffersNothing()
        {
            using (var feed = new ReleaseFeed(Names.Version, Names.UpdateAsset, new byte[] { 1 }))
            using (var host = CheckAgainst(feed))
            {
                Assert.Null(host.Plugin.AvailableUpdateVersion);
                Assert.False(host.Plugin.UpdateCheckFailed);
            }
        }

        [Fact]
        public void AFeedErrorMarksTheCheckFailed()
        {
            using (var feed = new ReleaseFeed("99.0.0", Names.UpdateAsset, new byte[] { 1 }, status: 500))
            using (var host = CheckAgainst(feed, p => p.UpdateCheckFailed))
            {
                Assert.True(host.Plugin.UpdateCheckFailed);
                Assert.Null(host.Plugin.AvailableUpdateVersion);
            }
        }

        [Fact]
        public void InstallWithoutAnOfferedReleaseSaysSo()
        {
            using (var host = new Host())
            {
                var result = host.Plugin.InstallUpdate();
                Assert.False(result.ok);
                Assert.Equal(Names.NoUpdateMessage, result.message);
            }
        }

        [Fact]
        public void AVersionChangeRaisesTheNoticeUntilDismissed()
        {
            using (var host = new Host(new JObject { ["LastRunVersion"] = "0.0.1" }))
            {
                Assert.True((bool)host.StoredSettings["DashReminderPending"]);
                Assert.Equal(Names.Version, (string)host.StoredSettings["LastRunVersion"]);
                host.Plugin.DismissDashReminder();
                Assert.False((bool)host.StoredSettings["DashReminderPending"]);
            }
        }
    }
}
