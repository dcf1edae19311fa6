/*
 * Part of a SimHub plugin class that loads settings and licence state, starts a TCP bridge and
 * timers, and then turns each game frame into dashboard values. Init must run first: it reads
 * Settings, which almost every other member reads or writes, and registers the many exported
 * properties. Each frame, DataUpdate records whether a game is running and hands the frame to the
 * update methods. UpdateLiveData copies the game data into dashboard2, reading from the dashboard
 * and dashboardOutput objects, and the registered getters expose those values. Helpers at the top
 * turn loose objects into numbers and fixed text using the invariant culture.
 */
using GameReaderCommon;
using Licensing;
using Resources;
using SimHub.Plugins;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2, IWPFSettings
    {
        /// <summary>
        /// True only when the value's invariant text parses as a number that is not NaN; a null
        /// value gives false without being converted.
        /// </summary>
        static bool IsNumeric(object value)
        {
            double number;
            return value != null && double.TryParse(Convert.ToString(value, Culture), NumberStyles.Any, Culture, out number) && !double.IsNaN(number);
        }

        /// <summary>
        /// Uses the same parse as IsNumeric but returns the number, with 0 standing in for null,
        /// unparsable or NaN input. For example, "12.5" gives 12.5 and "abc" gives 0.
        /// </summary>
        static double ToNumberOrZero(object value)
        {
            double number;
            if (value == null || !double.TryParse(Convert.ToString(value, Culture), NumberStyles.Any, Culture, out number) || double.IsNaN(number))
                return 0;
            return number;
        }

        /// <summary>
        /// A null value maps to the same StringCache text used as the blank value throughout the
        /// class; any other value is converted with the invariant culture and upper-cased.
        /// </summary>
        static string ToUpperText(object value)
        {
            return value == null ? StringCache.GetText62() : Convert.ToString(value, Culture).ToUpperInvariant();
        }

        /// <summary>
        /// Adds a sign-text prefix chosen from StringCache (one for positive, one for negative, the
        /// blank text for zero), then formats the magnitude. The format string is StringCache text
        /// followed by `decimals` zeros, so decimals 2 appends two zero placeholders. For example,
        /// -1.5 takes the negative prefix and formats 1.5.
        /// </summary>
        static string FormatSigned(double value, int decimals)
        {
            return (value > 0 ? StringCache.GetText280() : value < 0 ? StringCache.GetText97() : StringCache.GetText62()) + Math.Abs(value).ToString(StringCache.GetString1135() + new string('0', decimals), Culture);
        }

        /// <summary>
        /// Zero, negative and NaN all fail the `&gt; 0` test and return the placeholder text. For
        /// 83.456 s, minutes is 1 and rest is 23.456; these are joined by a StringCache separator,
        /// and rest is formatted with its own pattern.
        /// </summary>
        static string FormatLapTime(double seconds)
        {
            if (!(seconds > 0))
                return StringCache.GetString1136();
            int minutes = (int)(seconds / 60);
            double rest = seconds - minutes * 60;
            return minutes.ToString() + StringCache.GetString984() + rest.ToString(StringCache.GetString1137(), Culture);
        }

        /// <summary>
        /// Limits a value to the range 0 to 100, so 120 becomes 100 and -5 becomes 0. NaN passes
        /// through, because Math.Min and Math.Max both return NaN when given it.
        /// </summary>
        static double ClampPercent(double value)
        {
            return Math.Max(0, Math.Min(100, value));
        }

        /// <summary>
        /// A null unit is first replaced with the blank text. The unit is compared in upper case,
        /// and one specific unit name is renamed; any other unit is returned upper-cased.
        /// </summary>
        static string GetSpeedUnit(StatusDataBase data)
        {
            string unit = (data.SpeedLocalUnit ?? StringCache.GetText62()).ToUpperInvariant();
            return unit == StringCache.GetString1138() ? StringCache.GetString1139() : unit;
        }

        /// <summary>
        /// Accepts only trimmed values that start with the prefix StringCache gives. A 7-character
        /// value has its first character dropped, and the other six are appended to a second
        /// prefix. A 9-character value is returned unchanged. Any other length, or empty input,
        /// gives the fallback.
        /// </summary>
        static string NormalizeHexColor(string colour, string fallback)
        {
            if (string.IsNullOrEmpty(colour))
                return fallback;
            colour = colour.Trim();
            if (!colour.StartsWith(StringCache.GetString985()))
                return fallback;
            if (colour.Length == 7)
                return StringCache.GetString897() + colour.Substring(1);
            return colour.Length == 9 ? colour : fallback;
        }

        private static readonly log4net.ILog log = SimHub.Logging.Current;

        /// <summary>
        /// All number parsing and formatting in the class uses this culture, so a game or system
        /// locale with comma decimals cannot change the output.
        /// </summary>
        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Started in Init. It is a running time source that the update code can compare timestamps
        /// against.
        /// </summary>
        private readonly Stopwatch clock = new Stopwatch();

        /// <summary>
        /// Written on each DataUpdate call. Marked volatile so that code running on other threads,
        /// such as the timer callback, reads the latest value.
        /// </summary>
        private volatile bool gameRunning;

        /// <summary>
        /// Created in Init and disposed in End. Its callback is OnUpdateTimer.
        /// </summary>
        private Timer updateTimer;

        public DalsaLorSettings Settings { get; private set; }

        public PluginManager PluginManager { get; set; }

        /// <summary>
        /// Settings are read before InitializePlugin, because licence handling reads and fills
        /// Settings fields. The order that follows sets up properties, actions, the button
        /// catalogue and the bridge.
        /// </summary>
        public void Init(PluginManager pluginManager)
        {
            PluginManager = pluginManager;
            Settings = this.ReadCommonSettings(StringCache.GetString445(), () => new DalsaLorSettings());
            clock.Start();
            InitializePlugin(pluginManager);
            InitializeProperties(pluginManager);
            RegisterActions(pluginManager);
            ButtonCatalog.Load();
            bridge = new TcpBroadcastServer();
            bridge.AddChangeHandler(HandleKeyCommand);
            // If the bridge fails to start, the failure is logged as a warning and the rest of
            // Init still runs. The plugin then loads without the TCP bridge.
            try
            {
                bridge.Start();
            }
            catch (Exception ex)
            {
                log.Warn(StringCache.GetString1713() + ex.Message);
            }
            ScheduleStartUp();
            // The first tick comes 10 seconds after Init, and later ticks come every 6 hours.
            updateTimer = new Timer(OnUpdateTimer, null, TimeSpan.FromSeconds(10), TimeSpan.FromHours(6));
            SendTelemetry();
            // The first run after the stored version changes marks the dash reminder as pending
            // and saves the new version straight away, so the notice is queued once per version.
            // The notice itself runs on a background task, so Init does not wait for it.
            if (Settings.LastRunVersion != StringCache.GetString549())
            {
                Settings.DashReminderPending = true;
                Settings.LastRunVersion = StringCache.GetString549();
                SaveSettings();
                Task.Run(ShowNoticeWhenIdle);
            }
        }

        /// <summary>
        /// Runs once per frame. A null frame counts as no game running, and the frame is still
        /// passed to both update methods.
        /// </summary>
        public void DataUpdate(PluginManager pluginManager, ref GameData data)
        {
            gameRunning = data != null && data.GameRunning;
            UpdateFrame(pluginManager, data);
            UpdateLights(pluginManager, data);
        }

        /// <summary>
        /// Handlers are removed before the bridge stops, so no key command reaches a plugin that is
        /// shutting down. Settings are saved last so they keep any changes made while stopping.
        /// </summary>
        public void End(PluginManager pluginManager)
        {
            bridge?.RemoveChangeHandler(HandleKeyCommand);
            bridge?.Stop();
            pluginManager.InputPressed -= HandleInputPressed;
            updateTimer?.Dispose();
            StopProfiles();
            SaveSettings();
        }

        /// <summary>
        /// Any exception here is logged and swallowed, so a licence or reporting failure does not
        /// stop Init.
        /// </summary>
        void InitializePlugin(PluginManager pluginManager)
        {
            try
            {
                // Null key and device fields are replaced with the blank text, so the Validate
                // call and the device-id comparison in ReportDevice never get null.
                if (Settings.LicenceKey == null)
                    Settings.LicenceKey = StringCache.GetText62();
                if (Settings.ReportedDevice == null)
                    Settings.ReportedDevice = StringCache.GetText62();
                // The result is only logged here; later licence checks go through
                // LicenseValidator's static members.
                LicenseInfo licence = LicenseValidator.Validate(Settings.LicenceKey);
                log.Info(StringCache.GetString1140() + (licence.Valid ? StringCache.GetString1142() + licence.Features.ToString() : StringCache.GetString1141() + licence.Message + StringCache.GetString878()));
                this.AttachDelegate(StringCache.GetString1143(), DelegateCache.Instance.IsFeatureOneActive);
                this.AttachDelegate(StringCache.GetString1144(), DelegateCache.Instance.IsFeatureTwoOn);
                this.AttachDelegate(StringCache.GetString1145(), DelegateCache.Instance.GetErrorMessage);
                ReportDevice();
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1146() + ex);
            }
        }

        /// <summary>
        /// Failures are logged rather than thrown, because this method is called from Init, End and
        /// the licence methods, and none of them handle errors.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                this.SaveCommonSettings(StringCache.GetString445(), Settings);
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1147() + ex);
            }
        }

        /// <summary>
        /// Settings change only when the key is valid. The trimmed key is stored, reported with
        /// this device, and then saved, so ReportedDevice is saved together with the key. When the
        /// key is rejected, the stored key is left as it was and, if not blank, is validated again
        /// with the result discarded. The caller always gets the result for the key it passed in.
        /// </summary>
        public LicenseInfo ActivateLicence(string key)
        {
            LicenseInfo licence = LicenseValidator.Validate(key);
            if (licence.Valid)
            {
                Settings.LicenceKey = (key ?? StringCache.GetText62()).Trim();
                ReportDeviceForKey(Settings.LicenceKey);
                SaveSettings();
                return licence;
            }
            if (!string.IsNullOrWhiteSpace(Settings.LicenceKey))
                LicenseValidator.Validate(Settings.LicenceKey);
            return licence;
        }

        /// <summary>
        /// Clears the validator and the stored key, then saves, so the next Init validates the
        /// blank text.
        /// </summary>
        public void DeactivateLicence()
        {
            LicenseValidator.Reset();
            Settings.LicenceKey = StringCache.GetText62();
            SaveSettings();
        }

        public bool RacelogicUnlocked => LicenseValidator.HasFeature(DalsaLor.Features.Racelogic);

        public bool ProUnlocked => LicenseValidator.HasFeature(DalsaLor.Features.Pro);

        // The Pro dash as shipped, written by ExtractProModule
        private readonly string proModulePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringCache.GetString843());

        /// <summary>
        /// The Pro check runs both before and after the resource is read. The file is written only
        /// if the feature still holds after the copy. A missing resource returns a failure message
        /// instead of throwing. Any existing file at proModulePath is overwritten. I/O errors are
        /// logged and returned as text, with the exception message appended.
        /// </summary>
        public System.ValueTuple<bool, string> ExtractProModule()
        {
            if (!ProUnlocked)
                return (false, StringCache.GetText69());
            try
            {
                byte[] bytes;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(StringCache.GetString842()))
                {
                    if (stream == null)
                        return (false, StringCache.GetString1148());
                    using (var buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        bytes = buffer.ToArray();
                    }
                }
                if (!LicenseValidator.HasFeature(DalsaLor.Features.Pro))
                    return (false, StringCache.GetText69());
                File.WriteAllBytes(proModulePath, bytes);
                log.Info(StringCache.GetString1149() + proModulePath);
                return (true, proModulePath);
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1150() + ex);
                return (false, StringCache.GetText297() + ex.Message);
            }
        }

        /// <summary>
        /// Sends at most one report per device id: it skips when the current licence is invalid or
        /// when Settings.ReportedDevice already matches. The id is saved only after SendReport
        /// returns, so a failed send is retried on the next call.
        /// </summary>
        void ReportDevice()
        {
            try
            {
                if (!LicenseValidator.Current.Valid)
                    return;
                string deviceId = DeviceReporter.DeviceId;
                if (Settings.ReportedDevice == deviceId)
                    return;
                DeviceReporter.SendReport(LicenseValidator.Current, Settings.LicenceKey, StringCache.GetString549(), StringCache.GetString1151());
                Settings.ReportedDevice = deviceId;
                SaveSettings();
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1152() + ex);
            }
        }

        /// <summary>
        /// Reports without checking ReportedDevice, because the key has just changed. It does not
        /// save; ActivateLicence saves afterwards.
        /// </summary>
        void ReportDeviceForKey(string key)
        {
            try
            {
                DeviceReporter.SendReport(LicenseValidator.Current, key, StringCache.GetString549(), StringCache.GetString1153());
                Settings.ReportedDevice = DeviceReporter.DeviceId;
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1154() + ex);
            }
        }

        /// <summary>
        /// A failure while registering properties is logged. Properties registered before the
        /// failure stay attached.
        /// </summary>
        void InitializeProperties(PluginManager pluginManager)
        {
            try
            {
                RegisterProperties();
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1155() + ex);
            }
        }

        /// <summary>
        /// Works like ExtractProModule, but is gated by a different feature, uses a different
        /// resource name, and writes to a fixed file name on the desktop. Any earlier export there
        /// is overwritten.
        /// </summary>
        public System.ValueTuple<bool, string> ExportToDesktop()
        {
            if (!LicenseValidator.HasFeature(DalsaLor.Features.Racelogic))
                return (false, StringCache.GetText138());
            try
            {
                byte[] bytes;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(StringCache.GetString568()))
                {
                    if (stream == null)
                        return (false, StringCache.GetString1156());
                    using (var buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        bytes = buffer.ToArray();
                    }
                }
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringCache.GetString844());
                File.WriteAllBytes(path, bytes);
                log.Info(StringCache.GetString576() + path);
                return (true, path);
            }
            catch (Exception ex)
            {
                log.Error(StringCache.GetString1157() + ex);
                return (false, StringCache.GetText297() + ex.Message);
            }
        }

        /// <summary>
        /// Runs every frame while the feature is missing. It blanks both labels and disables every
        /// opponent slot and graph sample, so nothing from an earlier licensed frame stays on
        /// screen.
        /// </summary>
        void ResetLiveData()
        {
            dashboard2.PrimaryLabel = dashboard2.SecondaryLabel = StringCache.GetString1158();
            dashboard2.IsRaceActive = false;
            foreach (var slot in dashboard2.Slots)
                slot.IsEnabled = false;
            foreach (var sample in dashboard2.Samples)
                sample.IsActive = false;
        }

        /// <summary>
        /// Without the feature, the dashboard is reset and nothing else is computed. Otherwise it
        /// fills dashboard2 from the frame and from values already computed into dashboard and
        /// dashboardOutput, so those must be updated first within the same frame.
        /// </summary>
        void UpdateLiveData(PluginManager pluginManager, StatusDataBase data, long time)
        {
            if (!LicenseValidator.HasFeature(DalsaLor.Features.Racelogic))
            {
                ResetLiveData();
                return;
            }
            dashboard2.IsRaceActive = true;
            this.UpdateFlagStates(data, time);
            dashboard2.FlagText = Math.Round(data.AirTemperature).ToString(Culture) + StringCache.GetString1004();
            dashboard2.SpotterText = Math.Round(data.RoadTemperature).ToString(Culture) + StringCache.GetString1004();
            // Shows the boost text unless it equals one particular placeholder; in that case it
            // shows the local time.
            dashboard2.AlternateText = dashboard.BoostText != StringCache.GetString668() ? dashboard.BoostText : DateTime.Now.ToString(StringCache.GetString1159(), Culture);
            dashboard2.WarningText = data.Position > 0 ? StringCache.GetString971() + data.Position.ToString(Culture) : StringCache.GetString1160();
            double lastLap = data.LastLapTime.TotalSeconds;
            double bestLap = data.BestLapTime.TotalSeconds;
            dashboard2.CarText = data.CurrentLap > 0 ? data.CurrentLap.ToString(StringCache.GetString1162(), Culture) : StringCache.GetString1161();
            // Picks from three texts: one when no valid last lap exists, one when the last lap
            // equals the best lap within half a millisecond (for example, last 92.0001 and best
            // 92.0004), and one otherwise.
            dashboard2.GearText = !(lastLap > 0) ? StringCache.GetString1164() : bestLap > 0 && Math.Abs(lastLap - bestLap) < 0.0005 ? StringCache.GetString975() : StringCache.GetString1163();
            // The tyre text is parsed and clamped to the range -1 to 1 only while the car is on
            // track; unparsable text gives 0.
            dashboard2.OilTemperature = dashboard.IsCarOnTrack ? Math.Max(-1, Math.Min(1, ParseInvariantDouble(dashboard.TyreText))) : 0;
            int sectorIndex = data.CurrentSectorIndex;
            // Points to the sector just completed, wrapping back to 3. For example, index 1 (or 0)
            // gives 3, index 2 gives 1 and index 3 gives 2. The text arrays are then read at
            // previousSector - 1.
            int previousSector = sectorIndex <= 1 ? 3 : sectorIndex - 1;
            dashboard2.TyreWarning = StringCache.GetText124() + previousSector;
            dashboard2.BrakeWarning = dashboard.LineTexts[previousSector - 1];
            dashboard2.EngineWarning = dashboard.ColumnTexts[previousSector - 1];
            // Picks a status from the leading sign text of the engine warning: one result for the
            // negative prefix, another for the positive prefix, and a third otherwise.
            dashboard2.DamageWarning = dashboard2.EngineWarning.StartsWith(StringCache.GetText97()) ? StringCache.GetString975() : dashboard2.EngineWarning.StartsWith(StringCache.GetText280()) ? StringCache.GetString974() : StringCache.GetString963();
            double rpmPercent = data.CarSettings_CurrentDisplayedRPMPercent;
            // When the game gives no displayed RPM percent, it is worked out from the red line
            // instead. For example, 6000 rpm against a red line of 8000 gives 75, which is then
            // clamped to the range 0 to 100.
            if (rpmPercent <= 0 && data.CarSettings_RedLineRPM > 0)
                rpmPercent = data.Rpms / data.CarSettings_RedLineRPM * 100;
            dashboard2.WaterTemperature = Math.Max(0, Math.Min(100, rpmPercent));
            dashboard2.IsPitLaneActive = IsAtRedLine(data);
            var primaryValue = ToNumberOrZero(TryGetProperty(pluginManager, StringCache.GetString1165()));
            var fuelValue = ToNumberOrZero(TryGetProperty(pluginManager, StringCache.GetString1166()));
            dashboard2.SectorText = primaryValue > 0 ? primaryValue.ToString(StringCache.GetString1015(), Culture) : StringCache.GetString482();
            dashboard2.FuelLevel = Math.Max(0, Math.Min(100, fuelValue));
            var threshold = dashboardOutput.Threshold;
            // A NaN threshold gives the placeholder. Above 0.05 the value is shown with a leading
            // sign text, and at or below 0.05 a fixed text is shown. Sector3Text then follows from
            // whether that sign text is present.
            dashboard2.Sector2Text =
                double.IsNaN(threshold) ? StringCache.GetString482() : threshold > 0.05 ? StringCache.GetText280() + threshold.ToString(StringCache.GetString492(), Culture) : StringCache.GetString961();
            dashboard2.Sector3Text = dashboard2.Sector2Text.StartsWith(StringCache.GetText280()) ? StringCache.GetString1017() : StringCache.GetString975();
            dashboard2.LastLapText = (data.CarModel ?? StringCache.GetText62()).ToUpperInvariant();
            dashboard2.TyreCompound = (data.SessionTypeName ?? StringCache.GetText62()).ToUpperInvariant();
            dashboard2.TyreWear = data.CurrentLap > 0 ? StringCache.GetString1167() + dashboard.WaterText : StringCache.GetText62();
            dashboard2.TyreTemp = data.Position > 0 ? data.Position + (data.OpponentsCount > 0 ? StringCache.GetString983() + data.OpponentsCount : StringCache.GetText62()) : StringCache.GetString482();
            dashboard2.TyrePressure = (data.TrackName ?? StringCache.GetText62()).ToUpperInvariant();
            // Opponent slots are rebuilt only when at least 100 time units have passed since the
            // last rebuild, which limits the cost of sorting every frame.
            if (time - lastOpponentUpdate >= 100)
            {
                lastOpponentUpdate = time;
                UpdateLiveOpponents(data);
            }
            CopyGraphMarkers();
        }

        /// <summary>
        /// The three blink flags switch on different periods. For example, fastBlink is true for
        /// times 0–119, false for 120–239, and so on. The branches are checked in priority order:
        /// pit open, then red line, then the session status texts, then the on-track tyre sign,
        /// then the default. Only the first match sets the colour.
        /// </summary>
        void UpdateFlagStates(StatusDataBase data, long time)
        {
            bool fastBlink = time / 120 % 2 == 0;
            bool slowBlink = time / 400 % 2 == 0;
            bool flagBlink = time / 500 % 2 == 0;
            string colour;
            string status = dashboard.PrimaryStatus;
            if (dashboard.IsPitOpen)
                colour = slowBlink ? StringCache.GetString1168() : StringCache.GetString1158();
            else if (IsAtRedLine(data))
                colour = fastBlink ? StringCache.GetString1169() : StringCache.GetString1158();
            else if (status == StringCache.GetString890())
                colour = StringCache.GetString1169();
            else if (status == StringCache.GetString934() || status == StringCache.GetString933() || status == StringCache.GetString508() || status == StringCache.GetString931() || status == StringCache.GetString935())
                colour = flagBlink ? StringCache.GetString1170() : StringCache.GetString1158();
            else if (status == StringCache.GetString937())
                colour = flagBlink ? StringCache.GetString1168() : StringCache.GetString1158();
            else if (status == StringCache.GetString891())
                colour = slowBlink ? StringCache.GetString1171() : StringCache.GetString1158();
            else if (dashboard.IsCarOnTrack)
                colour = dashboard.TyreText.StartsWith(StringCache.GetText280()) ? StringCache.GetString1169() : StringCache.GetString1172();
            else
                colour = StringCache.GetString1158();
            // A shown flag or a hidden spotter replaces the computed colour on its own label with
            // one fixed colour.
            dashboard2.PrimaryLabel = dashboard.IsFlagShown ? StringCache.GetString1169() : colour;
            dashboard2.SecondaryLabel = dashboard.IsSpotterHidden ? StringCache.GetString1169() : colour;
        }

        /// <summary>
        /// Opponents are filtered, sorted by position, and shown as a window of consecutive
        /// positions around the player.
        /// </summary>
        void UpdateLiveOpponents(StatusDataBase data)
        {
            var adjacency = new OpponentAdjacencyFilter { Position = data.Position };
            var opponents = data.Opponents ?? new List<Opponent>();
            var ordered = opponents.Where(DelegateCache.Instance.IsOpponentValid).OrderBy(DelegateCache.Instance.GetOpponentPosition).ToList();
            bool isRace = (data.SessionTypeName ?? StringCache.GetText62()).ToUpperInvariant().Contains(StringCache.GetString957());
            int count = ordered.Count;
            // Keeps the window near the player and inside the field. With the player 10th of 20,
            // it starts at 8. When 1st, it starts at 1. When 19th of 20, it starts at 16, because
            // the start never goes past count - 4.
            int firstPosition = Math.Max(1, Math.Min(adjacency.Position - 2, count - 4));
            for (int i = 0; i < dashboard2.Slots.Length; i++)
            {
                // Each slot looks for the opponent at exactly firstPosition + i. A gap in
                // positions leaves that slot disabled instead of moving later opponents up.
                var filter = new OpponentPositionFilter { Position = firstPosition + i };
                var opponent = ordered.FirstOrDefault(filter.IsAtPosition);
                var slot = dashboard2.Slots[i];
                slot.IsEnabled = opponent != null;
                if (opponent != null)
                {
                    slot.Label = filter.Position.ToString(Culture);
                    slot.Value = (opponent.ShortName ?? opponent.Name ?? StringCache.GetText62()).ToUpperInvariant();
                    // The player is marked either by the game's flag or by sitting at the player's
                    // own position.
                    bool isPlayer = opponent.IsPlayer || filter.Position == adjacency.Position;
                    slot.DefaultText = isPlayer ? StringCache.GetString987() : StringCache.GetString892();
                    var lapsDown = opponent.LapsToLeader ?? 0;
                    // Outside a race, this shows the best lap. In a race, the leader gets a fixed
                    // text, a lapped car shows its laps down with a plus prefix and a suffix, and
                    // any other car shows its absolute gap to the leader.
                    slot.Unit = !isRace ? FormatLapTime(opponent.BestLapTime.TotalSeconds) : filter.Position == 1 ? StringCache.GetString990() : lapsDown >= 1 ? StringCache.GetText280() + lapsDown + StringCache.GetString1173() : StringCache.GetText280() + Math.Abs(opponent.GaptoLeader ?? 0).ToString
                        (StringCache.GetString492(), Culture);
                    slot.Format = FormatLapTime(opponent.BestLapTime.TotalSeconds);
                }
            }
            // The cars directly behind and ahead are found with the adjacency filter. When either
            // is missing, its three fields get the blank text.
            var behind = ordered.FirstOrDefault(adjacency.IsDirectlyBehind);
            var ahead = ordered.FirstOrDefault(adjacency.IsDirectlyAhead);
            dashboard2.BrakeTemp = behind == null ? StringCache.GetText62() : (behind.ShortName ?? behind.Name ?? StringCache.GetText62()).ToUpperInvariant();
            dashboard2.BrakePressure = behind == null ? StringCache.GetText62() : StringCache.GetString971() + behind.Position;
            dashboard2.EngineTemp = behind == null ? StringCache.GetText62() : FormatGap(behind.GaptoPlayer);
            dashboard2.EngineOil = ahead == null ? StringCache.GetText62() : (ahead.ShortName ?? ahead.Name ?? StringCache.GetText62()).ToUpperInvariant();
            dashboard2.BoostText = ahead == null ? StringCache.GetText62() : StringCache.GetString971() + ahead.Position;
            dashboard2.EnergyText = ahead == null ? StringCache.GetText62() : FormatGap(ahead.GaptoPlayer);
        }

        /// <summary>
        /// A null gap, or one within 0.0001 of zero, gives the placeholder. Otherwise the sign is
        /// dropped, because the field that holds the text already tells ahead from behind. For
        /// example, -1.234 is formatted as 1.234 and a suffix is added.
        /// </summary>
        static string FormatGap(double? gap)
        {
            return !gap.HasValue || !(Math.Abs(gap.Value) > 0.0001) ? StringCache.GetString482() : Math.Abs(gap.Value).ToString(StringCache.GetString492(), Culture) + StringCache.GetString1174();
        }

        /// <summary>
        /// The loop runs over dashboard2.Samples but also reads dashboard.Samples at the same
        /// index, so the source array must be at least as long. Inactive samples keep their old
        /// values and are only flagged inactive.
        /// </summary>
        void CopyGraphMarkers()
        {
            for (int i = 0; i < dashboard2.Samples.Length; i++)
            {
                var source = dashboard.Samples[i];
                var target = dashboard2.Samples[i];
                target.IsActive = source.IsActive;
                if (source.IsActive)
                {
                    // Maps the source values to screen coordinates. For example, Value4 = 1 gives
                    // 427. Value3 = 10 gives 232 - 45 - 24 = 163, and Value3 = -30 gives 343,
                    // which is clamped to 330.
                    target.Value1 = 400 + source.Value4 * 42 - 15;
                    target.Value2 = Math.Max(86, Math.Min(330, 232 - source.Value3 * 4.5 - 24));
                    target.Style = source.Style;
                }
            }
        }

        /// <summary>
        /// Unparsable or null text gives 0, so the caller can clamp the result without checking.
        /// </summary>
        static double ParseInvariantDouble(string text)
        {
            return !double.TryParse(text, NumberStyles.Any, Culture, out var value) ? 0 : value;
        }

        /// <summary>
        /// Registers every exported property with its fallback value. Properties that repeat, such
        /// as slots, corners, counts, details and ranges, are registered in loops with 1-based name
        /// suffixes.
        /// </summary>
        void RegisterProperties()
        {
            this.AttachDelegate(StringCache.GetString1176(), DelegateCache.Instance.IsFeatureTwoOn);
            this.AttachProperty(StringCache.GetString801(), IsRaceActive, false);
            this.AttachProperty(StringCache.GetString1177(), GetPrimaryLabel, StringCache.GetString1158());
            this.AttachProperty(StringCache.GetString1178(), GetSecondaryLabel, StringCache.GetString1158());
            this.AttachDelegate(StringCache.GetString1179(), GetDisplayText);
            this.AttachProperty(StringCache.GetString1180(), GetFlagText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1181(), GetSpotterText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1182(), GetAlternateText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1183(), GetWarningText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1081(), GetTrackText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1184(), GetCarText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1082(), GetRaceText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1185(), GetGearText, StringCache.GetString1164());
            this.AttachProperty(StringCache.GetString1083(), GetFuelText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1075(), GetTyreText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1076(), GetBrakeText, StringCache.GetString892());
            this.AttachProperty(StringCache.GetString1186(), GetOilTemperature, 0d);
            for (int i = 0; i < 3; i++)
            {
                // A new binder is created in each iteration, so every attached delegate keeps its
                // own Index rather than sharing the loop variable.
                var binder = new SlotBinder { Owner = this, Index = i };
                var prefix = StringCache.GetText124() + (binder.Index + 1);
                this.AttachProperty(prefix + StringCache.GetString613(), binder.GetSourceTagText, StringCache.GetString982());
                this.AttachProperty(prefix + StringCache.GetString1086(), binder.IsSourceTagEnabled, false);
            }
            this.AttachProperty(StringCache.GetString1187(), GetTyreWarning, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1188(), GetBrakeWarning, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1189(), GetEngineWarning, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1190(), GetDamageWarning, StringCache.GetString963());
            this.AttachProperty(StringCache.GetString1070(), GetPitText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1071(), GetPitLimitText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetText93(), GetLapText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1191(), GetWaterTemperature, 0d);
            this.AttachProperty(StringCache.GetString811(), GetPositionText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1192(), IsPitLaneActive, false);
            this.AttachProperty(StringCache.GetString804(), GetLeaderText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1193(), GetSecondLeaderText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1194(), GetGapText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1195(), GetIntervalText, StringCache.GetString963());
            this.AttachProperty(StringCache.GetString1196(), GetDeltaText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1197(), GetSectorText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1198(), GetSector2Text, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1199(), GetSector3Text, StringCache.GetString963());
            this.AttachProperty(StringCache.GetString1200(), GetFuelLevel, 0d);
            // The corner names line up with binder indexes 0 to 3, so the array order decides
            // which corner each property set belongs to.
            string[] corners = { StringCache.GetString1101(), StringCache.GetString1102(), StringCache.GetString1103(), StringCache.GetString994() };
            for (int i = 0; i < 4; i++)
            {
                var binder = new CornerBinder { Owner = this, Index = i };
                string prefix = StringCache.GetString1104() + corners[binder.Index];
                this.AttachProperty(prefix + StringCache.GetString1105(), binder.GetRecordName, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetText322(), binder.GetRecordCode, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetString613(), binder.GetRecordTag, StringCache.GetString1013());
                this.AttachProperty(prefix + StringCache.GetString1106(), binder.GetRecordExtra, StringCache.GetText62());
            }
            this.AttachProperty(StringCache.GetString1201(), GetLastLapText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString952(), GetRivalNameText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString953(), GetRivalGapText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1202(), GetRivalPositionText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1203(), GetRivalClassText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1072(), IsLeaderPresent, false);
            this.AttachProperty(StringCache.GetString813(), IsSpotterActive, false);
            this.AttachProperty(StringCache.GetString1124(), GetMinSpeed, 0d);
            this.AttachProperty(StringCache.GetString802(), GetMaxSpeed, 0d);
            this.AttachProperty(StringCache.GetString1125(), GetAverageSpeed, 0d);
            for (int i = 0; i < 40; i++)
            {
                var lookup = new CountLookup { Owner = this, Index = i };
                // The index is formatted with a StringCache pattern, so all 40 property names
                // share one suffix style.
                var suffix = (lookup.Index + 1).ToString(StringCache.GetString850(), Culture);
                this.AttachProperty(StringCache.GetString1132() + suffix, lookup.GetLeftCount, 0);
                this.AttachProperty(StringCache.GetString1133() + suffix, lookup.GetRightCount, 0);
                this.AttachProperty(StringCache.GetString1134() + suffix, lookup.GetTitleOrDefault, StringCache.GetString974());
            }
            this.AttachProperty(StringCache.GetString1204(), GetTyreCompound, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1205(), GetTyreWear, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1206(), GetTyreTemp, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1207(), GetTyrePressure, StringCache.GetText62());
            for (int i = 0; i < 5; i++)
            {
                var lookup = new DetailTextLookup { Owner = this, Index = i };
                var prefix = StringCache.GetString1092() + (lookup.Index + 1) + StringCache.GetString1093();
                this.AttachProperty(prefix + StringCache.GetString1094(), lookup.IsDetailActive, false);
                this.AttachProperty(prefix + StringCache.GetString1095(), lookup.GetFirstText, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetText304(), lookup.GetSecondText, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetString1097(), lookup.GetThirdText, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetString1208(), lookup.GetFourthText, StringCache.GetText62());
                this.AttachProperty(prefix + StringCache.GetString1098(), lookup.GetFifthText, StringCache.GetString892());
            }
            this.AttachProperty(StringCache.GetString1209(), GetBrakeTemp, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1210(), GetBrakePressure, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1211(), GetEngineTemp, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1212(), GetEngineOil, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1213(), GetBoostText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1214(), GetEnergyText, StringCache.GetText62());
            for (int i = 0; i < 6; i++)
            {
                var lookup = new RangeDetailLookup { Owner = this, Index = i };
                var prefix = StringCache.GetString1118() + (lookup.Index + 1) + StringCache.GetString1093();
                this.AttachProperty(prefix + StringCache.GetString1094(), lookup.IsReadyDetail, false);
                this.AttachProperty(prefix + StringCache.GetString839(), lookup.GetDetailMinValue, 0d);
                this.AttachProperty(prefix + StringCache.GetString840(), lookup.GetDetailMaxValue, 0d);
                this.AttachProperty(prefix + StringCache.GetString1119(), lookup.GetDetailUnitLabel, StringCache.GetString1034());
            }
            this.AttachProperty(StringCache.GetString1120(), GetRaceFlagText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1121(), GetSpotterFlagText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1056(), IsFlagShown, false);
            this.AttachProperty(StringCache.GetString1057(), IsSpotterHidden, false);
            this.AttachProperty(StringCache.GetString1058(), IsPitOpen, false);
            this.AttachProperty(StringCache.GetString1059(), GetSessionTypeText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1060(), GetSessionTimeText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1062(), IsSessionLive, false);
            this.AttachProperty(StringCache.GetString1063(), GetWeatherText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1064(), GetTrackTempText, StringCache.GetText62());
            this.AttachProperty(StringCache.GetString1066(), GetAirTempText, StringCache.GetString892());
        }

        /// <summary>
        /// Each property name gets a shared prefix. The getter and fallback are wrapped in a
        /// FeatureGateSecondary, and that object's GetValue3 is what gets attached.
        /// </summary>
        void AttachProperty<T>(string name, Func<T> getter, T fallback)
        {
            this.AttachDelegate(StringCache.GetString1731() + name, new FeatureGateSecondary<T> { Factory = getter, Fallback = fallback }.GetValue3);
        }

        /// <summary>
        /// Every profile field is read through one accessor built on dashboardOutput. Four indexed
        /// name and code pairs are added after them, with suffixes 1 to 4.
        /// </summary>
        void RegisterStrategyProperties()
        {
            var profile = new ProfileInfoAccessor { Profile = dashboardOutput };
            this.AttachDelegate(StringCache.GetString1735(), profile.IsEnabled);
            this.AttachDelegate(StringCache.GetString1736(), profile.GetTitle);
            this.AttachDelegate(StringCache.GetString1737(), profile.GetAuthor);
            this.AttachDelegate(StringCache.GetString1738(), profile.GetVersion);
            this.AttachDelegate(StringCache.GetString1739(), profile.GetUrl);
            this.AttachDelegate(StringCache.GetString1740(), profile.GetDescription);
            this.AttachDelegate(StringCache.GetString1741(), profile.GetImagePath);
            this.AttachDelegate(StringCache.GetString1742(), profile.GetBuildName);
            this.AttachDelegate(StringCache.GetString1743(), profile.GetChangeLog);
            this.AttachDelegate(StringCache.GetString1744(), profile.GetNotes);
            this.AttachDelegate(StringCache.GetString1745(), profile.GetCategory);
            this.AttachDelegate(StringCache.GetString1746(), profile.GetChecksum);
            this.AttachDelegate(StringCache.GetString1747(), profile.GetSource);
            this.AttachDelegate(StringCache.GetString1748(), profile.GetOwnerName);
            this.AttachDelegate(StringCache.GetString1749(), profile.GetTag);
            this.AttachDelegate(StringCache.GetString1750(), profile.GetLabel);
            this.AttachDelegate(StringCache.GetString1751(), profile.GetFooter);
            this.AttachDelegate(StringCache.GetString1752(), profile.GetSummary);
            for (int i = 0; i < 4; i++)
            {
                var item = new ProfileItemIndex { Profile = profile, Index = i };
                this.AttachDelegate(StringCache.GetString1753() + (item.Index + 1), item.GetNameItem);
                this.AttachDelegate(StringCache.GetString1754() + (item.Index + 1), item.GetCodeItem);
            }
        }
    }
}
