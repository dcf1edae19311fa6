/*
 * Builds the JSON profile for an 8x8 RGB matrix and, on each frame, publishes the plugin
 * properties for flags, gears, spotter and features. Static tables map flag keys to status
 * properties, status text and bit masks. Gear keys map to 8x8 glyphs in nine glyph tables, and
 * theme keys map to gear colour profiles. BuildProfileJson turns these tables into nested JSON
 * groups whose cell lists use the "row,col,colour" form. UpdateLights copies the cached overrides
 * under stateLock, combines them with the live game status and Settings, and sets one boolean per
 * flag, gear and feature, plus spotter and placement values. ResetCache clears those overrides,
 * and ClearPluginProperties and ResetPluginProperties return the published values to their idle
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GameReaderCommon;
using Resources;
using SimHub.Plugins;

namespace SydeVio
{
    // --- RGB matrix profile templates ------------------------------------
    // Pixels are "row,col,color"; ';' separates pixels. 8x8 matrix.
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2
    {
        /// <summary>
        /// Turns a bitmap into the pixel list: each '1' at rows[row][col] becomes "row,col,colour",
        /// and any other character stays dark. Only the first eight rows, and the first eight
        /// characters of each row, are read, so longer input is cut off and shorter rows leave
        /// their remaining cells dark. Example: rows {"10000001"} with colour c gives
        /// "0,0,c;0,7,c". A bitmap with no '1' yields an empty string.
        /// </summary>
        private static string BuildPatternCells(string[] rows, string colour)
        {
            StringBuilder builder = new StringBuilder(512);
            // The row < rows.Length test covers short bitmaps: a four-row array lights at most
            // rows 0 to 3.
            for (int row = 0; row < 8 && row < rows.Length; row++)
            {
                for (int col = 0; col < 8 && col < rows[row].Length; col++)
                {
                    if (rows[row][col] == '1')
                    {
                        // The separator is added only once something has been written, so the list
                        // never has a leading or trailing ';'. This depends on the builder
                        // starting empty.
                        if (builder.Length > 0)
                        {
                            builder.Append(';');
                        }
                        builder.Append(row).Append(',').Append(col).Append(',')
                         .Append(colour);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Lights all 64 cells in one colour, row by row, giving "0,0,c;0,1,c;...;7,7,c".
        /// </summary>
        private static string BuildFullGrid(string colour)
        {
            StringBuilder builder = new StringBuilder(256);
            for (int row = 0; row < 8; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(';');
                    }
                    builder.Append(row).Append(',').Append(col).Append(',')
                     .Append(colour);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Lights the 32 cells whose parity matches evenCells. True gives (0,0), (0,2), ..., (1,1),
        /// ...; false gives the other 32. Calling it once with each value in the same colour covers
        /// the whole grid.
        /// </summary>
        private static string BuildCheckerboard(bool evenCells, string colour)
        {
            StringBuilder builder = new StringBuilder(256);
            for (int row = 0; row < 8; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    // (row + col) % 2 == 0 marks the even cells. Comparing that bool with
                    // evenCells selects one parity class or the other in a single test.
                    if (((row + col) % 2 == 0) == evenCells)
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(';');
                        }
                        builder.Append(row).Append(',').Append(col).Append(',')
                         .Append(colour);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>One half of the matrix (columns 0-3 or 4-7).</summary>
        private static string BuildHalfBoard(string colour, bool leftHalf)
        {
            // Produces 32 cells: start and end pick the same four columns in every row, so the
            // left half is columns 0 to 3 of all eight rows.
            StringBuilder builder = new StringBuilder(256);
            for (int row = 0; row < 8; row++)
            {
                int start = leftHalf ? 0 : 4;
                int end = leftHalf ? 4 : 8;
                int col;
                for (col = start; col < end; col++)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(';');
                    }
                    builder.Append(row).Append(',').Append(col).Append(',')
                     .Append(colour);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Rotates logical (row, col) by 0/90/180/270 degrees clockwise.
        /// </summary>
        private static (int, int) RotateCoordinate(int row, int col, int quarterTurns)
        {
            // Masking with 3 reduces any turn count to 0 to 3, so 4 acts as 0, 5 as 1, and -1 as
            // 3, because two's complement keeps the low bits. Example: one clockwise turn maps
            // (0,2) to (2,7), so the top row becomes the right-hand column. Two turns map (0,2) to
            // (7,5).
            switch (quarterTurns & 3)
            {
                case 1:
                    return (col, 7 - row);
                case 2:
                    return (7 - row, 7 - col);
                case 3:
                    // Three turns undo one turn: (0,2) goes to (5,0), and applying case 1 to (5,0)
                    // gives (0,2) back.
                    return (7 - col, row);
                default:
                    // Zero turns, and any count that masks to 0, leave the cell where it is.
                    return (row, col);
            }
        }

        /// <summary>
        /// Rewrites a pixel list, moving every coordinate through RotateCoordinate and carrying the
        /// colour field over. With zero turns, or a null or empty list, the same string is
        /// returned. A count of 4 still runs the loop and returns the same cells, rebuilt. Example:
        /// "0,2,c" with one turn becomes "2,7,c".
        /// </summary>
        private static string RotateLedPositions(string positions, int quarterTurns)
        {
            if (quarterTurns == 0 || string.IsNullOrEmpty(positions))
            {
                return positions;
            }
            StringBuilder builder = new StringBuilder();
            string[] entries = positions.Split(';');
            foreach (string entry in entries)
            {
                string[] parts = entry.Split(',');
                int row;
                int col;
                // Entries with fewer than three comma parts, or with a non-numeric row or column,
                // are dropped, so the empty piece after a trailing ';' disappears. Coordinates are
                // not range-checked, so values outside 0 to 7 are rotated arithmetically.
                if (parts.Length >= 3
                    && int.TryParse(parts[0], out row)
                    && int.TryParse(parts[1], out col))
                {
                    (int, int) rotated = RotateCoordinate(row, col, quarterTurns);
                    int newRow = rotated.Item1;
                    int newCol = rotated.Item2;
                    // Uses the same separator rule as the builders: ';' goes only between kept
                    // entries, so dropped entries leave no empty slots.
                    if (builder.Length > 0)
                    {
                        builder.Append(';');
                    }
                    builder.Append(newRow).Append(',').Append(newCol).Append(',')
                     .Append(parts[2]);
                }
            }
            return builder.ToString();
        }

        // --- Flag, gear and theme tables ------------------------------------
        private static readonly string[] FlagKeys = new string[]
        {
            StringCache.GetText181(), StringCache.GetText183(), StringCache.GetText185(), StringCache.GetText187(), StringCache.GetText189(), StringCache.GetText191(), StringCache.GetText122(),
            StringCache.GetText126(), StringCache.GetText127(), StringCache.GetText196(), StringCache.GetText198(), StringCache.GetText200(), StringCache.GetText202(), StringCache.GetText123()
        };

        /// <summary>
        /// The eleven gear keys. Their order binds three other structures: each glyph table's ulong
        /// arguments, the GearProfile.Names indices, and the colours dictionary in BuildProfileJson
        /// all map position i to GearKeys[i]. This field must stay above the glyph tables. Their
        /// initializers call CreateGlyphGroups, which reads GearKeys, and static initializers in
        /// one file run in textual order.
        /// </summary>
        private static readonly string[] GearKeys = new string[]
        {
            StringCache.GetText237(), StringCache.GetText238(), StringCache.GetText158(), StringCache.GetText161(), StringCache.GetText164(), StringCache.GetText167(),
            StringCache.GetText239(), StringCache.GetText240(), StringCache.GetText241(), StringCache.GetText231(), StringCache.GetText242()
        };

        // Same keys and order as the theme tiles of the settings page (colorGroups).
        private static readonly string[] GearThemes = new string[]
        {
            StringCache.GetText227(), StringCache.GetString371(), StringCache.GetString373(), StringCache.GetString375(), StringCache.GetString377(), StringCache.GetString379(),
            StringCache.GetText191(), StringCache.GetText189(), StringCache.GetString381(), StringCache.GetString383(), StringCache.GetText183(), StringCache.GetString385(),
            StringCache.GetText181(), StringCache.GetString387(), StringCache.GetText187(), StringCache.GetString389(), StringCache.GetString391()
        };

        /// <summary>
        /// Every GearThemes entry has a key here; the seventeen match one for one. BuildProfileJson
        /// relies on this when it indexes GearProfiles[theme] directly, so a theme added to one
        /// table and not the other makes that indexer throw KeyNotFoundException. The first six
        /// entries carry per-gear colour sets. The other eleven use one colour for every gear, for
        /// the primary and for every extra.
        /// </summary>
        private static readonly Dictionary<string, GearProfile> GearProfiles = new Dictionary<string, GearProfile>
        {
            [StringCache.GetText227()] = CreateThemeProfile(new[] { 0x00AAFF, 0xFF3300, 0xFFFFFF, 0xFFFFFF, 0xFFFFFF }, 0xFF8800, new[] { 0xFF0000, 0xFF7700, 0xFFCC00 }),
            [StringCache.GetString371()] = CreateThemeProfile(new[] { 0xFF6600, 0xFF0000, 0xFF2200, 0xFF8800, 0xFFFF00 }, 0xFF2200, new[] { 0xFF0000, 0xFF8800, 0xFFCC00 }),
            [StringCache.GetString373()] = CreateThemeProfile(new[] { 0xAAEEFF, 0xFF4444, 0xAADDFF, 0x44AAFF, 0x0055AA }, 0x00CCFF, new[] { 0x00AAFF, 0xAAEEFF, 0x00CCFF }),
            [StringCache.GetString375()] = CreateThemeProfile(new[] { 0xAAAAAA, 0xFF3300, 0xFF3300, 0xDDDD00, 0x00DD44 }, 0xFFFFFF, new[] { 0xFF3300, 0xDDDD00, 0x00CCCC }),
            [StringCache.GetString377()] = CreateThemeProfile(new[] { 0x00FFFF, 0xFF00FF, 0x00FF88, 0x00FF88, 0x00FF88 }, 0xFF00FF, new[] { 0x00FFFF, 0x00FF88, 0xFF00FF }),
            [StringCache.GetString379()] = CreateThemeProfile(new[] { 0xFFD700, 0xFF2244, 0xBB44FF, 0xDD66FF, 0x7700BB }, 0xBB00FF, new[] { 0xBB44FF, 0xFFD700, 0xDD88FF }),
            [StringCache.GetText191()] = CreateGearProfile(ToColour(0xFFFFFF)),
            [StringCache.GetText189()] = CreateGearProfile(ToColour(0xFF0000)),
            [StringCache.GetString381()] = CreateGearProfile(ToColour(0xFF8800)),
            [StringCache.GetString383()] = CreateGearProfile(ToColour(0xFFBB00)),
            [StringCache.GetText183()] = CreateGearProfile(ToColour(0xFFFF00)),
            [StringCache.GetString385()] = CreateGearProfile(ToColour(0xAAFF00)),
            [StringCache.GetText181()] = CreateGearProfile(ToColour(0x00FF44)),
            [StringCache.GetString387()] = CreateGearProfile(ToColour(0x00FFFF)),
            [StringCache.GetText187()] = CreateGearProfile(ToColour(0x0088FF)),
            [StringCache.GetString389()] = CreateGearProfile(ToColour(0xAA44FF)),
            [StringCache.GetString391()] = CreateGearProfile(ToColour(0xFF44AA))
        };

        // Gear font key and label; the key picks the glyph table (GetFontGlyphs).
        public static readonly (string, string)[] GearFontOptions = new (string, string)[]
        {
            (StringCache.GetText230(), StringCache.GetString1780()),
            (StringCache.GetText146(), StringCache.GetString1781()),
            (StringCache.GetText147(), StringCache.GetString1782()),
            (StringCache.GetText148(), StringCache.GetString1783()),
            (StringCache.GetText149(), StringCache.GetString1784()),
            (StringCache.GetString664(), StringCache.GetString1785()),
            (StringCache.GetString665(), StringCache.GetString1786()),
            (StringCache.GetString666(), StringCache.GetString1787()),
            (StringCache.GetString667(), StringCache.GetString1788())
        };

        /// <summary>
        /// Eight row strings passed to BuildPatternCells as a bitmap for the theme groups in
        /// BuildProfileJson. Row i repeats row 7 - i, so the pattern is mirrored top to bottom.
        /// </summary>
        private static readonly string[] PitLimiterRing = new string[]
        {
            StringCache.GetString481(), StringCache.GetString486(), StringCache.GetString487(), StringCache.GetString495(),
            StringCache.GetString495(), StringCache.GetString487(), StringCache.GetString486(), StringCache.GetString481()
        };

        /// <summary>
        /// The first of the three lookups that IsFlagSet tries for a flag key. It holds all
        /// fourteen FlagKeys: seven map to one boolean status property and seven map to an empty
        /// array. Each key needs an entry here even when the array is empty, because IsFlagSet
        /// returns false at once for a key missing here and never reaches FlagTextMap or
        /// FlagBitMap.
        /// </summary>
        private static readonly Dictionary<string, string[]> FlagPropertyMap = new Dictionary<string, string[]>
        {
            [StringCache.GetText181()] = new[] { StringCache.GetString1771() },
            [StringCache.GetText183()] = new[] { StringCache.GetString485() },
            [StringCache.GetText187()] = new[] { StringCache.GetString475() },
            [StringCache.GetText191()] = new[] { StringCache.GetString1772() },
            [StringCache.GetText122()] = new[] { StringCache.GetString498() },
            [StringCache.GetText126()] = new[] { StringCache.GetString1773() },
            [StringCache.GetText127()] = new[] { StringCache.GetString1774() },
            [StringCache.GetText185()] = new string[0],
            [StringCache.GetText189()] = new string[0],
            [StringCache.GetText196()] = new string[0],
            [StringCache.GetText198()] = new string[0],
            [StringCache.GetText200()] = new string[0],
            [StringCache.GetText202()] = new string[0],
            [StringCache.GetText123()] = new string[0]
        };

        /// <summary>
        /// The second lookup: a substring searched, ignoring case, in a status text property. Eight
        /// flags have one. GetText123 has no property and no bit mask, so this text is its only
        /// source.
        /// </summary>
        private static readonly Dictionary<string, string> FlagTextMap = new Dictionary<string, string>
        {
            [StringCache.GetText185()] = StringCache.GetString932(),
            [StringCache.GetText189()] = StringCache.GetString890(),
            [StringCache.GetText127()] = StringCache.GetString922(),
            [StringCache.GetText196()] = StringCache.GetString928(),
            [StringCache.GetText198()] = StringCache.GetString935(),
            [StringCache.GetText200()] = StringCache.GetString918(),
            [StringCache.GetText202()] = StringCache.GetString925(),
            [StringCache.GetText123()] = StringCache.GetString930()
        };

        // iRacing session flag bits.
        private static readonly Dictionary<string, int> FlagBitMap = new Dictionary<string, int>
        {
            [StringCache.GetText122()] = 0x1,
            [StringCache.GetText191()] = 0x2,
            [StringCache.GetText181()] = 0x4,
            [StringCache.GetText183()] = 0x8,
            [StringCache.GetText189()] = 0x10,
            [StringCache.GetText187()] = 0x20,
            [StringCache.GetText198()] = 0x40,
            [StringCache.GetText185()] = 0x100,
            [StringCache.GetText196()] = 0x4000 | 0x8000,
            [StringCache.GetText126()] = 0x10000,
            [StringCache.GetText200()] = 0x20000,
            [StringCache.GetText202()] = 0x80000,
            [StringCache.GetText127()] = 0x100000
        };

        // 8x8 gear glyphs per font, one ulong per gear key (GearKeys order), top row in the high byte.
        private static readonly Dictionary<string, string[]> SquareGlyphs = CreateGlyphGroups(
            0x4464544C44444400, 0x7C44447C50484400, 0x3010101010107C00, 0x7C04047C40407C00, 0x7C04043C04047C00, 0x4444447C04040400,
            0x7C40407C04047C00, 0x7C40407C44447C00, 0x7C04040810101000, 0x7C44447C44447C00, 0x7C44447C04047C00);

        private static readonly Dictionary<string, string[]> ItalicGlyphs = CreateGlyphGroups(
            0x22322A4C44444400, 0x3C22227850484400, 0x0818081010103800, 0x1C22020810207C00, 0x3C02023804047800, 0x040C14487C080800,
            0x3E203C0404443800, 0x0C10207844443800, 0x3E02041020202000, 0x1C22223844443800, 0x1C22223C04083000);

        /// <summary>
        /// Block, Bold and Round glyphs light part of row 7, since their low byte is non-zero. The
        /// other six tables end every glyph with a zero byte, which leaves row 7 dark.
        /// </summary>
        private static readonly Dictionary<string, string[]> BlockGlyphs = CreateGlyphGroups(
            0x66667E7E7E7E6666, 0x7878667878666666, 0x1818781818187E7E, 0x7878061818607E7E, 0x7878061818067878, 0x6666667E7E060606,
            0x7E7E607878067878, 0x1E1E607878661818, 0x7E7E061818181818, 0x1818661818661818, 0x1818661E1E067878);

        private static readonly Dictionary<string, string[]> NarrowGlyphs = CreateGlyphGroups(
            0x2838383838382800, 0x3028283028282800, 0x1030301010103800, 0x3008081020203800, 0x3008081008083000, 0x2828283808080800,
            0x3820203008083000, 0x1820203028281000, 0x3808081010101000, 0x1028281028281000, 0x1028281808083000);

        /// <summary>
        /// Thin glyphs start with 0x0000, so rows 0 and 1 are dark and each glyph sits in rows 2 to
        /// 6.
        /// </summary>
        private static readonly Dictionary<string, string[]> ThinGlyphs = CreateGlyphGroups(
            0x0000283838382800, 0x0000302830282800, 0x0000103010103800, 0x0000300810203800, 0x0000300810083000, 0x0000282838080800,
            0x0000382030083000, 0x0000182030281000, 0x0000380810101000, 0x0000102810281000, 0x0000102818083000);

        private static readonly Dictionary<string, string[]> BoldGlyphs = CreateGlyphGroups(
            0x66767E6E6E666666, 0x7C66667C7C786C66, 0x183818181818183C, 0x3C66060C0C18307E, 0x7C06063C3C06067C, 0x0C1C3C6C6C7E0C0C,
            0x7E607C060606663C, 0x1C30607C7C66663C, 0x7E060C1818303030, 0x3C66663C3C66663C, 0x3C66663E3E060C38);

        private static readonly Dictionary<string, string[]> RoundGlyphs = CreateGlyphGroups(
            0x24767E6E6E666624, 0x3C66667C7C786C26, 0x183818181818183C, 0x3C66060C0C18307E, 0x7C06063C3C06067C, 0x0C1C3C6C6C7E0C0C,
            0x3E607C060606663C, 0x1C30607C7C66663C, 0x7C060C1818303030, 0x3C66663C3C66663C, 0x3C66663E3E060C38);

        private static readonly Dictionary<string, string[]> SegmentGlyphs = CreateGlyphGroups(
            0x3844440044440000, 0x0000003840400000, 0x0004040004040000, 0x3804043840403800, 0x3804043804043800, 0x0044443804040000,
            0x3840403804043800, 0x3840403844443800, 0x3804040004040000, 0x3844443844443800, 0x3844443804043800);

        private static readonly Dictionary<string, string[]> RegularGlyphs = CreateGlyphGroups(
            0x4464544C44444400, 0x7844447850484400, 0x1030101010103800, 0x3844040810207C00, 0x7804043804047800, 0x081828487C080800,
            0x7C40780404443800, 0x1820407844443800, 0x7C04081020202000, 0x3844443844443800, 0x3844443C04083000);

        // Flag segments of the RPM strip and the iFlag Slim: container type, colour, time-limited, duration (ms), flag key.
        private static readonly (string, string, bool, int, string)[] FlagSegments = new (string, string, bool, int, string)[]
        {
            (StringCache.GetString1775(), StringCache.GetString675(), true, 6000, StringCache.GetText181()),
            (StringCache.GetString1776(), StringCache.GetString676(), false, 0, StringCache.GetText183()),
            (StringCache.GetString1777(), StringCache.GetString677(), false, 0, StringCache.GetText187()),
            (StringCache.GetString1778(), StringCache.GetString678(), false, 0, StringCache.GetText191()),
            (StringCache.GetString1779(), StringCache.GetString679(), false, 0, StringCache.GetText126())
        };

        /// <summary>
        /// Splits a 0xRRGGBB integer into its three channel bytes and formats them with the
        /// GetString661 pattern; 0xFF8800 gives 255, 136, 0. Shift binds tighter than &amp;, so
        /// each channel is masked to 0 to 255 and bits above 24 are ignored.
        /// </summary>
        private static string ToColour(int rgb)
        {
            return string.Format(StringCache.GetString661(), rgb >> 16 & 0xFF, rgb >> 8 & 0xFF, rgb & 0xFF);
        }

        /// <summary>
        /// Builds one glyph table. For each GearKeys index i, glyphs[i] becomes eight strings of
        /// '0' and '1', with row r taken from bits 63-8r down to 56-8r. At least GearKeys.Length
        /// values are needed, and any extras are ignored. Example: 0x7C04047C40407C00 gives row 0 =
        /// 0x7C = "01111100", lit in columns 1 to 5, and row 7 = "00000000".
        /// </summary>
        private static Dictionary<string, string[]> CreateGlyphGroups(params ulong[] glyphs)
        {
            Dictionary<string, string[]> groups = new Dictionary<string, string[]>();
            for (int i = 0; i < GearKeys.Length; i++)
            {
                ulong glyph = glyphs[i];
                // Convert.ToString(int, 2) drops leading zeros, and PadLeft restores the width of
                // eight. Without it, 0x04 would become "100", and BuildPatternCells would light
                // column 0 instead of column 5.
                groups[GearKeys[i]] = Enumerable.ToArray(Enumerable.Select(Enumerable.Range(0, 8), row => Convert.ToString((int)(glyph >> (56 - 8 * row) & 0xFF), 2).PadLeft(8, '0')));
            }
            return groups;
        }

        // Neutral, reverse, gears 1-3, 4-6 and 7-9 take the five tile colours; the font sequence cycles the three extras.
        private static GearProfile CreateThemeProfile(int[] gears, int primary, int[] extras)
        {
            // GearProfile is a value type, since its default is filled field by field, so each
            // call returns its own instance.
            GearProfile profile = default(GearProfile);
            // The eleven names are mapped by index. i = 0 and 1 take gears[0] and gears[1]. i = 2
            // to 10 take gears[2 + (i - 2) / 3], so 2 to 4 use gears[2], 5 to 7 gears[3], and 8 to
            // 10 gears[4]. gears must therefore hold at least five values.
            profile.Names = Enumerable.ToArray(Enumerable.Select(Enumerable.Range(0, 11), i => ToColour(gears[i < 2 ? i : 2 + (i - 2) / 3])));
            profile.Primary = ToColour(primary);
            // Eight extras cycle through the input. With three extras the sequence is e0, e1, e2,
            // e0, e1, e2, e0, e1. An empty extras array makes i % 0 throw DivideByZeroException.
            profile.Extras = Enumerable.ToArray(Enumerable.Select(Enumerable.Range(0, 8), i => ToColour(extras[i % extras.Length])));
            return profile;
        }

        /// <summary>
        /// A single-colour profile: the same string fills all eleven names, the primary and all
        /// eight extras. Its sizes match CreateThemeProfile, so BuildProfileJson can index
        /// Names[0..10] and read Extras the same way for both kinds of profile.
        /// </summary>
        private static GearProfile CreateGearProfile(string colour)
        {
            GearProfile profile = default(GearProfile);
            profile.Names = Enumerable.ToArray(Enumerable.Repeat(colour, 11));
            profile.Primary = colour;
            profile.Extras = Enumerable.ToArray(Enumerable.Repeat(colour, 8));
            return profile;
        }

        /// <summary>
        /// Stores the theme key as given, with no check against GearThemes. UpdateLights publishes
        /// it on its next pass and uses GetText227 only when it is null.
        /// </summary>
        public void SetGearTheme(string theme)
        {
            Settings.GearTheme = theme;
        }

        // --- Profile builder -----------------------------------------------
        private static JObject BuildProfileJson(int leftRotation, int rightRotation, double brightness = 100.0)
        {
            // A value-type context passed by ref through every group, text, scroll and font
            // builder below. Whatever those calls change in it is seen by the calls after them, so
            // moving a call can change what it receives. The left and right rotations travel in
            // Width and Limit, and Count starts at 0.
            DisplayContext context = default(DisplayContext);
            context.Width = leftRotation;
            context.Limit = rightRotation;
            context.Count = 0;
            (string, string, bool, bool)[] flagEffects = new (string, string, bool, bool)[]
            {
                (StringCache.GetText181(), StringCache.GetString675(), false, false),
                (StringCache.GetText183(), StringCache.GetString676(), false, false),
                (StringCache.GetText185(), StringCache.GetString676(), true, false),
                (StringCache.GetText187(), StringCache.GetString677(), false, false),
                (StringCache.GetText189(), StringCache.GetString600(), false, false),
                (StringCache.GetText191(), StringCache.GetString678(), false, false),
                (StringCache.GetText122(), StringCache.GetString614(), false, true),
                (StringCache.GetText126(), StringCache.GetString679(), false, false),
                (StringCache.GetText127(), StringCache.GetString680(), false, false),
                (StringCache.GetText196(), StringCache.GetString681(), false, false),
                (StringCache.GetText198(), StringCache.GetString682(), true, false),
                (StringCache.GetText200(), StringCache.GetString683(), false, false),
                (StringCache.GetText202(), StringCache.GetString684(), false, false),
                (StringCache.GetText123(), StringCache.GetString676(), false, false)
            };
            // Each of the fourteen flag effects produces three groups that share one animation
            // array and one property path. Two carry the value 1 and one carries 2, each with its
            // own name suffix and condition prefix, giving 42 entries.
            JArray flagEntries = new JArray();
            for (int i = 0; i < flagEffects.Length; i++)
            {
                (string, string, bool, bool) effect = flagEffects[i];
                string name = effect.Item1;
                string colour = effect.Item2;
                bool isAlternate = effect.Item3;
                bool isSpecial = effect.Item4;
                JArray anims = BuildEffectByName(name, colour, isAlternate, isSpecial);
                string propertyPath = StringCache.GetString685() + name + StringCache.GetString686();
                flagEntries.Add(BuildFlagGroup(StringCache.GetString687() + name + StringCache.GetString688(), StringCache.GetString689() + propertyPath + StringCache.GetString690(), 1, anims, ref context));
                flagEntries.Add(BuildFlagGroup(StringCache.GetString687() + name + StringCache.GetString691(), StringCache.GetString692() + propertyPath + StringCache.GetString690(), 1, anims, ref context));
                flagEntries.Add(BuildFlagGroup(StringCache.GetString687() + name + StringCache.GetString693(), StringCache.GetString694() + propertyPath + StringCache.GetString690(), 2, anims, ref context));
            }
            // Every mask row is mirror-symmetric: entry j equals entry 7 - j. Blue and purple have
            // four rows, red and yellow five. Each mask goes to BuildRowsFromMatrix with
            // GetString600 as the colour.
            string[][] maskBlue = new string[4][]
            {
                new string[8]
                {
                    StringCache.GetString695(),
                    StringCache.GetString696(),
                    StringCache.GetString697(),
                    StringCache.GetString698(),
                    StringCache.GetString698(),
                    StringCache.GetString697(),
                    StringCache.GetString696(),
                    StringCache.GetString695()
                },
                new string[8]
                {
                    StringCache.GetString696(),
                    StringCache.GetString697(),
                    StringCache.GetString698(),
                    StringCache.GetString699(),
                    StringCache.GetString699(),
                    StringCache.GetString698(),
                    StringCache.GetString697(),
                    StringCache.GetString696()
                },
                new string[8]
                {
                    StringCache.GetString697(),
                    StringCache.GetString698(),
                    StringCache.GetString699(),
                    StringCache.GetString700(),
                    StringCache.GetString700(),
                    StringCache.GetString699(),
                    StringCache.GetString698(),
                    StringCache.GetString697()
                },
                new string[8]
                {
                    StringCache.GetString698(),
                    StringCache.GetString699(),
                    StringCache.GetString700(),
                    StringCache.GetString701(),
                    StringCache.GetString701(),
                    StringCache.GetString700(),
                    StringCache.GetString699(),
                    StringCache.GetString698()
                }
            };
            string[][] maskPurple = new string[4][]
            {
                new string[8]
                {
                    StringCache.GetString702(),
                    StringCache.GetString703(),
                    StringCache.GetString704(),
                    StringCache.GetString701(),
                    StringCache.GetString701(),
                    StringCache.GetString704(),
                    StringCache.GetString703(),
                    StringCache.GetString702()
                },
                new string[8]
                {
                    StringCache.GetString703(),
                    StringCache.GetString704(),
                    StringCache.GetString701(),
                    StringCache.GetString700(),
                    StringCache.GetString700(),
                    StringCache.GetString701(),
                    StringCache.GetString704(),
                    StringCache.GetString703()
                },
                new string[8]
                {
                    StringCache.GetString704(),
                    StringCache.GetString701(),
                    StringCache.GetString700(),
                    StringCache.GetString699(),
                    StringCache.GetString699(),
                    StringCache.GetString700(),
                    StringCache.GetString701(),
                    StringCache.GetString704()
                },
                new string[8]
                {
                    StringCache.GetString701(),
                    StringCache.GetString700(),
                    StringCache.GetString699(),
                    StringCache.GetString698(),
                    StringCache.GetString698(),
                    StringCache.GetString699(),
                    StringCache.GetString700(),
                    StringCache.GetString701()
                }
            };
            string[][] maskRed = new string[5][]
            {
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString704(),
                    StringCache.GetString704(),
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString704(),
                    StringCache.GetString703(),
                    StringCache.GetString703(),
                    StringCache.GetString704(),
                    StringCache.GetString705(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString704(),
                    StringCache.GetString703(),
                    StringCache.GetString702(),
                    StringCache.GetString702(),
                    StringCache.GetString703(),
                    StringCache.GetString704(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString704(),
                    StringCache.GetString703(),
                    StringCache.GetString702(),
                    StringCache.GetString706(),
                    StringCache.GetString706(),
                    StringCache.GetString702(),
                    StringCache.GetString703(),
                    StringCache.GetString704()
                },
                new string[8]
                {
                    StringCache.GetString703(),
                    StringCache.GetString702(),
                    StringCache.GetString706(),
                    StringCache.GetString704(),
                    StringCache.GetString704(),
                    StringCache.GetString706(),
                    StringCache.GetString702(),
                    StringCache.GetString703()
                }
            };
            string[][] maskYellow = new string[5][]
            {
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString697(),
                    StringCache.GetString697(),
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString705(),
                    StringCache.GetString697(),
                    StringCache.GetString696(),
                    StringCache.GetString696(),
                    StringCache.GetString697(),
                    StringCache.GetString705(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString705(),
                    StringCache.GetString697(),
                    StringCache.GetString696(),
                    StringCache.GetString695(),
                    StringCache.GetString695(),
                    StringCache.GetString696(),
                    StringCache.GetString697(),
                    StringCache.GetString705()
                },
                new string[8]
                {
                    StringCache.GetString697(),
                    StringCache.GetString696(),
                    StringCache.GetString695(),
                    StringCache.GetString707(),
                    StringCache.GetString707(),
                    StringCache.GetString695(),
                    StringCache.GetString696(),
                    StringCache.GetString697()
                },
                new string[8]
                {
                    StringCache.GetString696(),
                    StringCache.GetString695(),
                    StringCache.GetString707(),
                    StringCache.GetString697(),
                    StringCache.GetString697(),
                    StringCache.GetString707(),
                    StringCache.GetString695(),
                    StringCache.GetString696()
                }
            };
            // Four mask groups; only the purple one carries the value 2.
            JArray maskEntries = new JArray
            {
                BuildFlagGroup(StringCache.GetString708(), StringCache.GetString709(), 1, BuildRowsFromMatrix(maskRed, StringCache.GetString600()), ref context),
                BuildFlagGroup(StringCache.GetString710(), StringCache.GetString711(), 1, BuildRowsFromMatrix(maskYellow, StringCache.GetString600()), ref context),
                BuildFlagGroup(StringCache.GetString712(), StringCache.GetString713(), 1, BuildRowsFromMatrix(maskBlue, StringCache.GetString600()), ref context),
                BuildFlagGroup(StringCache.GetString714(), StringCache.GetString715(), 2, BuildRowsFromMatrix(maskPurple, StringCache.GetString600()), ref context)
            };
            // Gear groups cover every combination of font, theme and gear key: 9 fonts × 17 themes
            // × 11 keys × 3 variants = 5,049 entries. Each holds one text segment showing that
            // gear's glyph in the theme's colour.
            JArray gearEntries = new JArray();
            (string, string)[] fontOptions = GearFontOptions;
            for (int i = 0; i < fontOptions.Length; i++)
            {
                var (font, _) = fontOptions[i];
                string fontCondition = StringCache.GetString716() + font + StringCache.GetString717();
                // GetFontGlyphs returns the table for this font key. fontGlyphs[key] below needs
                // every GearKeys entry in it, which CreateGlyphGroups provides.
                Dictionary<string, string[]> fontGlyphs = GetFontGlyphs(font);
                // The theme loop sits inside the font loop, so entries are ordered by font, then
                // theme, then gear key.
                foreach (string theme in GearThemes)
                {
                    // This is a direct indexer, so it throws if a GearThemes entry has no
                    // GearProfiles key.
                    GearProfile profile = GearProfiles[theme];
                    string themeCondition = StringCache.GetString718() + theme + StringCache.GetString717();
                    // Pairs each gear key with the Names entry at the same position as in
                    // GearKeys, so Names[5] colours GetText167. For the first theme profile, that
                    // is gears[3] of its input, 0xFFFFFF.
                    Dictionary<string, string> colours = new Dictionary<string, string>
                    {
                        [StringCache.GetText237()] = profile.Names[0],
                        [StringCache.GetText238()] = profile.Names[1],
                        [StringCache.GetText158()] = profile.Names[2],
                        [StringCache.GetText161()] = profile.Names[3],
                        [StringCache.GetText164()] = profile.Names[4],
                        [StringCache.GetText167()] = profile.Names[5],
                        [StringCache.GetText239()] = profile.Names[6],
                        [StringCache.GetText240()] = profile.Names[7],
                        [StringCache.GetText241()] = profile.Names[8],
                        [StringCache.GetText231()] = profile.Names[9],
                        [StringCache.GetText242()] = profile.Names[10]
                    };
                    foreach (string key in GearKeys)
                    {
                        string value;
                        // Every GearKeys entry is in colours, so the GetString719 fallback is
                        // reached only if GearKeys gains a key without a matching line above.
                        string colour = (colours.TryGetValue(key, out value) ? value : StringCache.GetString719());
                        // One text segment per gear group: this key's glyph bitmap in this font,
                        // lit in the gear's theme colour, with the value 100.
                        JArray gearEffects = new JArray { BuildTextSegment(BuildPatternCells(fontGlyphs[key], colour), 100) };
                        string driverPath = StringCache.GetString720() + key + StringCache.GetString686();
                        // Joins the driver gear path, the theme condition and the font condition
                        // into one condition string. The three variants below differ only in the
                        // prefix put before it.
                        string condition = driverPath + StringCache.GetString721() + themeCondition + StringCache.GetString722() + fontCondition;
                        gearEntries.Add(BuildFlagGroup(StringCache.GetString723() + key + StringCache.GetString724() + theme + StringCache.GetString725() + font, StringCache.GetString726() + condition, 1, gearEffects, ref context));
                        gearEntries.Add(BuildFlagGroup(StringCache.GetString723() + key + StringCache.GetString727() + theme + StringCache.GetString725() + font, StringCache.GetString728() + condition, 1, gearEffects, ref context));
                        gearEntries.Add(BuildFlagGroup(StringCache.GetString723() + key + StringCache.GetString729() + theme + StringCache.GetString725() + font, StringCache.GetString730() + condition, 2, gearEffects, ref context));
                    }
                }
            }
            // Flash groups do not depend on the theme: 9 fonts × 11 keys × 3 = 297 entries. Each
            // alternates the glyph drawn in GetString600 with the GetText62 cell list, and both
            // segments get 120.
            JArray gearFlashEntries = new JArray();
            fontOptions = GearFontOptions;
            for (int i = 0; i < fontOptions.Length; i++)
            {
                var (font, _) = fontOptions[i];
                string fontCondition = StringCache.GetString716() + font + StringCache.GetString717();
                Dictionary<string, string[]> fontGlyphs = GetFontGlyphs(font);
                foreach (string key in GearKeys)
                {
                    string gearPath = StringCache.GetString720() + key + StringCache.GetString686();
                    JArray flashEffects = new JArray
                    {
                        BuildTextSegment(BuildPatternCells(fontGlyphs[key], StringCache.GetString600()), 120),
                        BuildTextSegment(StringCache.GetText62(), 120)
                    };
                    // GetString731 goes ahead of the font condition. Besides the gear path, it is
                    // the only other part of the flash condition.
                    string suffix = StringCache.GetString731() + fontCondition;
                    gearFlashEntries.Add(BuildFlagGroup(StringCache.GetString732() + key + StringCache.GetString724() + font, StringCache.GetString726() + gearPath + StringCache.GetString721() + suffix, 1, flashEffects, ref context));
                    gearFlashEntries.Add(BuildFlagGroup(StringCache.GetString732() + key + StringCache.GetString727() + font, StringCache.GetString728() + gearPath + StringCache.GetString721() + suffix, 1, flashEffects, ref context));
                    gearFlashEntries.Add(BuildFlagGroup(StringCache.GetString732() + key + StringCache.GetString729() + font, StringCache.GetString730() + gearPath + StringCache.GetString721() + suffix, 2, flashEffects, ref context));
                }
            }
            // Theme groups: 17 × 3 = 51 entries. Each alternates the PitLimiterRing bitmap in the
            // theme's primary colour with the GetText62 cell list, both at 400.
            JArray themeEntries = new JArray();
            foreach (string theme in GearThemes)
            {
                string themeCondition = StringCache.GetString718() + theme + StringCache.GetString717();
                JArray themeEffects = new JArray
                {
                    BuildTextSegment(BuildPatternCells(PitLimiterRing, GearProfiles[theme].Primary), 400),
                    BuildTextSegment(StringCache.GetText62(), 400)
                };
                themeEntries.Add(BuildFlagGroup(StringCache.GetString733() + theme, StringCache.GetString734() + themeCondition, 1, themeEffects, ref context));
                themeEntries.Add(BuildFlagGroup(StringCache.GetString735() + theme, StringCache.GetString736() + themeCondition, 1, themeEffects, ref context));
                themeEntries.Add(BuildFlagGroup(StringCache.GetString737() + theme, StringCache.GetString738() + themeCondition, 2, themeEffects, ref context));
            }
            // The solid and blink groups light all 64 cells. Solid has one segment at 100; blink
            // alternates the grid with the GetText62 cell list at 500 per segment.
            JArray solidEffects = new JArray { BuildTextSegment(BuildFullGrid(StringCache.GetString739()), 100) };
            JArray solidEntries = new JArray
            {
                BuildFlagGroup(StringCache.GetString740(), StringCache.GetString741(), 1, solidEffects, ref context),
                BuildFlagGroup(StringCache.GetString742(), StringCache.GetString743(), 1, solidEffects, ref context),
                BuildFlagGroup(StringCache.GetString744(), StringCache.GetString745(), 2, solidEffects, ref context)
            };
            JArray blinkEffects = new JArray
            {
                BuildTextSegment(BuildFullGrid(StringCache.GetString746()), 500),
                BuildTextSegment(StringCache.GetText62(), 500)
            };
            JArray blinkEntries = new JArray
            {
                BuildFlagGroup(StringCache.GetString747(), StringCache.GetString748(), 1, blinkEffects, ref context),
                BuildFlagGroup(StringCache.GetString749(), StringCache.GetString750(), 1, blinkEffects, ref context),
                BuildFlagGroup(StringCache.GetString751(), StringCache.GetString752(), 2, blinkEffects, ref context)
            };
            // Letter bitmaps for the scroll text, seven rows each. They reach BuildScrollText only
            // through context.Lookup.
            Dictionary<char, string[]> glyphs = new Dictionary<char, string[]>
            {
                ['S'] = new string[7]
                {
                    StringCache.GetString753(),
                    StringCache.GetString754(),
                    StringCache.GetString754(),
                    StringCache.GetString753(),
                    StringCache.GetString755(),
                    StringCache.GetString755(),
                    StringCache.GetString753()
                },
                ['I'] = new string[7]
                {
                    StringCache.GetString756(),
                    StringCache.GetString757(),
                    StringCache.GetString757(),
                    StringCache.GetString757(),
                    StringCache.GetString757(),
                    StringCache.GetString757(),
                    StringCache.GetString756()
                },
                ['M'] = new string[7]
                {
                    StringCache.GetString758(),
                    StringCache.GetString759(),
                    StringCache.GetString760(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758()
                },
                ['W'] = new string[7]
                {
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString760(),
                    StringCache.GetString760(),
                    StringCache.GetString759(),
                    StringCache.GetString761()
                },
                ['O'] = new string[7]
                {
                    StringCache.GetString753(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString753()
                },
                ['R'] = new string[7]
                {
                    StringCache.GetString762(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString762(),
                    StringCache.GetString763(),
                    StringCache.GetString764(),
                    StringCache.GetString758()
                },
                ['K'] = new string[7]
                {
                    StringCache.GetString758(),
                    StringCache.GetString764(),
                    StringCache.GetString763(),
                    StringCache.GetString765(),
                    StringCache.GetString763(),
                    StringCache.GetString764(),
                    StringCache.GetString758()
                },
                ['D'] = new string[7]
                {
                    StringCache.GetString762(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString758(),
                    StringCache.GetString762()
                }
            };
            // Lookup is set just before the two BuildScrollText calls, which are the first to
            // receive the context after this point. Setting it later would pass them a context
            // without this glyph map.
            context.Lookup = glyphs;
            // The two scroll texts get 75 and 65. Each is reused by three groups carrying 1, 1 and
            // 2, giving six scroll entries.
            JArray firstScroll = BuildScrollText(StringCache.GetString766(), 75, ref context);
            JArray secondScroll = BuildScrollText(StringCache.GetString767(), 65, ref context);
            JArray scrollEntries = new JArray
            {
                BuildFlagGroup(StringCache.GetString768(), StringCache.GetString769(), 1, firstScroll, ref context),
                BuildFlagGroup(StringCache.GetString770(), StringCache.GetString771(), 1, firstScroll, ref context),
                BuildFlagGroup(StringCache.GetString772(), StringCache.GetString773(), 2, firstScroll, ref context),
                BuildFlagGroup(StringCache.GetString774(), StringCache.GetString775(), 1, secondScroll, ref context),
                BuildFlagGroup(StringCache.GetString776(), StringCache.GetString777(), 1, secondScroll, ref context),
                BuildFlagGroup(StringCache.GetString778(), StringCache.GetString779(), 2, secondScroll, ref context)
            };
            // For each theme, BuildFontSequence receives the profile's eight Extras. The two
            // groups built from it share the GetString781 condition and differ only in name and in
            // the value 1 or 2, giving 34 entries.
            JArray fontEntries = new JArray();
            foreach (string theme in GearThemes)
            {
                string themeCondition = StringCache.GetString718() + theme + StringCache.GetString717();
                JArray fontEffects = BuildFontSequence(GearProfiles[theme].Extras, ref context);
                fontEntries.Add(BuildFlagGroup(StringCache.GetString780() + theme, StringCache.GetString781() + themeCondition, 1, fontEffects, ref context));
                fontEntries.Add(BuildFlagGroup(StringCache.GetString782() + theme, StringCache.GetString781() + themeCondition, 2, fontEffects, ref context));
            }
            // Nine subgroups sit under one top group named GetText142, the same value written
            // under GetText304 in the returned object. The JArray keeps their order, so they
            // appear in the output JSON in the order listed here.
            JObject profileGroup = BuildSimpleGroup(StringCache.GetText142(), new JArray
            {
                BuildSimpleGroup(StringCache.GetString783(), fontEntries, ref context),
                BuildSimpleGroup(StringCache.GetString784(), gearEntries, ref context),
                BuildSimpleGroup(StringCache.GetText219(), gearFlashEntries, ref context),
                BuildSimpleGroup(StringCache.GetString785(), scrollEntries, ref context),
                BuildSimpleGroup(StringCache.GetText213(), blinkEntries, ref context),
                BuildSimpleGroup(StringCache.GetText211(), solidEntries, ref context),
                BuildSimpleGroup(StringCache.GetText209(), themeEntries, ref context),
                BuildSimpleGroup(StringCache.GetString786(), flagEntries, ref context),
                BuildSimpleGroup(StringCache.GetText87(), maskEntries, ref context)
            }, ref context);
            // Root object: brightness appears twice, at top level and inside the nested
            // GetString538 object. BuildDefaultSettings supplies the defaults block, and the
            // single profile group is wrapped in an array.
            return new JObject
            {
                [StringCache.GetString638()] = new JArray(),
                [StringCache.GetString639()] = true,
                [StringCache.GetString640()] = null,
                [StringCache.GetString525()] = BuildDefaultSettings(),
                [StringCache.GetString524()] = new JArray { profileGroup },
                [StringCache.GetString537()] = brightness,
                [StringCache.GetString538()] = new JObject
                {
                    [StringCache.GetString641()] = 0,
                    [StringCache.GetString539()] = brightness,
                    [StringCache.GetString642()] = new JObject()
                },
                [StringCache.GetString526()] = false,
                [StringCache.GetString787()] = 2,
                [StringCache.GetString643()] = StringCache.GetString788(),
                [StringCache.GetText304()] = StringCache.GetText142(),
                [StringCache.GetString522()] = StringCache.GetString523(),
                [StringCache.GetString647()] = null,
                [StringCache.GetString648()] = null
            };
        }

        /// <summary>
        /// Returns a fixed defaults block as a new JObject on each call, so changing one profile's
        /// block does not affect another. Four of its keys (GetString473, 474, 797 and 820) are
        /// strings that UpdateLights also reads from the game status. GetString811 defaults to
        /// GetText237, the first GearKeys entry.
        /// </summary>
        private static JObject BuildDefaultSettings()
        {
            return new JObject
            {
                [StringCache.GetString789()] = null,
                [StringCache.GetString790()] = null,
                [StringCache.GetString648()] = new JObject
                {
                    [StringCache.GetString790()] = null,
                    [StringCache.GetString789()] = null,
                    [StringCache.GetString647()] = null,
                    [StringCache.GetString791()] = false
                },
                [StringCache.GetString792()] = 0,
                [StringCache.GetString793()] = 100.0,
                [StringCache.GetString794()] = 10000.0,
                [StringCache.GetString795()] = 3.5,
                [StringCache.GetString796()] = false,
                [StringCache.GetString797()] = false,
                [StringCache.GetString798()] = 0.0,
                [StringCache.GetString799()] = 0.0,
                [StringCache.GetString515()] = false,
                [StringCache.GetString514()] = false,
                [StringCache.GetString800()] = 10000.0,
                [StringCache.GetString801()] = true,
                [StringCache.GetString802()] = 0.0,
                [StringCache.GetString803()] = null,
                [StringCache.GetString804()] = 0.0,
                [StringCache.GetString805()] = 0.0,
                [StringCache.GetString806()] = false,
                [StringCache.GetString807()] = 0.0,
                [StringCache.GetString808()] = 0.0,
                [StringCache.GetString809()] = 0.0,
                [StringCache.GetString810()] = 0.0,
                [StringCache.GetString811()] = StringCache.GetText237(),
                [StringCache.GetString511()] = false,
                [StringCache.GetString510()] = false,
                [StringCache.GetString812()] = false,
                [StringCache.GetString813()] = false,
                [StringCache.GetString814()] = false,
                [StringCache.GetString815()] = false,
                [StringCache.GetString512()] = false,
                [StringCache.GetString473()] = false,
                [StringCache.GetString474()] = false,
                [StringCache.GetString816()] = false,
                [StringCache.GetString817()] = false,
                [StringCache.GetString818()] = false,
                [StringCache.GetString819()] = false,
                [StringCache.GetString820()] = false,
                [StringCache.GetString821()] = StringCache.GetString788(),
                [StringCache.GetString822()] = 0.0,
                [StringCache.GetString823()] = 0.0
            };
        }
        /// <summary>
        /// Drops the pending timer and the four cached overrides that UpdateLights prefers over
        /// live data. Afterwards, flags, gear, spotter and features come from the game status alone
        /// until the caches are set again. The timer is disposed outside stateLock, and the ?.
        /// makes a repeated call harmless.
        /// </summary>
        private void ResetCache()
        {
            applyTimer?.Dispose();
            applyTimer = null;
            // The caches are cleared under the same lock UpdateLights uses to copy them, so a
            // frame sees either all the old values or all nulls, never a mix.
            lock (stateLock)
            {
                cachedRaceFlag = null;
                cachedSpotter = null;
                cachedGear = null;
                cachedFeature = null;
            }
        }

        /// <summary>
        /// Sets the per-frame values to idle. Every flag and gear boolean, both spotter sides and
        /// the six feature booleans become false, and the spotter text becomes GetText246, the
        /// value UpdateLights publishes when neither side is active. It does not check
        /// pluginManager for null. It leaves the font and theme strings and the placement and
        /// enable flags unchanged.
        /// </summary>
        private void ClearPluginProperties(PluginManager pluginManager)
        {
            foreach (string key in FlagKeys)
            {
                // Flag property names are the GetString446 prefix plus each of the fourteen
                // FlagKeys, the same names UpdateLights writes.
                pluginManager.SetPropertyValue(StringCache.GetString446() + key, GetType(), (object)false);
            }
            pluginManager.SetPropertyValue(StringCache.GetString447(), GetType(), StringCache.GetText246());
            pluginManager.SetPropertyValue(StringCache.GetString448(), GetType(), false);
            pluginManager.SetPropertyValue(StringCache.GetString449(), GetType(), false);
            foreach (string key in GearKeys)
            {
                // The eleven gear properties use the GetString450 prefix with each GearKeys entry,
                // matching UpdateLights.
                pluginManager.SetPropertyValue(StringCache.GetString450() + key, GetType(), (object)false);
            }
            pluginManager.SetPropertyValue(StringCache.GetString463(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString464(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString465(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString466(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString467(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString468(), GetType(), (object)false);
        }

        /// <summary>
        /// Does nothing for a null manager. Otherwise it clears the frame values and also turns off
        /// the twelve settings-driven properties (GetString451 to 462), so every boolean
        /// UpdateLights publishes is false afterwards. The font and theme strings keep their last
        /// values.
        /// </summary>
        private void ResetPluginProperties(PluginManager pluginManager)
        {
            if (pluginManager == null)
            {
                return;
            }
            ClearPluginProperties(pluginManager);
            pluginManager.SetPropertyValue(StringCache.GetString460(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString461(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString462(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString451(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString452(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString453(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString454(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString455(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString456(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString457(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString458(), GetType(), (object)false);
            pluginManager.SetPropertyValue(StringCache.GetString459(), GetType(), (object)false);
        }

        // Per-frame publisher of the LED and matrix properties (the names ClearPluginProperties/ResetPluginProperties reset).
        private void UpdateLights(PluginManager pluginManager, GameData data)
        {
            // The four cached overrides are copied together under stateLock, so the frame works
            // from a consistent set and the lock is not held during the many property calls.
            string raceFlag;
            string gear;
            string profile;
            string spotter;
            lock (stateLock)
            {
                raceFlag = cachedRaceFlag;
                gear = cachedGear;
                profile = cachedFeature;
                spotter = cachedSpotter;
            }
            // status is null when there is no data or the game is not running. Every live test
            // below checks it before use.
            StatusDataBase status = (data != null && data.GameRunning) ? data.NewData : null;
            foreach (string key in FlagKeys)
            {
                bool enabled;
                // A flag missing from Settings.FlagEnabled counts as enabled; only an explicit
                // false hides it. Example: with FlagsEnabled true, no entry for the key, and
                // IsFlagSet true, the result is true.
                bool shown = status != null && Settings.FlagsEnabled && (!Settings.FlagEnabled.TryGetValue(key, out enabled) || enabled) && IsFlagSet(status, key);
                // The cached race flag lights its key whatever the game state and FlagsEnabled, so
                // a forced flag still shows with no session running.
                pluginManager.SetPropertyValue(StringCache.GetString446() + key, GetType(), shown || key == raceFlag);
            }
            // The cached gear takes precedence over status.Gear. Each gear property is true only
            // where its key equals that string, so an unknown gear, or no data at all, turns all
            // eleven off.
            string currentGear = gear ?? status?.Gear;
            foreach (string key in GearKeys)
            {
                pluginManager.SetPropertyValue(StringCache.GetString450() + key, GetType(), key == currentGear);
            }
            // A non-null cached spotter decides both sides by string equality, and the status is
            // not read. A cached value equal to neither GetText128 nor GetText129 turns both sides
            // off. Without a cache, a status value that is missing or null counts as false.
            bool left = spotter != null ? spotter == StringCache.GetText128() : status != null && GetNullableBool(status, StringCache.GetString473()).GetValueOrDefault();
            bool right = spotter != null ? spotter == StringCache.GetText129() : status != null && GetNullableBool(status, StringCache.GetString474()).GetValueOrDefault();
            // Combined spotter text: both sides active gives GetString1770, one side gives that
            // side's key, and neither gives GetText246.
            pluginManager.SetPropertyValue(StringCache.GetString447(), GetType(), left && right ? StringCache.GetString1770() : left ? StringCache.GetText128() : right ? StringCache.GetText129() : StringCache.GetText246());
            pluginManager.SetPropertyValue(StringCache.GetString448(), GetType(), left);
            pluginManager.SetPropertyValue(StringCache.GetString449(), GetType(), right);
            // The placement and enable switches are copied from Settings every frame, whatever the
            // game state.
            pluginManager.SetPropertyValue(StringCache.GetString451(), GetType(), Settings.FlagsOnSingle);
            pluginManager.SetPropertyValue(StringCache.GetString452(), GetType(), Settings.FlagsOnLeft);
            pluginManager.SetPropertyValue(StringCache.GetString453(), GetType(), Settings.FlagsOnRight);
            pluginManager.SetPropertyValue(StringCache.GetString454(), GetType(), Settings.SpotterOnSingle);
            pluginManager.SetPropertyValue(StringCache.GetString455(), GetType(), Settings.SpotterOnLeft);
            pluginManager.SetPropertyValue(StringCache.GetString456(), GetType(), Settings.SpotterOnRight);
            pluginManager.SetPropertyValue(StringCache.GetString457(), GetType(), Settings.GearOnSingle);
            pluginManager.SetPropertyValue(StringCache.GetString458(), GetType(), Settings.GearOnLeft);
            pluginManager.SetPropertyValue(StringCache.GetString459(), GetType(), Settings.GearOnRight);
            pluginManager.SetPropertyValue(StringCache.GetString460(), GetType(), Settings.GearEnabled);
            pluginManager.SetPropertyValue(StringCache.GetString461(), GetType(), Settings.SpotterEnabled);
            pluginManager.SetPropertyValue(StringCache.GetString462(), GetType(), Settings.FeaturesEnabled);
            // live comes first in every feature argument, so the && short-circuit never
            // dereferences a null status.
            bool live = status != null && Settings.FeaturesEnabled;
            // A feature lights when its live condition holds or when the cached feature equals its
            // key, and in both cases only if IsFeatureEnabled(key) is true. Example: with the game
            // stopped and the cached feature equal to GetText208, the property driven by
            // PitLimiterOn equals IsFeatureEnabled(GetText208).
            Func<string, bool, bool> feature = (key, on) => (on || profile == key) && IsFeatureEnabled(key);
            pluginManager.SetPropertyValue(StringCache.GetString463(), GetType(), feature(StringCache.GetText208(), live && status.PitLimiterOn > 0));
            pluginManager.SetPropertyValue(StringCache.GetString464(), GetType(), feature(StringCache.GetText210(), live && GetNullableBool(status, StringCache.GetString797()).GetValueOrDefault()));
            pluginManager.SetPropertyValue(StringCache.GetString465(), GetType(), feature(StringCache.GetText212(), live && GetNullableBool(status, StringCache.GetString820()).GetValueOrDefault()));
            // A value above zero in either DRS field is enough.
            pluginManager.SetPropertyValue(StringCache.GetString466(), GetType(), feature(StringCache.GetText214(), live && (status.DRSAvailable > 0 || status.DRSEnabled > 0)));
            pluginManager.SetPropertyValue(StringCache.GetString467(), GetType(), feature(StringCache.GetText216(), live && status.ABSActive > 0));
            pluginManager.SetPropertyValue(StringCache.GetString468(), GetType(), feature(StringCache.GetText218(), live && IsAtRedLine(status)));
            // Null font and theme settings are published as GetText230 and GetText227, the first
            // GearFontOptions key and the first GearThemes key.
            pluginManager.SetPropertyValue(StringCache.GetString469(), GetType(), Settings.GearFont ?? StringCache.GetText230());
            pluginManager.SetPropertyValue(StringCache.GetString470(), GetType(), Settings.GearTheme ?? StringCache.GetText227());
        }
        /// <summary>
        /// Tries three sources in order and returns at the first hit. First come the boolean status
        /// properties from FlagPropertyMap. Next, if FlagTextMap has text for the key, it is
        /// searched for, ignoring case, in the GetString824 status text. Last, the FlagBitMap mask
        /// is tested against an integer flags property and then against GetNullableUInt. A key
        /// absent from FlagPropertyMap returns false before any source is tried.
        /// </summary>
        private static bool IsFlagSet(object data, string flag)
        {
            string[] properties;
            if (!FlagPropertyMap.TryGetValue(flag, out properties))
            {
                return false;
            }
            foreach (string property in properties)
            {
                bool? isSet = GetNullableBool(data, property);
                // A null result, meaning the property is absent or not readable as a bool, is
                // treated like false and the loop moves on.
                if (isSet.HasValue && isSet.GetValueOrDefault())
                {
                    return true;
                }
            }
            string text;
            if (FlagTextMap.TryGetValue(flag, out text))
            {
                // A null status text just skips this source.
                string status = GetStringProperty(data, StringCache.GetString824());
                if (status != null && status.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            int mask;
            if (FlagBitMap.TryGetValue(flag, out mask))
            {
                // The first integer property that yields a value is used; the second is read only
                // when the first gives null. Any overlap with the mask counts. For the GetText196
                // mask 0xC000, a value of 0x8000 alone returns true.
                int? flags = GetNullableInt(data, StringCache.GetString825()) ?? GetNullableInt(data, StringCache.GetString826());
                if (flags.HasValue && ((flags.GetValueOrDefault() & mask) != 0))
                {
                    return true;
                }
                // Also tried when the integer flags were present but did not match, so the raw
                // value is a second test, not only a fallback for missing data. The cast keeps the
                // low 32 bits for the AND with the mask.
                uint? rawFlags = GetNullableUInt(data);
                if (rawFlags.HasValue && (((int)rawFlags.GetValueOrDefault() & mask) != 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calls a public, parameterless instance method named GetString827 on source through
        /// reflection, then reads the public instance property GetString828 of the object it
        /// returns. A missing method, a null result or a missing property each give null. Any
        /// exception, including the one a null source raises, is caught and also gives null.
        /// </summary>
        private static object ReadNestedValue(object source)
        {
            try
            {
                object inner = source.GetType().GetMethod(StringCache.GetString827(), BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null)?.Invoke(source, null);
                if (inner == null)
                {
                    return null;
                }
                return inner.GetType().GetProperty(StringCache.GetString828(), BindingFlags.Instance | BindingFlags.Public)?.GetValue(inner);
            }
            catch
            {
                return null;
            }
        }
    }
}
