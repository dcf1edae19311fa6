/*
 * Holds the settings control's static style tables, the lookup tables for device models, and the
 * event handlers and element builders that use them. The brushes and tuple arrays are built once,
 * when the type is first used, and every instance shares them. DeviceModels and ModelLayouts use
 * the same key strings, and in each DeviceModels row the two integers multiplied give that model's
 * layout length. The page handlers change instance state held elsewhere in the class (currentKey,
 * currentIndex, pageRows). Insert and remove persist with SavePages before redrawing through
 * ShowModelLayout, while previous and next only redraw. The static Create* helpers build new WPF
 * elements with new brushes on every call, and PageGroup is a plain holder of fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Kept as a raw Color as well as a brush, so code can use the colour value directly.
        /// Static field initializers in this file run in textual order, so this is set before
        /// accentBrush below reads it.
        /// </summary>
        private static readonly System.Windows.Media.Color accentColor = System.Windows.Media.Color.FromRgb(0x4A, 0xA3, 0xE8);
        /// <summary>
        /// Wraps accentColor in a brush at type initialization. Every SettingsControl instance gets
        /// this same brush object rather than a copy.
        /// </summary>
        private static readonly System.Windows.Media.SolidColorBrush accentBrush = new System.Windows.Media.SolidColorBrush(accentColor);
        /// <summary>
        /// These shared brushes are not frozen here, so WPF binds them to the thread that first
        /// initializes the type. Setting Color on any of them would change every element that uses
        /// that brush.
        /// </summary>
        private static readonly System.Windows.Media.SolidColorBrush darkBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x26, 0x26, 0x26));
        private static readonly System.Windows.Media.SolidColorBrush slateBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x3A, 0x5F, 0x7D));
        private static readonly System.Windows.Media.SolidColorBrush accentBrush2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x4C, 0xC3, 0x7A));
        private static readonly System.Windows.Media.SolidColorBrush mutedBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x88, 0x88, 0x88));
        private static readonly System.Windows.Media.SolidColorBrush errorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0xE0, 0x6C, 0x5C));
        /// <summary>
        /// Has the same RGB as slateBrush but is a separate brush object, so changing one leaves
        /// the other as it is.
        /// </summary>
        private static readonly System.Windows.Media.SolidColorBrush disabledBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x3A, 0x5F, 0x7D));

        /// <summary>
        /// Each row holds two StringCache strings, a five-colour array, one single colour and a
        /// three-colour array. The first six rows are written inline. The other eleven come from
        /// BuildThemeColors, which takes a string pair and an RGB triple and must return this same
        /// tuple shape, giving seventeen rows in array order.
        /// </summary>
        private static readonly (string, string, System.Windows.Media.Color[], System.Windows.Media.Color, System.Windows.Media.Color[])[] colorGroups
            = new (string, string, System.Windows.Media.Color[], System.Windows.Media.Color, System.Windows.Media.Color[])[]
        {
            (StringCache.GetText227(), StringCache.GetString370(), new[] { System.Windows.Media.Color.FromRgb(0x00, 0xAA, 0xFF), System.Windows.Media.Color.FromRgb(0xFF, 0x33, 0x00),
                                              System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0xFF), System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0xFF),
                                              System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0xFF) },
                               System.Windows.Media.Color.FromRgb(0xFF, 0x88, 0x00),
                               new[] { System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0x77, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0xCC, 0x00) }),
            (StringCache.GetString371(), StringCache.GetString372(), new[] { System.Windows.Media.Color.FromRgb(0xFF, 0x66, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00),
                                              System.Windows.Media.Color.FromRgb(0xFF, 0x22, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0x88, 0x00),
                                              System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0x00) },
                               System.Windows.Media.Color.FromRgb(0xFF, 0x22, 0x00),
                               new[] { System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0x88, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0xCC, 0x00) }),
            (StringCache.GetString373(), StringCache.GetString374(), new[] { System.Windows.Media.Color.FromRgb(0xAA, 0xEE, 0xFF), System.Windows.Media.Color.FromRgb(0xFF, 0x44, 0x44),
                                              System.Windows.Media.Color.FromRgb(0xAA, 0xDD, 0xFF), System.Windows.Media.Color.FromRgb(0x44, 0xAA, 0xFF),
                                              System.Windows.Media.Color.FromRgb(0x00, 0x55, 0xAA) },
                               System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0xFF),
                               new[] { System.Windows.Media.Color.FromRgb(0x00, 0xAA, 0xFF), System.Windows.Media.Color.FromRgb(0xAA, 0xEE, 0xFF), System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0xFF) }),
            (StringCache.GetString375(), StringCache.GetString376(), new[] { System.Windows.Media.Color.FromRgb(0xAA, 0xAA, 0xAA), System.Windows.Media.Color.FromRgb(0xFF, 0x33, 0x00),
                                              System.Windows.Media.Color.FromRgb(0xFF, 0x33, 0x00), System.Windows.Media.Color.FromRgb(0xDD, 0xDD, 0x00),
                                              System.Windows.Media.Color.FromRgb(0x00, 0xDD, 0x44) },
                               System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0xFF),
                               new[] { System.Windows.Media.Color.FromRgb(0xFF, 0x33, 0x00), System.Windows.Media.Color.FromRgb(0xDD, 0xDD, 0x00), System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0xCC) }),
            (StringCache.GetString377(), StringCache.GetString378(), new[] { System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0xFF), System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF),
                                              System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x88), System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x88),
                                              System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x88) },
                               System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF),
                               new[] { System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0xFF), System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x88), System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF) }),
            (StringCache.GetString379(), StringCache.GetString380(), new[] { System.Windows.Media.Color.FromRgb(0xFF, 0xD7, 0x00), System.Windows.Media.Color.FromRgb(0xFF, 0x22, 0x44),
                                              System.Windows.Media.Color.FromRgb(0xBB, 0x44, 0xFF), System.Windows.Media.Color.FromRgb(0xDD, 0x66, 0xFF),
                                              System.Windows.Media.Color.FromRgb(0x77, 0x00, 0xBB) },
                               System.Windows.Media.Color.FromRgb(0xBB, 0x00, 0xFF),
                               new[] { System.Windows.Media.Color.FromRgb(0xBB, 0x44, 0xFF), System.Windows.Media.Color.FromRgb(0xFF, 0xD7, 0x00), System.Windows.Media.Color.FromRgb(0xDD, 0x88, 0xFF) }),
            BuildThemeColors(StringCache.GetText191(), StringCache.GetText192(), 0xFF, 0xFF, 0xFF),
            BuildThemeColors(StringCache.GetText189(), StringCache.GetText190(), 0xFF, 0x00, 0x00),
            BuildThemeColors(StringCache.GetString381(), StringCache.GetString382(), 0xFF, 0x88, 0x00),
            BuildThemeColors(StringCache.GetString383(), StringCache.GetString384(), 0xFF, 0xBB, 0x00),
            BuildThemeColors(StringCache.GetText183(), StringCache.GetText184(), 0xFF, 0xFF, 0x00),
            BuildThemeColors(StringCache.GetString385(), StringCache.GetString386(), 0xAA, 0xFF, 0x00),
            BuildThemeColors(StringCache.GetText181(), StringCache.GetText182(), 0x00, 0xFF, 0x44),
            BuildThemeColors(StringCache.GetString387(), StringCache.GetString388(), 0x00, 0xFF, 0xFF),
            BuildThemeColors(StringCache.GetText187(), StringCache.GetText188(), 0x00, 0x88, 0xFF),
            BuildThemeColors(StringCache.GetString389(), StringCache.GetString390(), 0xAA, 0x44, 0xFF),
            BuildThemeColors(StringCache.GetString391(), StringCache.GetString392(), 0xFF, 0x44, 0xAA)
        };

        /// <summary>
        /// Six rows, each with three StringCache strings and one colour. The GetText208/GetText209
        /// pair in the second row appears again in featureDefinitions, with a different third
        /// string but the same colour.
        /// </summary>
        private static readonly (string, string, string, System.Windows.Media.Color)[] badgeStyles
            = new (string, string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetText218(), StringCache.GetText219(), StringCache.GetString393(), System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00)),
            (StringCache.GetText208(), StringCache.GetText209(), StringCache.GetString394(), System.Windows.Media.Color.FromRgb(0xFF, 0x88, 0x00)),
            (StringCache.GetText210(), StringCache.GetText211(), StringCache.GetString395(), System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0xAA)),
            (StringCache.GetText212(), StringCache.GetText213(), StringCache.GetString396(), System.Windows.Media.Color.FromRgb(0xFF, 0x22, 0x00)),
            (StringCache.GetText214(), StringCache.GetText215(), StringCache.GetString397(), System.Windows.Media.Color.FromRgb(0x00, 0x88, 0x22)),
            (StringCache.GetText216(), StringCache.GetText217(), StringCache.GetString398(), System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x44))
        };

        /// <summary>
        /// Three rows of the same four-item shape as badgeStyles. The tables are independent
        /// arrays, so a row added here appears nowhere else.
        /// </summary>
        private static readonly (string, string, string, System.Windows.Media.Color)[] legendStyles
            = new (string, string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetString399(), StringCache.GetString400(), StringCache.GetString401(), System.Windows.Media.Color.FromRgb(0x00, 0xBB, 0x00)),
            (StringCache.GetString402(), StringCache.GetString403(), StringCache.GetString404(), System.Windows.Media.Color.FromRgb(0xDC, 0xE6, 0xFF)),
            (StringCache.GetText220(), StringCache.GetText87(), StringCache.GetString405(), System.Windows.Media.Color.FromRgb(0x00, 0x64, 0xFF))
        };

        /// <summary>
        /// Has a single row. It shares its first two strings and its colour with badgeStyles'
        /// second row, but its third string is its own.
        /// </summary>
        private static readonly (string, string, string, System.Windows.Media.Color)[] featureDefinitions
            = new (string, string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetText208(), StringCache.GetText209(), StringCache.GetString406(), System.Windows.Media.Color.FromRgb(0xFF, 0x88, 0x00))
        };

        /// <summary>
        /// Five rows, and GetString408 is the third item in three of them. These five tuples are
        /// repeated as the first five rows of extendedStyles, so an edit here must be repeated
        /// there to keep the two tables alike.
        /// </summary>
        private static readonly (string, string, string, System.Windows.Media.Color)[] alertStyles
            = new (string, string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetText181(), StringCache.GetText182(), StringCache.GetString407(), System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0x00)),
            (StringCache.GetText183(), StringCache.GetText184(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0xFF, 0xCC, 0x00)),
            (StringCache.GetText187(), StringCache.GetText188(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0x00, 0x44, 0xFF)),
            (StringCache.GetText191(), StringCache.GetText192(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0xDC, 0xDC, 0xDC)),
            (StringCache.GetText126(), StringCache.GetText194(), StringCache.GetString409(), System.Windows.Media.Color.FromRgb(0xC8, 0x00, 0x00))
        };

        /// <summary>
        /// Eight rows: the five rows of alertStyles in the same order, then three more. Each table
        /// has its own copy of the tuples, so changing one table never changes the other.
        /// </summary>
        private static readonly (string, string, string, System.Windows.Media.Color)[] extendedStyles
            = new (string, string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetText181(), StringCache.GetText182(), StringCache.GetString407(), System.Windows.Media.Color.FromRgb(0x00, 0xCC, 0x00)),
            (StringCache.GetText183(), StringCache.GetText184(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0xFF, 0xCC, 0x00)),
            (StringCache.GetText187(), StringCache.GetText188(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0x00, 0x44, 0xFF)),
            (StringCache.GetText191(), StringCache.GetText192(), StringCache.GetString408(), System.Windows.Media.Color.FromRgb(0xDC, 0xDC, 0xDC)),
            (StringCache.GetText126(), StringCache.GetText194(), StringCache.GetString409(), System.Windows.Media.Color.FromRgb(0xC8, 0x00, 0x00)),
            (StringCache.GetText122(), StringCache.GetText193(), StringCache.GetString410(), System.Windows.Media.Color.FromRgb(0xB4, 0xB4, 0xB4)),
            (StringCache.GetText198(), StringCache.GetText199(), StringCache.GetString411(), System.Windows.Media.Color.FromRgb(0xFF, 0xC8, 0x00)),
            (StringCache.GetString412(), StringCache.GetText201(), StringCache.GetString413(), System.Windows.Media.Color.FromRgb(0x8C, 0x00, 0x00))
        };

        /// <summary>
        /// Fourteen rows with only two strings and a colour each. Many first items (GetText181,
        /// GetText183, GetText187, GetText191 and others) are the same keys that lead rows in the
        /// style tables above, each with its own colour here.
        /// </summary>
        private static readonly (string, string, System.Windows.Media.Color)[] colorKeys
            = new (string, string, System.Windows.Media.Color)[]
        {
            (StringCache.GetText181(), StringCache.GetText182(), System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x00)),
            (StringCache.GetText183(), StringCache.GetText184(), System.Windows.Media.Color.FromRgb(0xFF, 0xC8, 0x00)),
            (StringCache.GetText185(), StringCache.GetString414(), System.Windows.Media.Color.FromRgb(0xFF, 0x8C, 0x00)),
            (StringCache.GetText187(), StringCache.GetText188(), System.Windows.Media.Color.FromRgb(0x00, 0x50, 0xFF)),
            (StringCache.GetText189(), StringCache.GetText190(), System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00)),
            (StringCache.GetText191(), StringCache.GetText192(), System.Windows.Media.Color.FromRgb(0xF0, 0xF0, 0xF0)),
            (StringCache.GetText122(), StringCache.GetText193(), System.Windows.Media.Color.FromRgb(0xC8, 0xC8, 0xC8)),
            (StringCache.GetText126(), StringCache.GetString415(), System.Windows.Media.Color.FromRgb(0x64, 0x64, 0x64)),
            (StringCache.GetText127(), StringCache.GetText195(), System.Windows.Media.Color.FromRgb(0xFF, 0x64, 0x00)),
            (StringCache.GetText196(), StringCache.GetText197(), System.Windows.Media.Color.FromRgb(0xFF, 0xB4, 0x00)),
            (StringCache.GetText198(), StringCache.GetText199(), System.Windows.Media.Color.FromRgb(0xFF, 0xC8, 0x00)),
            (StringCache.GetText200(), StringCache.GetText201(), System.Windows.Media.Color.FromRgb(0xA0, 0x00, 0x00)),
            (StringCache.GetText202(), StringCache.GetText203(), System.Windows.Media.Color.FromRgb(0xFF, 0x50, 0x00)),
            (StringCache.GetText123(), StringCache.GetText204(), System.Windows.Media.Color.FromRgb(0xFF, 0xC8, 0x00))
        };

        /// <summary>
        /// All three keys map to the same value. The indexer form of the initializer assigns, so if
        /// two keys return the same string the later entry overwrites the earlier one without
        /// error. The Add form would throw ArgumentException instead.
        /// </summary>
        private static readonly Dictionary<string, string> aliasMap = new Dictionary<string, string>
        {
            [StringCache.GetText78()] = StringCache.GetString416(),
            [StringCache.GetText95()] = StringCache.GetString416(),
            [StringCache.GetText96()] = StringCache.GetString416()
        };

        /// <summary>
        /// Item1 is the model key. It matches the ModelLayouts keys and is compared with currentKey
        /// in MatchesCurrentKey. Item3 times Item4 equals the length of that model's layout array:
        /// 5×3=15, 8×4=32, 3×2=6 and 4×2=8.
        /// </summary>
        private static readonly (string, string, int, int)[] DeviceModels
            = new (string, string, int, int)[]
        {
            (StringCache.GetText266(), StringCache.GetString417(), 5, 3),
            (StringCache.GetString418(), StringCache.GetString419(), 8, 4),
            (StringCache.GetString420(), StringCache.GetString421(), 3, 2),
            (StringCache.GetString422(), StringCache.GetString423(), 4, 2)
        };

        /// <summary>
        /// OnInsertClicked indexes this dictionary directly with currentKey, so a model key missing
        /// here throws KeyNotFoundException there. The second model's array has the first model's
        /// fifteen codes in a different order, followed by seventeen copies of GetText3, which
        /// makes thirty-two entries.
        /// </summary>
        private static readonly Dictionary<string, string[]> ModelLayouts = new Dictionary<string, string[]>
        {
            [StringCache.GetText266()] = new[] {
                StringCache.GetString424(), StringCache.GetString425(), StringCache.GetString426(), StringCache.GetString427(), StringCache.GetString428(),
                StringCache.GetString429(), StringCache.GetString430(), StringCache.GetString431(), StringCache.GetString432(), StringCache.GetString433(),
                StringCache.GetString434(), StringCache.GetString435(), StringCache.GetString436(), StringCache.GetString437(), StringCache.GetString438()
            },
            [StringCache.GetString418()] = new[] {
                StringCache.GetString424(), StringCache.GetString425(), StringCache.GetString426(), StringCache.GetString427(), StringCache.GetString428(),
                StringCache.GetString430(), StringCache.GetString431(), StringCache.GetString432(), StringCache.GetString429(), StringCache.GetString433(),
                StringCache.GetString435(), StringCache.GetString436(), StringCache.GetString437(), StringCache.GetString438(), StringCache.GetString434(),
                StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(),
                StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(),
                StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(), StringCache.GetText3(),
                StringCache.GetText3(), StringCache.GetText3()
            },
            [StringCache.GetString420()] = new[] {
                StringCache.GetString424(), StringCache.GetString430(), StringCache.GetString431(),
                StringCache.GetString429(), StringCache.GetString433(), StringCache.GetString437()
            },
            [StringCache.GetString422()] = new[] {
                StringCache.GetString424(), StringCache.GetString425(), StringCache.GetString426(),
                StringCache.GetString427(), StringCache.GetString429(), StringCache.GetString430(),
                StringCache.GetString431(), StringCache.GetString432()
            }
        };

        private static readonly string[] MaxPagesPerModel = new[]
        {
            StringCache.GetString439(), StringCache.GetString440(), StringCache.GetString441(), StringCache.GetString442(), StringCache.GetString443()
        };

        /// <summary>
        /// Computed once at type initialization from the roaming ApplicationData folder plus four
        /// StringCache segments. Path.Combine only joins the strings; it creates no directory.
        /// </summary>
        private static readonly string installDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            StringCache.GetText8(),
            StringCache.GetText9(),
            StringCache.GetText10(),
            StringCache.GetText11());

        /// <summary>
        /// Has the (object, EventArgs) shape, so it can be attached to any plain EventHandler
        /// event. It ignores both arguments and calls RefreshUpdateStatus, which is a different
        /// method from the one OnRefreshRequested calls.
        /// </summary>
        private void OnRefreshTick(object d, EventArgs k)
        {
            RefreshUpdateStatus();
        }

        /// <summary>
        /// Returns a 1-unit-high bar with 20 units of horizontal and 6 of vertical margin. A new
        /// Border and brush are made on each call, because a WPF element can have only one parent
        /// and cannot be shared between panels.
        /// </summary>
        internal static System.Windows.UIElement CreateSeparator()
        {
            return new System.Windows.Controls.Border
            {
                Height = 1,
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x1C, 0x1C, 0x1C)),
                Margin = new System.Windows.Thickness(20, 6, 20, 6)
            };
        }

        /// <summary>
        /// Adds the chips in the order they are passed. A call with no arguments returns an empty
        /// panel, while an explicit null array makes the foreach throw. A chip that already has a
        /// parent panel makes Children.Add throw InvalidOperationException.
        /// </summary>
        internal static System.Windows.Controls.WrapPanel CreateChipRow(params System.Windows.Controls.Border[] chips)
        {
            var wrap = new System.Windows.Controls.WrapPanel();
            foreach (var chip in chips) wrap.Children.Add(chip);
            return wrap;
        }

        /// <summary>
        /// Ignores its arguments and calls UpdateStatus, not RefreshUpdateStatus.
        /// </summary>
        private void OnRefreshRequested(object d, EventArgs k)
        {
            UpdateStatus();
        }

        /// <summary>
        /// String == compares ordinally and case-sensitively. When currentKey is null, only a row
        /// whose Item1 is null matches.
        /// </summary>
        private bool MatchesCurrentKey((string, string, int, int) model)
        {
            return model.Item1 == currentKey;
        }

        /// <summary>
        /// Moves back one page and redraws the current model through ShowModelLayout. Nothing is
        /// saved, because only the view position changes.
        /// </summary>
        private void OnPreviousClicked(object d, System.Windows.RoutedEventArgs k)
        {
            currentIndex--;
            ShowModelLayout(currentKey);
        }

        /// <summary>
        /// Moves forward one page and redraws, like OnPreviousClicked but in the other direction,
        /// also without saving.
        /// </summary>
        private void OnNextClicked(object d, System.Windows.RoutedEventArgs k)
        {
            currentIndex++;
            ShowModelLayout(currentKey);
        }

        /// <summary>
        /// Adds a blank page after the current one and selects it. For example, with three pages
        /// and currentIndex 1, the new page goes to index 2, the old pages at 2 and after shift up,
        /// and currentIndex becomes 2.
        /// </summary>
        private void OnInsertClicked(object d, System.Windows.RoutedEventArgs k)
        {
            // Does nothing until both the page data and a selected model exist, so the lookups
            // below never see a null dictionary or key.
            if (pageRows == null || currentKey == null) return;
            // The blank page gets one slot per layout code of the model. For the first model that
            // is 15 slots, matching its 5×3 grid in DeviceModels.
            var codes = CreateEmptyLayout(ModelLayouts[currentKey].Length);
            pageRows[currentKey].Insert(currentIndex + 1, codes);
            // The index moves onto the new page before saving and redrawing, so the page now shown
            // is the one just added.
            currentIndex = currentIndex + 1;
            // Saves before redrawing, so what is saved matches the pages about to be shown.
            SavePages();
            ShowModelLayout(currentKey);
        }

        private void OnRemoveClicked(object d, System.Windows.RoutedEventArgs k)
        {
            if (pageRows == null || currentKey == null) return;
            // Leaves at least one page in each model's list. A remove on the last remaining page
            // returns without saving or redrawing.
            if (pageRows[currentKey].Count <= 1) return;
            pageRows[currentKey].RemoveAt(currentIndex);
            // Pulls the index back when the last page was removed. For example, with three pages
            // and currentIndex 2, removal leaves two pages, so currentIndex becomes 1.
            if (currentIndex >= pageRows[currentKey].Count) currentIndex = pageRows[currentKey].Count - 1;
            SavePages();
            ShowModelLayout(currentKey);
        }

        /// <summary>
        /// Same 1-unit bar as CreateSeparator, but with no margin and a darker 0x18 grey instead of
        /// 0x1C.
        /// </summary>
        internal static System.Windows.UIElement CreateThinDivider()
        {
            return new System.Windows.Controls.Border
            {
                Height = 1,
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x18, 0x18, 0x18))
            };
        }

        /// <summary>
        /// Builds the same structure as CreateChipRow, so the same rules apply: chips stay in
        /// order, and a chip that already has a parent makes Children.Add throw.
        /// </summary>
        internal static System.Windows.Controls.WrapPanel CreateBadgeRow(params System.Windows.Controls.Border[] chips)
        {
            var wrap = new System.Windows.Controls.WrapPanel();
            foreach (var chip in chips) wrap.Children.Add(chip);
            return wrap;
        }

        /// <summary>
        /// Builds a two-column row with a fixed 28-unit column for the badge box and a star column
        /// that takes the remaining width for the description. It leaves 14 units below to space
        /// stacked rows apart.
        /// </summary>
        internal static System.Windows.UIElement CreateIconLabelRow(string badge, string description)
        {
            var grid = new System.Windows.Controls.Grid
            {
                Margin = new System.Windows.Thickness(0, 0, 0, 14)
            };
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition
            {
                Width = new System.Windows.GridLength(28)
            });
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition
            {
                Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star)
            });

            // The 20×20 box sits in the 28-unit column with 8 units to spare. It is top-aligned
            // with a 1-unit top margin, and its height equals the description's LineHeight of 20,
            // so it lines up with the first line of text even when the description wraps.
            var badgeBox = new System.Windows.Controls.Border
            {
                Width = 20, Height = 20,
                CornerRadius = new System.Windows.CornerRadius(2),
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x1C, 0x1C, 0x1C)),
                BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x33, 0x33, 0x33)),
                BorderThickness = new System.Windows.Thickness(1),
                VerticalAlignment = System.Windows.VerticalAlignment.Top,
                Margin = new System.Windows.Thickness(0, 1, 0, 0),
                Child = new System.Windows.Controls.TextBlock
                {
                    Text = badge,
                    Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x77, 0x77, 0x77)),
                    FontSize = 10,
                    FontWeight = System.Windows.FontWeights.Bold,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                }
            };

            var text = new System.Windows.Controls.TextBlock
            {
                Text = description,
                Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0xCC, 0xCC, 0xCC)),
                FontSize = 12,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                LineHeight = 20
            };
            // The badge box is never given a column, so it stays in column 0. Without this call
            // the description would also land in column 0 and draw over the box.
            System.Windows.Controls.Grid.SetColumn(text, 1);

            grid.Children.Add(badgeBox);
            grid.Children.Add(text);
            return grid;
        }

        /// <summary>
        /// Gives exactly the same result as CreateThinDivider: a margin-free 1-unit bar in 0x18
        /// grey.
        /// </summary>
        internal static System.Windows.UIElement CreateSubtleDivider()
        {
            return new System.Windows.Controls.Border
            {
                Height = 1,
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x18, 0x18, 0x18))
            };
        }

        /// <summary>
        /// Gives the same result as CreateChipRow and CreateBadgeRow, adding the chips in the order
        /// passed.
        /// </summary>
        internal static System.Windows.Controls.WrapPanel CreateTagRow(params System.Windows.Controls.Border[] chips)
        {
            var wrap = new System.Windows.Controls.WrapPanel();
            foreach (var chip in chips) wrap.Children.Add(chip);
            return wrap;
        }

        /// <summary>
        /// Builds the same grid, badge box and wrapped description as CreateIconLabelRow, with the
        /// same sizes and colours.
        /// </summary>
        internal static System.Windows.UIElement CreateIconTextRow(string badge, string description)
        {
            var grid = new System.Windows.Controls.Grid
            {
                Margin = new System.Windows.Thickness(0, 0, 0, 14)
            };
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition
            {
                Width = new System.Windows.GridLength(28)
            });
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition
            {
                Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star)
            });

            var badgeBox = new System.Windows.Controls.Border
            {
                Width = 20, Height = 20,
                CornerRadius = new System.Windows.CornerRadius(2),
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x1C, 0x1C, 0x1C)),
                BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x33, 0x33, 0x33)),
                BorderThickness = new System.Windows.Thickness(1),
                VerticalAlignment = System.Windows.VerticalAlignment.Top,
                Margin = new System.Windows.Thickness(0, 1, 0, 0),
                Child = new System.Windows.Controls.TextBlock
                {
                    Text = badge,
                    Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0x77, 0x77, 0x77)),
                    FontSize = 10,
                    FontWeight = System.Windows.FontWeights.Bold,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                }
            };

            var text = new System.Windows.Controls.TextBlock
            {
                Text = description,
                Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0xCC, 0xCC, 0xCC)),
                FontSize = 12,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                LineHeight = 20
            };
            // As in CreateIconLabelRow, this moves the description out of column 0, where the
            // badge box stays.
            System.Windows.Controls.Grid.SetColumn(text, 1);

            grid.Children.Add(badgeBox);
            grid.Children.Add(text);
            return grid;
        }

        /// <summary>
        /// A plain holder with public fields and no logic. Apart from pendingActions, every field
        /// stays null or zero until the code that owns the group sets it.
        /// </summary>
        private sealed class PageGroup
        {
            /// <summary>
            /// Pairs of strings for the group, stored as an array of two-item tuples.
            /// </summary>
            public (string, string)[] pairs;
            /// <summary>
            /// HashSet&lt;string&gt; ignores duplicate adds and compares ordinally by default, so
            /// each key counts once.
            /// </summary>
            public HashSet<string> seenKeys;
            /// <summary>
            /// Callback that takes a list of strings. It is null until assigned, so it must be set
            /// before it is invoked.
            /// </summary>
            public Action<List<string>> onFiltered;
            /// <summary>
            /// Any WPF Panel can serve as the host, since the field is typed to the Panel base
            /// class.
            /// </summary>
            public System.Windows.Controls.Panel host;
            public System.Windows.Controls.TextBlock titleText;
            public System.Windows.Controls.Button actionButton;
            /// <summary>
            /// Widths stored as doubles, matching WPF's width units. Both default to 0 until set.
            /// </summary>
            public double leftWidth;
            public double rightWidth;
            /// <summary>
            /// The only field set at construction. The reference is readonly but the list itself
            /// can still grow and be cleared.
            /// </summary>
            public readonly List<Action> pendingActions = new List<Action>();
        }
    }
}
