// Does SimHub's part for the plugin: starts it on a PluginManager, feeds it the frames of a small data file at
// about 60 frames a second, prints the properties it publishes, lets a user press its actions and raise inputs,
// and stops it when told to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameReaderCommon;
using Newtonsoft.Json.Linq;
using SimHub.Plugins;
using SimHub.Stub;

namespace Example
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

        private static int Main(string[] args)
        {
            log4net.Config.BasicConfigurator.Configure();
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string framesFile = args.Length > 0 ? args[0] : Path.Combine(here, "frames.json");
            var manager = new PluginManager(Path.Combine(here, "PluginsData", "Common"));
            var plugin = new SydeVio.SydeVio();
            using (var feed = new ReleaseFeed("9.9.9", "SydeVio.dll", new byte[] { 1, 2, 3 }, "A newer release."))
            {
                plugin.Init(manager);
                plugin.Settings.UpdateFeedUrl = feed.LatestUrl;
                plugin.CheckForUpdatesAsync();
                Console.WriteLine("Actions: " + string.Join(", ", manager.ActionNames));
                Console.WriteLine("Commands: press <action> | input <name> | props | quit");

                var commands = new Queue<string>();
                new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null) lock (commands) commands.Enqueue(line.Trim());
                    lock (commands) commands.Enqueue("quit");
                }) { IsBackground = true }.Start();

                var frames = JArray.Parse(File.ReadAllText(framesFile));
                GameData last = null;
                foreach (JObject frame in frames)
                {
                    last = ToGameData(frame, manager);
                    int count = (int?)frame["frames"] ?? 60;
                    for (int i = 0; i < count; i++) Step(plugin, manager, ref last);
                    Console.WriteLine("-- " + (string)frame["label"]);
                    PrintChanged(manager, false);
                }
                Console.WriteLine("Update available: " + (plugin.AvailableUpdateVersion ?? "none"));
                Console.WriteLine("Stream Deck clients: " + plugin.StreamDeckClientCount);
                while (true)
                {
                    string command = null;
                    lock (commands) if (commands.Count > 0) command = commands.Dequeue();
                    if (command == "quit") break;
                    if (command != null) Run(command, manager);
                    Step(plugin, manager, ref last);
                }
                plugin.End(manager);
            }
            Console.WriteLine("Stopped; settings saved in " + manager.SettingsFolder);
            return 0;
        }

        private static void Step(SydeVio.SydeVio plugin, PluginManager manager, ref GameData frame)
        {
            plugin.DataUpdate(manager, ref frame);
            Thread.Sleep(16);
        }

        private static void Run(string command, PluginManager manager)
        {
            string[] parts = command.Split(new[] { ' ' }, 2);
            string argument = parts.Length > 1 ? parts[1] : "";
            if (parts[0] == "press") Console.WriteLine(manager.TriggerAction(argument) ? "pressed " + argument : "no action " + argument);
            else if (parts[0] == "input") Console.WriteLine("input " + argument + (manager.RaiseInput(argument) ? " handled" : " not handled"));
            else if (parts[0] == "props") PrintChanged(manager, true);
            else if (parts[0].Length > 0) Console.WriteLine("unknown command " + parts[0]);
        }

        private static GameData ToGameData(JObject frame, PluginManager manager)
        {
            foreach (var property in (JObject)frame["host"] ?? new JObject())
                manager.SetHostProperty(property.Key, ((JValue)property.Value).Value);
            var data = frame["data"]?.ToObject<StatusDataBase>();
            return new GameData { GameRunning = (bool?)frame["running"] ?? true, NewData = data };
        }

        private static void PrintChanged(PluginManager manager, bool all)
        {
            foreach (string name in manager.PropertyNames.Where(n => n.StartsWith("SydeVio.")))
            {
                object value;
                try { value = manager.GetPropertyValue(name); }
                catch (Exception ex) { value = "<" + ex.GetType().Name + ">"; }
                string text = value is Array array ? string.Join(",", array.Cast<object>()) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                if (all || !shown.TryGetValue(name, out string old) || old != text)
                    Console.WriteLine("  " + name + " = " + text);
                shown[name] = text;
            }
        }
    }
}
