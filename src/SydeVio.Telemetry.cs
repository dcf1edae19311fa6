/*
 * Turns one frame of sim telemetry into display fields on the shared dashboard object: vehicle
 * status text, a six-slot proximity radar, and pedal and steering gauges with short input
 * histories. It also publishes a large set of plugin properties with fallback values. UpdateRadar
 * keeps state between calls (radarSideMemory, radarLateralPositions, lastRadarTicks,
 * lastLoggedState), so side assignments and smoothing only behave as designed when it is called
 * repeatedly. The pedal histories advance on a timestamp passed in by the caller. Property reads
 * go through TryGetProperty, which turns a failing lookup into null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using GameReaderCommon;
using Resources;
using SimHub.Plugins;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2
    {
        #region Telemetry

        /// <summary>
        /// Fills the status text fields from the game data and two plugin-manager properties.
        /// Numeric fields fall back to a shared placeholder string when a value is missing or out
        /// of range.
        /// </summary>
        private void UpdateVehicleStatus(PluginManager d, StatusDataBase k)
        {
            // Both values come through TryGetProperty, so a missing or failing property gives null
            // rather than an exception before it is converted to a number.
            double t0 = ToNumberOrZero(TryGetProperty(d, StringCache.GetString959()));
            double tN = ToNumberOrZero(TryGetProperty(d, StringCache.GetString1016()));
            // Fuel is shown only when it is positive. Zero or negative fuel shows the placeholder.
            dashboard.LeaderText = k.Fuel > 0 ? k.Fuel.ToString(StringCache.GetString492(), Culture) : StringCache.GetString482();
            dashboard.SecondLeaderText = string.IsNullOrEmpty(k.FuelUnit) ? StringCache.GetString960() : k.FuelUnit.ToUpperInvariant();
            dashboard.GapText = t0 > 0 ? t0.ToString(StringCache.GetString492(), Culture) : StringCache.GetString482();
            // Picks one of three strings by band of t0: at or below 0, below 2, below 4, and 4 or
            // more. The first and last bands share a string. For example, t0 = 3 fails `< 2` and
            // passes `< 4`, so it gets the third string.
            dashboard.IntervalText = t0 <= 0 ? StringCache.GetString963() : (t0 < 2 ? StringCache.GetString974() : (t0 < 4 ? StringCache.GetString1017() : StringCache.GetString963()));
            dashboard.DeltaText = tN > 0 ? tN.ToString(StringCache.GetString1015(), Culture) : StringCache.GetString482();
            // TC, ABS and engine map use `>= 0`, so a level of 0 is still printed. Brake bias
            // instead treats exactly 0 as missing.
            dashboard.RivalName = k.TCLevel >= 0 ? k.TCLevel.ToString(Culture) : StringCache.GetString482();
            dashboard.RivalGapText = k.ABSLevel >= 0 ? k.ABSLevel.ToString(Culture) : StringCache.GetString482();
            dashboard.RivalPositionText = k.BrakeBias != 0 ? k.BrakeBias.ToString(StringCache.GetString492(), Culture) : StringCache.GetString482();
            dashboard.RivalClassText = k.EngineMap >= 0 ? k.EngineMap.ToString(Culture) : StringCache.GetString482();
            // Math.Round uses round-half-to-even by default, so an air temperature of 22.5 shows
            // as 22 and 23.5 shows as 24.
            dashboard.NotesText = Math.Round(k.AirTemperature).ToString(Culture) + StringCache.GetString1004();
            dashboard.MessageText = Math.Round(k.RoadTemperature).ToString(Culture) + StringCache.GetString1004();
        }
        #endregion

        #region SpotterLogic

        /// <summary>
        /// Requires at least three components with any of the first three non-zero. Null, a
        /// two-element array or (0, 0, 0) all return false.
        /// </summary>
        private static bool IsNonZeroVector(double[] v)
        {
            return v != null && v.Length >= 3 && (v[0] != 0 || v[1] != 0 || v[2] != 0);
        }

        /// <summary>
        /// Builds radar targets as rows of [longitudinal metres, unused, lateral metres or NaN,
        /// id]. It takes them from per-car progress arrays when those exist, and otherwise from the
        /// opponent list. It then assigns sides, smooths lateral positions across frames, and
        /// writes up to six GraphMarker slots. The two dictionaries are keyed by the id in slot 3,
        /// so ids must stay stable between calls for memory and smoothing to carry over.
        /// </summary>
        private void UpdateRadar(PluginManager d, StatusDataBase k)
        {
            List<double[]> q = new List<double[]>();
            bool o = HasSessionMarker(d);
            // A length between 0 and 100 is treated as kilometres. For example, 5.8 becomes 5800
            // m, while 5800 is left as is.
            double l = k.TrackLength > 0 ? k.TrackLength : k.ReportedTrackLength;
            if (l > 0 && l < 100) l *= 1000.0;
            string s = StringCache.GetString1018();
            bool r = false;

            // The progress array and the player index are each looked up first on the game data
            // object, then on the plugin manager. The second lookup only runs when the first
            // yields null.
            Array v = (GetPropertyValue(k, StringCache.GetString1019()) ?? TryGetProperty(d, StringCache.GetString1020())) as Array;
            object t = GetPropertyValue(k, StringCache.GetString1021()) ?? TryGetProperty(d, StringCache.GetString1022()) ?? TryGetProperty(d, StringCache.GetString1023());
            int p = -1;
            if (t != null && IsNumeric(t)) p = (int)ToNumberOrZero(t);

            // The array path needs a valid player index inside the array and a known track length.
            // Otherwise control falls through to the opponent list.
            if (v != null && v.Length > 0 && p >= 0 && p < v.Length && l > 0)
            {
                Array pit = GetPropertyValue(k, StringCache.GetString1024()) as Array;
                Array on = GetPropertyValue(k, StringCache.GetString1025()) as Array;
                double x = Convert.ToDouble(v.GetValue(p), Culture);
                // The player's own flag from the `on` array is used below. Cars whose flag differs
                // from it are skipped, so only cars sharing the player's state appear.
                bool playerReverse = on != null && on.Length > p && IsTruthy(on.GetValue(p));
                for (int i = 0; i < v.Length; i++)
                {
                    if (i == p) continue;
                    double progress = Convert.ToDouble(v.GetValue(i), Culture);
                    // A negative progress value marks a car with no usable position, and it is
                    // dropped.
                    if (progress < 0) continue;
                    if (pit != null && pit.Length > i)
                    {
                        int statusValue = Convert.ToInt32(pit.GetValue(i), Culture);
                        // Pit-status values of -1 and 1 exclude the car. Any other value, or a
                        // missing entry, keeps it.
                        if (statusValue == -1 || statusValue == 1) continue;
                    }
                    if (on != null && on.Length > i && IsTruthy(on.GetValue(i)) != playerReverse) continue;
                    // Wraps the progress difference into [-0.5, 0.5] so the shorter way round the
                    // lap is used. Example: player 0.98, car 0.02 gives -0.96, plus 1.0 is 0.04,
                    // times 5800 m is 232 m ahead.
                    double num = progress - x;
                    if (num > 0.5) num -= 1.0;
                    if (num < -0.5) num += 1.0;
                    // This path has no lateral data, and the array index itself serves as the id.
                    q.Add(new double[] { num * l, double.NaN, double.NaN, i });
                }
                s = StringCache.GetString949();
            }
            else if (k.Opponents != null && k.Opponents.Count > 0)
            {
                double[] u = k.Opponents.FirstOrDefault(m => m.IsPlayer)?.Coordinates;
                // r selects positional mode. It requires no session marker and non-zero player
                // coordinates, and it decides whether opponents are placed by relative coordinates
                // or by track gap.
                r = !o && IsNonZeroVector(u);
                foreach (Opponent v2 in k.Opponents)
                {
                    if (v2 == null || v2.IsPlayer || v2.IsCarInPitLane || v2.IsCarInPit) continue;
                    // The name hash remainder lies between -99999 and 99999, so ids fall between 1
                    // and 199999. The same name and car number give the same id within a run,
                    // which keeps the per-id memory attached to the same car.
                    double id = 100000 + (((v2.Name ?? "") + StringCache.GetString1026() + v2.CarNumber).GetHashCode() % 100000);
                    double? progressDelta = v2.TrackPositionPercentToPlayer;
                    double? gap = null;
                    if (progressDelta.HasValue && l > 0)
                    {
                        double val = progressDelta.Value;
                        // A magnitude above 1 is read as a percentage. For example, 2.5 becomes
                        // 0.025, which on a 5800 m track is a 145 m gap.
                        if (Math.Abs(val) > 1.0) val /= 100.0;
                        gap = val * l;
                    }

                    PointF? relative = v2.RelativeCoordinatesToPlayer;
                    // In positional mode an opponent without relative coordinates or with zero
                    // coordinates is not added at all, because the gap-only branch runs only when
                    // r is false.
                    if (r && relative.HasValue && IsNonZeroVector(v2.Coordinates))
                    {
                        // The relative Y axis is negated so that positive forward means ahead. The
                        // filter then keeps cars within 10 m sideways and within 6 m on coordinate
                        // index 1. When a gap exists, the track gap must agree with the forward
                        // distance to within 60 m.
                        double forward = -relative.Value.Y;
                        double lateral = relative.Value.X;
                        // Ignore opponents outside the immediate side-by-side zone.
                        if (Math.Abs(lateral) <= 10.0 && Math.Abs(v2.Coordinates[1] - u[1]) <= 6.0 && (!gap.HasValue || Math.Abs(gap.Value - forward) <= 60.0))
                        {
                            q.Add(new double[] { forward, double.NaN, lateral, id }); s = StringCache.GetString1027();
                        }
                    }
                    else if (!r && gap.HasValue)
                    {
                        // Outside positional mode each valid gap becomes a target with no lateral
                        // value, leaving its side to the assignment logic below.
                        q.Add(new double[] { gap.Value, double.NaN, double.NaN, id }); s = StringCache.GetString1027();
                    }
                }
            }

            // Logs only when the status string changes, so a steady state does not write one line
            // per frame.
            if (s != lastLoggedState)
            {
                lastLoggedState = s;
                log.Info(StringCache.GetString1028() + s + StringCache.GetString1029() + o + StringCache.GetString1030() + p + StringCache.GetString1031() + (v == null ? StringCache.GetText3() : v.Length.ToString(Culture)) + StringCache.GetString1032() + Math.Round(l) + StringCache.GetString1033());
            }
            // Candidates are filtered by a shared predicate and sorted nearest first by absolute
            // distance. Later steps rely on this order, both for the six-slot cut-off and for
            // which cars get side slots first.
            List<double[]> targets = q.Where(DelegateCache.Instance.IsWithinLimit).OrderBy(m => Math.Abs(m[0])).ToList();
            // Side quotas are 0, 1 or 2 cars for each side, chosen from dashboard flags and the
            // lap number. Assigning a side to a car uses up one unit of that side's quota.
            int desiredLeftLimit = dashboard.IsFlagShown ? (dashboard.LapNumber == -1 ? 2 : 1) : 0;
            int desiredRightLimit = dashboard.IsSpotterHidden ? (dashboard.LapNumber == 1 ? 2 : 1) : 0;
            long now = clock.ElapsedMilliseconds;
            // Gives the seconds since the previous call, capped at 0.3, with 0.05 on the first
            // call. This keeps the smoothing step bounded after a pause.
            double delta = lastRadarTicks > 0 ? Math.Min(0.3, (now - lastRadarTicks) / 1000.0) : 0.05;
            lastRadarTicks = now;
            Dictionary<double, double> directions = new Dictionary<double, double>();
            // The first pass gives each selected target the side it held last time, while that
            // side still has quota. This keeps a car from flipping sides between frames.
            List<double[]> singleTargets = targets.Where(DelegateCache.Instance.IsMissingAndNear).ToList();
            foreach (double[] target in singleTargets)
            {
                if (!radarSideMemory.TryGetValue(target[3], out OpponentState previous)) continue;
                if (previous.Value < 0 && desiredLeftLimit > 0)
                {
                    directions[target[3]] = -1; desiredLeftLimit--;
                }
                else if (previous.Value > 0 && desiredRightLimit > 0)
                {
                    directions[target[3]] = 1; desiredRightLimit--;
                }
            }

            bool left = false;
            // The second pass hands out the remaining quota to targets without a side. When both
            // sides have room it alternates left, right, left. A target that gets no side is set
            // to 0 when it has no memory or its memory is older than 1500 ms, and that removes its
            // memory in the next loop.
            foreach (double[] target in singleTargets)
            {
                if (directions.ContainsKey(target[3])) continue;
                if (desiredLeftLimit > 0 && (desiredRightLimit == 0 || !left))
                {
                    directions[target[3]] = -1; desiredLeftLimit--; left = true;
                }
                else if (desiredRightLimit > 0)
                {
                    directions[target[3]] = 1; desiredRightLimit--; left = false;
                }
                else if (!radarSideMemory.TryGetValue(target[3], out OpponentState previous) || now - previous.Timestamp > 1500) directions[target[3]] = 0;
            }

            // A non-zero side is stored with the current time. A zero clears the id's memory.
            foreach (KeyValuePair<double, double> kv in directions)
            {
                if (kv.Value != 0) radarSideMemory[kv.Key] = new OpponentState { Value = kv.Value, Timestamp = now }; else radarSideMemory.Remove(kv.Key);
            }

            List<double[]> vehicles = new List<double[]>();
            HashSet<double> currentIds = new HashSet<double>();
            // Only the nearest six targets are drawn, and only their ids go into currentIds. Any
            // farther target therefore loses its memory and smoothing state in the clean-up below.
            foreach (double[] m in targets)
            {
                if (vehicles.Count >= 6) break;
                double distance = m[0]; double id = m[3]; currentIds.Add(id);
                double lateral;
                // A measured lateral offset is scaled by 2.6, clamped to ±1.6 and turned into
                // pixels. For example, 3.0 m gives 1.154 and then about 69 px.
                if (!double.IsNaN(m[2])) lateral = Math.Max(-1.6, Math.Min(1.6, m[2] / 2.6)) * 60.0;
                else
                {
                    double direction;
                    // TryGetValue has already written this frame's side into direction, so the
                    // empty block simply keeps it. Otherwise recent memory is used, but only
                    // within 14 m and 4000 ms.
                    if (directions.TryGetValue(id, out direction))
                    {
                    }
                    else if (radarSideMemory.TryGetValue(id, out OpponentState memory) && Math.Abs(distance) <= 14 && now - memory.Timestamp <= 4000) direction = memory.Value;
                    else { direction = 0; radarSideMemory.Remove(id); }
                    // A car with no side is kept at least 5.5 m ahead of or behind the player. For
                    // example, -3 becomes -5.5.
                    if (direction == 0 && Math.Abs(distance) < 5.5) distance = distance >= 0 ? 5.5 : -5.5;
                    double target = direction;
                    // Moves the lateral position toward the target by a fraction min(1, delta ×
                    // 9). At delta 0.05 the fraction is 0.45, so a prior of 0 heading to -1
                    // becomes -0.45. A first sighting jumps straight to the target.
                    double current = radarLateralPositions.TryGetValue(id, out double prior) ? prior + (target - prior) * Math.Min(1.0, delta * 9.0) : target;
                    // Snaps to the target once within 0.02, so the value settles exactly instead
                    // of approaching it forever.
                    if (Math.Abs(current - target) < 0.02) current = target;
                    radarLateralPositions[id] = current;
                    lateral = current * 60.0;
                }
                vehicles.Add(new double[] { distance, lateral });
            }
            // Drops smoothing and side state for every id not drawn this frame, which keeps both
            // dictionaries bounded by the six drawn cars.
            foreach (double key in radarLateralPositions.Keys.Where(id => !currentIds.Contains(id)).ToList()) radarLateralPositions.Remove(key);
            foreach (double key in radarSideMemory.Keys.Where(id => !currentIds.Contains(id)).ToList()) radarSideMemory.Remove(key);
            // Positional mode measures real sides, so it adds no placeholder cars.
            if (r) { desiredLeftLimit = desiredRightLimit = 0; }
            // Placeholders at distance -1 fill any leftover side quota, up to six entries in
            // total. A placeholder is only added while no existing entry matches the side
            // predicate.
            for (; desiredLeftLimit > 0 && vehicles.Count < 6 && !vehicles.Any(DelegateCache.Instance.IsSecondNegative); desiredLeftLimit--) vehicles.Add(new double[] { -1, -60 });
            for (; desiredRightLimit > 0 && vehicles.Count < 6 && !vehicles.Any(DelegateCache.Instance.IsSecondPositive); desiredRightLimit--) vehicles.Add(new double[] { -1, 60 });
            // Every one of the six slots is written each call, so slots beyond the vehicle count
            // are switched off rather than left showing old data.
            for (int i = 0; i < 6; i++)
            {
                GraphMarker item = dashboard.Samples[i];
                item.IsActive = i < vehicles.Count;
                if (item.IsActive)
                {
                    double dist = vehicles[i][0], abs = Math.Abs(dist);
                    // The horizontal position is centred on 240 with a 21 px offset. For example,
                    // a lateral of -60 gives 159.
                    item.Value1 = 240.0 + vehicles[i][1] - 21.0;
                    // Each metre moves the marker 9 px, and the result is clamped to [-34, 446].
                    // For example, 10 m ahead gives 116, and the -1 placeholder gives 215.
                    item.Value2 = Math.Max(-34.0, Math.Min(446.0, 240.0 - dist * 9.0 - 34.0));
                    // The style band is chosen by absolute distance: below 6 m, below 12 m, or
                    // farther.
                    item.Style = abs < 6 ? StringCache.GetString1036() : abs < 12 ? StringCache.GetString1035() : StringCache.GetString1034();
                    item.Value3 = dist;
                    item.Value4 = vehicles[i][1] / 60.0;
                }
            }

            // Each line reduces the targets matched by a shared predicate to one minimum. An empty
            // match becomes -1 before the ClampNegative selector runs. Only results below
            // double.MaxValue are formatted with a suffix; other results show a fallback text.
            double ah = targets.Where(DelegateCache.Instance.IsFirstBeyondLimit).Select(m => m[0]).DefaultIfEmpty(-1).Min(DelegateCache.Instance.ClampNegative);
            double ai = targets.Where(DelegateCache.Instance.IsFirstBelowLimit).Select(DelegateCache.Instance.NegateFirst).DefaultIfEmpty(-1).Min(DelegateCache.Instance.ClampNegative);
            dashboard.RaceFlagText = ah < double.MaxValue ? ah.ToString(StringCache.GetString492(), Culture) + StringCache.GetString1037() : StringCache.GetText62();
            dashboard.SpotterFlagText = ai < double.MaxValue ? ai.ToString(StringCache.GetString492(), Culture) + StringCache.GetString1037() : StringCache.GetText62();
            // The flag is true exactly when no vehicle or placeholder was drawn.
            dashboard.IsOnline = vehicles.Count == 0;
            dashboard.StatusText = s;
        }
        #endregion

        #region GearLogic

        /// <summary>
        /// Shows throttle, brake and clutch as clamped percentages and drives the steering gauge.
        /// Every 60 ms or more it appends a sample to three 40-entry rolling histories, covering at
        /// least 2.4 s.
        /// </summary>
        private void UpdatePedalsAndSteering(PluginManager pluginManager, StatusDataBase data, long now)
        {
            double t = ClampPercent(data.Throttle), b = ClampPercent(data.Brake), c = ClampPercent(data.Clutch);
            dashboard.MinSpeed = t; dashboard.MaxSpeed = b; dashboard.AverageSpeed = c;
            dashboard.ExtraText1 = Math.Round(t).ToString(Culture) + StringCache.GetText76();
            dashboard.ExtraText2 = Math.Round(b).ToString(Culture) + StringCache.GetText76();
            dashboard.ExtraText3 = Math.Round(c).ToString(Culture) + StringCache.GetText76();

            // The property lookup on the plugin manager runs only when the game data has no
            // steering angle.
            double? steeringAngle = GetNullableDouble(data, StringCache.GetString1038());
            object steering = steeringAngle == null ? TryGetProperty(pluginManager, StringCache.GetString1039()) : null;
            // The angle is read as radians, negated and converted to degrees, and the gauge spans
            // ±450°. For example, -π/2 shows 90° and sets the gauge to 0.2. The fallback value is
            // read as a fraction, so 0.3 shows 30.
            if (steeringAngle != null) { double deg = -steeringAngle.Value * 180.0 / Math.PI; dashboard.ExtraText4 = Math.Round(deg).ToString(Culture) + StringCache.GetString1004(); SetSteeringGauge(deg / 450.0); }
            else if (steering != null && IsNumeric(steering)) { double pct = ToNumberOrZero(steering); dashboard.ExtraText4 = Math.Round(pct * 100).ToString(Culture) + StringCache.GetText76(); SetSteeringGauge(pct); }
            else { dashboard.ExtraText4 = StringCache.GetString482(); SetSteeringGauge(0); }

            // Samples are taken by elapsed time, not once per call, so the history spans the same
            // time whatever the update rate.
            if (now - lastPedalSampleTicks >= 60)
            {
                lastPedalSampleTicks = now;
                // Each array is shifted left by one with overlapping Array.Copy, which is correct
                // for overlap. The newest sample then goes into index 39.
                Array.Copy(throttleHistory, 1, throttleHistory, 0, 39); Array.Copy(brakeHistory, 1, brakeHistory, 0, 39); Array.Copy(absHistory, 1, absHistory, 0, 39);
                throttleHistory[39] = (int)Math.Round(t); brakeHistory[39] = (int)Math.Round(b); absHistory[39] = data.ABSActive > 0;
            }
        }

        /// <summary>
        /// The input is clamped to ±1 and the arc length is set to |value| × 200. For a negative
        /// value the arc start moves left of 240 so the bar grows leftward. For example, -0.5 gives
        /// a length of 100 starting at 140.
        /// </summary>
        private void SetSteeringGauge(double value) { value = Math.Max(-1.0, Math.Min(1.0, value)); dashboard.SpeedValue = Math.Abs(value) * 200.0; dashboard.ScaleLimit = value < 0 ? 240.0 + value * 200.0 : 240.0; }
        #endregion

        #region Settings
        /// <summary>
        /// Publishes plugin properties. Apart from the first delegate, each goes through
        /// AttachSetting with a fallback value. The loops create one lookup object per index,
        /// holding the owner and index, so each numbered property reads its own slot. The loops
        /// cover 15 single entries, 3 groups of 4, 9 groups of 8, 4 groups of 4, 6 groups of 4 and
        /// 40 groups of 3.
        /// </summary>
        private void RegisterProProperties()
        {
            // This delegate is attached directly, so it has neither the common name prefix nor a
            // fallback wrapper.
            this.AttachDelegate(StringCache.GetString1041(), DelegateCache.Instance.IsFeatureOneActive);
            AttachSetting(StringCache.GetString801(), RaceFlagEnabled, false);
            AttachSetting(StringCache.GetString1042(), GearIndex, -1);
            AttachSetting(StringCache.GetString1043(), GearName, StringCache.GetText62());
            AttachSetting(StringCache.GetString1044(), SpotterLayout, StringCache.GetText62());
            AttachSetting(StringCache.GetString1045(), SpotterSide, StringCache.GetText3());
            AttachSetting(StringCache.GetString1046(), SpotterColor, StringCache.GetString889());
            AttachSetting(StringCache.GetString1047(), GearFlashEnabled, false);
            AttachSetting(StringCache.GetString1048(), SpotterEnabled, false);
            AttachSetting(StringCache.GetString1049(), RpmColor, StringCache.GetString892());
            AttachSetting(StringCache.GetString1050(), RpmText, StringCache.GetString892());
            AttachSetting(StringCache.GetString1051(), ShiftText, StringCache.GetString892());
            AttachSetting(StringCache.GetString1052(), FlagText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1053(), DimEnabled, false);
            AttachSetting(StringCache.GetString1054(), RedlineColor, StringCache.GetString892());
            AttachSetting(StringCache.GetString1055(), BlueFlagColor, StringCache.GetString892());
            AttachSetting(StringCache.GetString1056(), YellowFlagEnabled, false);
            AttachSetting(StringCache.GetString1057(), GreenFlagEnabled, false);
            AttachSetting(StringCache.GetString1058(), CheckeredEnabled, false);
            AttachSetting(StringCache.GetString1059(), ProfileName, StringCache.GetText62());
            AttachSetting(StringCache.GetString1060(), ProfilePath, StringCache.GetText62());
            AttachSetting(StringCache.GetString1061(), ProfileFile, StringCache.GetText62());
            AttachSetting(StringCache.GetString1062(), OverlayEnabled, false);
            AttachSetting(StringCache.GetString1063(), OverlayText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1064(), OverlayColor, StringCache.GetText62());
            AttachSetting(StringCache.GetString1065(), TrackName, StringCache.GetText62());
            AttachSetting(StringCache.GetString1066(), CarName, StringCache.GetString892());
            AttachSetting(StringCache.GetString811(), DriverName, StringCache.GetText62());
            AttachSetting(StringCache.GetString1067(), SessionType, StringCache.GetString892());
            AttachSetting(StringCache.GetString1068(), PositionEnabled, false);

            // The numeric suffix runs from 1 to 15 and uses a shared format string, so generated
            // names follow one pattern.
            for (int i = 0; i < 15; i++)
            {
                LineNameLookup line = new LineNameLookup { Owner = this, Index = i };
                AttachSetting(StringCache.GetString1069() + (i + 1).ToString(StringCache.GetString850(), Culture), line.GetName, StringCache.GetString968());
            }

            AttachSetting(StringCache.GetText93(), PositionText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1070(), GapText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1071(), LapText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1072(), LapsEnabled, false);
            AttachSetting(StringCache.GetString813(), GapsEnabled, false);
            AttachSetting(StringCache.GetString1073(), BrightnessLevel, 0);
            AttachSetting(StringCache.GetString1074(), SpeedText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1075(), UnitText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1076(), TempText, StringCache.GetString892());
            AttachSetting(StringCache.GetString1077(), SpeedLimit, 240.0);
            AttachSetting(StringCache.GetString1078(), FuelLimit, 0.0);
            AttachSetting(StringCache.GetString1079(), TireText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1080(), BrakeText, StringCache.GetString892());
            AttachSetting(StringCache.GetString1081(), WindText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1082(), RainText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1083(), FuelText, StringCache.GetText62());

            for (int i = 0; i < 3; i++)
            {
                SectorLookup source = new SectorLookup { Owner = this, Index = i };
                string pfx = StringCache.GetText124() + (i + 1);
                AttachSetting(pfx + StringCache.GetString1084(), source.GetSourceName, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString1085(), source.GetSourceCode, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString613(), source.GetSourceTag, StringCache.GetString982());
                AttachSetting(pfx + StringCache.GetString1086(), source.IsSourceEnabled, false);
            }

            AttachSetting(StringCache.GetString1087(), PitText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1088(), DamageText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1089(), PenaltyText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1090(), TimeText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1091(), BestLapText, StringCache.GetText62());

            for (int i = 0; i < 9; i++)
            {
                EntryDetailLookup entry = new EntryDetailLookup { Owner = this, Index = i };
                string pfx = StringCache.GetString1092() + (i + 1) + StringCache.GetString1093();
                AttachSetting(pfx + StringCache.GetString1094(), entry.IsFlagged, false);
                AttachSetting(pfx + StringCache.GetString1095(), entry.GetHeader, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString1096(), entry.GetSubtitle, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetText304(), entry.GetDescription, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString1097(), entry.GetFootnote, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString1098(), entry.GetCaption, StringCache.GetString986());
                AttachSetting(pfx + StringCache.GetString1099(), entry.GetHint, StringCache.GetString988());
                AttachSetting(pfx + StringCache.GetString1100(), entry.IsActive, false);
            }

            // The four names in di give the suffixes for the four text groups, so di must hold
            // exactly as many names as the loop runs.
            string[] di = new[] { StringCache.GetString1101(), StringCache.GetString1102(), StringCache.GetString1103(), StringCache.GetString994() };
            for (int i = 0; i < 4; i++)
            {
                EntryTextLookup entry = new EntryTextLookup { Owner = this, Index = i };
                string pfx = StringCache.GetString1104() + di[i];
                AttachSetting(pfx + StringCache.GetString1105(), entry.GetEntryName, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetText322(), entry.GetEntryCode, StringCache.GetText62());
                AttachSetting(pfx + StringCache.GetString613(), entry.GetEntryTag, StringCache.GetString1013());
                AttachSetting(pfx + StringCache.GetString1106(), entry.GetEntryExtra, StringCache.GetText62());
            }

            AttachSetting(StringCache.GetString1107(), DeltaText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1108(), SectorText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1109(), StintText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1110(), PitLaneText, StringCache.GetString963());
            AttachSetting(StringCache.GetString1111(), FlagStatusText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1112(), ScoreText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1113(), RankText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1114(), ClassText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1115(), CountryText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1116(), ServerText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1117(), PingText, StringCache.GetText62());

            for (int i = 0; i < 6; i++)
            {
                RangeLookup range = new RangeLookup { Owner = this, Index = i };
                string pfx = StringCache.GetString1118() + (i + 1) + StringCache.GetString1093();
                AttachSetting(pfx + StringCache.GetString1094(), range.IsReady, false);
                AttachSetting(pfx + StringCache.GetString839(), range.GetMinValue, 0.0);
                AttachSetting(pfx + StringCache.GetString840(), range.GetMaxValue, 0.0);
                AttachSetting(pfx + StringCache.GetString1119(), range.GetUnitLabel, StringCache.GetString1034());
            }

            AttachSetting(StringCache.GetString1120(), RpmLimitText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1121(), ThrottleText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1122(), ReverseEnabled, false);
            AttachSetting(StringCache.GetString1123(), ClutchText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1124(), TorqueValue, 0.0);
            AttachSetting(StringCache.GetString802(), PowerValue, 0.0);
            AttachSetting(StringCache.GetString1125(), BoostValue, 0.0);
            AttachSetting(StringCache.GetString1126(), HeatText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1127(), CoolantText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1128(), OilText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1129(), VoltageText, StringCache.GetText62());
            AttachSetting(StringCache.GetString1130(), TempValue, 240.0);
            AttachSetting(StringCache.GetString1131(), GetTopSpeed, 0.0);

            // The 40 lookups each expose two integer values and a title under three name families
            // that share the same numeric suffix.
            for (int i = 0; i < 40; i++)
            {
                CountPairLookup pair = new CountPairLookup { Owner = this, Index = i };
                string j = (i + 1).ToString(StringCache.GetString850(), Culture);
                AttachSetting(StringCache.GetString1132() + j, pair.GetLeftValue, 0);
                AttachSetting(StringCache.GetString1133() + j, pair.GetRightValue, 0);
                AttachSetting(StringCache.GetString1134() + j, pair.GetTitleText, StringCache.GetString974());
            }
        }

        /// <summary>
        /// Adds the common prefix to the name and stores the getter and fallback together in a
        /// FeatureGate. SimHub then receives the gate's GetValue2 method as the delegate, so each
        /// property carries its own fallback.
        /// </summary>
        private void AttachSetting<T>(string name, Func<T> getter, T fallback)
        {
            this.AttachDelegate(StringCache.GetString1730() + name, new FeatureGate<T> { Factory = getter, Fallback = fallback }.GetValue2);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Any exception from the plugin manager is swallowed and reported as null, so callers
        /// handle a failing lookup exactly like a missing value.
        /// </summary>
        private static object TryGetProperty(PluginManager pluginManager, string name)
        {
            try { return pluginManager.GetPropertyValue(name); } catch { return null; }
        }

        /// <summary>
        /// Null is false, and a bool is returned unchanged. Numeric text counts as true only when
        /// it is above zero: "1" is true, while "0" and "-1" are false. Non-numeric text is
        /// compared case-insensitively with one cached string.
        /// </summary>
        private static bool IsTruthy(object v)
        {
            if (v == null) return false;
            if (v is bool b) return b;
            // NumberStyles.Any also accepts signs, thousands separators and currency symbols in
            // the culture's format.
            if (double.TryParse(Convert.ToString(v, Culture), NumberStyles.Any, Culture, out double n)) return n > 0;
            return string.Equals(Convert.ToString(v, Culture), StringCache.GetString478(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
