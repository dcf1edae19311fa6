using System;
using System.IO;
using GameReaderCommon;
using Newtonsoft.Json.Linq;
using SimHub.Plugins;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydeVio.Tests
{
    // Does SimHub's part for a test: a PluginManager with its own settings folder, the plugin started on it.
    internal sealed class Host : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "sydevio-test-" + Guid.NewGuid().ToString("N"));
        public readonly PluginManager Manager;
        public readonly SydeVio Plugin = new SydeVio();

        public Host(JObject storedSettings = null, bool start = true)
        {
            Manager = new PluginManager(Folder);
            var settings = storedSettings ?? new JObject();
            if (settings["UpdateFeedUrl"] == null) settings["UpdateFeedUrl"] = "http://127.0.0.1:9/releases/latest";
            Directory.CreateDirectory(Folder);
            File.WriteAllText(SettingsFile, settings.ToString());
            if (start) Plugin.Init(Manager);
        }

        public string SettingsFile => Path.Combine(Folder, "DalsaLorSettings.json");

        public JObject StoredSettings => JObject.Parse(File.ReadAllText(SettingsFile));

        public object Property(string name) => Manager.GetPropertyValue("SydeVio." + name);

        public void Frame(StatusDataBase data, bool running = true)
        {
            var frame = new GameData { GameRunning = running, NewData = data };
            Plugin.DataUpdate(Manager, ref frame);
        }

        public void Dispose()
        {
            Plugin.End(Manager);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
