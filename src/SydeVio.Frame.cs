/*
 * Builds one frame of dashboard output from the game's status data and from properties read
 * through the plugin manager. UpdateFrame first checks licence features and game readiness, then
 * calls the update methods in a fixed order, and most of them write into the shared DashboardState
 * held in dashboard. Radar work runs at most every 50 ms and the opponent, tyre, vehicle and
 * status group at most every 100 ms, both timed by the millisecond clock. Many fields keep values
 * from earlier frames, such as when the flag last changed, the last timing values, the active and
 * pending notices, recent delta samples and held tyre readings. Because of that, each output
 * depends on both the current frame and the frames before it. ResolveFlagColour turns several flag
 * sources into one key, and that key selects the styling in the static tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using GameReaderCommon;
using Licensing;
using Resources;
using SimHub.Plugins;
using DalsaLor;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2, IWPFSettings
    {
        /// <summary>
        /// Maps each key that ResolveFlagColour can return to a five-entry profile, which
        /// UpdateFlagState reads by position. Entry 0 is the header text, and from its fourth
        /// character on it is also the palette. Entry 1 is the footer, replaced when it equals
        /// GetText62. Entries 2 and 3 are the left and right texts. Entry 4 must parse as an
        /// integer blink period in milliseconds, where 0 means steady. A key missing here gets no
        /// profile styling and no top or bottom text.
        /// </summary>
        private static readonly Dictionary<string, string[]> flagStyles = new Dictionary<string, string[]>
        {
            { StringCache.GetString886(), new[] { StringCache.GetString1172(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetText182(), StringCache.GetString494() } },
            { StringCache.GetString934(), new[] { StringCache.GetString1170(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetText184(), StringCache.GetString494() } },
            { StringCache.GetString933(), new[] { StringCache.GetString1170(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetText186(), StringCache.GetString483() } },
            { StringCache.GetString508(), new[] { StringCache.GetString1170(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetText204(), StringCache.GetString483() } },
            { StringCache.GetString931(), new[] { StringCache.GetString1170(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetString500(), StringCache.GetString483() } },
            { StringCache.GetString935(), new[] { StringCache.GetString1170(), StringCache.GetString1169(), StringCache.GetString505(), StringCache.GetText199(), StringCache.GetString494() } },
            { StringCache.GetString937(), new[] { StringCache.GetString1168(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetText188(), StringCache.GetString483() } },
            { StringCache.GetString938(), new[] { StringCache.GetString502(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetText192(), StringCache.GetString494() } },
            { StringCache.GetString939(), new[] { StringCache.GetString502(), StringCache.GetText62(), StringCache.GetString505(), StringCache.GetString1734(), StringCache.GetString494() } },
            { StringCache.GetString941(), new[] { StringCache.GetString1172(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetString479(), StringCache.GetString483() } },
            { StringCache.GetString890(), new[] { StringCache.GetString1169(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetText190(), StringCache.GetString494() } },
            { StringCache.GetString920(), new[] { StringCache.GetString505(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetText194(), StringCache.GetString494() } },
            { StringCache.GetString919(), new[] { StringCache.GetString505(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetText201(), StringCache.GetString494() } },
            { StringCache.GetString921(), new[] { StringCache.GetString505(), StringCache.GetText62(), StringCache.GetString502(), StringCache.GetString484(), StringCache.GetString494() } },
            { StringCache.GetString924(), new[] { StringCache.GetString509(), StringCache.GetString505(), StringCache.GetString505(), StringCache.GetText195(), StringCache.GetString494() } },
            { StringCache.GetString927(), new[] { StringCache.GetString505(), StringCache.GetString502(), StringCache.GetString502(), StringCache.GetString497(), StringCache.GetString494() } },
            { StringCache.GetString891(), new[] { StringCache.GetString502(), StringCache.GetString505(), StringCache.GetString505(), StringCache.GetText193(), StringCache.GetString483() } }
        };

        /// <summary>
        /// Overrides the palette for four flag keys, all with the same value. UpdateFlagState
        /// compares a palette with that value to choose its alternate pair of top texts and a fixed
        /// bottom suffix. Keys not listed here take their palette from entry 0 of their flagStyles
        /// profile, so that entry needs at least three characters.
        /// </summary>
        private static readonly Dictionary<string, string> flagPalettes = new Dictionary<string, string>
        {
            { StringCache.GetString920(), StringCache.GetString893() },
            { StringCache.GetString919(), StringCache.GetString893() },
            { StringCache.GetString921(), StringCache.GetString893() },
            { StringCache.GetString927(), StringCache.GetString893() }
        };

        /// <summary>
        /// Holds one colour per shift-light segment, in order: 15 entries in three runs of five.
        /// UpdateEngineDisplay gives segment i entry i once the RPM percentage reaches that
        /// segment's threshold.
        /// </summary>
        private static readonly string[] shiftLightColours =
        {
            StringCache.GetString1172(), StringCache.GetString1172(), StringCache.GetString1172(), StringCache.GetString1172(), StringCache.GetString1172(),
            StringCache.GetString1170(), StringCache.GetString1170(), StringCache.GetString1170(), StringCache.GetString1170(), StringCache.GetString1170(),
            StringCache.GetString1169(), StringCache.GetString1169(), StringCache.GetString1169(), StringCache.GetString1169(), StringCache.GetString1169()
        };


        /// <summary>
        /// Main output state, written by almost every update method on each frame and reset when
        /// the licence or game-readiness checks fail.
        /// </summary>
        private readonly DashboardState dashboard = new DashboardState();
        private readonly DashboardView dashboard2 = new DashboardView();
        /// <summary>
        /// Fuel and lap-summary output filled by UpdateStatusData. UpdateFrame marks it not visible
        /// when there is no game data.
        /// </summary>
        private readonly ProfileInfo dashboardOutput = new ProfileInfo();
        /// <summary>
        /// Clock time of the last radar update, used to throttle UpdateRadar to a 50 ms spacing.
        /// </summary>
        private long lastMediumUpdate;
        /// <summary>
        /// Clock time of the last 100 ms group run (opponents, tyres, vehicle status, fuel
        /// summary).
        /// </summary>
        private long lastRunTicks;
        private long lastOpponentUpdate;
        private long lastPedalSampleTicks;
        private long lastRadarTicks;
        /// <summary>
        /// Stays at -1 until UpdateTimingDisplay records the first frame's time. The three-second
        /// warm-up before notices are allowed is measured from that time.
        /// </summary>
        private long firstFrameTick = -1;
        /// <summary>
        /// Clock time at which the current flag key became active, so UpdateFlagState can time out
        /// or limit some keys.
        /// </summary>
        private long flagSince;
        /// <summary>
        /// Clock time at which activeNotice expires, set by ScheduleNotice from the notice
        /// duration.
        /// </summary>
        private long nextReportTicks;
        /// <summary>
        /// Flag key resolved on the previous frame; a different key this frame restarts the
        /// flagSince timer.
        /// </summary>
        private string lastDashMode;
        private string lastLoggedState;
        /// <summary>
        /// Latch that lets UpdateFrame log only the first exception. Later failures are swallowed
        /// without logging.
        /// </summary>
        private bool frameErrorLogged;
        /// <summary>
        /// Left and right side-signal states from the previous frame, used by ApplySpotter to act
        /// only on a rising edge.
        /// </summary>
        private bool previousLeftFlag;
        private bool previousRightFlag;
        /// <summary>
        /// Set on the first frame that has either side signal, so the matching info line is logged
        /// once.
        /// </summary>
        private bool slimScreensaverActive;
        /// <summary>
        /// Last formatted value per timing key, including nulls. UpdateTimingValue compares against
        /// it to detect changes, and UpdateTimingDisplay reads the previous position text from it.
        /// </summary>
        private readonly Dictionary<string, string> lastSessionValues = new Dictionary<string, string>();
        /// <summary>
        /// activeNotice is the notice on screen until nextReportTicks. pendingNotice holds one
        /// lower-ranked notice that arrived meanwhile, and a newer deferred notice replaces it.
        /// </summary>
        private Notification activeNotice;
        private Notification pendingNotice;
        /// <summary>
        /// Time-stamped delta readings covering about the last 1.5 seconds, used to work out the
        /// delta trend.
        /// </summary>
        private readonly Queue<KeyValuePair<long, double>> deltaSamples = new Queue<KeyValuePair<long, double>>();
        /// <summary>
        /// Last positive temperature and pressure per corner. They are held for display while the
        /// session marker is present and cleared when it is absent.
        /// </summary>
        private readonly double[] lastTyreTemps = new double[4];
        private readonly double[] lastTyrePressures = new double[4];
        private readonly int[] throttleHistory = new int[40];
        private readonly int[] brakeHistory = new int[40];
        private readonly bool[] absHistory = new bool[40];
        private readonly Dictionary<double, OpponentState> radarSideMemory = new Dictionary<double, OpponentState>();
        private readonly Dictionary<double, double> radarLateralPositions = new Dictionary<double, double>();

        /// <summary>
        /// Runs one frame. It gates on licence features and game data, always runs the per-frame
        /// updates, and runs the throttled groups when their interval has passed. Every step after
        /// the gates reads the same StatusDataBase snapshot.
        /// </summary>
        private void UpdateFrame(PluginManager pluginManager, GameData data)
        {
            // Any exception from an update ends the rest of this frame. Outputs already written
            // this frame stay as they are.
            try
            {
                // One timestamp per frame, so every throttle, timer and blink phase in this frame
                // uses the same instant.
                long now = clock.ElapsedMilliseconds;
                dashboard.IsRunning = LicenseValidator.HasFeature(Features.Pro);
                dashboard.DefaultText = DateTime.Now.ToString(StringCache.GetString880(), Culture);
                // Without either licence feature, all state is reset and the frame stops before
                // any game data is read.
                if (!dashboard.IsRunning && !LicenseValidator.HasFeature(Features.Racelogic))
                {
                    dashboard.ResetState();
                    ResetLiveData();
                    return;
                }

                // Runs before the readiness check, so side signals still change pages when there
                // is no game data.
                ApplySpotter(pluginManager);
                // Ready needs all three: data present, the game running and a NewData snapshot.
                dashboard.IsReady = data != null && data.GameRunning && data.NewData != null;
                if (!dashboard.IsReady)
                {
                    // With no game data, the dashboard and live data are reset and the fuel
                    // summary is hidden, so stale values are not shown.
                    dashboard.ResetState();
                    dashboardOutput.IsVisible = false;
                    ResetLiveData();
                    return;
                }

                StatusDataBase newData = data.NewData;
                // These seven updates run on every ready frame in this order. UpdateFlagState must
                // see the current frame's clock value for its timers.
                UpdateFlagState(pluginManager, newData, now);
                UpdatePitSignals(pluginManager, newData);
                UpdatePitLimiter(newData);
                UpdateTimingDisplay(pluginManager, newData, now);
                UpdateEngineDisplay(pluginManager, newData, now);
                UpdateLapDisplay(pluginManager, newData, now);
                UpdatePedalsAndSteering(pluginManager, newData, now);

                // With a 50 ms spacing, a last run at 1000 means a frame at 1030 skips the radar
                // and a frame at 1050 runs it. While the field is still 0, the first run waits
                // until the clock reaches 50.
                if (now - lastMediumUpdate >= 50)
                {
                    lastMediumUpdate = now;
                    UpdateRadar(pluginManager, newData);
                }

                // Second throttle with a 100 ms spacing and its own timestamp, independent of the
                // radar throttle.
                if (now - lastRunTicks >= 100)
                {
                    lastRunTicks = now;

                    if (LicenseValidator.HasFeature(Features.Pro) || LicenseValidator.HasFeature(Features.Racelogic))
                    {
                        UpdateOpponents(newData);
                    }

                    UpdateTyreDisplay(pluginManager, newData);
                    UpdateVehicleStatus(pluginManager, newData);
                    UpdateStatusData(pluginManager, newData);
                }

                // Live data is produced only under the Racelogic feature; the Pro feature alone
                // does not include it.
                if (LicenseValidator.HasFeature(Features.Racelogic))
                {
                    UpdateLiveData(pluginManager, newData, now);
                }
            }
            catch (Exception e)
            {
                // Only the first failure is written to the log. The latch is never cleared in this
                // code, so a fault that repeats every frame produces a single log entry.
                if (!frameErrorLogged)
                {
                    frameErrorLogged = true;
                    log.Error(StringCache.GetString881() + e);
                }
            }
        }

        /// <summary>
        /// Turns side signals into page changes: a left signal that newly appears moves one page
        /// forward, and a right one moves one page back. It also logs, once, that a side signal was
        /// seen.
        /// </summary>
        private void ApplySpotter(PluginManager pluginManager)
        {
            // While a flag trigger is pending, nothing is evaluated and the previous states are
            // not updated. A signal that starts during this time is then treated as a new edge
            // once the trigger clears.
            if (pendingFlagTrigger)
            {
                return;
            }

            bool flag = IsSideSignalled(pluginManager, StringCache.GetString867());
            bool flag2 = IsSideSignalled(pluginManager, StringCache.GetString868());
            // Rising edge only: holding the signal on for many frames changes the page once.
            if (flag && !previousLeftFlag)
            {
                ChangePage(1, StringCache.GetString882());
            }

            if (flag2 && !previousRightFlag)
            {
                ChangePage(-1, StringCache.GetString882());
            }

            if ((flag || flag2) && !slimScreensaverActive)
            {
                slimScreensaverActive = true;
                log.Info(StringCache.GetString883());
            }

            // Stored after the checks so that the next frame compares against this frame's state.
            previousLeftFlag = flag;
            previousRightFlag = flag2;
        }

        /// <summary>
        /// A side counts as signalled when either of the two property paths built from the prefixes
        /// and the side name is truthy.
        /// </summary>
        private static bool IsSideSignalled(PluginManager pluginManager, string name)
        {
            return IsTruthy(TryGetProperty(pluginManager, StringCache.GetString884() + name)) || IsTruthy(TryGetProperty(pluginManager, StringCache.GetString885() + name));
        }

        /// <summary>
        /// Resolves the active flag key, times how long it has been active, and sets the status,
        /// blink state and text for it from flagStyles and flagPalettes.
        /// </summary>
        private void UpdateFlagState(PluginManager pluginManager, StatusDataBase newData, long now)
        {
            string active = ResolveFlagColour(pluginManager, newData);
            // A change of key restarts the timer. Staying on the same key keeps the original start
            // time.
            if (active != lastDashMode)
            {
                lastDashMode = active;
                flagSince = now;
            }

            double seconds = (now - flagSince) / 1000.0;
            // The GetString886 key is shown only for its first 6 seconds. After that it is treated
            // as the GetText3 result, the one returned when no rule matches.
            if (active == StringCache.GetString886() && seconds > 6.0)
            {
                active = StringCache.GetText3();
            }

            dashboard.PrimaryStatus = active;
            // Animation frame from 0 to 5 that advances every 110 ms. For example, now = 1000
            // gives 1000 / 110 = 9, and 9 % 6 = 3.
            int frame = (int)(now / 110 % 6);
            dashboard.SecondaryStatus = active == StringCache.GetText3() ? StringCache.GetString889() : StringCache.GetString887() + active + StringCache.GetString888() + frame.ToString();
            // GetString890 always counts as spectating, and GetString891 only during its first 12
            // seconds. Both skip the profile texts below.
            dashboard.IsSpectating = active == StringCache.GetString890() || (active == StringCache.GetString891() && seconds < 12.0);
            if (active != StringCache.GetText3() && !dashboard.IsSpectating && flagStyles.TryGetValue(active, out string[] profile))
            {
                int period = int.Parse(profile[4], Culture);
                // IsPaused alternates on each period. With a period of 500, now = 1200 gives 2,
                // which is even, so true; now = 1600 gives 3, which is odd, so false. A period of
                // 0 keeps it true.
                dashboard.IsPaused = period == 0 || now / period % 2 == 0;
                dashboard.HeaderText = profile[0];
                dashboard.FooterText = profile[1] == StringCache.GetText62() ? StringCache.GetString892() : profile[1];
                dashboard.LeftText = profile[2];
                dashboard.RightText = profile[3];
            }
            else
            {
                // With no matching profile, blinking is off and the right text is cleared. The
                // header, footer and left text keep whatever they held before.
                dashboard.IsPaused = false;
                dashboard.RightText = StringCache.GetText62();
            }

            string[] colours = null;
            // HasFlag does not depend on IsSpectating, so the spectating keys still receive top
            // and bottom texts when they have a profile.
            dashboard.HasFlag = active != StringCache.GetText3() && flagStyles.TryGetValue(active, out colours);
            if (dashboard.HasFlag)
            {
                // Palette comes from the override table when present; otherwise it is entry 0 of
                // the profile from the fourth character on.
                string palette = flagPalettes.TryGetValue(active, out string name) ? name : colours[0].Substring(3);
                int blinkPeriod = int.Parse(colours[4], Culture);
                bool blinkOn = blinkPeriod == 0 || now / blinkPeriod % 2 == 0;
                bool isWhite = palette == StringCache.GetString893();
                // The top text is a two-phase blink. The overriding palette switches between
                // GetString896 and GetString895, other palettes between GetString895 and
                // GetString894, and the palette name is appended.
                dashboard.TopText = (isWhite ? (blinkOn ? StringCache.GetString896() : StringCache.GetString895()) : (blinkOn ? StringCache.GetString895() : StringCache.GetString894())) + palette;
                dashboard.BottomText = StringCache.GetString897() + (isWhite ? StringCache.GetString898() : palette);
            }
        }

        /// <summary>
        /// Combines up to six sources into one flag key. These are a numeric or named flag set, a
        /// target value, a code value, a session value, the words of Flag_Name and the boolean
        /// fields of the status data. The rules are then checked in order, and the first match
        /// wins, so rule order sets priority. If nothing matches, it returns GetText3.
        /// </summary>
        private static string ResolveFlagColour(PluginManager pluginManager, StatusDataBase statusDataBase)
        {
            FlagContext context = new FlagContext();
            context.Manager = pluginManager;
            Func<int, bool> isPositive = DelegateCache.Instance.IsPositive;
            context.Flags = 0u;
            context.Names = new string[0];
            // Flag bits come from the status data when available. Otherwise the GetString899
            // property is used, either as a number or as a list of names.
            uint? num = GetNullableUInt(statusDataBase);
            if (num.HasValue)
            {
                context.Flags = num.Value;
            }
            else
            {
                object raw = TryGetProperty(context.Manager, StringCache.GetString899());
                if (raw != null)
                {
                    // A numeric property becomes the bit set after truncation. For example, "12"
                    // parses to 12.0, which becomes 12u.
                    if (double.TryParse(Convert.ToString(raw, Culture), NumberStyles.Any, Culture, out var mask))
                    {
                        context.Flags = (uint)(long)mask;
                    }
                    else
                    {
                        // A non-numeric property is lower-cased and split on spaces, commas and
                        // pipes into names. The bit set then stays 0.
                        context.Names = Convert.ToString(raw, Culture).ToLowerInvariant().Split(new char[3] { ' ', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
            }

            Func<uint, string, bool> bitList = context.HasFlagOrName;
            context.Target = ToUpperText(TryGetProperty(context.Manager, StringCache.GetString900()));
            // A numeric target is an index into this nine-entry table. For example, "3" selects
            // GetText126. An index outside 0 to 8 gives GetText62, which no later rule compares
            // against.
            if (int.TryParse(context.Target, out var num2))
            {
                string[] array2 = new string[9]
                {
                    StringCache.GetString901(), StringCache.GetText187(), StringCache.GetText183(), StringCache.GetText126(), StringCache.GetText191(), StringCache.GetString902(), StringCache.GetString903(), StringCache.GetText181(), StringCache.GetString381()
                };
                context.Target = ((num2 >= 0 && num2 < array2.Length) ? array2[num2] : StringCache.GetText62());
            }

            Func<string, bool> isTarget = context.MatchesTarget;
            // Either of these two properties being truthy forces the GetString890 result unless
            // the first rule already matched.
            bool blindConnection = IsTruthy(TryGetProperty(context.Manager, StringCache.GetString904())) || IsTruthy(TryGetProperty(context.Manager, StringCache.GetString905()));
            string code = ToUpperText(TryGetProperty(context.Manager, StringCache.GetString906()));
            // A numeric code is mapped the same way through a twelve-entry table, and an index
            // outside 0 to 11 gives GetText62.
            if (int.TryParse(code, out var num3))
            {
                string[] array3 = new string[12]
                {
                    StringCache.GetString907(), StringCache.GetText181(), StringCache.GetText187(), StringCache.GetString908(), StringCache.GetString909(), StringCache.GetText189(), StringCache.GetText183(), StringCache.GetString910(), StringCache.GetString911(), StringCache.GetString912(),
                    StringCache.GetText126(), StringCache.GetText122()
                };
                code = ((num3 >= 0 && num3 < array3.Length) ? array3[num3] : StringCache.GetText62());
            }

            code = code.Replace(StringCache.GetString913(), StringCache.GetText62());
            string session = ToUpperText(TryGetProperty(context.Manager, StringCache.GetString914()));
            // When the first session property gives GetText62, a second property is read in its
            // place.
            if (session == StringCache.GetText62())
            {
                session = ToUpperText(TryGetProperty(context.Manager, StringCache.GetString915()));
            }

            // Each session test is an exact match or a substring match, and each feeds one rule
            // further down.
            bool has = session == StringCache.GetText158() || session.Contains(StringCache.GetString916());
            bool has2 = session == StringCache.GetText161() || session.Contains(StringCache.GetString917());
            // Flag_Name is lower-cased and split on spaces, commas, underscores and hyphens so
            // single words can be matched. A null name is treated as GetText62.
            context.Targets = (statusDataBase.Flag_Name ?? StringCache.GetText62()).ToLowerInvariant().Split(new char[4] { ' ', ',', '_', '-' }, StringSplitOptions.RemoveEmptyEntries);
            Func<string, bool> nameText = context.ContainsTarget;
            // First rule, so this result overrides every other flag signal in the same frame.
            if (isPositive(statusDataBase.Flag_Checkered) || bitList(1u, StringCache.GetString891()) || isTarget(StringCache.GetString902()) || code == StringCache.GetText122())
            {
                return StringCache.GetString891();
            }

            if ((bitList(16u, StringCache.GetString890()) || blindConnection) || isTarget(StringCache.GetText189()) || code == StringCache.GetText189() || nameText(StringCache.GetString890()))
            {
                return StringCache.GetString890();
            }

            // Matched by bit 131072 or its name alone, and it returns a key that also has a
            // flagPalettes override.
            if (bitList(131072u, StringCache.GetString918()))
            {
                return StringCache.GetString919();
            }

            if (isPositive(statusDataBase.Flag_Black) || bitList(65536u, StringCache.GetString920()) || isTarget(StringCache.GetText126()) || code == StringCache.GetText126())
            {
                return StringCache.GetString920();
            }

            if (isTarget(StringCache.GetString903()))
            {
                return StringCache.GetString921();
            }

            if (isPositive(statusDataBase.Flag_Orange) || bitList(1048576u, StringCache.GetString922()) || isTarget(StringCache.GetString381()) || isTarget(StringCache.GetString923()) || code == StringCache.GetString912())
            {
                return StringCache.GetString924();
            }

            if (bitList(524288u, StringCache.GetString925()) || isTarget(StringCache.GetString926()) || code == StringCache.GetString911() || nameText(StringCache.GetString925()))
            {
                return StringCache.GetString927();
            }

            // Two separate bits, the first session test or two name words all lead to the same
            // key.
            if ((bitList(16384u, StringCache.GetString928()) || bitList(32768u, StringCache.GetString929())) || has || nameText(StringCache.GetString930()) || nameText(StringCache.GetString928()))
            {
                return StringCache.GetString508();
            }

            if (has2)
            {
                return StringCache.GetString931();
            }

            if (bitList(256u, StringCache.GetString932()) || code == StringCache.GetString910())
            {
                return StringCache.GetString933();
            }

            if (isPositive(statusDataBase.Flag_Yellow) || bitList(8u, StringCache.GetString934()) || isTarget(StringCache.GetText183()) || code == StringCache.GetText183())
            {
                return StringCache.GetString934();
            }

            if (bitList(64u, StringCache.GetString935()) || isTarget(StringCache.GetString936()) || nameText(StringCache.GetString935()))
            {
                return StringCache.GetString935();
            }

            if (isPositive(statusDataBase.Flag_Blue) || bitList(32u, StringCache.GetString937()) || isTarget(StringCache.GetText187()) || code == StringCache.GetText187())
            {
                return StringCache.GetString937();
            }

            // Bit 2 or its code gives GetString939, while the Flag_White rule below gives
            // GetString938. These are two keys with separate flagStyles profiles.
            if (bitList(2u, StringCache.GetString938()) || code == StringCache.GetString909())
            {
                return StringCache.GetString939();
            }

            if (isPositive(statusDataBase.Flag_White) || isTarget(StringCache.GetText191()) || code == StringCache.GetString908())
            {
                return StringCache.GetString938();
            }

            if (bitList(512u, StringCache.GetString940()))
            {
                return StringCache.GetString941();
            }

            // Lowest-priority rule, so this key appears only when no other signal is present.
            // UpdateFlagState also drops it after 6 seconds.
            if (isPositive(statusDataBase.Flag_Green) || bitList(4u, StringCache.GetString886()) || isTarget(StringCache.GetText181()) || code == StringCache.GetText181())
            {
                return StringCache.GetString886();
            }

            // No rule matched. UpdateFlagState treats this value as "no flag".
            return StringCache.GetText3();
        }

        /// <summary>
        /// Reads left and right states and a mode. It sets LapNumber to -1, 0 or 1 from those and
        /// copies the raw left and right states into two dashboard flags.
        /// </summary>
        private void UpdatePitSignals(PluginManager pluginManager, StatusDataBase newData)
        {
            bool? left = GetNullableBool(newData, StringCache.GetString473());
            bool? right = GetNullableBool(newData, StringCache.GetString474());
            bool leftOn;
            bool rightOn;
            // If either named property is present, both values come from the properties, and an
            // absent one counts as false. Only when both are absent does GetCarsAlongside supply
            // them.
            if (left.HasValue || right.HasValue)
            {
                leftOn = left.GetValueOrDefault();
                rightOn = right.GetValueOrDefault();
            }
            else
            {
                (bool, bool) states = GetCarsAlongside(newData);
                leftOn = states.Item1;
                rightOn = states.Item2;
            }

            // Reset every frame, so LapNumber is non-zero only while a matching state and mode
            // hold.
            dashboard.LapNumber = 0;
            string mode = ToUpperText(GetPropertyValue(newData, StringCache.GetString942())).Replace(StringCache.GetString888(), StringCache.GetText62()).Replace(StringCache.GetString943(), StringCache.GetText62());
            if (int.TryParse(mode, out int modeIndex))
            {
                // A numeric mode maps 6 to GetString944 and 5 to GetString945, and any other
                // number to GetText62.
                mode = modeIndex == 6 ? StringCache.GetString944() : (modeIndex == 5 ? StringCache.GetString945() : StringCache.GetText62());
            }

            if (leftOn && (mode.Contains(StringCache.GetString945()) || mode.Contains(StringCache.GetString946())))
            {
                dashboard.LapNumber = -1;
            }

            // Checked after the left test, so when both sides match, 1 overwrites -1.
            if (rightOn && (mode.Contains(StringCache.GetString944()) || mode.Contains(StringCache.GetString947())))
            {
                dashboard.LapNumber = 1;
            }

            dashboard.IsFlagShown = leftOn;
            dashboard.IsSpotterHidden = rightOn;
        }

        /// <summary>
        /// The upper-cased GetString948 property contains the marker. UpdateTyreDisplay uses this
        /// to turn on its extra readings and the holding of last values.
        /// </summary>
        private static bool HasSessionMarker(PluginManager pluginManager)
        {
            return ToUpperText(TryGetProperty(pluginManager, StringCache.GetString948())).Contains(StringCache.GetString949());
        }

        /// <summary>
        /// Limiter display. The current speed and the limit text are shown only while PitLimiterOn
        /// is above zero.
        /// </summary>
        private void UpdatePitLimiter(StatusDataBase newData)
        {
            dashboard.IsPitOpen = newData.PitLimiterOn > 0;
            string pitSpeedLimit = GetSpeedUnit(newData);
            dashboard.SessionTypeText = (dashboard.IsPitOpen ? Math.Round(newData.SpeedLocal).ToString(Culture) : StringCache.GetText62());
            double? limiterSpeed = newData.PitLimiterSpeed;
            // The limit text needs a positive limiter speed; it is rounded, so 59.6 shows as 60,
            // followed by the unit.
            dashboard.TrackNameText = (dashboard.IsPitOpen && limiterSpeed.HasValue && limiterSpeed.Value > 0.0) ? (StringCache.GetString950() + Math.Round(limiterSpeed.Value).ToString(Culture) + StringCache.GetString951() + pitSpeedLimit) : StringCache.GetText62();
            dashboard.SessionTimeText = pitSpeedLimit;
        }

        /// <summary>
        /// Watches seven values: TC level, ABS level, brake bias, engine map, best lap, race
        /// position and the GetString959 amount. It raises a timed notice when one changes, then
        /// moves on the notice queue and copies the active notice into the dashboard.
        /// </summary>
        private void UpdateTimingDisplay(PluginManager pluginManager, StatusDataBase newData, long now)
        {
            // The factory carries the status and per-value fields that its creator methods read
            // when building a notice.
            MessageFactory factory = new MessageFactory();
            factory.Status = newData;
            if (firstFrameTick < 0)
            {
                firstFrameTick = now;
            }

            // For the first 3 seconds after the first frame, values are recorded but raise no
            // notice. For example, a first frame at 10000 allows notices from 13001.
            bool ready = now - firstFrameTick > 3000;
            // A negative level becomes null. Null is stored as the baseline and never raises a
            // notice.
            UpdateTimingValue(StringCache.GetString952(), factory.Status.TCLevel >= 0 ? factory.Status.TCLevel.ToString(Culture) : null, ready, now, DelegateCache.Instance.CreateInfoItem);
            UpdateTimingValue(StringCache.GetString953(), factory.Status.ABSLevel >= 0 ? factory.Status.ABSLevel.ToString(Culture) : null, ready, now, DelegateCache.Instance.CreateWarningItem);
            UpdateTimingValue(StringCache.GetString954(), factory.Status.BrakeBias != 0.0 ? factory.Status.BrakeBias.ToString(StringCache.GetString492(), Culture) : null, ready, now, factory.CreateBrakeBiasItem);
            UpdateTimingValue(StringCache.GetString955(), factory.Status.EngineMap >= 0 ? factory.Status.EngineMap.ToString(Culture) : null, ready, now, DelegateCache.Instance.CreateAlertItem);
            factory.Value = factory.Status.BestLapTime.TotalSeconds;
            UpdateTimingValue(StringCache.GetString956(), factory.Value > 0.0 ? factory.Value.ToString(StringCache.GetString671(), Culture) : null, ready, now, factory.CreateFuelItem);
            bool isRace = (factory.Status.SessionTypeName ?? StringCache.GetText62()).ToUpperInvariant().Contains(StringCache.GetString957());
            // Copies the previously stored position text into the factory before UpdateTimingValue
            // overwrites it, so the creator can see the old value. A missing key sets it to null.
            lastSessionValues.TryGetValue(StringCache.GetString958(), out factory.PositionText);
            // Position is tracked only when the session name contains GetString957; in other
            // sessions it is null.
            UpdateTimingValue(StringCache.GetString958(), isRace && factory.Status.Position > 0 ? factory.Status.Position.ToString(Culture) : null, ready, now, factory.CreatePositionItem);
            factory.Amount = ToNumberOrZero(TryGetProperty(pluginManager, StringCache.GetString959()));
            // The amount is reduced to two states split at 2.0. For example, 1.4 gives
            // GetString962 and 3 gives GetString961. A notice fires only when the amount crosses
            // 2, not on every small change.
            UpdateTimingValue(StringCache.GetString960(), factory.Amount > 0.0 ? (factory.Amount < 2.0 ? StringCache.GetString962() : StringCache.GetString961()) : null, ready, now, factory.CreateLapItem);
            // When the active notice expires, a deferred notice is shown only if it was created
            // less than 3000 ms ago; otherwise it is dropped.
            if (activeNotice != null && now >= nextReportTicks)
            {
                activeNotice = null;
                if (pendingNotice != null && now - pendingNotice.Timestamp < 3000)
                {
                    ScheduleNotice(pendingNotice, now);
                }

                pendingNotice = null;
            }

            dashboard.IsSessionLive = activeNotice != null;
            if (activeNotice != null)
            {
                dashboard.WeatherText = activeNotice.Title;
                dashboard.TrackTempText = activeNotice.Message;
                dashboard.AirTempText = activeNotice.Detail ?? StringCache.GetText62();
                dashboard.HumidityText = activeNotice.Style;
            }
        }

        /// <summary>
        /// Records the value under its key on every call, then creates and schedules a notice only
        /// for a real change. A real change means the warm-up has passed, there is a previous
        /// entry, both values are non-null and different, and a licence feature is present.
        /// </summary>
        private void UpdateTimingValue(string key, string value, bool ready, long now, Func<string, Notification> createNotice)
        {
            bool hadPrevious = lastSessionValues.TryGetValue(key, out string previous);
            // Stored before any check, so warm-up frames and nulls still move the baseline. A
            // value returning after a null therefore raises no notice.
            lastSessionValues[key] = value;
            if (!ready || !hadPrevious || value == null || previous == null || value == previous)
            {
                return;
            }

            if (!LicenseValidator.HasFeature(Features.Pro) && !LicenseValidator.HasFeature(Features.Racelogic))
            {
                return;
            }

            Notification notice = createNotice(value);
            // A creator may return null to suppress the notice for that value.
            if (notice == null)
            {
                return;
            }

            notice.Timestamp = now;
            // A notice of equal or higher priority replaces the active one at once. A lower one
            // waits in pendingNotice, replacing any earlier waiting notice.
            if (activeNotice != null && now < nextReportTicks && activeNotice.Priority > notice.Priority)
            {
                pendingNotice = notice;
                return;
            }

            ScheduleNotice(notice, now);
        }

        /// <summary>
        /// Shows the notice and sets its expiry. For example, 2.0 seconds at now = 5000 expires at
        /// 7000.
        /// </summary>
        private void ScheduleNotice(Notification notice, long now)
        {
            activeNotice = notice;
            nextReportTicks = now + (long)(notice.DurationSeconds * 1000.0);
        }

        /// <summary>
        /// Builds the gear, shift-light, speed, driver-aid, DRS and position display. At the red
        /// line, the gear label and all 15 segments blink together in 120 ms phases.
        /// </summary>
        private void UpdateEngineDisplay(PluginManager pluginManager, StatusDataBase newData, long now)
        {
            int num = ReadGear(newData);
            // Negative gears show GetText238, gear 0 shows GetText237, and any other gear shows
            // its number.
            string arg = ((num < 0) ? StringCache.GetText238() : ((num == 0) ? StringCache.GetText237() : num.ToString(Culture)));
            bool flag = IsAtRedLine(newData);
            bool flag2 = now / 120 % 2 == 0;
            dashboard.PositionText = arg;
            dashboard.FlagLabel = (flag ? (flag2 ? StringCache.GetString967() : StringCache.GetString966()) : ((arg == StringCache.GetText237()) ? StringCache.GetString965() : ((arg == StringCache.GetText238()) ? StringCache.GetString964() : StringCache.GetString963())));
            dashboard.IsRaceOver = flag && flag2;
            double currentDisplayedRPMPercent = newData.CarSettings_CurrentDisplayedRPMPercent;
            // When no displayed percentage is given, it is worked out from RPM and red line. For
            // example, 7200 / 8000 × 100 = 90.
            if (currentDisplayedRPMPercent <= 0.0 && newData.CarSettings_RedLineRPM > 0.0)
            {
                currentDisplayedRPMPercent = newData.Rpms / newData.CarSettings_RedLineRPM * 100.0;
            }

            for (int i = 0; i < 15; i++)
            {
                // Segment thresholds rise evenly to 98 percent: i = 0 gives 6.53 and i = 14 gives
                // 98. At 90 percent, segments 0 to 12 light, because 13/15 × 98 = 84.9 and 14/15 ×
                // 98 = 91.5.
                double num2 = (double)(i + 1) / 15.0 * 100.0 * 0.98;
                dashboard.SectorTexts[i] = flag ? (flag2 ? StringCache.GetString969() : StringCache.GetString968()) : ((currentDisplayedRPMPercent >= num2) ? shiftLightColours[i] : StringCache.GetString968());
            }

            dashboard.LapText = Math.Round(newData.Rpms).ToString(Culture) + StringCache.GetString970();
            dashboard.PitText = Math.Round(newData.SpeedLocal).ToString(Culture);
            dashboard.PitLimitText = GetSpeedUnit(newData);
            dashboard.IsLeaderPresent = newData.TCActive > 0;
            dashboard.IsSpotterActive = newData.ABSActive > 0;
            // PositionNumber is 2 when DRS is enabled, 1 when DRS is only available, and 0
            // otherwise.
            dashboard.PositionNumber = (newData.DRSEnabled > 0) ? 2 : ((newData.DRSAvailable > 0) ? 1 : 0);
            dashboard.PitBoxText = ((newData.Position > 0) ? (StringCache.GetString971() + newData.Position.ToString(Culture)) : StringCache.GetString482());
        }

        /// <summary>
        /// Fills the delta display, its trend, the lap and sector times with their colours,
        /// position, lap count and time left.
        /// </summary>
        private void UpdateLapDisplay(PluginManager pluginManager, StatusDataBase newData, long now)
        {
            double totalSeconds = newData.BestLapTime.TotalSeconds;
            // The delta property is read only once a best lap exists, and it must be numeric to
            // count.
            object value = ((totalSeconds > 0.0) ? TryGetProperty(pluginManager, StringCache.GetString972()) : null);
            bool hasDelta = value != null && IsNumeric(value);
            double delta = (hasDelta ? ToNumberOrZero(value) : 0.0);
            dashboard.IsCarOnTrack = hasDelta;
            dashboard.TyreText = (hasDelta ? FormatSigned(delta, 3) : StringCache.GetString973());
            dashboard.BrakeText = (!hasDelta ? StringCache.GetString976() : ((delta <= 0.0) ? StringCache.GetString975() : StringCache.GetString974()));
            // Delta is clamped to between -1 and 1. A negative value moves Scale left from 240 and
            // both signs set the length: -0.5 gives Scale 140 and length 100, while +0.5 gives
            // Scale 240 and length 100.
            double num = Math.Max(-1.0, Math.Min(1.0, delta));
            dashboard.Scale = (hasDelta ? ((num < 0.0) ? (240.0 + num * 200.0) : 240.0) : 240.0);
            dashboard.FuelAmount = (hasDelta ? (Math.Abs(num) * 200.0) : 0.0);
            if (hasDelta)
            {
                deltaSamples.Enqueue(new KeyValuePair<long, double>(now, delta));
                // Old samples are dropped once they are over 1500 ms old, but at least two are
                // always kept, so a trend still exists after a pause in frames.
                while (deltaSamples.Count > 2 && now - deltaSamples.Peek().Key > 1500)
                {
                    deltaSamples.Dequeue();
                }

                // Trend is the current delta minus the oldest kept sample, with a dead band of
                // ±0.015. For example, 0.320 - 0.350 = -0.030 selects GetString978.
                double num2 = delta - deltaSamples.Peek().Value;
                dashboard.EngineText = ((num2 < -0.015) ? StringCache.GetString978() : ((num2 > 0.015) ? StringCache.GetString977() : StringCache.GetText62()));
                dashboard.DamageText = ((num2 < 0.0) ? StringCache.GetString975() : StringCache.GetString974());
            }
            else
            {
                // Without a delta, the history is cleared so the trend restarts when a delta
                // returns.
                deltaSamples.Clear();
                dashboard.EngineText = StringCache.GetText62();
            }

            dashboard.TrackText = FormatLapTime(newData.CurrentLapTime.TotalSeconds);
            dashboard.RaceText = FormatLapTime(newData.LastLapTime.TotalSeconds);
            dashboard.FuelText = FormatLapTime(totalSeconds);
            // The three arrays hold last-lap sector times, the sectors of the best lap, and the
            // best single sectors.
            TimeSpan?[] array = new TimeSpan?[3] { newData.Sector1LastLapTime, newData.Sector2LastLapTime, newData.Sector3LastLapTime };
            TimeSpan?[] array2 = new TimeSpan?[3] { newData.Sector1BestLapTime, newData.Sector2BestLapTime, newData.Sector3BestLapTime };
            TimeSpan?[] array3 = new TimeSpan?[3] { newData.Sector1BestTime, newData.Sector2BestTime, newData.Sector3BestTime };
            for (int i = 0; i < 3; i++)
            {
                double num3 = (array[i].HasValue ? array[i].Value.TotalSeconds : 0.0);
                double num4 = (array2[i].HasValue ? array2[i].Value.TotalSeconds : 0.0);
                double num5 = (array3[i].HasValue ? array3[i].Value.TotalSeconds : 0.0);
                dashboard.LineTexts[i] = ((num3 > 0.0) ? num3.ToString(StringCache.GetString671(), Culture) : StringCache.GetString973());
                dashboard.ColumnTexts[i] = ((num3 > 0.0 && num4 > 0.0) ? FormatSigned(num3 - num4, 3) : StringCache.GetText62());
                // Sector colour steps are: no time gives GetString982, within 0.0005 s of the best
                // sector gives GetString981, within 0.0005 s of the best-lap sector gives
                // GetString980, and anything else gives GetString979.
                dashboard.DefaultSectorTexts[i] = ((!(num3 > 0.0)) ? StringCache.GetString982() : ((num5 > 0.0 && num3 <= num5 + 0.0005) ? StringCache.GetString981() : ((num4 > 0.0 && num3 <= num4 + 0.0005) ? StringCache.GetString980() : StringCache.GetString979())));
                // CurrentSectorIndex counts from 1, so array index i is active when it equals i +
                // 1.
                dashboard.ActiveFlags[i] = newData.CurrentSectorIndex == i + 1;
            }

            int opponentsCount = newData.OpponentsCount;
            dashboard.OilText = ((newData.Position > 0) ? (StringCache.GetString971() + newData.Position + ((opponentsCount > 0) ? (StringCache.GetString983() + opponentsCount) : StringCache.GetText62())) : StringCache.GetString482());
            int totalLaps = newData.TotalLaps;
            // A total lap count is used only between 1 and 999 and not below the current lap.
            // Otherwise only the current lap is shown.
            bool flag = totalLaps > 0 && totalLaps < 1000 && totalLaps >= newData.CurrentLap;
            dashboard.WaterText = ((newData.CurrentLap > 0) ? (newData.CurrentLap + (flag ? (StringCache.GetString983() + totalLaps) : StringCache.GetText62())) : StringCache.GetString482());
            double totalSeconds2 = newData.SessionTimeLeft.TotalSeconds;
            if (totalSeconds2 > 0.0)
            {
                // For example, 3725.4 s gives hours 1, minutes (int)62.09 % 60 = 2 and seconds
                // (int)(3725.4 % 60) = 5. Hours are left out when zero.
                int hours = (int)(totalSeconds2 / 3600.0);
                int minutes = (int)(totalSeconds2 / 60.0) % 60;
                int seconds = (int)(totalSeconds2 % 60.0);
                dashboard.BoostText = ((hours > 0) ? (hours + StringCache.GetString984() + minutes.ToString(StringCache.GetString850(), Culture)) : minutes.ToString(Culture)) + StringCache.GetString984() + seconds.ToString(StringCache.GetString850(), Culture);
                return;
            }

            dashboard.BoostText = StringCache.GetString668();
        }

        /// <summary>
        /// Fills nine opponent rows around the player. Opponents that are valid and have a position
        /// are sorted by position, and each row looks up the opponent at a consecutive position
        /// starting from the computed first one.
        /// </summary>
        private void UpdateOpponents(StatusDataBase newData)
        {
            List<Opponent> opponents = newData.Opponents;
            bool isRace = (newData.SessionTypeName ?? StringCache.GetText62()).ToUpperInvariant().Contains(StringCache.GetString957());
            dashboard.Label1 = (newData.SessionTypeName ?? StringCache.GetText62()).ToUpperInvariant();
            dashboard.Label2 = FormatLapTime(newData.BestLapTime.TotalSeconds);
            List<Opponent> opponentsInGapOrder = ((opponents == null) ? new List<Opponent>() : opponents.Where(new Func<Opponent, bool>(DelegateCache.Instance.IsOpponentValid)).OrderBy(new Func<Opponent, int>(DelegateCache.Instance.GetOpponentPosition)).ToList());
            int opponentCount = opponentsInGapOrder.Count;
            int playerPosition = newData.Position;
            // First position shown is the player's position minus 4, capped so the window ends at
            // the last opponent, and at least 1. Player 10 of 20 shows rows 6 to 14, player 3
            // shows rows 1 to 9, and player 19 of 20 shows rows 12 to 20.
            int num = Math.Max(1, Math.Min(playerPosition - 4, opponentCount - 8));
            for (int i = 0; i < 9; i++)
            {
                OpponentPositionFilter matcher = new OpponentPositionFilter();
                matcher.Position = num + i;
                // Match by exact position. A position with no opponent leaves the row inactive,
                // and its old texts are not cleared.
                Opponent opponent = opponentsInGapOrder.FirstOrDefault(matcher.IsAtPosition);
                OpponentRow row = dashboard.Slots[i];
                row.IsActive = opponent != null;
                if (opponent != null)
                {
                    row.Text1 = matcher.Position.ToString(Culture);
                    row.Text2 = (string.IsNullOrEmpty(opponent.CarNumber) ? StringCache.GetText62() : StringCache.GetString985() + opponent.CarNumber);
                    row.Text3 = (opponent.ShortName ?? opponent.Name ?? StringCache.GetText62()).ToUpperInvariant();
                    row.IsHighlighted = opponent.IsPlayer || matcher.Position == playerPosition;
                    // The highlighted row gets its own style; other rows alternate styles by row
                    // index.
                    row.Style = (row.IsHighlighted ? StringCache.GetString987() : ((i % 2 == 0) ? StringCache.GetString986() : StringCache.GetString982()));
                    row.IsMarked = opponent.IsCarInPitLane || opponent.IsCarInPit;
                    row.AltStyle = NormalizeHexColor(opponent.CarClassColor, StringCache.GetString988());
                    if (isRace)
                    {
                        int lapsDown = opponent.LapsToLeader.GetValueOrDefault();
                        // In races, position 1 shows GetString990. A car one or more laps down
                        // shows its lap count, and any other car shows its absolute gap to the
                        // leader.
                        row.Text4 = (matcher.Position == 1) ? StringCache.GetString990() : ((lapsDown >= 1) ? (StringCache.GetText280() + lapsDown + StringCache.GetString989()) : (StringCache.GetText280() + Math.Abs(opponent.GaptoLeader.GetValueOrDefault()).ToString(StringCache.GetString671(), Culture)));
                    }
                    else
                    {
                        row.Text4 = FormatLapTime(opponent.BestLapTime.TotalSeconds);
                    }
                }
            }
        }

        /// <summary>
        /// Fills temperature and pressure texts and colours for four corners. While the session
        /// marker is present, it also uses extra per-corner readings and holds the last positive
        /// values when readings drop out.
        /// </summary>
        private void UpdateTyreDisplay(PluginManager pm, StatusDataBase d)
        {
            TemperatureConverter converter = new TemperatureConverter();
            double[] array = new double[4] { d.TyreTemperatureFrontLeft, d.TyreTemperatureFrontRight, d.TyreTemperatureRearLeft, d.TyreTemperatureRearRight };
            double[] array2 = new double[4] { d.TyrePressureFrontLeft, d.TyrePressureFrontRight, d.TyrePressureRearLeft, d.TyrePressureRearRight };
            string unit = (d.TyrePressureUnit ?? StringCache.GetText62()).ToUpperInvariant();
            bool flag = HasSessionMarker(pm);
            string[] telemetryPrefix = new string[4] { StringCache.GetString991(), StringCache.GetString992(), StringCache.GetString993(), StringCache.GetString994() };
            converter.TemperatureUnit = (d.TemperatureUnit ?? StringCache.GetText62()).ToUpperInvariant();
            // Temperatures are converted to Celsius for the 65 and 100 thresholds and converted
            // back for display.
            Func<double, double> toCelsius = converter.ConvertToCelsius;
            Func<double, double> fromCelsius = converter.ConvertFromCelsius;
            for (int i = 0; i < 4; i++)
            {
                double temperature = toCelsius(array[i]);
                double num2 = array2[i];
                if (flag)
                {
                    // Averages the positive values of three per-corner properties and falls back
                    // to a second set of three. A positive average replaces the base temperature.
                    double livePercent = AverageOfPositive(d, telemetryPrefix[i] + StringCache.GetString995(), telemetryPrefix[i] + StringCache.GetString996(), telemetryPrefix[i] + StringCache.GetString997());
                    if (!(livePercent > 0.0))
                    {
                        livePercent = AverageOfPositive(d, telemetryPrefix[i] + StringCache.GetString998(), telemetryPrefix[i] + StringCache.GetString999(), telemetryPrefix[i] + StringCache.GetString1000());
                    }

                    if (livePercent > 0.0)
                    {
                        temperature = livePercent;
                    }

                    // A missing pressure falls back to a per-corner property, scaled by unit.
                    // Under GetString1002, 200 becomes 29.0; under GetString1003, 250 becomes 2.5;
                    // any other unit is used as is.
                    if (!(num2 > 0.0))
                    {
                        double pressure = GetNullableDouble(d, telemetryPrefix[i] + StringCache.GetString1001()).GetValueOrDefault();
                        if (pressure > 0.0)
                        {
                            num2 = ((unit == StringCache.GetString1002()) ? (pressure * 0.145038) : ((unit == StringCache.GetString1003()) ? (pressure / 100.0) : pressure));
                        }
                    }
                }

                // A reading below 0.5 counts as no reading.
                if (temperature < 0.5)
                {
                    temperature = 0.0;
                }

                bool presenceFallback = false;
                if (flag)
                {
                    // A missing temperature shows the last positive one, flagged by
                    // presenceFallback so it gets its own colour text. A missing pressure is held
                    // the same way but without a flag.
                    if (temperature > 0.0)
                    {
                        lastTyreTemps[i] = temperature;
                    }
                    else if (lastTyreTemps[i] > 0.0)
                    {
                        temperature = lastTyreTemps[i];
                        presenceFallback = true;
                    }

                    if (num2 > 0.0)
                    {
                        lastTyrePressures[i] = num2;
                    }
                    else if (lastTyrePressures[i] > 0.0)
                    {
                        num2 = lastTyrePressures[i];
                    }
                }
                else
                {
                    // Without the marker, held values are cleared so they cannot reappear once the
                    // marker returns.
                    lastTyreTemps[i] = 0.0;
                    lastTyrePressures[i] = 0.0;
                }

                dashboard.RowLabels[i] = ((temperature > 0.0) ? (Math.Round(fromCelsius(temperature)).ToString(Culture) + StringCache.GetString1004()) : StringCache.GetString482());
                // Temperature colour bands: below 65 gives GetString1007, above 100 gives
                // GetString1006, and 65 to 100 gives GetString1005. For example, 80 gives
                // GetString1005.
                dashboard.RowValues[i] = ((temperature <= 0.0) ? (flag ? StringCache.GetString1010() : StringCache.GetString1009()) : (presenceFallback ? StringCache.GetString1008() : ((temperature < 65.0) ? StringCache.GetString1007() : ((temperature > 100.0) ? StringCache.GetString1006() : StringCache.GetString1005()))));
                dashboard.RowDefaults[i] = ((temperature <= 0.0) ? StringCache.GetString1013() : ((temperature < 65.0) ? StringCache.GetString1012() : ((temperature > 100.0) ? StringCache.GetString1011() : StringCache.GetString980())));
                dashboard.RowUnits[i] = ((num2 > 0.0) ? (num2.ToString((unit == StringCache.GetString1003()) ? StringCache.GetString1015() : StringCache.GetString492(), Culture) + StringCache.GetString951() + unit) : (StringCache.GetString1014() + unit));
            }
        }

        /// <summary>
        /// Works out the fuel needed to finish and the shortfall, fills the fuel and time texts,
        /// and colours the last, best and optimal laps and the last-minus-best gap.
        /// </summary>
        private void UpdateStatusData(PluginManager pluginManager, StatusDataBase newData)
        {
            VolumeConverter converter = new VolumeConverter();
            string unit = (newData.FuelUnit ?? StringCache.GetText62()).ToUpperInvariant();
            converter.UseUsGallons = unit.StartsWith(StringCache.GetString1732());
            double fuel = newData.Fuel;
            double perLap = converter.ConvertToGallons(ToNumberOrZero(TryGetProperty(pluginManager, StringCache.GetString1016())));
            double lapsLeft = ToNumberOrZero(TryGetProperty(pluginManager, StringCache.GetString959()));
            double last = newData.LastLapTime.TotalSeconds;
            double best = newData.BestLapTime.TotalSeconds;
            // Lap time prefers the last lap and falls back to the best lap when there is no last
            // lap.
            double lapTime = (last > 0.0) ? last : best;
            int totalLaps = newData.TotalLaps;
            double timeLeft = newData.SessionTimeLeft.TotalSeconds;
            // Lap races count the current lap, so 20 laps at lap 15 leaves 6. Timed sessions round
            // up, so 600 s / 92 s = 6.52 gives 7. With neither, the result is NaN.
            double lapsToGo = (totalLaps > 0 && totalLaps < 1000 && totalLaps >= newData.CurrentLap) ? (totalLaps - newData.CurrentLap + 1) : ((timeLeft > 0.0 && lapTime > 0.0) ? Math.Ceiling(timeLeft / lapTime) : double.NaN);
            // For example, 7 laps × 2.4 per lap = 16.8. It is NaN when there is no positive
            // per-lap figure, and NaN carries on through Threshold.
            double toFinish = (perLap > 0.0) ? (lapsToGo * perLap) : double.NaN;
            dashboardOutput.IsVisible = true;
            dashboardOutput.IsActive = !double.IsNaN(toFinish);
            // A positive Threshold is the shortfall. For example, 16.8 - 12 = 4.8; a negative
            // value means there is enough fuel.
            dashboardOutput.Threshold = toFinish - fuel;
            dashboardOutput.TitleText = double.IsNaN(lapsToGo) ? StringCache.GetString482() : lapsToGo.ToString(StringCache.GetString494(), Culture);
            dashboardOutput.DescriptionText = FormatValue((fuel > 0.0) ? fuel : (double?)null);
            dashboardOutput.NoteText = FormatValue(dashboardOutput.IsActive ? toFinish : (double?)null);
            dashboardOutput.HintText = FormatShortTime(TimeSpan.FromSeconds(lapsLeft * lapTime));
            dashboardOutput.WarningBody = FormatValue((lapsLeft > 0.0) ? lapsLeft : (double?)null);
            dashboardOutput.ErrorText = FormatValue((perLap > 0.0) ? perLap : (double?)null);
            // The extra warning appears only when short by more than 0.05 with fewer than 2 laps
            // of fuel left.
            dashboardOutput.ExtraText = (dashboardOutput.Threshold > 0.05 && lapsLeft > 0.0 && lapsLeft < 2.0) ? StringCache.GetString962() : StringCache.GetText62();
            dashboardOutput.InfoText = FormatShortTime(newData.SessionTimeLeft);
            dashboardOutput.StatusText = FormatLongTime(newData.CurrentLapTime);
            // Caption is GetString963 when there is no estimate, GetString1017 when short by more
            // than 0.05, and GetString975 otherwise.
            dashboardOutput.CaptionText = double.IsNaN(dashboardOutput.Threshold) ? StringCache.GetString963() : ((dashboardOutput.Threshold > 0.05) ? StringCache.GetString1017() : StringCache.GetString975());
            dashboardOutput.LabelText = FormatValue(dashboardOutput.IsActive ? Math.Max(0.0, dashboardOutput.Threshold) : (double?)null);
            dashboardOutput.UnitText = unit;
            double s1 = newData.Sector1BestTime.GetValueOrDefault().TotalSeconds;
            double s2 = newData.Sector2BestTime.GetValueOrDefault().TotalSeconds;
            double s3 = newData.Sector3BestTime.GetValueOrDefault().TotalSeconds;
            // The optimal lap is the sum of the three best sectors, or 0 unless all three are
            // positive.
            double optimal = (s1 > 0.0 && s2 > 0.0 && s3 > 0.0) ? (s1 + s2 + s3) : 0.0;
            double[] laps = new double[3] { last, best, optimal };
            for (int i = 0; i < 3; i++)
            {
                dashboardOutput.Lines[i] = FormatLongTime(TimeSpan.FromSeconds(laps[i]));
                // A zero optimal lap matches only near-zero times, so the best-lap test then
                // decides between GetString980 and GetString979.
                dashboardOutput.Colors[i] = (laps[i] <= 0.0) ? StringCache.GetString1013() : ((laps[i] <= optimal + 0.0005) ? StringCache.GetString981() : ((laps[i] <= best + 0.0005) ? StringCache.GetString980() : StringCache.GetString979()));
            }

            bool hasGap = last > 0.0 && best > 0.0;
            dashboardOutput.Lines[3] = FormatSignedValue(hasGap ? (last - best) : (double?)null);
            dashboardOutput.Colors[3] = !hasGap ? StringCache.GetString1013() : ((last <= best + 0.0005) ? StringCache.GetString975() : StringCache.GetString974());
        }

        /// <summary>
        /// Averages only the values that are present and positive. For example, 80, 0 and 90 give
        /// 85. With no positive value it returns 0, which callers treat as missing.
        /// </summary>
        private static double AverageOfPositive(StatusDataBase d, params string[] vars)
        {
            double num = 0.0;
            int num2 = 0;
            string[] array = vars;
            foreach (string text in array)
            {
                double? num3 = GetNullableDouble(d, text);
                if (num3.HasValue && num3.Value > 0.0)
                {
                    num += num3.Value;
                    num2++;
                }
            }

            if (num2 <= 0)
            {
                return 0.0;
            }

            return num / (double)num2;
        }

        private sealed partial class DelegateCache
        {
            internal bool IsPositive(int value) => value > 0;

            internal bool IsOpponentValid(Opponent opponent) => opponent != null && opponent.Position > 0;

            internal int GetOpponentPosition(Opponent opponent) => opponent.Position;

            /// <summary>
            /// Each of the three creators builds a priority-1 notice shown for 2 seconds with the
            /// value as its message, differing only in title.
            /// </summary>
            internal Notification CreateInfoItem(string value) => new Notification { Priority = 1, Title = StringCache.GetString1755(), Message = value, Style = StringCache.GetString963(), DurationSeconds = 2.0 };

            internal Notification CreateWarningItem(string value) => new Notification { Priority = 1, Title = StringCache.GetString783(), Message = value, Style = StringCache.GetString963(), DurationSeconds = 2.0 };

            internal Notification CreateAlertItem(string value) => new Notification { Priority = 1, Title = StringCache.GetString955(), Message = value, Style = StringCache.GetString963(), DurationSeconds = 2.0 };

            /// <summary>
            /// True when the first coordinate is within ±27.
            /// </summary>
            internal bool IsWithinLimit(double[] target) => Math.Abs(target[0]) <= 27.0;

            /// <summary>
            /// True when the third entry is NaN and the first coordinate is within ±5.5.
            /// </summary>
            internal bool IsMissingAndNear(double[] target) => double.IsNaN(target[2]) && Math.Abs(target[0]) < 5.5;

            internal bool IsSecondNegative(double[] vehicle) => vehicle[1] < 0.0;

            internal bool IsSecondPositive(double[] vehicle) => vehicle[1] > 0.0;

            internal bool IsFirstBeyondLimit(double[] target) => target[0] > 0.0;

            internal bool IsFirstBelowLimit(double[] target) => target[0] < 0.0;

            internal double NegateFirst(double[] target) => -target[0];

            /// <summary>
            /// Maps a negative distance to double.MaxValue, so in an ascending order it ranks after
            /// every non-negative distance.
            /// </summary>
            internal double ClampNegative(double distance) => distance < 0.0 ? double.MaxValue : distance;
        }
    }
}
