/*
 * Reads telemetry values from a data object by reflection, builds trimmed dash packages from zip
 * archives embedded in the assembly, and steps the Pro dash page from SimHub actions and inputs.
 * The reflection getters look up a public instance property by name and return a default or null
 * instead of throwing. The gear, red-line and cars-alongside readings are built on those getters.
 * Packaging has FilterProfileEntries rewrite the main config and return the kept screen indices,
 * then renumbers and copies entries into a new archive written to the Desktop. Page stepping keeps
 * dashboard.SessionCount and Settings.IFlagProPage equal; RegisterActions clamps the stored page
 * and ChangePage moves it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GameReaderCommon;
using Licensing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Resources;
using SimHub.Plugins;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2, IWPFSettings
    {
        /// <summary>
        /// Reads a named value from the object that ReadNestedValue returns for data. A public
        /// instance property is tried first. If that property is missing or its value is null, and
        /// the object is an IDictionary, the dictionary entry with the same key is used. A null
        /// root, a missing key or any exception gives null.
        /// </summary>
        private static object GetPropertyValue(object data, string key)
        {
            try
            {
                object root = ReadNestedValue(data);
                if (root == null) return null;
                object propVal = root.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance)?.GetValue(root);
                if (propVal == null && root is IDictionary dict)
                    if (dict.Contains(key)) propVal = dict[key];
                return propVal;
            }
            catch { return null; }
        }

        private static double? GetNullableDouble(object data, string key)
        {
            try
            {
                object value = GetPropertyValue(data, key);
                return value != null ? (double?)Convert.ToDouble(value) : null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Works like GetPropertyValue, but the key is fixed, and the value is converted with
        /// Convert.ToUInt32. A negative value such as -1 makes Convert throw an OverflowException,
        /// so the method returns null rather than a wrapped number.
        /// </summary>
        private static uint? GetNullableUInt(object data)
        {
            try
            {
                object root = ReadNestedValue(data);
                if (root == null) return null;
                object val = root.GetType().GetProperty(StringCache.GetString826(), BindingFlags.Public | BindingFlags.Instance)?.GetValue(root);
                if (val == null && root is IDictionary dict)
                    if (dict.Contains(StringCache.GetString826())) val = dict[StringCache.GetString826()];
                return val != null ? (uint?)Convert.ToUInt32(val) : null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Only values whose runtime type is string come through: the as-cast turns any other type
        /// into null. A null data object throws inside the try, so it also gives null.
        /// </summary>
        private static string GetStringProperty(object data, string key)
        {
            try { return data.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance)?.GetValue(data) as string; }
            catch { return null; }
        }

        /// <summary>
        /// Accepts int, long, uint and short values only, so a byte, float or double property gives
        /// null here, unlike GetIntProperty. The long and uint casts have no range check, so a
        /// value outside the int range does not come back unchanged.
        /// </summary>
        private static int? GetNullableInt(object data, string key)
        {
            try
            {
                PropertyInfo prop = data.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null) return null;
                object v = prop.GetValue(data);
                if (v is int i) return i;
                if (v is long l) return (int)l;
                if (v is uint ui) return (int)ui;
                if (v is short s) return s;
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Treats any non-zero number as true: 2 gives true and 0.0 gives false. A missing
        /// property, a null value or a type not listed here, such as a string, gives null, so
        /// callers can tell "absent" apart from false.
        /// </summary>
        private static bool? GetNullableBool(object data, string key)
        {
            try
            {
                PropertyInfo prop = data.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null) return null;
                object v = prop.GetValue(data);
                if (v is bool b) return b;
                if (v is int i) return i != 0;
                if (v is long l) return l != 0L;
                if (v is short sh) return sh != 0;
                if (v is byte by) return by != 0;
                if (v is float f) return f != 0f;
                if (v is double d) return d != 0d;
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Resolves the gear in three steps, and the first one that gives an answer wins. A
        /// non-zero value of the first int property is returned as it is. GetIntProperty gives 0
        /// both when that property is missing and when it is zero, so either case falls through to
        /// the next step.
        /// </summary>
        private static int ReadGear(object data)
        {
            int parking = GetIntProperty(data, StringCache.GetString792());
            if (parking != 0)
            {
                return parking;
            }

            try
            {
                // The second step reads a string property. One marker string maps to -1, another
                // marker or an empty string maps to 0, and a numeric string such as "3" parses to
                // 3. Any other text falls through to the last int property.
                string gear = data.GetType().GetProperty(StringCache.GetString811(), BindingFlags.Public | BindingFlags.Instance)?.GetValue(data) as string;
                if (gear != null)
                {
                    if (gear == StringCache.GetText238()) return -1;
                    if (gear == StringCache.GetText237() || string.IsNullOrEmpty(gear)) return 0;

                    int parsed;
                    if (int.TryParse(gear, out parsed)) return parsed;
                }
            }
            catch { }

            return GetIntProperty(data, StringCache.GetString829());
        }

        /// <summary>
        /// A true value of the flag property decides the result at once. Otherwise the first
        /// positive value of three limit properties is used. The result is true when rpm reaches
        /// 99% of that limit: with a limit of 8000 the threshold is 7920, so 7950 rpm counts and
        /// 7900 does not. If rpm or every limit is zero or missing, the result is false.
        /// </summary>
        private static bool IsAtRedLine(object data)
        {
            if (GetNullableBool(data, StringCache.GetString830()) ?? false)
            {
                return true;
            }

            double rpm = GetDoubleProperty(data, StringCache.GetString831());
            double redLine = GetDoubleProperty(data, StringCache.GetString832());
            if (redLine <= 0)
            {
                redLine = GetDoubleProperty(data, StringCache.GetString833());
            }

            if (redLine <= 0)
            {
                redLine = GetDoubleProperty(data, StringCache.GetString834());
            }

            return rpm > 0 && redLine > 0 && rpm >= redLine * 0.99;
        }

        /// <summary>
        /// Only double, float and int values are read. Any other numeric type, such as long or
        /// short, gives 0.0, and so do a missing property or a failure, so 0.0 cannot be told apart
        /// from "no value".
        /// </summary>
        private static double GetDoubleProperty(object data, string key)
        {
            try
            {
                object val = data.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance)?.GetValue(data);
                if (val != null) 
                {
                    if (val is double d) return d;
                    if (val is float f) return f;
                    if (val is int i) return i;
                }
            }
            catch { }
            return 0.0;
        }

        /// <summary>
        /// Reduces GetNullableBool to a plain bool, treating null as false.
        /// </summary>
        private static bool GetBoolProperty(object data, string key)
        {
            return GetNullableBool(data, key) ?? false;
        }

        /// <summary>
        /// These PropertyInfo fields are looked up once, lazily, from the first object of each kind
        /// that GetCarsAlongside sees. They are then reused on later calls, so they stay bound to
        /// those first types.
        /// </summary>
        private bool opponentsPropertyResolved;
        private PropertyInfo opponentsProperty;
        private PropertyInfo relativeCoordinatesProperty;
        private PropertyInfo isPlayerProperty;
        private PropertyInfo inPitLaneProperty;
        private PropertyInfo relativeXProperty;
        private PropertyInfo relativeYProperty;

        /// <summary>
        /// Walks the opponent collection and reports whether any car is on the left or the right.
        /// Entries that are null, flagged as the player, or flagged in the pit lane are skipped. A
        /// car counts when the absolute value of its second relative coordinate is under 12. It
        /// then sets left when the first coordinate is below -0.5 and right when it is above 0.5.
        /// For example, X = -1.2 with Y = 3 sets left, and X = 0.2 sets neither.
        /// </summary>
        private (bool, bool) GetCarsAlongside(object data)
        {
            bool leftIn = false;
            bool rightIn = false;
            try
            {
                // The opponents property is resolved only once per instance, even when the lookup
                // finds nothing; in that case every later call returns (false, false).
                if (!opponentsPropertyResolved)
                {
                    opponentsProperty = data.GetType().GetProperty(StringCache.GetString835(), BindingFlags.Public | BindingFlags.Instance);
                    opponentsPropertyResolved = true;
                }

                IEnumerable posList = opponentsProperty?.GetValue(data) as IEnumerable;
                if (posList == null) return (false, false);

                foreach (object posObj in posList)
                {
                    if (posObj == null) continue;

                    Type posType = posObj.GetType();
                    if (relativeCoordinatesProperty == null)
                    {
                        relativeCoordinatesProperty = posType.GetProperty(StringCache.GetString836(), BindingFlags.Public | BindingFlags.Instance);
                        isPlayerProperty = posType.GetProperty(StringCache.GetString837(), BindingFlags.Public | BindingFlags.Instance);
                        inPitLaneProperty = posType.GetProperty(StringCache.GetString838(), BindingFlags.Public | BindingFlags.Instance);
                    }

                    object isPlayer = isPlayerProperty?.GetValue(posObj);
                    if (isPlayer is bool && (bool)isPlayer) continue;
                    object inPitLane = inPitLaneProperty?.GetValue(posObj);
                    if (inPitLane is bool && (bool)inPitLane) continue;

                    object dynPosObj = relativeCoordinatesProperty?.GetValue(posObj);
                    if (dynPosObj == null) continue;

                    if (relativeXProperty == null)
                    {
                        Type dynType = dynPosObj.GetType();
                        relativeXProperty = dynType.GetProperty(StringCache.GetString839(), BindingFlags.Public | BindingFlags.Instance);
                        relativeYProperty = dynType.GetProperty(StringCache.GetString840(), BindingFlags.Public | BindingFlags.Instance);
                    }

                    double pos = Convert.ToDouble(relativeXProperty?.GetValue(dynPosObj));
                    double cpos = Convert.ToDouble(relativeYProperty?.GetValue(dynPosObj));
                    double diff = Math.Abs(cpos);
                    if (diff < 12)
                    {
                        if (pos < -0.5) leftIn = true;
                        if (pos > 0.5) rightIn = true;
                    }
                }
            }
            catch { }

            return (leftIn, rightIn);
        }

        /// <summary>
        /// Narrows each accepted numeric type to int; float and double truncate toward zero, so 3.9
        /// gives 3 and -1.5 gives -1. A missing property, an unhandled type or any exception gives
        /// 0.
        /// </summary>
        private static int GetIntProperty(object data, string key)
        {
            try
            {
                object val = data.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance)?.GetValue(data);
                if (val != null)
                {
                    if (val is int i) return i;
                    if (val is short s) return s;
                    if (val is long l) return (int)l;
                    if (val is byte b) return b;
                    if (val is float f) return (int)f;
                    if (val is double d) return (int)d;
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Builds a new SettingsControl bound to this plugin instance every time it is called.
        /// </summary>
        public System.Windows.Controls.Control GetWPFSettingsControl(PluginManager pluginManager)
        {
            return new SettingsControl(this);
        }

        public string LeftMenuTitle => StringCache.GetText98();

        /// <summary>
        /// Loads the icon from a fixed URI. Freeze makes the WPF image read-only so it can be used
        /// from threads other than the one that created it. Any load failure returns null.
        /// </summary>
        public ImageSource PictureIcon
        {
            get
            {
                try
                {
                    BitmapImage bmp = new BitmapImage(new Uri(StringCache.GetString841()));
                    bmp.Freeze();
                    return bmp;
                }
                catch { return null; }
            }
        }

        /// <summary>
        /// Crops the bitmap to the area holding visible pixels, plus a 60-pixel margin. The pixels
        /// are copied out as 32bpp ARGB, so the byte at offset 3 of each 4-byte pixel is alpha, and
        /// alpha above 10 counts as visible. Example: in a 500x400 image with visible pixels at x
        /// 100..199 and y 50..149, the crop becomes x 40..259 and y 0..209, a 220x210 region.
        /// </summary>
        private static Bitmap TrimTransparentBorders(Bitmap src)
        {
            int minX = src.Width, maxX = 0, minY = src.Height, maxY = 0;

            BitmapData data = src.LockBits(
                new Rectangle(0, 0, src.Width, src.Height),
                ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int stride = data.Stride;
            byte[] bytes = new byte[Math.Abs(stride) * src.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            // The pixels were copied into the managed buffer, so the lock can be released before
            // scanning.
            src.UnlockBits(data);

            for (int y = 0; y < src.Height; y++)
            {
                for (int x = 0; x < src.Width; x++)
                {
                    if (bytes[y * stride + x * 4 + 3] > 10)
                    {
                        if (x < minX) minX = x;
                        if (x > maxX) maxX = x;
                        if (y < minY) minY = y;
                        if (y > maxY) maxY = y;
                    }
                }
            }

            // With no visible pixel the bounds never moved; the same bitmap comes back, not a
            // copy, so callers must not dispose it separately from src.
            if (maxX < minX || maxY < minY) return src;

            minX = Math.Max(0, minX - 60);
            minY = Math.Max(0, minY - 60);
            maxX = Math.Min(src.Width - 1, maxX + 60);
            maxY = Math.Min(src.Height - 1, maxY + 60);

            return src.Clone(new Rectangle(minX, minY, maxX - minX + 1, maxY - minY + 1), src.PixelFormat);
        }

        // Pages of the embedded Pro dash (screen Name, settings tile image)
        public static readonly (string key, string image)[] ProDashPages =
        {
            (StringCache.GetString1812(), StringCache.GetString1817()),
            (StringCache.GetString1813(), StringCache.GetString1818()),
            (StringCache.GetString861(), StringCache.GetString1819()),
            (StringCache.GetString1814(), StringCache.GetString1820()),
            (StringCache.GetString1815(), StringCache.GetString1821()),
            (StringCache.GetString1816(), StringCache.GetString1822())
        };

        // Pro dash page names, by Settings.IFlagProPage
        private static readonly string[] ProPageNames = ProDashPages.Select(DelegateCache.Instance.SelectKey).ToArray();

        // Pages of the embedded Racelogic dash (screen Name = RacelogicScreenEnabled key, settings tile image)
        public static readonly (string key, string image)[] RacelogicDashPages =
        {
            (StringCache.GetString1295(), StringCache.GetString1823()),
            (StringCache.GetString1297(), StringCache.GetString1824()),
            (StringCache.GetString1300(), StringCache.GetString1825()),
            (StringCache.GetString1303(), StringCache.GetString1826()),
            (StringCache.GetString1305(), StringCache.GetString1827()),
            (StringCache.GetString1307(), StringCache.GetString1828()),
            (StringCache.GetString1310(), StringCache.GetString1829()),
            (StringCache.GetString804(), StringCache.GetString1830()),
            (StringCache.GetString1314(), StringCache.GetString1831()),
            (StringCache.GetString1317(), StringCache.GetString1832()),
            (StringCache.GetString1319(), StringCache.GetString1833()),
            (StringCache.GetString1322(), StringCache.GetString1834()),
            (StringCache.GetString1324(), StringCache.GetString1835()),
            (StringCache.GetString1326(), StringCache.GetString1836()),
            (StringCache.GetString1328(), StringCache.GetString1837()),
            (StringCache.GetString1330(), StringCache.GetString1838()),
            (StringCache.GetString1332(), StringCache.GetString1839()),
            (StringCache.GetString1334(), StringCache.GetString1840()),
            (StringCache.GetString1337(), StringCache.GetString1841()),
            (StringCache.GetString1339(), StringCache.GetString1842()),
            (StringCache.GetString1341(), StringCache.GetString1843()),
            (StringCache.GetText209(), StringCache.GetString1844()),
            (StringCache.GetString1345(), StringCache.GetString1845())
        };

        // Per-screen preview entry "<dash>.djson.NN.png", group 1 = screen index
        private static readonly Regex numberedEntryPattern = new Regex(StringCache.GetString1811(), RegexOptions.IgnoreCase);

        /// <summary>
        /// Packages the embedded Pro dash, keeping only the listed screen names; the rules are in
        /// BuildPackage.
        /// </summary>
        public (bool ok, string result) BuildProDashPackage(ICollection<string> framePages)
        {
            return BuildPackage(
                StringCache.GetString842(),
                StringCache.GetString843(),
                DalsaLor.Features.Pro,
                StringCache.GetText69(),
                framePages);
        }

        /// <summary>
        /// Packages the embedded Racelogic dash, keeping only the listed faceplate names, in the
        /// same way.
        /// </summary>
        public (bool ok, string result) BuildRacelogicDashPackage(ICollection<string> faceplates)
        {
            return BuildPackage(
                StringCache.GetString568(),
                StringCache.GetString844(),
                DalsaLor.Features.Racelogic,
                StringCache.GetText138(),
                faceplates);
        }

        /// <summary>
        /// Returns (true, path of the written file) on success. On failure it returns false with a
        /// message key or an error text. A missing feature licence or an empty keep list returns
        /// before any work is done.
        /// </summary>
        private (bool ok, string result) BuildPackage(
            string manifestResource,
            string outputName,
            DalsaLor.Features feature,
            string notLicensedKey,
            ICollection<string> keepNames)
        {
            if (!LicenseValidator.HasFeature(feature))
            {
                return (false, notLicensedKey);
            }

            if (keepNames == null || keepNames.Count == 0)
            {
                return (false, StringCache.GetString845());
            }

            try
            {
                byte[] sourceBytes;
                // The embedded archive is copied into a byte array so it can be opened as a
                // seekable zip in read mode.
                using (Stream src = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResource))
                {
                    if (src == null)
                    {
                        return (false, StringCache.GetString846());
                    }

                    using (MemoryStream memory = new MemoryStream())
                    {
                        src.CopyTo(memory);
                        sourceBytes = memory.ToArray();
                    }
                }

                // The output archive is opened with leaveOpen set to true and disposed before
                // output.ToArray. Disposing the archive writes its central directory, and the
                // memory stream stays readable afterwards.
                MemoryStream output = new MemoryStream();
                using (ZipArchive inputArchive = new ZipArchive(new MemoryStream(sourceBytes), ZipArchiveMode.Read))
                using (ZipArchive outputArchive = new ZipArchive(output, ZipArchiveMode.Create, true))
                {
                    ArchiveFilter state = new ArchiveFilter();
                    // First throws if no entry matches. The exception is caught below and reported
                    // as a failure.
                    ZipArchiveEntry mainconfigEntry = inputArchive.Entries.First(DelegateCache.Instance.IsTargetArchiveEntry);
                    JObject mainconfig = ReadJsonEntry(mainconfigEntry);
                    // Rewrites mainconfig in place and returns the old screen indices that are
                    // kept, in order. This must run before the loop, because the page entries copy
                    // the settings block it updates.
                    List<int> inputIndixes = FilterProfileEntries(mainconfig, keepNames);
                    // The licence is checked again before anything is written. A failure here
                    // returns the same key, and no file is created.
                    if (!LicenseValidator.HasFeature(feature))
                    {
                        return (false, notLicensedKey);
                    }

                    // Maps each kept old index to its new position: kept [0, 2, 5] gives 0→0, 2→1
                    // and 5→2.
                    Dictionary<int, int> mapping = new Dictionary<int, int>();
                    for (int i = 0; i < inputIndixes.Count; i++)
                    {
                        mapping[inputIndixes[i]] = i;
                    }

                    // FilterProfileEntries throws when no in-game screen is left, so the list has
                    // at least one element here.
                    state.Index = inputIndixes[0];

                    foreach (ZipArchiveEntry entry in inputArchive.Entries)
                    {
                        string fullName = entry.FullName;

                        if (entry == mainconfigEntry)
                        {
                            WriteJsonEntry(outputArchive, fullName, mainconfig, Formatting.None);
                            continue;
                        }

                        if (fullName.EndsWith(StringCache.GetString847(), StringComparison.OrdinalIgnoreCase))
                        {
                            JObject page = ReadJsonEntry(entry);
                            CopySettingValues((JObject)mainconfig[StringCache.GetString848()], page);
                            WriteJsonEntry(outputArchive, fullName, page, Formatting.Indented);
                            continue;
                        }

                        // A numbered preview of a kept screen is written under its new index.
                        // Previews of dropped screens are left out of the output.
                        Match m = numberedEntryPattern.Match(fullName);
                        if (m.Success)
                        {
                            int oldIdx = int.Parse(m.Groups[1].Value);
                            int newIdx;
                            if (mapping.TryGetValue(oldIdx, out newIdx))
                            {
                                CopyZipEntry(entry, outputArchive, fullName.Substring(0, m.Index) + StringCache.GetString849() + newIdx.ToString(StringCache.GetString850()) + StringCache.GetString851());
                            }
                            continue;
                        }

                        // When the first kept screen is not screen 0, this entry is replaced by
                        // that screen's numbered preview under the original name. If no such
                        // preview exists, the entry keeps its own content.
                        if (fullName.EndsWith(StringCache.GetString852(), StringComparison.OrdinalIgnoreCase)
                            && state.Index != 0)
                        {
                            ZipArchiveEntry baseTransparent = inputArchive.Entries.FirstOrDefault(state.IsMatchingEntry)
                                ?? entry;
                            CopyZipEntry(baseTransparent, outputArchive, fullName);
                            continue;
                        }

                        CopyZipEntry(entry, outputArchive, fullName);
                    }
                }

                // The file goes to the user's Desktop under a fixed name; File.WriteAllBytes
                // overwrites an existing file of that name.
                string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), outputName);
                File.WriteAllBytes(filePath, output.ToArray());

                log.Info(StringCache.GetString853() + keepNames.Count + StringCache.GetString854() + filePath);
                return (true, filePath);
            }
            catch (Exception e)
            {
                log.Error(StringCache.GetString855() + e);
                return (false, StringCache.GetText297() + e.Message);
            }
        }

        /// <summary>
        /// Mutates mainconfig: it drops unwanted screens, relinks the previous/next actions, and
        /// rewrites the settings block. A page is filtered by name (case-insensitive) only when its
        /// first flag is true and its second flag is false; every other page is kept. It throws if
        /// no page with the first flag set survives.
        /// </summary>
        internal static List<int> FilterProfileEntries(JObject mainconfig, ICollection<string> keepNames)
        {
            IndexedEntries state = new IndexedEntries();
            HashSet<string> keep = new HashSet<string>(keepNames, StringComparer.OrdinalIgnoreCase);
            JArray pages = (JArray)mainconfig[StringCache.GetString578()];
            state.Entries = new List<ValueTuple<int, JObject>>();

            for (int i = 0; i < pages.Count; i++)
            {
                JObject page = (JObject)pages[i];
                if (((bool?)page[StringCache.GetString579()]).GetValueOrDefault() && !((bool?)page[StringCache.GetString582()]).GetValueOrDefault())
                {
                    // A page without a value at this key is matched under a fallback name.
                    string title = (string)page[StringCache.GetText304()] ?? StringCache.GetText62();
                    if (!keep.Contains(title))
                    {
                        continue;
                    }
                }

                state.Entries.Add(new ValueTuple<int, JObject>(i, page));
            }

            List<ValueTuple<int, JObject>> surviving = state.Entries.Where(DelegateCache.Instance.IsInGameScreen).ToList();
            if (surviving.Count == 0)
            {
                throw new InvalidOperationException(StringCache.GetString856());
            }

            // Links the surviving screens into a ring. Each screen's previous action targets the
            // screen before it, and its next action targets the screen after it, wrapping at both
            // ends. With three screens, screen 0 points back to screen 2 and forward to screen 1.
            // A single screen points to itself.
            int n = surviving.Count;
            for (int k = 0; k < n; k++)
            {
                string prevTitle = (string)surviving[(k - 1 + n) % n].Item2[StringCache.GetString857()];
                string nextTitle = (string)surviving[(k + 1) % n].Item2[StringCache.GetString857()];
                foreach (JObject pageCtrl in ((JArray)surviving[k].Item2[StringCache.GetString586()]).OfType<JObject>())
                {
                    string type = (string)pageCtrl[StringCache.GetText304()];
                    JObject onAction = pageCtrl[StringCache.GetString858()]?[StringCache.GetText321()] as JObject;
                    if (onAction == null)
                    {
                        continue;
                    }

                    if (type == StringCache.GetString859())
                    {
                        onAction[StringCache.GetString857()] = prevTitle;
                    }
                    else if (type == StringCache.GetString860())
                    {
                        onAction[StringCache.GetString857()] = nextTitle;
                    }
                }
            }

            // Unless that name is among those kept, layers of that type are removed from every
            // kept page. ToList takes a snapshot first, because removing tokens while enumerating
            // the live array would break the loop.
            if (!keep.Contains(StringCache.GetString861()))
            {
                foreach (ValueTuple<int, JObject> kept in state.Entries)
                {
                    foreach (JObject layer in ((JArray)kept.Item2[StringCache.GetString586()]).OfType<JObject>().Where(DelegateCache.Instance.IsSpotterRadarLayer).ToList())
                    {
                        layer.Remove();
                    }
                }
            }

            // The ring and layer edits above happen before the pages array is rebuilt, so the
            // rebuilt array already holds the changed pages.
            mainconfig[StringCache.GetString578()] = new JArray(state.Entries.Select(DelegateCache.Instance.SelectEntryObject));

            // When the settings block exists, it is rebuilt against the new positions: the screen
            // count as a double, the new positions of the in-game screens and of the idle screens,
            // and a reset value of 0.
            JObject historyData = (JObject)mainconfig[StringCache.GetString848()];
            if (historyData != null)
            {
                historyData[StringCache.GetString574()] = (double)state.Entries.Count;
                historyData[StringCache.GetString575()] = new JArray(Enumerable.Range(0, state.Entries.Count).Where(state.IsInGameScreen));
                historyData[StringCache.GetString862()] = new JArray(Enumerable.Range(0, state.Entries.Count).Where(state.IsIdleScreen));
                historyData[StringCache.GetString863()] = 0;
            }

            // Returns the original indices, in their original order, which is what the archive
            // renumbering in BuildPackage relies on.
            return state.Entries.Select(DelegateCache.Instance.SelectEntryIndex).ToList();
        }

        private sealed class ArchiveFilter
        {
            /// <summary>
            /// The original index of the first kept screen, set by BuildPackage before the entry
            /// loop.
            /// </summary>
            public int Index;

            // The per-screen preview of screen Index
            internal bool IsMatchingEntry(ZipArchiveEntry entry)
            {
                Match m = numberedEntryPattern.Match(entry.FullName);
                return m.Success && int.Parse(m.Groups[1].Value) == Index;
            }
        }

        /// <summary>
        /// Holds the kept (original index, page) pairs. Its two predicates take positions in this
        /// list, not original indices, which is how the settings block gets renumbered positions.
        /// </summary>
        private sealed class IndexedEntries
        {
            public List<ValueTuple<int, JObject>> Entries;

            internal bool IsInGameScreen(int i) => ((bool?)Entries[i].Item2[StringCache.GetString579()]).GetValueOrDefault();

            internal bool IsIdleScreen(int i) => ((bool?)Entries[i].Item2[StringCache.GetString582()]).GetValueOrDefault();
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Identifies the main config entry by a case-insensitive suffix of its full name.
            /// </summary>
            internal bool IsTargetArchiveEntry(ZipArchiveEntry entry) => entry.FullName.EndsWith(StringCache.GetString1810(), StringComparison.OrdinalIgnoreCase);

            internal string SelectKey((string key, string image) entry) => entry.key;

            // In-game screens take part in the previous/next page ring
            internal bool IsInGameScreen(ValueTuple<int, JObject> entry) => ((bool?)entry.Item2[StringCache.GetString579()]).GetValueOrDefault();

            /// <summary>
            /// Matches a layer whose type value equals the name also used as the third Pro page
            /// key.
            /// </summary>
            internal bool IsSpotterRadarLayer(JObject item) => (string)item[StringCache.GetText304()] == StringCache.GetString861();

            internal JObject SelectEntryObject(ValueTuple<int, JObject> entry) => entry.Item2;

            internal int SelectEntryIndex(ValueTuple<int, JObject> entry) => entry.Item1;

            // Release callbacks of the page actions: the page steps on press, release does nothing
            internal void OnNextPageReleased(PluginManager manager, string action) { }

            internal void OnPreviousPageReleased(PluginManager manager, string action) { }
        }

        /// <summary>
        /// Copies four settings values from the main config into a page. Each value is deep-cloned
        /// so the two documents do not share tokens. A null source changes nothing, and a key
        /// missing from the source leaves the page's own value in place.
        /// </summary>
        private static void CopySettingValues(JObject fromMainconfig, JObject toPage)
        {
            if (fromMainconfig == null) return;
            foreach (string key in new string[] { StringCache.GetString574(), StringCache.GetString575(), StringCache.GetString862(), StringCache.GetString863() })
            {
                if (fromMainconfig[key] != null) toPage[key] = fromMainconfig[key].DeepClone();
            }
        }

        /// <summary>
        /// DateParseHandling.None keeps date-like strings as plain strings, so they are written
        /// back unchanged. Floats are read as double.
        /// </summary>
        private static JObject ReadJsonEntry(ZipArchiveEntry entry)
        {
            using (StreamReader reader = new StreamReader(entry.Open(), Encoding.UTF8))
            using (JsonTextReader textReader = new JsonTextReader(reader) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Double })
            {
                return JObject.Load(textReader);
            }
        }

        /// <summary>
        /// UTF8Encoding(false) writes no byte-order mark. Disposing the writers flushes them and
        /// closes the entry stream before another entry is created.
        /// </summary>
        private static void WriteJsonEntry(ZipArchive zip, string name, JObject value, Formatting formatting)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name, CompressionLevel.Optimal).Open(), new UTF8Encoding(false)))
            using (JsonTextWriter jsonWriter = new JsonTextWriter(writer) { Formatting = formatting })
            {
                value.WriteTo(jsonWriter);
            }
        }

        /// <summary>
        /// Each entry is decompressed and compressed again at Optimal level. The streams are closed
        /// before the method returns, because an archive in Create mode allows only one open entry
        /// for writing at a time.
        /// </summary>
        private static void CopyZipEntry(ZipArchiveEntry from, ZipArchive zip, string newName)
        {
            ZipArchiveEntry into = zip.CreateEntry(newName, CompressionLevel.Optimal);
            using (Stream src = from.Open())
            using (Stream dest = into.Open())
            {
                src.CopyTo(dest);
            }
        }

        // First page-input and page-change calls are logged (HandleInputPressed, ChangePage)
        private int infoLogCount;

        /// <summary>
        /// Limits ChangePage's diagnostic log to its first ten calls.
        /// </summary>
        private int actionLogCount;

        // Set once SimHub input events drive the page; the per-frame polling then stands back
        private bool pendingFlagTrigger;

        /// <summary>
        /// Clamps the stored Pro page into range first; with six pages, a saved value of 9 or -1
        /// becomes 0. It then mirrors the page into dashboard.SessionCount before the actions are
        /// registered and the input event is hooked. An exception is logged, and any later steps
        /// are skipped.
        /// </summary>
        private void RegisterActions(PluginManager pluginManager)
        {
            try
            {
                if (Settings.IFlagProPage < 0 || Settings.IFlagProPage >= ProPageNames.Length)
                {
                    Settings.IFlagProPage = 0;
                }
                dashboard.SessionCount = Settings.IFlagProPage;
                RegisterProProperties();
                RegisterStrategyProperties();
                pluginManager.AddAction(StringCache.GetString864(), GetType(), new Action<PluginManager, string>(this.NextPage), new Action<PluginManager, string>(DelegateCache.Instance.OnNextPageReleased));
                pluginManager.AddAction(StringCache.GetString865(), GetType(), new Action<PluginManager, string>(this.PreviousPage), new Action<PluginManager, string>(DelegateCache.Instance.OnPreviousPageReleased));
                pluginManager.InputPressed += this.HandleInputPressed;
            }
            catch (Exception e)
            {
                log.Error(StringCache.GetString866() + e);
            }
        }

        /// <summary>
        /// Handles only input names ending in the next or previous suffix (case-insensitive). If
        /// both suffixes match, next wins. The first five names that match either suffix or contain
        /// the marker text are logged. Every path returns false, whether or not the page changed.
        /// </summary>
        private bool HandleInputPressed(string inputName)
        {
            try
            {
                if (string.IsNullOrEmpty(inputName))
                {
                    return false;
                }

                bool nextInput = inputName.EndsWith(StringCache.GetString867(), StringComparison.OrdinalIgnoreCase);
                bool prevInput = inputName.EndsWith(StringCache.GetString868(), StringComparison.OrdinalIgnoreCase);
                if (infoLogCount < 5)
                {
                    if (prevInput || nextInput || inputName.IndexOf(StringCache.GetString869(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        infoLogCount++;
                        log.Info(StringCache.GetString870() + inputName + StringCache.GetString871());
                    }
                }

                if (!prevInput && !nextInput)
                {
                    return false;
                }

                pendingFlagTrigger = true;
                this.ChangePage(nextInput ? 1 : -1, StringCache.GetString872() + inputName);
            }
            catch (Exception e)
            {
                log.Error(StringCache.GetString873() + e);
            }

            return false;
        }

        /// <summary>
        /// Logs the first ten calls with their direction, source and licence state. Without the Pro
        /// licence the page does not move. The double modulo wraps in both directions: with 6
        /// pages, page 0 and delta -1 give (-1 % 6 + 6) % 6 = 5, and page 5 and delta +1 give 0.
        /// </summary>
        private void ChangePage(int delta, string source = "")
        {
            if (actionLogCount < 10)
            {
                actionLogCount++;
                log.Info(StringCache.GetString874() + (delta > 0 ? StringCache.GetString876() : StringCache.GetString875()) + StringCache.GetString877() + source
                    + StringCache.GetString878() + (LicenseValidator.HasFeature(DalsaLor.Features.Pro) ? StringCache.GetText62() : StringCache.GetString879()));
            }

            if (!LicenseValidator.HasFeature(DalsaLor.Features.Pro))
            {
                return;
            }

            int count = ProPageNames.Length;
            dashboard.SessionCount = ((dashboard.SessionCount + delta) % count + count) % count;
            // The new page is saved to settings so the same page is restored by RegisterActions.
            Settings.IFlagProPage = dashboard.SessionCount;
        }
    }
}
