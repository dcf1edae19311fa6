using System.Linq;
using GameReaderCommon;
using Xunit;

namespace SydeVio.Tests
{
    public class DashTests
    {
        private static StatusDataBase RaceFrame() => new StatusDataBase
        {
            Gear = "4", Rpms = 7000, SpeedLocal = 180, Fuel = 30, FuelUnit = "Liters", Position = 2, CurrentLap = 3, TotalLaps = 10,
            Flag_Yellow = 1, Opponents = { new Opponent { Name = "A", Position = 1 }, new Opponent { Name = "B", Position = 2, IsPlayer = true } }
        };

        [Fact]
        public void UnlicensedFramesLeaveEveryDashAtItsDefaults()
        {
            using (var host = new Host())
            {
                for (int i = 0; i < 3; i++) host.Frame(RaceFrame());
                Assert.Equal(false, host.Property("Pro.GameRunning"));
                Assert.Equal(-1, host.Property("Pro.PageIndex"));
                Assert.Equal("none", host.Property("Pro.FlagState"));
                Assert.Equal(false, host.Property("Racelogic.GameRunning"));
                Assert.Equal("#FF1A1A1A", host.Property("Racelogic.LeftBarColor"));
                Assert.Equal(false, host.Property("Strategy.Visible"));
                Assert.Equal("--", host.Property("Strategy.Fuel"));
            }
        }

        [Fact]
        public void RegisteredPropertiesAreReadableWithTheLicenceState()
        {
            using (var host = new Host())
            {
                var names = host.Manager.PropertyNames.ToList();
                Assert.True(names.Count(n => n.StartsWith("SydeVio.Pro.")) > 100);
                Assert.True(names.Count(n => n.StartsWith("SydeVio.Racelogic.")) > 100);
                Assert.All(names, name => host.Manager.GetPropertyValue(name));
                Assert.Equal(false, host.Property("Pro.Licensed"));
                Assert.Equal(false, host.Property("Racelogic.Licensed"));
                Assert.Equal(false, host.Property(Names.ProLicensed));
                Assert.Equal("No activation key is installed.", host.Property(Names.LicenceMessage));
            }
        }
    }
}
