using System;
using System.Diagnostics;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Xunit;

namespace SydeVio.Tests
{
    public class BridgeTests
    {
        private static void Press(ClientWebSocket socket, string id)
        {
            var message = Encoding.UTF8.GetBytes("{\"id\":\"" + id + "\",\"pressed\":true}");
            socket.SendAsync(new ArraySegment<byte>(message), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000) Thread.Sleep(20);
        }

        [Fact]
        public void AStreamDeckClientIsCountedAndStepsTheGearThemeAroundBothEnds()
        {
            using (var host = new Host())
            using (var socket = new ClientWebSocket())
            {
                socket.ConnectAsync(new Uri("ws://127.0.0.1:9000/"), CancellationToken.None).Wait(5000);
                Assert.Equal(WebSocketState.Open, socket.State);
                WaitFor(() => host.Plugin.StreamDeckClientCount == 1);
                Assert.Equal(1, host.Plugin.StreamDeckClientCount);

                host.Plugin.SetGearTheme("PINK");
                Press(socket, "theme_next");
                WaitFor(() => host.Plugin.Settings.GearTheme != "PINK");
                Assert.Equal("CLASSIC", host.Plugin.Settings.GearTheme);
                Press(socket, "theme_prev");
                WaitFor(() => host.Plugin.Settings.GearTheme != "CLASSIC");
                Assert.Equal("PINK", host.Plugin.Settings.GearTheme);
            }
        }

        [Fact]
        public void PageActionsAndInputsAreRegisteredButNeedTheProLicence()
        {
            using (var host = new Host())
            {
                Assert.Contains("SydeVio.ProDashNextPage", host.Manager.ActionNames);
                Assert.Contains("SydeVio.ProDashPreviousPage", host.Manager.ActionNames);
                Assert.True(host.Manager.TriggerAction("SydeVio.ProDashNextPage"));
                host.Manager.RaiseInput("JoystickPlugin.Wheel.NextPage");
                Assert.Equal(0, host.Plugin.Settings.IFlagProPage);
            }
        }
    }
}
