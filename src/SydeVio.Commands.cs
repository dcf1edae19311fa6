using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Resources;
using Licensing;

namespace SydeVio
{
    public partial class SydeVio
    {
        private readonly object stateLock = new object();
        private int commandSequence;
        private string cachedRaceFlag;
        private string cachedGear;
        private string cachedFeature;
        private string cachedSpotter;
        private System.Threading.Timer applyTimer;
        private System.Threading.Timer clearTimer;

        // Demo cycle: every flag, gear and feature in turn (ShowCycleEntry / AdvanceCycle).
        private bool cycleEnabled;
        private int cycleIndex;
        private readonly (string, string)[] cycleEntries = FlagKeys.Select(key => (StringCache.GetString516(), key))
            .Concat(GearKeys.Select(key => (StringCache.GetString517(), key)))
            .Concat(new[] { StringCache.GetText208(), StringCache.GetText210(), StringCache.GetText212(), StringCache.GetText214(), StringCache.GetText216(), StringCache.GetText218() }.Select(key => (StringCache.GetString518(), key)))
            .ToArray();

        // Exported profiles go to the user's Documents; the device profile files are SimHub's own.
        private readonly string matrixProfileExportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), StringCache.GetString1789());
        private readonly string ledsProfileExportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), StringCache.GetString1790());
        private readonly string matrixConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringCache.GetString1791(), StringCache.GetString1792(), StringCache.GetString1793());
        private readonly string ledsConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringCache.GetString1791(), StringCache.GetString1792(), StringCache.GetString1794());

        // Reflection cache of SimHub's live device objects (ResolveDevices); retryNotBefore holds the back-off deadline.
        private bool devicesResolved;
        private int retryAttempts;
        private DateTime retryNotBefore;
        private object deviceManager;
        private PropertyInfo globalSettingsProperty;
        private MethodInfo dispatchMethod;
        private object cachedSource;
        private object cachedTarget;

        private sealed partial class DelegateCache
        {
            internal bool IsIntParameterMethod(MethodInfo method) => method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(int);
        }

        private void ShowCycleEntry()
        {
            if (!cycleEnabled)
                return;

            var entry = cycleEntries[cycleIndex];
            string flagKey = entry.Item1;
            string profileKey = entry.Item2;

            applyTimer?.Dispose();
            applyTimer = null;

            lock (stateLock)
            {
                cachedRaceFlag = (flagKey == StringCache.GetString516()) ? profileKey : null;
                cachedGear = (flagKey == StringCache.GetString517()) ? profileKey : null;
                cachedFeature = (flagKey == StringCache.GetString518()) ? profileKey : null;
                cachedSpotter = null;
                commandSequence++;
            }

            clearTimer?.Dispose();
            clearTimer = new System.Threading.Timer(AdvanceCycle, null, TimeSpan.FromSeconds(2), System.Threading.Timeout.InfiniteTimeSpan);
        }

        public void StopProfiles()
        {
            cycleEnabled = false;
            clearTimer?.Dispose();
            clearTimer = null;

            applyTimer?.Dispose();
            applyTimer = null;
            lock (stateLock)
            {
                cachedRaceFlag = null;
                cachedGear = null;
                cachedFeature = null;
                cachedSpotter = null;
                commandSequence++;
            }
            if (PluginManager != null)
                ClearPluginProperties(PluginManager);
        }

        private void ScheduleStartUp()
        {
            applyTimer = new System.Threading.Timer(StartUp, null, TimeSpan.FromSeconds(3), System.Threading.Timeout.InfiniteTimeSpan);
        }

        // Settings-page previews: show one flag, feature, gear or spotter side for a few seconds.
        public void QueueFlagCommand(string flag)
        {
            QueuePreview(flag, null, null, null);
        }

        public void QueueDashCommand(string feature)
        {
            QueuePreview(null, null, feature, null);
        }

        public void QueueGearCommand(string gear)
        {
            QueuePreview(null, gear, null, null);
        }

        public void QueueIdleGearCommand()
        {
            QueuePreview(null, StringCache.GetText237(), null, null);
        }

        public void QueueSpotterCommand(string side)
        {
            QueuePreview(null, null, null, side);
        }

        public void ClearPreview()
        {
            QueuePreview(null, null, null, null);
        }

        // Sets the preview and arms applyTimer; ConfigChangeHandler clears it unless a newer preview came meanwhile.
        private void QueuePreview(string flag, string gear, string profile, string spotter)
        {
            int revision;
            lock (stateLock)
            {
                cachedRaceFlag = flag;
                cachedGear = gear;
                cachedFeature = profile;
                cachedSpotter = spotter;
                revision = ++commandSequence;
            }
            applyTimer?.Dispose();
            applyTimer = new System.Threading.Timer(new ConfigChangeHandler { Owner = this, ExpectedRevision = revision }.OnStateCheck, null, TimeSpan.FromSeconds(5), System.Threading.Timeout.InfiniteTimeSpan);
        }

        public void SetFlagEnabled(string key, bool enabled)
        {
            Settings.FlagEnabled[key] = enabled;
        }

        public (bool ok, string message) ExportSettings()
        {
            try
            {
                string json = BuildProfileJson(Settings.RotationLeft, Settings.RotationRight, Settings.BrightnessLevelMatrix).ToString(Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(matrixProfileExportPath, json);
                log.Info(StringCache.GetString519() + matrixProfileExportPath);
                return (true, StringCache.GetString520());
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString521() + ex);
                return (false, StringCache.GetText297() + ex.Message);
            }
        }

        // Write the current rotation values into the matching profile of the matrix config file.
        private void ApplySettingsToConfig()
        {
            try
            {
                if (!File.Exists(matrixConfigPath))
                    return;

                JObject root = JObject.Parse(File.ReadAllText(matrixConfigPath));
                JArray profiles = root[StringCache.GetText311()] as JArray;
                if (profiles == null)
                    return;

                JObject target = null;
                for (int i = 0; i < profiles.Count; i++)
                {
                    if ((profiles[i] as JObject)?[StringCache.GetString522()]?.ToString() == StringCache.GetString523())
                    {
                        target = (JObject)profiles[i];
                        break;
                    }
                }
                if (target == null)
                    return;

                JObject values = BuildProfileJson(Settings.RotationLeft, Settings.RotationRight, Settings.BrightnessLevelMatrix);
                target[StringCache.GetString524()] = values[StringCache.GetString524()];
                target[StringCache.GetString525()] = values[StringCache.GetString525()];
                target[StringCache.GetString526()] = false;
                File.WriteAllText(matrixConfigPath, root.ToString(Newtonsoft.Json.Formatting.Indented), Encoding.UTF8);
                log.Info(StringCache.GetString527());
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString528() + ex.Message);
            }
        }

        /// <summary>
        /// Set the matrix device brightness and patch the saved matrix profile file.
        /// </summary>
        public void SetMatrixBrightness(int level)
        {
            level = Math.Max(1, Math.Min(100, level));
            Settings.BrightnessLevelMatrix = level;

            ResolveDevices();
            PushMatrixBrightness(level);

            UpdateProfileFile(matrixConfigPath, level, StringCache.GetString471());
        }

        /// <summary>
        /// Set the LED device brightness and patch the saved LED profile file.
        /// </summary>
        public void SetLedsBrightness(int level)
        {
            level = Math.Max(1, Math.Min(100, level));
            Settings.BrightnessLevelLeds = level;

            ResolveDevices();
            PushLedsBrightness(level);

            UpdateProfileFile(ledsConfigPath, level, StringCache.GetString472());
        }

        /// <summary>
        /// Lazily locate the host's brightness APIs via reflection, with back-off after failures.
        /// </summary>
        private bool ResolveDevices()
        {
            if (devicesResolved)
                return true;

            // Skip if within exponential back-off window
            if (retryAttempts > 0 && DateTime.UtcNow < retryNotBefore)
                return false;

            try
            {
                var flags = BindingFlags.Public | BindingFlags.Instance;

                Type settingsType = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    settingsType = asm.GetType(StringCache.GetString529());
                    if (settingsType != null) break;
                }

                if (settingsType != null)
                {
                    var singletonField = settingsType.GetField(StringCache.GetString530(), BindingFlags.Public | BindingFlags.Static);
                    deviceManager = singletonField?.GetValue(null);

                    if (deviceManager != null)
                    {
                        globalSettingsProperty = settingsType.GetProperty(StringCache.GetString531(), flags);
                        var profile = globalSettingsProperty?.GetValue(deviceManager);
                        if (profile != null)
                        {
                            dispatchMethod = profile.GetType()
                                .GetMethods()
                                .FirstOrDefault(DelegateCache.Instance.IsIntParameterMethod);
                        }

                        // Get cached instances (avoid repeated reflection on every tick)
                        var currentProfileValue = settingsType
                            .GetProperty(StringCache.GetText321(), flags)?
                            .GetValue(deviceManager);

                        if (currentProfileValue != null)
                        {
                            var st = currentProfileValue.GetType().GetProperty(StringCache.GetString532(), flags)?.GetValue(currentProfileValue);
                            if (st != null)
                                cachedSource = st.GetType().GetProperty(StringCache.GetText321(), flags)?.GetValue(st);

                            var adv = currentProfileValue.GetType().GetProperty(StringCache.GetString533(), flags)?.GetValue(currentProfileValue);
                            if (adv != null)
                                cachedTarget = adv.GetType().GetProperty(StringCache.GetText321(), flags)?.GetValue(adv);
                        }
                    }
                }

                if (dispatchMethod != null || cachedSource != null || cachedTarget != null)
                {
                    devicesResolved = true;
                    log.Info(string.Format(StringCache.GetString534(), dispatchMethod != null, cachedSource != null, cachedTarget != null));
                }
                else
                {
                    retryAttempts++;
                    int backoffSec = Math.Min(60, (int)Math.Pow(2, Math.Min(retryAttempts, 6)));
                    retryNotBefore = DateTime.UtcNow.AddSeconds(backoffSec);
                    log.Info(string.Format(StringCache.GetString535(), retryAttempts, backoffSec));
                }

                return devicesResolved;
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString536() + ex.Message);
                retryAttempts++;
                retryNotBefore = DateTime.UtcNow.AddSeconds(10);
                return false;
            }
        }

        /// <summary>
        /// Runtime-only matrix brightness update via reflection.
        /// </summary>
        private bool PushMatrixBrightness(int level)
        {
            if (!devicesResolved && !ResolveDevices())
                return false;

            try
            {
                double value = level;
                var flags = BindingFlags.Public | BindingFlags.Instance;

                if (cachedSource != null)
                {
                    Type stType = cachedSource.GetType();

                    stType.GetProperty(StringCache.GetString537(), flags)?.SetValue(cachedSource, value);

                    var state = stType.GetProperty(StringCache.GetString538(), flags)?.GetValue(cachedSource);
                    state?.GetType().GetProperty(StringCache.GetString539(), flags)?.SetValue(state, value);

                    ApplyBrightnessToDevice(stType.GetProperty(StringCache.GetString540(), flags)?.GetValue(cachedSource), value);

                    var profiles = stType.GetProperty(StringCache.GetText311(), flags)?.GetValue(cachedSource) as IEnumerable;
                    if (profiles != null)
                    {
                        foreach (object entry in profiles)
                            ApplyBrightnessToDevice(entry, value);
                    }
                }

                var profile = globalSettingsProperty?.GetValue(deviceManager);
                dispatchMethod?.Invoke(profile, new object[] { level });
                profile?.GetType().GetProperty(StringCache.GetString541(), flags)?.SetValue(profile, level);

                var managerSettings = deviceManager?.GetType().GetProperty(StringCache.GetText321(), flags)?.GetValue(deviceManager);
                managerSettings?.GetType().GetProperty(StringCache.GetString541(), flags)?.SetValue(managerSettings, level);

                log.Info(string.Format(StringCache.GetString542(), level));
                return true;
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString543() + ex.Message);
                return false;
            }
        }

        private static void ApplyBrightnessToDevice(object entry, double value)
        {
            if (entry == null) return;
            try
            {
                var flags = BindingFlags.Public | BindingFlags.Instance;
                entry.GetType().GetProperty(StringCache.GetString526(), flags)?.SetValue(entry, false);
                entry.GetType().GetProperty(StringCache.GetString537(), flags)?.SetValue(entry, value);
                var state = entry.GetType().GetProperty(StringCache.GetString538(), flags)?.GetValue(entry);
                state?.GetType().GetProperty(StringCache.GetString539(), flags)?.SetValue(state, value);
            }
            catch { }
        }

        private bool PushLedsBrightness(int level)
        {
            if (!devicesResolved && !ResolveDevices())
                return false;

            try
            {
                double value = level;
                var flags = BindingFlags.Public | BindingFlags.Instance;

                if (cachedTarget != null)
                {
                    Type adType = cachedTarget.GetType();
                    adType.GetProperty(StringCache.GetString537(), flags)?.SetValue(cachedTarget, value);
                    var state = adType.GetProperty(StringCache.GetString538(), flags)?.GetValue(cachedTarget);
                    state?.GetType().GetProperty(StringCache.GetString539(), flags)?.SetValue(state, value);

                    ApplyBrightnessToLedsDevice(adType.GetProperty(StringCache.GetString540(), flags)?.GetValue(cachedTarget), value);

                    var profiles = adType.GetProperty(StringCache.GetText311(), flags)?.GetValue(cachedTarget) as IEnumerable;
                    if (profiles != null)
                    {
                        foreach (object entry in profiles)
                            ApplyBrightnessToLedsDevice(entry, value);
                    }
                }

                log.Info(string.Format(StringCache.GetString544(), level));
                return true;
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString545() + ex.Message);
                return false;
            }
        }

        private static void ApplyBrightnessToLedsDevice(object entry, double value)
        {
            if (entry == null) return;
            try
            {
                var flags = BindingFlags.Public | BindingFlags.Instance;
                entry.GetType().GetProperty(StringCache.GetString526(), flags)?.SetValue(entry, false);
                entry.GetType().GetProperty(StringCache.GetString537(), flags)?.SetValue(entry, value);
                var state = entry.GetType().GetProperty(StringCache.GetString538(), flags)?.GetValue(entry);
                state?.GetType().GetProperty(StringCache.GetString539(), flags)?.SetValue(state, value);
            }
            catch { }
        }

        private void UpdateProfileFile(string filePath, double value, string label)
        {
            try
            {
                if (!File.Exists(filePath))
                    return;

                JObject root = JObject.Parse(File.ReadAllText(filePath));
                root[StringCache.GetString537()] = value;
                var profileState = root[StringCache.GetString538()] as JObject;
                if (profileState != null)
                    profileState[StringCache.GetString539()] = value;

                int count = 0;
                if (root[StringCache.GetText311()] is JArray profiles)
                {
                    foreach (JObject entry in profiles)
                    {
                        entry[StringCache.GetString537()] = value;
                        entry[StringCache.GetString526()] = false;
                        var entryState = entry[StringCache.GetString538()] as JObject;
                        if (entryState != null)
                            entryState[StringCache.GetString539()] = value;
                        count++;
                    }
                }

                File.WriteAllText(filePath, root.ToString(Newtonsoft.Json.Formatting.None));
                log.Info(string.Format(StringCache.GetString546(), label, value, count));
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString547() + label + StringCache.GetString548() + ex.Message);
            }
        }

        private int updateStarted;

        private int updateOfferQueued;

        private string offeredUpdateVersion;

        public string AvailableUpdateVersion { get; private set; }

        public string AvailableUpdateUrl { get; private set; }

        public bool UpdateCheckFailed { get; private set; }

        public bool UpdateApplyFailed { get; private set; }

        public string UpdateApplyError { get; private set; }

        public bool IsUpdating { get; private set; }

        public bool UpdateRestarting { get; private set; }

        public bool UpdateWaitingForGame { get; private set; }

        public bool UpdateAvailable => !string.IsNullOrEmpty(AvailableUpdateVersion) && !IsUpdating;

        private void OfferUpdate(string releaseNotes)
        {
            if (offeredUpdateVersion == AvailableUpdateVersion || Interlocked.CompareExchange(ref updateOfferQueued, 1, 0) != 0)
                return;
            Task.Run(new UpdateOfferJob { Owner = this, Version = AvailableUpdateVersion, ReleaseNotes = releaseNotes }.OfferWhenIdle);
        }

        private static void RunOnUiThread(Action action)
        {
            System.Windows.Application.Current?.Dispatcher.BeginInvoke(action);
        }

        public void DismissDashReminder()
        {
            Settings.DashReminderPending = false;
            SaveSettings();
        }

        public void ClearUpdateState()
        {
            AvailableUpdateVersion = null;
            AvailableUpdateUrl = null;
            UpdateCheckFailed = false;
            UpdateApplyFailed = false;
            UpdateApplyError = null;
        }

        /// <summary>
        /// Download and install the latest release in-process.
        /// </summary>
        public void RunPendingUpdate()
        {
            if (string.IsNullOrEmpty(AvailableUpdateUrl))
            {
                CheckForUpdatesAsync();
                return;
            }

            UpdateApplyFailed = false;
            UpdateApplyError = null;
            Interlocked.Exchange(ref updateStarted, 0);
            StartUpdateAsync();
        }

        private void SendTelemetry()
        {
            Task.Run(new TelemetryUploader { UserId = Settings.DeviceId, AppVersion = StringCache.GetString549() }.SendReport);
        }

        public void CheckForUpdatesAsync()
        {
            Task.Run(CheckForUpdates);
        }

        private static bool IsNewerVersion(string candidate, string current)
        {
            return Version.TryParse(candidate, out var newVer) &&
                   Version.TryParse(current, out var curVer) &&
                   newVer > curVer;
        }

        private void StartUpdateAsync()
        {
            if (Interlocked.CompareExchange(
                    ref updateStarted,
                    1,
                    0) != 0)
                return;

            IsUpdating = true;
            UpdateRestarting = false;
            UpdateApplyFailed = false;
            UpdateApplyError = null;
            Task.Run(ApplyUpdate);
        }

        public (bool ok, string message) InstallUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(AvailableUpdateUrl))
                    return (false, StringCache.GetString550());

                string companionPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), StringCache.GetString551());
                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                string downloadPath = Path.Combine(Path.GetTempPath(), StringCache.GetString552());
                string scriptPath = Path.Combine(Path.GetTempPath(), StringCache.GetString553());

                using (var client = new WebClient())
                {
                    client.DownloadFile(AvailableUpdateUrl, downloadPath);
                }

                string companionLine = File.Exists(companionPath)
                    ? StringCache.GetString554() + QuotedPath(companionPath) + StringCache.GetString555()
                    : StringCache.GetText62();
                string script = StringCache.GetString556() + QuotedPath(downloadPath) + StringCache.GetString557() + QuotedPath(assemblyPath)
                    + StringCache.GetString558() + companionLine + StringCache.GetString559() + QuotedPath(downloadPath)
                    + StringCache.GetString560() + QuotedPath(scriptPath) + StringCache.GetString561();
                File.WriteAllText(scriptPath, script, Encoding.UTF8);

                ApplySettingsToConfig();

                Process.Start(new ProcessStartInfo
                {
                    FileName = StringCache.GetString562(),
                    Arguments = StringCache.GetString563() + scriptPath + StringCache.GetString564(),
                    Verb = StringCache.GetString565(),
                    UseShellExecute = true
                });
                return (true, StringCache.GetString566());
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString567() + ex);
                return (false, ex.Message);
            }
        }

        // A path inside the update script's single quotes, where PowerShell reads '' as one quote.
        private static string QuotedPath(string path) => path.Replace(StringCache.GetString871(), StringCache.GetString1959());

        // The Racelogic dash filtered by RacelogicScreenEnabled, written by CreateRacelogicArchive
        private readonly string racelogicArchivePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringCache.GetString844());

        public (bool ok, string message) CreateRacelogicArchive()
        {
            if (!RacelogicUnlocked)
            {
                return (false, StringCache.GetText138());
            }

            try
            {
                // load the embedded built-in matrix template
                byte[] templateZip;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(StringCache.GetString568()))
                {
                    if (stream == null)
                        return (false, StringCache.GetString569());
                    templateZip = new byte[stream.Length];
                    stream.Read(templateZip, 0, templateZip.Length);
                }

                var selectedKeys = new HashSet<string>(RacelogicDashPages.Select(DelegateCache.Instance.SelectKey));

                int[] selectedIndexes;
                int total;
                string properties = BuildRacelogicProfile(templateZip, selectedKeys, out selectedIndexes, out total);

                // build new zip in memory
                var ms = new MemoryStream();
                using (var srcZip = new ZipArchive(new MemoryStream(templateZip), ZipArchiveMode.Read))
                {
                    using (var outZip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    {
                        var skip = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { StringCache.GetString570(), StringCache.GetString571() };
                        foreach (var entry in srcZip.Entries)
                        {
                            if (skip.Contains(entry.FullName))
                                continue;
                            if (entry.FullName == StringCache.GetString572())
                            {
                                WriteZipEntry(outZip, entry.FullName, properties);
                                continue;
                            }
                            if (entry.FullName == StringCache.GetString573())
                            {
                                string text;
                                using (var sr = new StreamReader(entry.Open(), Encoding.UTF8))
                                    text = sr.ReadToEnd();
                                var prop = JObject.Parse(text);
                                prop[StringCache.GetString574()] = total;
                                prop[StringCache.GetString575()] = new JArray(selectedIndexes.Cast<object>());
                                WriteZipEntry(outZip, entry.FullName, prop.ToString(Newtonsoft.Json.Formatting.Indented));
                                continue;
                            }
                            var out2 = outZip.CreateEntry(entry.FullName, CompressionLevel.Optimal);
                            using (var e2 = entry.Open())
                            using (var o2 = out2.Open())
                            {
                                e2.CopyTo(o2);
                            }
                        }
                    }
                }

                File.WriteAllBytes(racelogicArchivePath, ms.ToArray());
                log.Info(StringCache.GetString576() + racelogicArchivePath);
                return (true, StringCache.GetString566());
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString577() + ex);
                return (false, StringCache.GetText297() + ex.Message);
            }
        }

        /// <summary>
        /// Read the profile json inside the template zip and apply the screen selections.
        /// </summary>
        private string BuildRacelogicProfile(byte[] templateZip, HashSet<string> selectedKeys, out int[] selectedIndexes, out int total)
        {
            if (!LicenseValidator.HasFeature(DalsaLor.Features.Racelogic))
                throw new InvalidOperationException(StringCache.GetText138());

            string json;
            using (var zip = new ZipArchive(new MemoryStream(templateZip), ZipArchiveMode.Read))
            using (var sr = new StreamReader(zip.GetEntry(StringCache.GetString572()).Open(), Encoding.UTF8))
            {
                json = sr.ReadToEnd();
            }
            var obj = JObject.Parse(json);
            var sourceSeq = (JArray)obj[StringCache.GetString578()];

            var out1 = new JArray();
            var selected = new List<int>();

            foreach (JObject item in sourceSeq)
            {
                string name = (item[StringCache.GetText304()])?.ToString() ?? StringCache.GetText62();
                JToken wf = item[StringCache.GetString579()]; bool isWarningFlash = (wf != null) && wf.Value<bool>();

                bool include = !selectedKeys.Contains(name) || !Settings.RacelogicScreenEnabled.TryGetValue(name, out bool e1) || e1;

                if (!include) continue;

                if (name == StringCache.GetString580())
                {
                    item[StringCache.GetString581()] = false;
                    item[StringCache.GetString582()] = true;
                    item[StringCache.GetString579()] = false;

                    var leftText = item[StringCache.GetString583()] as JObject;
                    if (leftText != null) leftText[StringCache.GetString584()] = StringCache.GetText62();

                    var rightText = item[StringCache.GetString585()] as JObject;
                    if (rightText != null) rightText[StringCache.GetString584()] = StringCache.GetText62();

                    if (item[StringCache.GetString586()] is JArray chunks)
                    {
                        var newChunks = new JArray();
                        foreach (JObject chunk in chunks)
                        {
                            if ((chunk[StringCache.GetText304()])?.ToString() != StringCache.GetString587()) continue;
                            chunk[StringCache.GetString588()] = 480d;
                            chunk[StringCache.GetString589()] = 480d;
                            chunk[StringCache.GetText128()] = 160d;
                            chunk[StringCache.GetString590()] = -50d;
                            newChunks.Add(chunk);
                        }
                        item[StringCache.GetString586()] = newChunks;
                    }
                }

                if (isWarningFlash) selected.Add(out1.Count);
                out1.Add(item);
            }

            obj[StringCache.GetString578()] = out1;
            selectedIndexes = selected.ToArray();
            total = out1.Count;
            return obj.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static void WriteZipEntry(ZipArchive zip, string name, string content)
        {
            using (var o2 = zip.CreateEntry(name, CompressionLevel.Optimal).Open())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(content);
                o2.Write(bytes, 0, bytes.Length);
            }
        }

        public (bool ok, string message) ExportDeviceProfile()
        {
            try
            {
                string json = BuildProfile().ToString(Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(ledsProfileExportPath, json);
                log.Info(StringCache.GetString591() + ledsProfileExportPath);
                return (true, StringCache.GetString566());
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString592() + ex);
                return (false, StringCache.GetText297() + ex.Message);
            }
        }
    }
}
