/*
 * Builds the JSON lighting-profile document for an RPM LED strip and one or two 12-by-4 slim
 * matrices, and holds the plugin's small formatting, font-lookup and keystroke helpers.
 * BuildProfile reads the current settings once and asks the feature checks which effects are on.
 * It appends one JSON effect per active feature, built by CreateSegment, CreateIndexedEffect,
 * CreateGradientStrip, CreateFrameEffect and the two screensaver builders. Those builders take
 * their cell patterns from the Build*List helpers and their animated colours from SineWaveLevel
 * through ToWaveColor. Every JSON key and most literal values come from Resources.StringCache
 * lookups. HandleKeyCommand either steps the gear theme or turns a command into synthetic Windows
 * keystrokes through SendInput.
 */
using GameReaderCommon;
using Newtonsoft.Json.Linq;
using SimHub.Plugins;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2
    {
        /// <summary>
        /// Effects go into one array in a fixed order: RPM-strip effects first, then each slim
        /// matrix's effects, then the screensavers. That array becomes the first profile, followed
        /// by two profiles from the string overload of BuildProfile. Moving a block changes where
        /// its effects sit in the output.
        /// </summary>
        private JObject BuildProfile() {
            // The settings go into one holder, and that holder is passed by ref to every feature
            // check. All checks in one build therefore work from the same settings reference.
            SettingsHolder holder;
            holder.Settings = Settings;
            JArray effects = new JArray();
            bool rpmEnabled = holder.Settings.RpmStripEnabled;
            bool slimEnabled = holder.Settings.iFlagSlimEnabled;
            // Dual mode counts only when slim is enabled, so a dual flag left on while slim is off
            // adds no second matrix.
            bool slimDual = slimEnabled && holder.Settings.iFlagSlimDual;
            int rpmStart = holder.Settings.RpmStripStart;
            bool rpmReversed = holder.Settings.RpmStripReversed;
            int slim1Start = holder.Settings.iFlagSlim1Start;
            int slim2Start = holder.Settings.iFlagSlim2Start;

            // With the strip disabled, none of its effects are emitted, including its flag
            // segments. The RPM screensaver below is gated on the same flag.
            if (rpmEnabled) {
                if (IsRpmFeatureActive(Resources.StringCache.GetString399(), ref holder)) {
                    // When rpmReversed is set, the values of the two keys on the next two lines
                    // trade places, and the flag itself is also written under its own key.
                    effects.Add(new JObject {
                        [Resources.StringCache.GetString593()] = 0,
                        [Resources.StringCache.GetString594()] = false,
                        [Resources.StringCache.GetString595()] = 0d,
                        [Resources.StringCache.GetString596()] = 100d,
                        [Resources.StringCache.GetString597()] = 200,
                        [Resources.StringCache.GetString598()] = rpmReversed ? Resources.StringCache.GetString600() : Resources.StringCache.GetString599(),
                        [Resources.StringCache.GetString601()] = rpmReversed ? Resources.StringCache.GetString599() : Resources.StringCache.GetString600(),
                        [Resources.StringCache.GetString602()] = 16,
                        [Resources.StringCache.GetString603()] = false,
                        [Resources.StringCache.GetString604()] = true,
                        [Resources.StringCache.GetString605()] = false,
                        [Resources.StringCache.GetString356()] = rpmReversed,
                        [Resources.StringCache.GetString606()] = rpmStart,
                        [Resources.StringCache.GetString607()] = Resources.StringCache.GetString608()
                    });
                }
                // Each FlagSegments entry whose feature is active for the strip becomes a 16-LED
                // segment at the strip start. The same list is reused for the slim matrices with
                // 48 LEDs.
                foreach (var (name, colour, timed, duration, feature) in FlagSegments) {
                    if (IsRpmFlagActive(feature, ref holder)) {
                        effects.Add(CreateSegment(name, colour, timed, duration, rpmStart, 16));
                    }
                }
                // This is the same segment shape CreateSegment produces, written inline so it can
                // carry a fixed timed duration of 150.
                if (IsRpmFeatureActive(Resources.StringCache.GetString402(), ref holder)) {
                    effects.Add(new JObject {
                        [Resources.StringCache.GetString609()] = Resources.StringCache.GetString610(),
                        [Resources.StringCache.GetString611()] = Resources.StringCache.GetString610(),
                        [Resources.StringCache.GetString612()] = false,
                        [Resources.StringCache.GetString602()] = 16,
                        [Resources.StringCache.GetString613()] = Resources.StringCache.GetString614(),
                        [Resources.StringCache.GetString615()] = Resources.StringCache.GetString610(),
                        [Resources.StringCache.GetString616()] = true,
                        [Resources.StringCache.GetString597()] = 150,
                        [Resources.StringCache.GetString606()] = rpmStart,
                        [Resources.StringCache.GetString607()] = Resources.StringCache.GetString617()
                    });
                }
                // Offset 13 plus a width of 3 covers LEDs 13 to 15, the last three of the 16. With
                // rpmStart 0 and no reversal, the first effect starts at 0 and the second at 13.
                // Reversal swaps the two starts, so each effect moves to the opposite end.
                if (IsRpmFeatureActive(Resources.StringCache.GetText220(), ref holder)) {
                    int leftStart = rpmReversed ? rpmStart + 13 : rpmStart;
                    int rightStart = rpmReversed ? rpmStart : rpmStart + 13;
                    effects.Add(CreateIndexedEffect(Resources.StringCache.GetString618(), Resources.StringCache.GetString619(), leftStart, 3, Resources.StringCache.GetString620()));
                    effects.Add(CreateIndexedEffect(Resources.StringCache.GetString621(), Resources.StringCache.GetString622(), rightStart, 3, Resources.StringCache.GetString623()));
                }
            }

            // When slim is disabled the array is empty, so both slim loops run zero times. Dual
            // mode gives two starts, first then second, and each start gets its own copy of every
            // slim effect.
            int[] slimStarts = slimEnabled ? (slimDual ? new[] { slim1Start, slim2Start } : new[] { slim1Start }) : new int[0];
            foreach (int start in slimStarts) {
                foreach (var (name, colour, timed, duration, feature) in FlagSegments) {
                    // Slim segments use 48 LEDs, the 12 by 4 cells of one matrix, and are gated by
                    // the slim-specific flag check.
                    if (IsSlimFlagActive(feature, ref holder)) {
                        effects.Add(CreateSegment(name, colour, timed, duration, start, 48));
                    }
                }
                if (IsSlimFeatureActive(Resources.StringCache.GetText208(), ref holder)) {
                    // Twelve columns by four rows, matching the fixed grid that CreateFrameEffect
                    // assumes.
                    effects.Add(CreateGradientStrip(start, 12, 4));
                }
                if (IsSlimFlagActive(Resources.StringCache.GetText122(), ref holder)) {
                    // This is the only frame effect created with flashing true. Its two
                    // 100-duration frames light even and odd columns in turn, so every cell is lit
                    // in exactly one frame.
                    effects.Add(CreateFrameEffect(Resources.StringCache.GetString624(), true, start, new (string, int)[] {
                        (BuildEvenIndexList(Resources.StringCache.GetString614()), 100),
                        (BuildOddIndexList(Resources.StringCache.GetString614()), 100)
                    }, Resources.StringCache.GetText193()));
                }
                if (IsSlimFlagActive(Resources.StringCache.GetText198(), ref holder)) {
                    // Both frames are checkerboards with the colours swapped, so every cell
                    // alternates between the two colours every 100.
                    effects.Add(CreateFrameEffect(Resources.StringCache.GetString625(), false, start, new (string, int)[] {
                        (BuildAlternatingList(Resources.StringCache.GetString626(), Resources.StringCache.GetString600()), 100),
                        (BuildAlternatingList(Resources.StringCache.GetString600(), Resources.StringCache.GetString626()), 100)
                    }, Resources.StringCache.GetText199()));
                }
                if (IsSlimFlagActive(Resources.StringCache.GetString412(), ref holder)) {
                    // Even rows and odd rows take turns, 24 cells each.
                    effects.Add(CreateFrameEffect(Resources.StringCache.GetString627(), false, start, new (string, int)[] {
                        (BuildEvenRowList(Resources.StringCache.GetString614()), 100),
                        (BuildOddRowList(Resources.StringCache.GetString614()), 100)
                    }, Resources.StringCache.GetText201()));
                }
            }

            // The RPM screensaver needs both the strip and its own screensaver setting. It is
            // added after all other effects.
            if (rpmEnabled && holder.Settings.RpmScreensaverEnabled) {
                effects.Add(CreateWaveEffect(Resources.StringCache.GetString628(), rpmStart, 16, Resources.StringCache.GetString629()));
            }
            if (slimEnabled) {
                foreach (int start in slimStarts) {
                    // The setting is checked inside the loop, so in dual mode each matrix gets its
                    // own grid screensaver at its own start.
                    if (holder.Settings.SlimScreensaverEnabled) {
                        effects.Add(CreateGridEffect(Resources.StringCache.GetString630(), start, 12, 4, Resources.StringCache.GetString631()));
                    }
                }
            }

            // The header carries a name, and the effects array sits under the same key later used
            // for the profiles array.
            JObject profile = new JObject {
                [Resources.StringCache.GetString632()] = new JObject { [Resources.StringCache.GetString584()] = Resources.StringCache.GetString633() },
                [Resources.StringCache.GetString524()] = effects,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString634(),
                [Resources.StringCache.GetString635()] = Resources.StringCache.GetText98()
            };
            // The profile built from settings always comes first, ahead of the two fixed-name
            // profiles.
            JArray profiles = new JArray {
                profile,
                BuildProfile(Resources.StringCache.GetString636()),
                BuildProfile(Resources.StringCache.GetString637())
            };
            // The timestamp field uses DateTime.UtcNow, so two builds from identical settings
            // still differ in that field.
            return new JObject {
                [Resources.StringCache.GetString638()] = new JArray(),
                [Resources.StringCache.GetString639()] = true,
                [Resources.StringCache.GetString640()] = JValue.CreateNull(),
                [Resources.StringCache.GetString537()] = 50d,
                [Resources.StringCache.GetString538()] = new JObject {
                    [Resources.StringCache.GetString641()] = 0,
                    [Resources.StringCache.GetString539()] = 50d,
                    [Resources.StringCache.GetString642()] = new JObject()
                },
                [Resources.StringCache.GetString524()] = profiles,
                [Resources.StringCache.GetString526()] = false,
                [Resources.StringCache.GetString643()] = DateTime.UtcNow.ToString(Resources.StringCache.GetString644()),
                [Resources.StringCache.GetString635()] = Resources.StringCache.GetString645(),
                [Resources.StringCache.GetText304()] = Resources.StringCache.GetText132(),
                [Resources.StringCache.GetString522()] = Resources.StringCache.GetString646(),
                [Resources.StringCache.GetString647()] = JValue.CreateNull(),
                [Resources.StringCache.GetString648()] = JValue.CreateNull()
            };
        }

        /// <summary>
        /// Produces one solid segment covering ledCount LEDs from start, with colour and name taken
        /// from the caller. It does not check whether a feature is active; callers do that first.
        /// </summary>
        private static JObject CreateSegment(string name, string colour, bool timed, int duration, int start, int ledCount) {
            JObject segment = new JObject {
                [Resources.StringCache.GetString609()] = Resources.StringCache.GetString610(),
                [Resources.StringCache.GetString611()] = Resources.StringCache.GetString610(),
                [Resources.StringCache.GetString612()] = false,
                [Resources.StringCache.GetString602()] = ledCount,
                [Resources.StringCache.GetString613()] = colour,
                [Resources.StringCache.GetString615()] = Resources.StringCache.GetString610(),
                [Resources.StringCache.GetString616()] = timed,
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = name
            };
            // An untimed segment gets no duration key at all, rather than a duration of 0.
            if (timed) {
                segment[Resources.StringCache.GetString597()] = duration;
            }
            return segment;
        }

        /// <summary>
        /// Wraps one rows-by-columns matrix in its own container object. The first 200-duration
        /// frame fills every cell with one cached colour. The second frame uses the cached pattern
        /// that other effects use for their closing frame, so the two frames alternate.
        /// </summary>
        private static JObject CreateGradientStrip(int start, int columns, int rows) {
            JArray frames = new JArray {
                new JObject {
                    [Resources.StringCache.GetString649()] = BuildIndexList(rows, columns, Resources.StringCache.GetString622()),
                    [Resources.StringCache.GetString650()] = 200
                },
                new JObject {
                    [Resources.StringCache.GetString649()] = Resources.StringCache.GetText62(),
                    [Resources.StringCache.GetString650()] = 200
                }
            };
            JObject matrix = new JObject {
                [Resources.StringCache.GetString651()] = new JObject {
                    [Resources.StringCache.GetString652()] = columns,
                    [Resources.StringCache.GetString653()] = rows,
                    [Resources.StringCache.GetString654()] = frames,
                    [Resources.StringCache.GetString655()] = Resources.StringCache.GetString622()
                },
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString651()
            };
            return new JObject {
                [Resources.StringCache.GetString524()] = new JArray { matrix },
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString656(),
                [Resources.StringCache.GetString635()] = Resources.StringCache.GetText209()
            };
        }

        /// <summary>
        /// The grid is fixed at 12 by 4 whatever the patterns contain, so patterns from the
        /// Build*List helpers must stay within rows 0 to 3 and columns 0 to 11. Frames are written
        /// in the order given, each with its own duration.
        /// </summary>
        private static JObject CreateFrameEffect(string name, bool flashing, int start, (string, int)[] frames, string title) {
            JArray frameArray = new JArray();
            foreach (var (pattern, duration) in frames) {
                frameArray.Add(new JObject {
                    [Resources.StringCache.GetString649()] = pattern,
                    [Resources.StringCache.GetString650()] = duration
                });
            }
            JObject matrix = new JObject {
                [Resources.StringCache.GetString651()] = new JObject {
                    [Resources.StringCache.GetString652()] = 12,
                    [Resources.StringCache.GetString653()] = 4,
                    [Resources.StringCache.GetString654()] = frameArray,
                    [Resources.StringCache.GetString655()] = Resources.StringCache.GetText192()
                },
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString651()
            };
            // Json.NET keeps insertion order, so when flashing is set the two extra keys serialize
            // before the name key.
            JObject header = new JObject();
            if (flashing) {
                header[Resources.StringCache.GetString657()] = 0;
                header[Resources.StringCache.GetString658()] = 1;
            }
            header[Resources.StringCache.GetString584()] = name;
            return new JObject {
                [Resources.StringCache.GetString632()] = header,
                [Resources.StringCache.GetString524()] = new JArray { matrix },
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString634(),
                [Resources.StringCache.GetString635()] = title
            };
        }

        /// <summary>
        /// Builds a one-row matrix count cells wide. Pattern indices run from 0 to count-1 relative
        /// to the matrix, and start places the matrix on the strip. With count 3 the pattern has
        /// three ';'-separated entries, each made of the cached prefix, the index, a comma and the
        /// colour.
        /// </summary>
        private static JObject CreateIndexedEffect(string name, string colour, int start, int count, string title) {
            StringBuilder pattern = new StringBuilder();
            for (int i = 0; i < count; i++) {
                // Testing the length before appending puts ';' only between entries, never before
                // the first.
                if (pattern.Length > 0) {
                    pattern.Append(';');
                }
                pattern.Append(Resources.StringCache.GetString659()).Append(i).Append(',').Append(colour);
            }
            JArray frames = new JArray {
                new JObject {
                    [Resources.StringCache.GetString649()] = pattern.ToString(),
                    [Resources.StringCache.GetString650()] = 200
                },
                new JObject {
                    [Resources.StringCache.GetString649()] = Resources.StringCache.GetText62(),
                    [Resources.StringCache.GetString650()] = 200
                }
            };
            JObject matrix = new JObject {
                [Resources.StringCache.GetString651()] = new JObject {
                    [Resources.StringCache.GetString652()] = count,
                    [Resources.StringCache.GetString653()] = 1,
                    [Resources.StringCache.GetString654()] = frames,
                    [Resources.StringCache.GetString655()] = Resources.StringCache.GetText192()
                },
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString651()
            };
            return new JObject {
                [Resources.StringCache.GetString632()] = new JObject { [Resources.StringCache.GetString584()] = name },
                [Resources.StringCache.GetString524()] = new JArray { matrix },
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString634(),
                [Resources.StringCache.GetString635()] = title
            };
        }

        /// <summary>
        /// Visits cells row by row, writing one formatted entry per cell with ';' between entries.
        /// With 4 rows and 12 columns that gives 48 entries, from (0,0) to (3,11). Zero rows or
        /// columns give an empty string.
        /// </summary>
        private static string BuildIndexList(int rows, int columns, string colour) {
            StringBuilder list = new StringBuilder();
            for (int row = 0; row < rows; row++) {
                for (int column = 0; column < columns; column++) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Takes columns 0, 2, 4 and so on up to 10 in each of the four rows, 24 entries in all.
        /// BuildOddIndexList covers the other 24 cells, so the pair covers the grid exactly once.
        /// </summary>
        private static string BuildEvenIndexList(string colour) {
            StringBuilder list = new StringBuilder();
            for (int row = 0; row < 4; row++) {
                for (int column = 0; column < 12; column += 2) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Takes columns 1, 3 and so on up to 11 in each row, 24 entries that complement
        /// BuildEvenIndexList.
        /// </summary>
        private static string BuildOddIndexList(string colour) {
            StringBuilder list = new StringBuilder();
            for (int row = 0; row < 4; row++) {
                for (int column = 1; column < 12; column += 2) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Colours all 48 cells as a checkerboard by the parity of row plus column. (0,0) and (1,1)
        /// get evenColour, while (0,1) and (1,0) get oddColour. Swapping the arguments inverts the
        /// whole board.
        /// </summary>
        private static string BuildAlternatingList(string evenColour, string oddColour) {
            StringBuilder list = new StringBuilder();
            for (int row = 0; row < 4; row++) {
                for (int column = 0; column < 12; column++) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, (row + column) % 2 == 0 ? evenColour : oddColour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Rows 0 and 2 only, all 12 columns each, 24 entries.
        /// </summary>
        private static string BuildEvenRowList(string colour) {
            StringBuilder list = new StringBuilder();
            for (int row = 0; row < 4; row += 2) {
                for (int column = 0; column < 12; column++) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Rows 1 and 3 only, complementing BuildEvenRowList.
        /// </summary>
        private static string BuildOddRowList(string colour) {
            StringBuilder list = new StringBuilder();
            for (int row = 1; row < 4; row += 2) {
                for (int column = 0; column < 12; column++) {
                    if (list.Length > 0) {
                        list.Append(';');
                    }
                    list.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Gives a brightness that rises and falls once every 4000 time units and never drops below
        /// 20% of peak.
        /// </summary>
        private static double SineWaveLevel(double time, double peak) {
            // Shifting the sine by a quarter turn makes phase 0 at time 0 and phase 1 at time
            // 2000. At time 1000 the sine is 0, so phase is 0.5.
            double phase = (Math.Sin(2 * Math.PI * time / 4000d - Math.PI / 2) + 1d) / 2d;
            double floor = 0.2 * peak;
            // The 2.2 power keeps the level near the floor for longer. With peak 0.6 the floor is
            // 0.12. At time 1000, 0.5 to the power 2.2 is about 0.218, giving a level of about
            // 0.12 + 0.48 × 0.218 ≈ 0.225.
            return floor + (peak - floor) * Math.Pow(phase, 2.2);
        }

        /// <summary>
        /// Scales one fixed RGB triple by the wave level and rounds each channel. With peak 0.6 the
        /// level at time 0 is 0.12, which gives 7, 11, 15. At time 2000 the level is 0.6, which
        /// gives 35, 57, 75.
        /// </summary>
        private static string ToWaveColor(double time, double peak) {
            double level = SineWaveLevel(time, peak);
            int red = (int)Math.Round(58d * level);
            int green = (int)Math.Round(95d * level);
            int blue = (int)Math.Round(125d * level);
            return string.Format(Resources.StringCache.GetString661(), red, green, blue);
        }

        /// <summary>
        /// Animates a small block of central LEDs on a one-row matrix of ledCount cells. All lit
        /// LEDs share one colour per frame.
        /// </summary>
        private static JObject CreateWaveEffect(string name, int start, int ledCount, string title) {
            int centre = ledCount / 2;
            // For 16 LEDs the centre is 8, and the even branch lights 6, 7, 8 and 9. For 15 LEDs
            // the centre is 7, and the odd branch lights 6, 7 and 8.
            int[] indices = ledCount % 2 == 1
                ? new[] { centre - 1, centre, centre + 1 }
                : new[] { centre - 2, centre - 1, centre, centre + 1 };
            int frameCount = 100;
            JArray frames = new JArray();
            // 300 frames of 40 each last 12000. The time wraps with % 4000 every 100 frames, so
            // the wave runs exactly three full cycles.
            for (int frame = 0; frame < frameCount * 3; frame++) {
                string colour = ToWaveColor(frame * 40 % 4000, 0.6);
                StringBuilder pattern = new StringBuilder();
                foreach (int index in indices) {
                    // Indices that fall outside the strip are dropped. For ledCount 1 only index 0
                    // of -1, 0 and 1 survives; for ledCount 2 only 0 and 1 remain.
                    if (index >= 0 && index < ledCount) {
                        if (pattern.Length > 0) {
                            pattern.Append(';');
                        }
                        pattern.Append(string.Format(Resources.StringCache.GetString662(), index, colour));
                    }
                }
                frames.Add(new JObject {
                    [Resources.StringCache.GetString649()] = pattern.ToString(),
                    [Resources.StringCache.GetString650()] = 40
                });
            }
            // A final frame of 45000 with the closing pattern follows the three wave cycles before
            // the sequence repeats or ends.
            frames.Add(new JObject {
                [Resources.StringCache.GetString649()] = Resources.StringCache.GetText62(),
                [Resources.StringCache.GetString650()] = 45000
            });
            JObject matrix = new JObject {
                [Resources.StringCache.GetString651()] = new JObject {
                    [Resources.StringCache.GetString652()] = ledCount,
                    [Resources.StringCache.GetString653()] = 1,
                    [Resources.StringCache.GetString654()] = frames,
                    [Resources.StringCache.GetString655()] = Resources.StringCache.GetString663()
                },
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString651()
            };
            return new JObject {
                [Resources.StringCache.GetString632()] = new JObject { [Resources.StringCache.GetString584()] = name },
                [Resources.StringCache.GetString524()] = new JArray { matrix },
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString634(),
                [Resources.StringCache.GetString635()] = title
            };
        }

        /// <summary>
        /// Uses the same 300-frame, three-cycle timing as CreateWaveEffect with a dimmer peak of
        /// 0.45. Every frame paints all rows by columns cells in one colour: 48 entries per frame
        /// for a 12 by 4 grid.
        /// </summary>
        private static JObject CreateGridEffect(string name, int start, int columns, int rows, string title) {
            int frameCount = 100;
            JArray frames = new JArray();
            for (int frame = 0; frame < frameCount * 3; frame++) {
                string colour = ToWaveColor(frame * 40 % 4000, 0.45);
                StringBuilder pattern = new StringBuilder();
                for (int row = 0; row < rows; row++) {
                    for (int column = 0; column < columns; column++) {
                        if (pattern.Length > 0) {
                            pattern.Append(';');
                        }
                        pattern.Append(string.Format(Resources.StringCache.GetString660(), row, column, colour));
                    }
                }
                frames.Add(new JObject {
                    [Resources.StringCache.GetString649()] = pattern.ToString(),
                    [Resources.StringCache.GetString650()] = 40
                });
            }
            frames.Add(new JObject {
                [Resources.StringCache.GetString649()] = Resources.StringCache.GetText62(),
                [Resources.StringCache.GetString650()] = 45000
            });
            JObject matrix = new JObject {
                [Resources.StringCache.GetString651()] = new JObject {
                    [Resources.StringCache.GetString652()] = columns,
                    [Resources.StringCache.GetString653()] = rows,
                    [Resources.StringCache.GetString654()] = frames,
                    [Resources.StringCache.GetString655()] = Resources.StringCache.GetString663()
                },
                [Resources.StringCache.GetString606()] = start,
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString651()
            };
            return new JObject {
                [Resources.StringCache.GetString632()] = new JObject { [Resources.StringCache.GetString584()] = name },
                [Resources.StringCache.GetString524()] = new JArray { matrix },
                [Resources.StringCache.GetString607()] = Resources.StringCache.GetString634(),
                [Resources.StringCache.GetString635()] = title
            };
        }

        /// <summary>
        /// Matches the font name against eight cached names in order. Any other value, null
        /// included, falls back to RegularGlyphs.
        /// </summary>
        private static Dictionary<string, string[]> GetFontGlyphs(string font) {
            if (font == Resources.StringCache.GetText149()) return SquareGlyphs;
            if (font == Resources.StringCache.GetString664()) return ItalicGlyphs;
            if (font == Resources.StringCache.GetText148()) return BlockGlyphs;
            if (font == Resources.StringCache.GetString665()) return NarrowGlyphs;
            if (font == Resources.StringCache.GetText147()) return ThinGlyphs;
            if (font == Resources.StringCache.GetText146()) return BoldGlyphs;
            if (font == Resources.StringCache.GetString666()) return RoundGlyphs;
            if (font == Resources.StringCache.GetString667()) return SegmentGlyphs;
            return RegularGlyphs;
        }

        public void SetGearFont(string font) {
            Settings.GearFont = font;
        }

        // Stream Deck WebSocket bridge on 127.0.0.1:9000 (Init/End)
        private Licensing.TcpBroadcastServer bridge;

        /// <summary>
        /// Reports 0 while no bridge instance exists.
        /// </summary>
        public int StreamDeckClientCount => bridge?.ClientCount ?? 0;

        /// <summary>
        /// Zero, negative or one-hour-or-longer times give a fixed cached string. Otherwise the
        /// output is whole minutes, seconds and tenths: 83.456 seconds gives 1, 23 and 4.
        /// </summary>
        private static string FormatLongTime(TimeSpan time) {
            if (time <= TimeSpan.Zero || time.TotalHours >= 1) return Resources.StringCache.GetString668();
            return string.Format(Resources.StringCache.GetString669(), (int)time.TotalMinutes, time.Seconds, time.Milliseconds / 100);
        }

        /// <summary>
        /// Allows up to 100 hours, and the minute count is not capped at 59. Two hours five minutes
        /// thirty seconds gives 125 and 30.
        /// </summary>
        private static string FormatShortTime(TimeSpan time) {
            if (time <= TimeSpan.Zero || time.TotalHours >= 100) return Resources.StringCache.GetString668();
            return string.Format(Resources.StringCache.GetString670(), (int)time.TotalMinutes, time.Seconds);
        }

        /// <summary>
        /// Null gives a fixed cached string. Zero and positive values get one cached prefix;
        /// negative values get the other, since the number's own formatting already carries the
        /// minus sign.
        /// </summary>
        private static string FormatSignedValue(double? value) {
            if (!value.HasValue) return Resources.StringCache.GetString482();
            return (value.Value >= 0 ? Resources.StringCache.GetText280() : Resources.StringCache.GetText62()) + value.Value.ToString(Resources.StringCache.GetString671());
        }

        private static string FormatValue(double? value) {
            if (!value.HasValue) return Resources.StringCache.GetString482();
            return value.Value.ToString(Resources.StringCache.GetString672());
        }

        // MAPVK_VK_TO_VSC
        [DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
        private static extern uint MapVirtualKey(uint code, uint mapType);

        /// <summary>
        /// Builds a keyboard event (type 1) that Windows identifies by scan code: flag 8 selects
        /// scan-code input, and the virtual key is left 0. Flag 2 marks a key release.
        /// </summary>
        private static InputEvent CreateKeyInput(byte virtualKey, bool keyUp) {
            ushort scanCode = (ushort)MapVirtualKey(virtualKey, 0);
            return new InputEvent {
                Type = 1, Keyboard = new KeyboardInputData {
                    VirtualKey = 0,
                    ScanCode = scanCode,
                    Flags = (uint)(8 | (keyUp ? 2 : 0)),
                    Time = 0,
                    ExtraInfo = IntPtr.Zero
                }
            };
        }

        [DllImport("user32.dll", EntryPoint = "SendInput")]
        private static extern uint SendInput(uint count, InputEvent[] inputs, int size);

        /// <summary>
        /// Presses Ctrl, Alt and Shift as requested, taps the key, then releases the modifiers in
        /// reverse order. This nesting keeps the modifiers held while the key goes down and up.
        /// </summary>
        private static void SendKeyWithModifiers(byte virtualKey, bool ctrl, bool alt, bool shift) {
            List<InputEvent> inputs = new List<InputEvent>();
            if (ctrl) inputs.Add(CreateKeyInput((byte)17, false));
            if (alt) inputs.Add(CreateKeyInput((byte)18, false));
            if (shift) inputs.Add(CreateKeyInput((byte)16, false));
            inputs.Add(CreateKeyInput(virtualKey, false));
            inputs.Add(CreateKeyInput(virtualKey, true));
            if (shift) inputs.Add(CreateKeyInput((byte)16, true));
            if (alt) inputs.Add(CreateKeyInput((byte)18, true));
            if (ctrl) inputs.Add(CreateKeyInput((byte)17, true));
            InputEvent[] events = inputs.ToArray();
            // All events go in one SendInput call so they arrive as a single batch. The size
            // argument must match the marshalled struct for Windows to accept the array.
            SendInput((uint)events.Length, events, Marshal.SizeOf(typeof(InputEvent)));
        }

        /// <summary>
        /// Logs every command with its pressed state before acting on it.
        /// </summary>
        private void HandleKeyCommand(string command, bool pressed) {
            log.Info(string.Format(Resources.StringCache.GetString673(), command, pressed));
            // A command carrying the cached suffix loses its last three characters, and the suffix
            // flag is passed on to the shortcut lookup.
            bool hasSuffix = command.EndsWith(Resources.StringCache.GetString674());
            string key = hasSuffix ? command.Substring(0, command.Length - 3) : command;
            // The two theme keys step the gear theme forward or back and return without any
            // keystroke.
            if (key == Resources.StringCache.GetText4() || key == Resources.StringCache.GetText5()) {
                StepGearTheme(key == Resources.StringCache.GetText4() ? 1 : -1);
                return;
            }
            var (virtualKey, ctrl, alt, shift) = Licensing.ButtonCatalog.GetShortcutState(key, hasSuffix);
            // A virtual key of 0 from the catalog means no shortcut is bound, so nothing is sent.
            if (virtualKey != 0) SendKeyWithModifiers(virtualKey, ctrl, alt, shift);
        }

        // Cycles the gear theme to the previous/next entry of GearThemes, wrapping around at either end.
        private void StepGearTheme(int step) {
            // A null theme is replaced by a cached default name before the lookup.
            string current = Settings.GearTheme ?? Resources.StringCache.GetText227();
            int index = Array.IndexOf(GearThemes, current);
            // A theme not found in GearThemes is treated as if it were the first entry.
            if (index < 0) index = 0;
            // Adding the length before the second modulo keeps negative steps in range. At index 0
            // with step -1 and 5 themes, ((0 - 1) % 5 + 5) % 5 = 4, the last theme.
            int next = ((index + step) % GearThemes.Length + GearThemes.Length) % GearThemes.Length;
            SetGearTheme(GearThemes[next]);
        }
    }
}
