/*
 * Loads a JSON catalog of toolbar button categories into static lists and gives each eligible
 * button a keyboard shortcut. Load reads the file from a fixed application-data path, or else from
 * a file of the same name beside the assembly. It then deserializes the category array, flattens
 * all buttons into AllButtons and numbers the eligible ones in order. GetShortcutState finds a
 * button by id and turns its number into a function key plus modifiers. Until Load succeeds, both
 * lists are empty and every lookup finds nothing.
 */
using System.Linq;

namespace Licensing
{
    public class ButtonCategory
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("label")]
        public string Label { get; set; }
        [Newtonsoft.Json.JsonProperty("wip")]
        public bool Wip { get; set; }
        [Newtonsoft.Json.JsonProperty("buttons")]
        public System.Collections.Generic.List<ToolbarButton> Buttons { get; set; } = new System.Collections.Generic.List<ToolbarButton>();
    }

    public class ToolbarButton
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("label")]
        public string Label { get; set; }
        [Newtonsoft.Json.JsonProperty("symbol")]
        public string Symbol { get; set; }
        [Newtonsoft.Json.JsonProperty("accent")]
        public string Accent { get; set; }
        [Newtonsoft.Json.JsonProperty("icon")]
        public string Icon { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public int ShortcutIndex { get; set; } = -1;

        [Newtonsoft.Json.JsonIgnore]
        public System.Windows.Media.Color AccentColor
        {
            get
            {
                // The hex string is parsed again on every read, so a changed Accent shows up at
                // once.
                return ParseHexColor(Accent);
            }
        }

        public static System.Windows.Media.Color ParseHexColor(string hex)
        {
            // The first character is skipped, and three two-digit hex pairs are read from
            // positions 1, 3 and 5. For example, "#FF8000" gives 255, 128, 0, and anything past
            // the seventh character is ignored.
            if (string.IsNullOrEmpty(hex) || hex.Length < 7) return System.Windows.Media.Colors.Gray;
            // Convert.ToByte throws on a pair that is not hex, and that case also falls back to
            // Gray.
            try
            {
                byte r = System.Convert.ToByte(hex.Substring(1, 2), 16);
                byte g = System.Convert.ToByte(hex.Substring(3, 2), 16);
                byte b = System.Convert.ToByte(hex.Substring(5, 2), 16);
                return System.Windows.Media.Color.FromRgb(r, g, b);
            }
            catch
            {
                return System.Windows.Media.Colors.Gray;
            }
        }
    }

    public static class ButtonCatalog
    {
        public static System.Collections.Generic.List<ButtonCategory> Categories { get; private set; } = new System.Collections.Generic.List<ButtonCategory>();
        public static System.Collections.Generic.List<ToolbarButton> AllButtons { get; private set; } = new System.Collections.Generic.List<ToolbarButton>();
        public static bool IsLoaded { get; private set; }

        static readonly string _buttonPath = System.IO.Path.Combine(new string[]
        {
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
            Resources.StringCache.GetText8(),
            Resources.StringCache.GetText9(),
            Resources.StringCache.GetText10(),
            Resources.StringCache.GetText11(),
            Resources.StringCache.GetText7()
        });

        public static void Load()
        {
            // Any exception from reading or parsing ends Load silently without setting IsLoaded.
            try
            {
                string path = System.IO.File.Exists(_buttonPath) ? _buttonPath : _ResolveJsonPath();
                if (path == null || !System.IO.File.Exists(path)) return;
                var root = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(path));
                var cats = root[Resources.StringCache.GetText0()]?.ToObject<System.Collections.Generic.List<ButtonCategory>>();
                // A missing key or an empty array returns early and keeps whatever an earlier Load
                // stored.
                if (cats == null || cats.Count == 0) return;
                Categories = cats;
                // AllButtons holds the same objects as the category lists, so the ShortcutIndex
                // values set below are seen through both.
                AllButtons = cats.SelectMany(c => c.Buttons).ToList();
                // Assign sequential shortcut indices to non-system buttons
                var skipIds = new System.Collections.Generic.HashSet<string>
                {
                    Resources.StringCache.GetText1(), Resources.StringCache.GetText2(), Resources.StringCache.GetText3()
                };
                int idx = 0;
                foreach (var b in AllButtons)
                {
                    // Excluded ids get -1 and do not use up a number, so buttons A, excluded, B
                    // get 0, -1, 1. A null id matches no test and still gets a number.
                    b.ShortcutIndex = (skipIds.Contains(b.Id) || b.Id == Resources.StringCache.GetText4() || b.Id == Resources.StringCache.GetText5() || b.Id?.StartsWith(Resources.StringCache.GetText6()) == true) ? -1 : idx++;
                }
                IsLoaded = true;
            }
            catch (System.Exception) { }
        }

        static string _ResolveJsonPath()
        {
            var dir = System.IO.Path.GetDirectoryName(typeof(ButtonCatalog).Assembly.Location);
            return dir != null ? System.IO.Path.Combine(dir, Resources.StringCache.GetText7()) : null;
        }

        public static ToolbarButton FindButton(string id)
        {
            // When ids repeat, only the first match in catalog order can be found.
            return AllButtons.FirstOrDefault(b => b.Id == id);
        }

        public static (byte key, bool shift, bool ctrl, bool alt) GetShortcutState(string id, bool includeShare)
        {
            var item = FindButton(id);
            // Unknown or excluded ids return key 0 with no modifiers.
            if (item == null || item.ShortcutIndex < 0) return (0, false, false, false);
            return _GetVKey(item.ShortcutIndex, includeShare);
        }

        static (byte key, bool shift, bool ctrl, bool alt) _GetVKey(int index, bool includeShare)
        {
            // Keys F1-F24 (VK 0x70-0x87)
            byte vk = (byte)(0x70 + index % 24);
            int combo = index / 24;
            if (!includeShare)
            {
                // Without includeShare, index 50 maps to Ctrl+Alt+F3. Every combo of 3 or more
                // uses Shift+Alt, so index 72 and index 96 both give Shift+Alt+F1.
                if (combo == 0) return (vk, true, true, true);
                if (combo == 1) return (vk, true, true, false);
                if (combo == 2) return (vk, false, true, true);
                return (vk, true, false, true);
            }
            else
            {
                // With includeShare, index 50 maps to Ctrl+F3. Every combo of 2 or more uses Ctrl
                // alone, so index 48 and index 72 both give Ctrl+F1.
                if (combo == 0) return (vk, true, false, false);
                if (combo == 1) return (vk, false, false, true);
                return (vk, false, true, false);
            }
        }
    }
}
