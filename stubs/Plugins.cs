// Stand-in for SimHub's plugin SDK (SimHub.Plugins): the interfaces a plugin implements and the host's
// PluginManager, with only the members this plugin calls. It does the host's part for real: a property store,
// actions, input events and the common settings files. Not SimHub's code.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using GameReaderCommon;

namespace SimHub.Plugins
{
    public interface IPlugin
    {
        PluginManager PluginManager { get; set; }
        void Init(PluginManager pluginManager);
        void End(PluginManager pluginManager);
    }

    public interface IDataPlugin : IPlugin
    {
        void DataUpdate(PluginManager pluginManager, ref GameData data);
    }

    // The host asks these for the settings control; their WPF members are left out, since Mono cannot load a
    // class that implements an interface method whose signature names a WPF type.
    public interface IWPFSettings : IPlugin { }

    public interface IWPFSettingsV2 : IWPFSettings
    {
        string LeftMenuTitle { get; }
    }

    public class PluginManager
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, Func<object>> delegates = new Dictionary<string, Func<object>>();
        private readonly Dictionary<string, Action<PluginManager, string>[]> actions = new Dictionary<string, Action<PluginManager, string>[]>();

        public PluginManager(string settingsFolder = null)
        {
            SettingsFolder = settingsFolder ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PluginsData", "Common");
        }

        // Folder of the common settings files (SimHub keeps them under PluginsData/Common).
        public string SettingsFolder { get; }

        // Raised by the host with the name of an input (a joystick button, a key) the user pressed.
        public event Func<string, bool> InputPressed;

        public static string PropertyName(Type pluginType, string name) => pluginType.Name + "." + name;

        public void SetPropertyValue(string name, Type pluginType, object value)
        {
            lock (sync) values[PropertyName(pluginType, name)] = value;
        }

        // A property another plugin or the game publishes, set by the host.
        public void SetHostProperty(string fullName, object value)
        {
            lock (sync) values[fullName] = value;
        }

        public object GetPropertyValue(string name)
        {
            Func<object> getter;
            lock (sync)
            {
                if (values.TryGetValue(name, out object value)) return value;
                if (!delegates.TryGetValue(name, out getter)) return null;
            }
            return getter();
        }

        public IEnumerable<string> PropertyNames
        {
            get { lock (sync) { var names = new List<string>(values.Keys); names.AddRange(delegates.Keys); names.Sort(StringComparer.Ordinal); return names; } }
        }

        public void AttachDelegate(string name, Type pluginType, Func<object> getter)
        {
            lock (sync) delegates[PropertyName(pluginType, name)] = getter;
        }

        public void AddAction(string name, Type pluginType, Action<PluginManager, string> pressed, Action<PluginManager, string> released)
        {
            lock (sync) actions[PropertyName(pluginType, name)] = new[] { pressed, released };
        }

        public IEnumerable<string> ActionNames
        {
            get { lock (sync) return new List<string>(actions.Keys); }
        }

        // The host presses (and then releases) a registered action.
        public bool TriggerAction(string fullName)
        {
            Action<PluginManager, string>[] pair;
            lock (sync) if (!actions.TryGetValue(fullName, out pair)) return false;
            pair[0]?.Invoke(this, fullName);
            pair[1]?.Invoke(this, fullName);
            return true;
        }

        public bool RaiseInput(string inputName)
        {
            var handlers = InputPressed;
            if (handlers == null) return false;
            bool handled = false;
            foreach (Func<string, bool> handler in handlers.GetInvocationList()) handled |= handler(inputName);
            return handled;
        }

        internal string SettingsFile(string name) => Path.Combine(SettingsFolder, name + ".json");
    }

    public static class PluginExtensions
    {
        public static void AttachDelegate<TPlugin, T>(this TPlugin plugin, string name, Func<T> getter) where TPlugin : IPlugin
        {
            plugin.PluginManager.AttachDelegate(name, plugin.GetType(), () => getter());
        }

        public static T ReadCommonSettings<T>(this IPlugin plugin, string name, Func<T> defaultValue)
        {
            string file = plugin.PluginManager.SettingsFile(name);
            if (!File.Exists(file)) return defaultValue();
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) ?? defaultValue();
        }

        public static void SaveCommonSettings<T>(this IPlugin plugin, string name, T value)
        {
            string file = plugin.PluginManager.SettingsFile(name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(value, Formatting.Indented));
        }
    }
}

namespace SimHub
{
    // Stand-in for SimHub's logger: a log4net logger, as the host's is.
    public static class Logging
    {
        public static log4net.ILog Current { get; } = log4net.LogManager.GetLogger("SimHub");
    }
}
