/*
 * Gathers several jobs of the plugin class. Timer callbacks start an update check, step a display
 * cycle and reset state at startup. The update check reads a JSON release feed, and the apply step
 * waits while a game runs before installing. Settings lookups treat a missing key as enabled.
 * Pattern builders turn LED frames into JSON arrays of text segments, whose text is a
 * semicolon-separated list of "row,column,colour" triplets on an 8x8 grid. The group builders wrap
 * those arrays, rotating them per device and numbering each group from the shared DisplayContext
 * counter. A long run of accessors then forwards individual dashboard members.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Resources;
using SimHub.Plugins;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2, IWPFSettings
    {
        /// <summary>
        /// The sender argument is ignored; the callback only hands off to CheckForUpdatesAsync.
        /// </summary>
        void OnUpdateTimer(object sender)
        {
            CheckForUpdatesAsync();
        }

        bool IsFeatureEnabled(string featureKey)
        {
            bool enabled;
            // A key absent from FeatureEnabled counts as enabled, and a key present returns its
            // stored value. For example, an unknown key gives true, while a key stored as false
            // gives false.
            return !Settings.FeatureEnabled.TryGetValue(featureKey, out enabled) || enabled;
        }

        void AdvanceCycle(object sender)
        {
            // With cycling off the index is left untouched, so a later enable resumes from the
            // same entry.
            if (!cycleEnabled)
            {
                return;
            }

            // The index is advanced before ShowCycleEntry so the newly selected entry is the one
            // shown. The modulo wraps it, so with three entries index 2 becomes 0.
            cycleIndex = (cycleIndex + 1) % cycleEntries.Length;
            this.ShowCycleEntry();
        }

        void StartUp(object sender)
        {
            // The cache is cleared first, then the plugin properties are reset through the
            // PluginManager.
            ResetCache();
            this.ResetPluginProperties(PluginManager);
        }

        void CheckForUpdates()
        {
            // Runs synchronously on the calling thread, because WebClient.DownloadString blocks
            // until the whole feed body arrives.
            try
            {
                using (var client = new WebClient())
                {
                    // The User-Agent header is set before the request, so every feed download
                    // carries it.
                    client.Headers[HttpRequestHeader.UserAgent] = StringCache.dpp();
                    var release = JObject.Parse(client.DownloadString(Settings.UpdateFeedUrl));
                    // A leading 'v' is trimmed so that a value such as "v1.2.3" is compared as
                    // "1.2.3"; a missing field leaves latestVersion null.
                    var latestVersion = release[StringCache.dpr()]?.ToString()?.TrimStart('v');
                    string assetUrl = null;
                    var assets = release[StringCache.dps()] as JArray;
                    if (assets != null)
                    {
                        // Only the first asset whose name ends with the dpu suffix is used. An
                        // element that is not a JSON object fails the cast and ends the check
                        // through the final empty catch.
                        foreach (JObject asset in assets)
                        {
                            // When the name field is missing, the null-conditional yields null,
                            // the comparison with true is false, and the asset is skipped.
                            if (asset[StringCache.dpt()]?.ToString().EndsWith(StringCache.dpu()) == true)
                            {
                                assetUrl = asset[StringCache.dpv()]?.ToString();
                                break;
                            }
                        }
                    }

                    // The update is offered only when both the version and the asset URL were
                    // found and IsNewerVersion ranks the feed version above the GetString549
                    // value. Otherwise no state changes.
                    if (!string.IsNullOrEmpty(latestVersion) && !string.IsNullOrEmpty(assetUrl) && IsNewerVersion(latestVersion, StringCache.GetString549()))
                    {
                        // Version and URL are stored before OfferUpdate runs, so they are already
                        // set when the offer is made.
                        AvailableUpdateVersion = latestVersion;
                        AvailableUpdateUrl = assetUrl;
                        OfferUpdate(release[StringCache.dpw()]?.ToString());
                    }
                }
            }
            catch (WebException ex)
            {
                // Only failures that carry an HTTP response are logged with their status code and
                // set UpdateCheckFailed. A WebException without a response, and any other
                // exception, end the check silently.
                var response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    log.Error(string.Format(StringCache.dpx(), (int)response.StatusCode, Settings.UpdateFeedUrl));
                    UpdateCheckFailed = true;
                }
            }
            catch { }
        }

        void ApplyUpdate()
        {
            // The flag starts as the current game state, so it is false right away when no game is
            // running and the loop is skipped.
            UpdateWaitingForGame = gameRunning;
            // Blocks the calling thread, polling every five seconds until gameRunning turns false.
            while (gameRunning)
            {
                UpdateWaitingForGame = true;
                Thread.Sleep(5000);
            }
            UpdateWaitingForGame = false;

            var result = this.InstallUpdate();
            bool installed = result.Item1;
            string failure = result.Item2;
            // On success the method only sets UpdateRestarting; IsUpdating and updateStarted keep
            // their values.
            if (installed)
            {
                UpdateRestarting = true;
                return;
            }

            // On failure the message is logged and kept in UpdateApplyError, IsUpdating is
            // cleared, and updateStarted is set back to 0 with an atomic exchange.
            log.Error(StringCache.dpy() + failure);
            UpdateApplyFailed = true;
            UpdateApplyError = failure;
            IsUpdating = false;
            Interlocked.Exchange(ref updateStarted, 0);
        }

        static bool IsRpmFlagActive(string flag, ref SettingsHolder holder)
        {
            bool allow;
            // Both conditions must pass: the master RsRpmFlagsEnabled switch must be on, and the
            // flag must be either absent from the map or mapped to true. With the master switch
            // off the result is false whatever the map holds. The holder is passed by ref but is
            // only read.
            return holder.Settings.RsRpmFlagsEnabled && (!holder.Settings.RsRpmFlagEnabled.TryGetValue(flag, out allow) || allow);
        }
        static bool IsRpmFeatureActive(string feature, ref SettingsHolder holder)
        {
            bool allow;
            // Follows the same rule as the flag check, using the RPM feature switch and the RPM
            // feature map.
            return holder.Settings.RsRpmFeaturesEnabled && (!holder.Settings.RsRpmFeatureEnabled.TryGetValue(feature, out allow) || allow);
        }
        static bool IsSlimFlagActive(string flag, ref SettingsHolder holder)
        {
            bool allow;
            // Follows the same rule using the Slim flag switch and map; a missing key counts as
            // allowed.
            return holder.Settings.RsSlimFlagsEnabled && (!holder.Settings.RsSlimFlagEnabled.TryGetValue(flag, out allow) || allow);
        }
        static bool IsSlimFeatureActive(string feature, ref SettingsHolder holder)
        {
            bool allow;
            // Follows the same rule using the Slim feature switch and map.
            return holder.Settings.RsSlimFeaturesEnabled && (!holder.Settings.RsSlimFeatureEnabled.TryGetValue(feature, out allow) || allow);
        }

        internal static JObject BuildProfile(string description)
        {
            // Uses the same key layout as the group builders: a condition object under
            // GetString632, filled here with dpz, and an empty child array under GetString524
            // ready to receive groups.
            return new JObject {
                [StringCache.GetString632()] = new JObject { [StringCache.GetString584()] = StringCache.dpz() },
                [StringCache.GetString524()] = new JArray(),
                [StringCache.GetString607()] = StringCache.GetString634(),
                [StringCache.GetString635()] = description
            };
        }

        static string NextLabel(ref DisplayContext context)
        {
            // The counter is incremented before formatting, and the ref parameter carries the new
            // count back to the caller. Starting from Count 4, the label is formatted with 5 and
            // Count is left at 5.
            string format = StringCache.dqa();
            int next = context.Count + 1;
            context.Count = next;
            return string.Format(format, next);
        }

        internal static JObject BuildTextSegment(string text, int delay = 100)
        {
            // Each segment holds just its text and a delay, which defaults to 100 when the caller
            // gives none.
            return new JObject { [StringCache.GetString649()] = text, [StringCache.GetString650()] = delay };
        }

        internal static JArray RotateSegments(JArray source, int quarterTurns)
        {
            // With zero quarter turns the source array itself is returned, not a copy, so the
            // caller shares that instance.
            if (quarterTurns == 0)
            {
                return source;
            }

            var commands = new JArray();
            foreach (JObject command in source)
            {
                // A segment with no text is rotated from GetText62 instead. Each text goes through
                // RotateLedPositions with the same quarterTurns value.
                string text = RotateLedPositions(command[StringCache.GetString649()]?.ToString() ?? StringCache.GetText62(), quarterTurns);
                // A segment with no delay gets 100, matching the default in BuildTextSegment.
                int delay = command[StringCache.GetString650()]?.Value<int>() ?? 100;
                commands.Add(BuildTextSegment(text, delay));
            }
            return commands;
        }

        static JObject BuildRowGroup(string description, int device, JArray commands, ref DisplayContext context)
        {
            // The two fixed 8 values match the 8x8 grid the pattern builders fill. The commands
            // are rotated by context.Width for device 1 and by context.Limit for any other device,
            // so device 2 uses Limit. The group takes one label from NextLabel.
            return new JObject {
                [StringCache.GetString651()] = new JObject {
                    [StringCache.GetString652()] = 8,
                    [StringCache.GetString653()] = 8,
                    [StringCache.GetString654()] = RotateSegments(commands, device == 1 ? context.Width : context.Limit),
                    [StringCache.GetString655()] = StringCache.GetString719()
                },
                [StringCache.dqb()] = device,
                [StringCache.dqc()] = 1,
                [StringCache.dqd()] = 1,
                [StringCache.dqe()] = NextLabel(ref context),
                [StringCache.GetString607()] = StringCache.dqf(),
                [StringCache.GetString635()] = description,
                [StringCache.dqg()] = true,
                [StringCache.GetString787()] = 2
            };
        }

        static JObject BuildFlagGroup(string description, string condition, int device, JArray commands, ref DisplayContext context)
        {
            // Nests exactly one row group built from the same description, device and commands.
            // The inner BuildRowGroup call comes before this object's own NextLabel call in the
            // initializer, so it takes the lower number: from Count 0, the row group is labelled
            // with 1 and the flag group with 2.
            return new JObject {
                [StringCache.GetString632()] = new JObject { [StringCache.GetString584()] = condition },
                [StringCache.dqh()] = true,
                [StringCache.dqi()] = 1,
                [StringCache.dqj()] = 1,
                [StringCache.GetString524()] = new JArray { BuildRowGroup(description, device, commands, ref context) },
                [StringCache.dqb()] = 1,
                [StringCache.dqe()] = NextLabel(ref context),
                [StringCache.GetString607()] = StringCache.dqk(),
                [StringCache.GetString635()] = description,
                [StringCache.dqg()] = true,
                [StringCache.GetString787()] = 2
            };
        }

        static JObject BuildSimpleGroup(string description, JArray commands, ref DisplayContext context)
        {
            // Unlike the flag group, the condition is fixed to GetString633, the dqh value is
            // false, and the commands go in as the children directly, with no row group and no
            // rotation.
            return new JObject {
                [StringCache.GetString632()] = new JObject { [StringCache.GetString584()] = StringCache.GetString633() },
                [StringCache.dqh()] = false,
                [StringCache.dqi()] = 1,
                [StringCache.dqj()] = 1,
                [StringCache.GetString524()] = commands,
                [StringCache.dqb()] = 1,
                [StringCache.dqe()] = NextLabel(ref context),
                [StringCache.GetString607()] = StringCache.dqk(),
                [StringCache.GetString635()] = description,
                [StringCache.dqg()] = true,
                [StringCache.GetString787()] = 2
            };
        }

        internal static JArray BuildChevronPattern()
        {
            // Each frame is an eight-entry list that reads the same forwards and backwards, so the
            // drawn shape is mirrored. The frames are passed to BuildPatternCells in order.
            string[][] frames = new string[][] {
                new string[] { StringCache.GetString705(), StringCache.GetString705(), StringCache.GetString705(), StringCache.dgx(), StringCache.dgx(), StringCache.GetString705(), StringCache.GetString705(), StringCache.GetString705() },
                new string[] { StringCache.GetString705(), StringCache.GetString705(), StringCache.dgx(), StringCache.dhf(), StringCache.dhf(), StringCache.dgx(), StringCache.GetString705(), StringCache.GetString705() },
                new string[] { StringCache.GetString705(), StringCache.dgx(), StringCache.dhf(), StringCache.dgq(), StringCache.dgq(), StringCache.dhf(), StringCache.dgx(), StringCache.GetString705() },
                new string[] { StringCache.dgx(), StringCache.dhf(), StringCache.dgq(), StringCache.dht(), StringCache.dht(), StringCache.dgq(), StringCache.dhf(), StringCache.dgx() }
            };
            var commands = new JArray();
            foreach (string[] frame in frames)
            {
                // All four frames use one colour and a 150 ms delay.
                commands.Add(BuildTextSegment(BuildPatternCells(frame, StringCache.GetString680()), 150));
            }
            return commands;
        }

        internal static JArray BuildDiagonalSweep()
        {
            var commands = new JArray();
            // Four frames are built, and each lists every one of the 64 cells with a colour, so no
            // cell keeps its value from the previous frame.
            for (int step = 0; step < 4; step++)
            {
                var builder = new StringBuilder();
                for (int row = 0; row < 8; row++)
                {
                    for (int column = 0; column < 8; column++)
                    {
                        // The double modulo keeps the diagonal in the range 0 to 7 when column is
                        // less than row. For row 3, column 1: (1 - 3) % 8 is -2, then -2 + 8 is 6,
                        // and 6 % 8 is 6.
                        int diagonal = ((column - row) % 8 + 8) % 8;
                        // Step k lights diagonals 2k and 2k+1 with GetString676 and paints the
                        // rest with GetString677. So the cell at row 3, column 1 (diagonal 6) is
                        // lit only at step 3.
                        string colour = diagonal == step * 2 || diagonal == step * 2 + 1 ? StringCache.GetString676() : StringCache.GetString677();
                        // A separator is added before every triplet except the first, so the text
                        // has no leading or trailing semicolon.
                        if (builder.Length > 0) builder.Append(';');
                        builder.Append(row).Append(',').Append(column).Append(',').Append(colour);
                    }
                }
                commands.Add(BuildTextSegment(builder.ToString(), 180));
            }
            return commands;
        }

        internal static JArray BuildRotatingBands()
        {
            var commands = new JArray();
            for (int step = 0; step < 3; step++)
            {
                var builder = new StringBuilder();
                for (int row = 0; row < 8; row++)
                {
                    for (int column = 0; column < 8; column++)
                    {
                        // The row is ignored, so the bands are whole columns. At step 0, columns 2
                        // and 5 get dkh; at step 1, columns 1, 4 and 7 get dkh, since (1+1), (4+1)
                        // and (7+1) each leave remainder 2.
                        string colour = (column + step) % 3 < 2 ? StringCache.GetString676() : StringCache.dkh();
                        if (builder.Length > 0) builder.Append(';');
                        builder.Append(row).Append(',').Append(column).Append(',').Append(colour);
                    }
                }
                commands.Add(BuildTextSegment(builder.ToString(), 150));
            }
            return commands;
        }

        internal static JArray BuildBorderFrame()
        {
            var builder = new StringBuilder();
            for (int row = 0; row < 8; row++)
            {
                for (int column = 0; column < 8; column++)
                {
                    // Interior cells are skipped, leaving the 28 cells on the outer ring in the
                    // colour GetString719.
                    if (row != 0 && row != 7 && column != 0 && column != 7)
                    {
                        continue;
                    }
                    if (builder.Length > 0) builder.Append(';');
                    builder.Append(row).Append(',').Append(column).Append(',').Append(StringCache.GetString719());
                }
            }
            string border = builder.ToString();
            // The border alternates with a GetText62 segment, the same text the scroll builders
            // use for a frame with no lit cells, each shown for 300 ms.
            return new JArray { BuildTextSegment(border, 300), BuildTextSegment(StringCache.GetText62(), 300) };
        }

        internal static JArray BuildTriangleArrow()
        {
            string[][] frames = new string[][] {
                new string[] { StringCache.GetString705(), StringCache.dgx(), StringCache.dha(), StringCache.dgz(), StringCache.dha(), StringCache.dgx(), StringCache.GetString705(), StringCache.GetString705() },
                new string[] { StringCache.GetString705(), StringCache.dhc(), StringCache.djj(), StringCache.djg(), StringCache.djj(), StringCache.dhc(), StringCache.GetString705(), StringCache.GetString705() },
                new string[] { StringCache.GetString705(), StringCache.djn(), StringCache.dql(), StringCache.dqm(), StringCache.dql(), StringCache.djn(), StringCache.GetString705(), StringCache.GetString705() }
            };
            var commands = new JArray();
            foreach (string[] frame in frames)
            {
                // The three frames share the GetString719 colour and a 200 ms delay.
                commands.Add(BuildTextSegment(BuildPatternCells(frame, StringCache.GetString719()), 200));
            }
            return commands;
        }

        internal static JArray BuildSideFlags()
        {
            ItemList map = new ItemList();
            // BuildPixelMap reads this map as Items[row][column] for rows and columns 0 to 7. Each
            // of the eight strings therefore needs at least eight characters, or indexing throws.
            map.Items = new string[] { StringCache.dqn(), StringCache.dig(), StringCache.GetString701(), StringCache.dqo(), StringCache.dgx(), StringCache.dig(), StringCache.dqn(), StringCache.GetString705() };
            // The two segments swap the left and right colours, so the halves trade colours every
            // 400 ms.
            return new JArray {
                BuildTextSegment(BuildPixelMap(StringCache.GetString719(), StringCache.GetString676(), ref map), 400),
                BuildTextSegment(BuildPixelMap(StringCache.GetString676(), StringCache.GetString719(), ref map), 400)
            };
        }

        static string BuildPixelMap(string left, string right, ref ItemList map)
        {
            var builder = new StringBuilder();
            for (int row = 0; row < 8; row++)
            {
                for (int column = 0; column < 8; column++)
                {
                    // Only cells holding the character '1' are emitted; all others are left out of
                    // the text.
                    if (map.Items[row][column] == '1')
                    {
                        if (builder.Length > 0) builder.Append(';');
                        // Columns 0 to 3 take the left colour and columns 4 to 7 take the right,
                        // so column 3 is left and column 4 is right.
                        builder.Append(row).Append(',').Append(column).Append(',').Append(column < 4 ? left : right);
                    }
                }
            }
            return builder.ToString();
        }

        internal static JArray BuildEffectByName(string pattern, string colour, bool blink, bool alternate)
        {
            // A matching pattern name returns its fixed animation and ignores colour, blink and
            // alternate.
            if (pattern == StringCache.GetText127())
                return BuildChevronPattern();
            if (pattern == StringCache.GetText187())
                return BuildDiagonalSweep();
            if (pattern == StringCache.GetText198())
                return BuildRotatingBands();
            if (pattern == StringCache.GetText126())
                return BuildBorderFrame();
            if (pattern == StringCache.GetText200())
                return BuildTriangleArrow();
            if (pattern == StringCache.GetText123())
                return BuildSideFlags();
            // Alternate is tested before blink, so when both are true the two-frame checkerboard
            // wins over the flashing full grid.
            if (alternate)
            {
                return new JArray { BuildTextSegment(BuildCheckerboard(true, colour), 400), BuildTextSegment(BuildCheckerboard(false, colour), 400) };
            }
            if (blink)
            {
                return new JArray { BuildTextSegment(BuildFullGrid(colour), 300), BuildTextSegment(StringCache.GetText62(), 300) };
            }
            // With no pattern match and neither option set, the grid is filled solidly in one 100
            // ms segment.
            return new JArray { BuildTextSegment(BuildFullGrid(colour), 100) };
        }

        internal static JArray BuildRowsFromMatrix(string[][] frames, string colour)
        {
            var commands = new JArray();
            foreach (string[] frame in frames)
            {
                // Every frame gets the same colour and a fixed 120 ms delay.
                commands.Add(BuildTextSegment(BuildPatternCells(frame, colour), 120));
            }
            return commands;
        }

        static JArray BuildFontSequence(string[] colours, ref DisplayContext context)
        {
            // Glyph pixels are first laid out on one long horizontal strip, then cut into 8-column
            // windows, one frame per one-column shift.
            var pixels = new List<(int row, int column, string colour)>();
            int offset = 0;
            int glyphIndex = 0;
            string text = StringCache.dqp();
            for (int index = 0; index < text.Length; index++)
            {
                char character = text[index];
                // The colour cycles with glyphIndex, which also advances for characters that have
                // no glyph. A gap therefore still moves the colour sequence forward.
                string colour = colours[glyphIndex % colours.Length];
                string[] glyph;
                if (!context.Lookup.TryGetValue(character, out glyph))
                {
                    // A character missing from context.Lookup leaves a four-column gap and draws
                    // nothing.
                    offset += 4;
                    glyphIndex++;
                }
                else
                {
                    for (int row = 0; row < glyph.Length; row++)
                    {
                        for (int column = 0; column < glyph[row].Length; column++)
                        {
                            if (glyph[row][column] == '1')
                            {
                                // Glyph row 0 is drawn on display row 1, shifting every glyph down
                                // by one row.
                                pixels.Add((row + 1, offset + column, colour));
                            }
                        }
                    }
                    // The next glyph starts after this glyph's width, read from its first row,
                    // plus a one-column gap.
                    offset += glyph[0].Length + 1;
                    glyphIndex++;
                }
            }
            // The frame count runs until the last lit column has crossed the left edge. For a
            // single three-column glyph, offset ends at 4, so there are 11 frames. Column 0 sits
            // at position 7 in frame 0, column 2 reaches position 0 in frame 9, and frame 10 shows
            // nothing.
            int frameCount = offset - 1 + 8;
            var frames = new JArray();
            for (int frame = 0; frame < frameCount; frame++)
            {
                var builder = new StringBuilder();
                foreach (var pixel in pixels)
                {
                    // Frame f shows strip columns f-7 through f at positions 0 to 7, so the text
                    // enters from the right and moves left by one column per frame.
                    int position = pixel.column - frame + 7;
                    if (position >= 0 && position <= 7)
                    {
                        if (builder.Length > 0) builder.Append(';');
                        builder.Append(pixel.row).Append(',').Append(position).Append(',').Append(pixel.colour);
                    }
                }
                // A frame with no visible pixel uses GetText62 rather than an empty string.
                frames.Add(BuildTextSegment(builder.Length > 0 ? builder.ToString() : StringCache.GetText62(), 100));
            }
            // A final GetText62 segment held for 45000 ms ends the sequence after the scroll.
            frames.Add(BuildTextSegment(StringCache.GetText62(), 45000));
            return frames;
        }

        static JArray BuildScrollText(string colour, int delay, ref DisplayContext context)
        {
            var pixels = new List<(int row, int column, string colour)>();
            int offset = 0;
            // Works like BuildFontSequence but with a single colour, the text from GetString785,
            // the caller's delay for every frame, and no long closing segment.
            string text = StringCache.GetString785();
            for (int index = 0; index < text.Length; index++)
            {
                char character = text[index];
                string[] glyph;
                if (!context.Lookup.TryGetValue(character, out glyph))
                {
                    offset += 4;
                }
                else
                {
                    for (int row = 0; row < glyph.Length; row++)
                    {
                        for (int column = 0; column < glyph[row].Length; column++)
                        {
                            if (glyph[row][column] == '1')
                            {
                                pixels.Add((row + 1, offset + column, colour));
                            }
                        }
                    }
                    offset += glyph[0].Length + 1;
                }
            }
            // Uses the same frame count and window formula as BuildFontSequence, so a three-column
            // glyph again gives 11 frames.
            int frameCount = offset - 1 + 8;
            var frames = new JArray();
            for (int frame = 0; frame < frameCount; frame++)
            {
                var builder = new StringBuilder();
                foreach (var pixel in pixels)
                {
                    int position = pixel.column - frame + 7;
                    if (position >= 0 && position <= 7)
                    {
                        if (builder.Length > 0) builder.Append(';');
                        builder.Append(pixel.row).Append(',').Append(position).Append(',').Append(pixel.colour);
                    }
                }
                frames.Add(BuildTextSegment(builder.Length > 0 ? builder.ToString() : StringCache.GetText62(), delay));
            }
            return frames;
        }

        void NextPage(PluginManager manager, string target)
        {
            // The manager argument is ignored. The step is +1 here and -1 in PreviousPage, and the
            // target is prefixed with dqq in both.
            this.ChangePage(1, StringCache.dqq() + target);
        }

        void PreviousPage(PluginManager manager, string target)
        {
            this.ChangePage(-1, StringCache.dqq() + target);
        }

        /// <summary>
        /// This method and the accessors below each return one dashboard member unchanged, read at
        /// call time with no caching or conversion. The member named in each body, not the method
        /// name, decides what is returned.
        /// </summary>
        bool RaceFlagEnabled()
        {
            return dashboard.IsReady;
        }

        int GearIndex()
        {
            // Returns the same SessionCount that GearName uses as its index into ProPageNames.
            return dashboard.SessionCount;
        }

        string GearName()
        {
            // SessionCount must be a valid index into ProPageNames, or the array access throws.
            return ProPageNames[dashboard.SessionCount];
        }

        string SpotterLayout()
        {
            return dashboard.DefaultText;
        }

        string SpotterSide()
        {
            return dashboard.PrimaryStatus;
        }

        string SpotterColor()
        {
            return dashboard.SecondaryStatus;
        }

        bool GearFlashEnabled()
        {
            return dashboard.IsSpectating;
        }

        bool SpotterEnabled()
        {
            return dashboard.IsPaused;
        }

        string RpmColor()
        {
            return dashboard.HeaderText;
        }

        string RpmText()
        {
            return dashboard.FooterText;
        }

        string ShiftText()
        {
            return dashboard.LeftText;
        }

        string FlagText()
        {
            return dashboard.RightText;
        }

        bool DimEnabled()
        {
            return dashboard.HasFlag;
        }

        string RedlineColor()
        {
            return dashboard.TopText;
        }

        string BlueFlagColor()
        {
            return dashboard.BottomText;
        }

        bool YellowFlagEnabled()
        {
            return dashboard.IsFlagShown;
        }

        bool GreenFlagEnabled()
        {
            return dashboard.IsSpotterHidden;
        }

        bool CheckeredEnabled()
        {
            return dashboard.IsPitOpen;
        }

        string ProfileName()
        {
            return dashboard.SessionTypeText;
        }

        string ProfilePath()
        {
            return dashboard.SessionTimeText;
        }

        string ProfileFile()
        {
            return dashboard.TrackNameText;
        }

        bool OverlayEnabled()
        {
            return dashboard.IsSessionLive;
        }

        string OverlayText()
        {
            return dashboard.WeatherText;
        }

        string OverlayColor()
        {
            return dashboard.TrackTempText;
        }

        string TrackName()
        {
            return dashboard.AirTempText;
        }

        string CarName()
        {
            return dashboard.HumidityText;
        }

        string DriverName()
        {
            return dashboard.PositionText;
        }

        string SessionType()
        {
            return dashboard.FlagLabel;
        }

        bool PositionEnabled()
        {
            return dashboard.IsRaceOver;
        }

        string PositionText()
        {
            return dashboard.LapText;
        }

        string GapText()
        {
            return dashboard.PitText;
        }

        string LapText()
        {
            return dashboard.PitLimitText;
        }

        bool LapsEnabled()
        {
            return dashboard.IsLeaderPresent;
        }

        bool GapsEnabled()
        {
            return dashboard.IsSpotterActive;
        }

        /// <summary>
        /// Returns the dashboard's PositionNumber as an int.
        /// </summary>
        int BrightnessLevel()
        {
            return dashboard.PositionNumber;
        }

        string SpeedText()
        {
            return dashboard.PitBoxText;
        }

        string UnitText()
        {
            return dashboard.TyreText;
        }

        string TempText()
        {
            return dashboard.BrakeText;
        }

        /// <summary>
        /// SpeedLimit reads Scale, while TempValue at the end of the class reads ScaleLimit.
        /// </summary>
        double SpeedLimit()
        {
            return dashboard.Scale;
        }

        double FuelLimit()
        {
            return dashboard.FuelAmount;
        }

        string TireText()
        {
            return dashboard.EngineText;
        }

        string BrakeText()
        {
            return dashboard.DamageText;
        }

        string WindText()
        {
            return dashboard.TrackText;
        }

        string RainText()
        {
            return dashboard.RaceText;
        }

        string FuelText()
        {
            return dashboard.FuelText;
        }

        string PitText()
        {
            return dashboard.OilText;
        }

        string DamageText()
        {
            return dashboard.WaterText;
        }

        string PenaltyText()
        {
            return dashboard.BoostText;
        }

        /// <summary>
        /// Label1 and Label2 are exposed through the next two accessors.
        /// </summary>
        string TimeText()
        {
            return dashboard.Label1;
        }

        string BestLapText()
        {
            return dashboard.Label2;
        }

        string DeltaText()
        {
            return dashboard.LeaderText;
        }

        string SectorText()
        {
            return dashboard.SecondLeaderText;
        }

        string StintText()
        {
            return dashboard.GapText;
        }

        string PitLaneText()
        {
            return dashboard.IntervalText;
        }

        string FlagStatusText()
        {
            return dashboard.DeltaText;
        }

        string ScoreText()
        {
            return dashboard.RivalName;
        }

        string RankText()
        {
            return dashboard.RivalGapText;
        }

        string ClassText()
        {
            return dashboard.RivalPositionText;
        }

        string CountryText()
        {
            return dashboard.RivalClassText;
        }

        string ServerText()
        {
            return dashboard.NotesText;
        }

        string PingText()
        {
            return dashboard.MessageText;
        }

        string RpmLimitText()
        {
            return dashboard.RaceFlagText;
        }

        string ThrottleText()
        {
            return dashboard.SpotterFlagText;
        }

        bool ReverseEnabled()
        {
            return dashboard.IsOnline;
        }

        string ClutchText()
        {
            return dashboard.StatusText;
        }

        /// <summary>
        /// Min, max and average speed are read by three separate calls, so nothing here ties them
        /// to one snapshot of the dashboard.
        /// </summary>
        double TorqueValue()
        {
            return dashboard.MinSpeed;
        }

        double PowerValue()
        {
            return dashboard.MaxSpeed;
        }

        double BoostValue()
        {
            return dashboard.AverageSpeed;
        }

        /// <summary>
        /// ExtraText1 through ExtraText4 are returned by four consecutive accessors, in order.
        /// </summary>
        string HeatText()
        {
            return dashboard.ExtraText1;
        }

        string CoolantText()
        {
            return dashboard.ExtraText2;
        }

        string OilText()
        {
            return dashboard.ExtraText3;
        }

        string VoltageText()
        {
            return dashboard.ExtraText4;
        }

        double TempValue()
        {
            // Returns the dashboard's ScaleLimit as a double.
            return dashboard.ScaleLimit;
        }
    }
}
