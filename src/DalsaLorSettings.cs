/*
 * Holds one settings object made only of auto-properties and one backed property, each with a
 * default value, so a freshly constructed instance already carries a full configuration. Several
 * groups pair a master boolean with a dictionary of per-key booleans whose keys are read from
 * StringCache when the object is built, and every such dictionary starts with all its keys set to
 * true. No member here checks ranges or links one property to another, so any such rule is up to
 * the code that reads and writes these values.
 */
using System.Collections.Generic;
using Resources;

namespace SydeVio
{
    public class DalsaLorSettings
    {
        /// <summary>
        /// Each new instance gets a fresh random GUID, so two instances built separately differ
        /// until the setter overwrites one. The format specifier comes from StringCache, and
        /// Guid.ToString throws FormatException if it is not an accepted specifier.
        /// </summary>
        private string _deviceId = System.Guid.NewGuid().ToString(StringCache.GetText237());
        /// <summary>
        /// Plain pass-through to the backing field with no validation, so null or any other string
        /// is stored as given.
        /// </summary>
        public string DeviceId
        {
            get => _deviceId;
            set => _deviceId = value;
        }
        public bool DeveloperMode { get; set; } = false;
        public bool ScreensaverEnabled { get; set; } = true;
        public int RotationLeft { get; set; } = 0;
        public int RotationRight { get; set; } = 0;
        /// <summary>
        /// No range is enforced on any of the three brightness values, and changing one does not
        /// change the others.
        /// </summary>
        public int BrightnessLevel { get; set; } = 50;
        public int BrightnessLevelMatrix { get; set; } = 0;
        public int BrightnessLevelLeds { get; set; } = 0;
        public string GearTheme { get; set; } = StringCache.GetText227();
        public string GearFont { get; set; } = StringCache.GetText230();

        public bool RsRpmFeaturesEnabled { get; set; } = true;
        /// <summary>
        /// Index initializers call the setter rather than Add, so if two StringCache lookups
        /// returned the same key, the later entry would overwrite the earlier one instead of
        /// throwing.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> RsRpmFeatureEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetString399()] = true,
                [StringCache.GetString402()] = true,
                [StringCache.GetText220()] = true,
    };
        public bool RsRpmFlagsEnabled { get; set; } = true;
        /// <summary>
        /// These five keys also appear in RsSlimFlagEnabled and FlagEnabled, but each property
        /// builds its own dictionary, so toggling a key in one leaves the others unchanged.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> RsRpmFlagEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetText181()] = true,
                [StringCache.GetText183()] = true,
                [StringCache.GetText187()] = true,
                [StringCache.GetText191()] = true,
                [StringCache.GetText126()] = true,
    };
        public bool RsSlimFeaturesEnabled { get; set; } = true;
        public System.Collections.Generic.Dictionary<string, bool> RsSlimFeatureEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetText208()] = true,
    };
        public bool RsSlimFlagsEnabled { get; set; } = true;
        /// <summary>
        /// Holds the same five keys as RsRpmFlagEnabled plus three more, eight entries in all.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> RsSlimFlagEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetText181()] = true,
                [StringCache.GetText183()] = true,
                [StringCache.GetText187()] = true,
                [StringCache.GetText191()] = true,
                [StringCache.GetText126()] = true,
                [StringCache.GetText122()] = true,
                [StringCache.GetText198()] = true,
                [StringCache.GetString412()] = true,
    };
        public bool RpmScreensaverEnabled { get; set; } = true;
        public bool SlimScreensaverEnabled { get; set; } = true;

        public bool RpmStripEnabled { get; set; } = true;
        /// <summary>
        /// Plain integer with no bounds check, like the two slim start values below.
        /// </summary>
        public int RpmStripStart { get; set; } = 1;

        public bool RpmStripReversed { get; set; } = false;

        public bool iFlagSlimEnabled { get; set; } = true;
        public int iFlagSlim1Start { get; set; } = 17;

        public int iFlagSlim2Start { get; set; } = 65;
        /// <summary>
        /// Defaults to true while both slim start values carry their own defaults of 17 and 65;
        /// nothing here ties the flag to either value.
        /// </summary>
        public bool iFlagSlimDual { get; set; } = true;

        public bool FlagsEnabled { get; set; } = true;
        public bool SpotterEnabled { get; set; } = true;
        public bool GearEnabled { get; set; } = true;
        public bool FeaturesEnabled { get; set; } = true;

        /// <summary>
        /// Each On-Single/Left/Right triple defaults to Single only, but nothing here stops several
        /// from being true at once or all three from being false.
        /// </summary>
        public bool FlagsOnSingle { get; set; } = true;
        public bool FlagsOnLeft { get; set; } = false;
        public bool FlagsOnRight { get; set; } = false;

        public bool SpotterOnSingle { get; set; } = true;
        public bool SpotterOnLeft { get; set; } = false;
        public bool SpotterOnRight { get; set; } = false;

        public bool GearOnSingle { get; set; } = true;
        public bool GearOnLeft { get; set; } = false;
        public bool GearOnRight { get; set; } = false;

        /// <summary>
        /// Starts with fourteen keys, all true; a key that is absent is simply missing from the
        /// dictionary, not false.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> FlagEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetText181()] = true,
                [StringCache.GetText183()] = true,
                [StringCache.GetText185()] = true,
                [StringCache.GetText187()] = true,
                [StringCache.GetText189()] = true,
                [StringCache.GetText191()] = true,
                [StringCache.GetText122()] = true,
                [StringCache.GetText126()] = true,
                [StringCache.GetText127()] = true,
                [StringCache.GetText196()] = true,
                [StringCache.GetText198()] = true,
                [StringCache.GetText200()] = true,
                [StringCache.GetText202()] = true,
                [StringCache.GetText123()] = true,
    };

        /// <summary>
        /// Starts with six keys, all true; the first key is also the only key in
        /// RsSlimFeatureEnabled.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> FeatureEnabled { get; set; }
            = new System.Collections.Generic.Dictionary<string, bool> {
                [StringCache.GetText208()] = true,
                [StringCache.GetText210()] = true,
                [StringCache.GetText212()] = true,
                [StringCache.GetText214()] = true,
                [StringCache.GetText216()] = true,
                [StringCache.GetText218()] = true,
    };

        public string StreamDeckModel { get; set; } = StringCache.GetText266();

        /// <summary>
        /// Starts empty, so reading a key with the indexer throws KeyNotFoundException until
        /// something adds it; TryGetValue or ContainsKey avoids that.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> StreamDeckLayout { get; set; } =
        new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

        /// <summary>
        /// Maps each key to a list of pages, where each page is itself a list of strings; starts
        /// empty with the same indexer caveat as StreamDeckLayout.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,
        System.Collections.Generic.List<System.Collections.Generic.List<string>>>
        StreamDeckPages { get; set; } =
        new System.Collections.Generic.Dictionary<string,
         System.Collections.Generic.List<System.Collections.Generic.List<string>>>();

        /// <summary>
        /// Starts with twenty-three keys, all true; one key comes from GetText rather than
        /// GetString, but that makes no difference to the dictionary.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> RacelogicScreenEnabled { get; set; } = new System.Collections.Generic.Dictionary<string, bool> {
        [StringCache.GetString1295()] = true,
        [StringCache.GetString1297()] = true,
        [StringCache.GetString1300()] = true,
        [StringCache.GetString1303()] = true,
        [StringCache.GetString1305()] = true,
        [StringCache.GetString1307()] = true,
        [StringCache.GetString1310()] = true,
        [StringCache.GetString804()] = true,
        [StringCache.GetString1314()] = true,
        [StringCache.GetString1317()] = true,
        [StringCache.GetString1319()] = true,
        [StringCache.GetString1322()] = true,
        [StringCache.GetString1324()] = true,
        [StringCache.GetString1326()] = true,
        [StringCache.GetString1328()] = true,
        [StringCache.GetString1330()] = true,
        [StringCache.GetString1332()] = true,
        [StringCache.GetString1334()] = true,
        [StringCache.GetString1337()] = true,
        [StringCache.GetString1339()] = true,
        [StringCache.GetString1341()] = true,
        [StringCache.GetText209()] = true,
        [StringCache.GetString1345()] = true};

        /// <summary>
        /// LicenceKey and ReportedDevice start from the same StringCache value.
        /// </summary>
        public string LicenceKey { get; set; } = StringCache.GetText62();
        public string ReportedDevice { get; set; } = StringCache.GetText62();
        public int IFlagProPage { get; set; } = 0;

        /// <summary>
        /// Neither list has an initializer, so both are null until assigned and readers must check
        /// for null before enumerating them.
        /// </summary>
        public System.Collections.Generic.List<string> ProDashPicked { get; set; }
        public System.Collections.Generic.List<string> RlDashPicked { get; set; }

        /// <summary>
        /// Also null by default, unlike the string properties that start from a StringCache value.
        /// </summary>
        public string LastRunVersion { get; set; }
        public bool DashReminderPending { get; set; } = false;
        public string UpdateFeedUrl { get; set; } = StringCache.dpq();
    }
}
