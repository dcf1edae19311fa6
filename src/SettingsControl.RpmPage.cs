/*
 * Builds the RPM settings page in code by clearing the scrolled panel and appending rows in a
 * fixed order: branding, the General expander, RPM Lights, RS RPM Features, RS RPM Flags,
 * Screensaver and Brightness. A fresh RpmSection carries the owner, target panel, plugin settings
 * and shared colours, and most rows are added through its AddRow, CreateRow, CreateHeader and
 * CreateToggleBorder helpers. Every control's initial state is read from plugin.Settings once, at
 * build time. Edits flow back through handlers on the section or on per-item RpmFeatureItem and
 * RpmFlagItem objects.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// Rebuilds the whole page each time it is called; nothing from a previous build is reused,
        /// since the panel is emptied and a new section object is created.
        /// </summary>
        private void BuildRpmPage()
        {
            // The section is given its owner, panel and settings before any row is added, so the
            // helpers and handlers called later can reach them.
            RpmSection section = new RpmSection();
            section.Owner = this;
            ScrollViewer host = RpmScroller;
            // The scroller's Content is cast to StackPanel; this throws InvalidCastException if
            // that content is anything else.
            StackPanel panel = (StackPanel)host.Content;
            section.Container = panel;
            // Clearing first means calling this method again replaces the rows instead of
            // appending a second copy of the page.
            panel.Children.Clear();

            // The same settings object is read here to seed controls and handed to the section,
            // which owns the handlers that change it.
            var settings = plugin.Settings;
            section.Settings = settings;

            // Colour constants
            section.AccentBorderColor   = Color.FromRgb(0x3a, 0x5f, 0x7d);
            // These colours are set before any helper runs, because later code such as the Start
            // RPM label and the flag chips reads them from the section.
            section.InactiveBorderColor = Color.FromRgb(0x22, 0x22, 0x22);
            section.AccentTextColor     = Colors.White;
            section.InactiveTextColor   = Color.FromRgb(0x77, 0x77, 0x77);
            section.SubtitleColor       = Color.FromRgb(0x38, 0x38, 0x38);

            // ── 0. Centred branding ─────────────────────────────────────────
            Border brand = new Border
            {
                Height = 160,
                CornerRadius = new CornerRadius(8),
                ClipToBounds = true,
                Margin = new Thickness(0, 4, 0, 16)
            };
            // The grid stacks its children in the order added: background image, then the dark
            // scrim, then the foreground image on top.
            Grid brandInner = new Grid();
            // The Uri constructor throws if the cached text is not an absolute URI, which would
            // abort the whole page build.
            Image brandBg = new Image
            {
                Source = new BitmapImage(new Uri(StringCache.GetText133())),
                Stretch = System.Windows.Media.Stretch.UniformToFill,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // High-quality scaling applies because UniformToFill can enlarge or crop the
            // background to fill the 160-pixel-high banner.
            RenderOptions.SetBitmapScalingMode(brandBg, BitmapScalingMode.HighQuality);
            brandInner.Children.Add(brandBg);
            // Scrim
            Border brandScrim = new Border();
            // The gradient runs top to bottom, from alpha 0x88 (about 53% black) to 0xCC (80%
            // black), so the lower part of the banner is darkest.
            LinearGradientBrush scrimBrush = new LinearGradientBrush
            {
                StartPoint = new System.Windows.Point(0, 0),
                EndPoint = new System.Windows.Point(0, 1)
            };
            scrimBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0x88, 0, 0, 0), 0.0));
            scrimBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xCC, 0, 0, 0), 1.0));
            brandScrim.Background = scrimBrush;
            brandInner.Children.Add(brandScrim);
            Image brandFg = new Image
            {
                Source = new BitmapImage(new Uri(StringCache.GetText134())),
                Width = 340,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            RenderOptions.SetBitmapScalingMode(brandFg, BitmapScalingMode.HighQuality);
            brandInner.Children.Add(brandFg);
            brand.Child = brandInner;
            // The border clips its children to its rounded 8-pixel corners, because ClipToBounds
            // is set.
            section.AddRow(brand);

            // ── 1. General ─────────────────────────────────────────────────
            Expander generalExpander = new Expander
            {
                Style = (Style)FindResource("PluginExpanderStyle"),
                Margin = new Thickness(0, 0, 0, 12)
            };
            // The expander header is two text runs side by side: a bold white title and a smaller
            // tinted subtitle.
            StackPanel generalHeader = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            generalHeader.Children.Add(new TextBlock { Text = "General", Foreground = new System.Windows.Media.SolidColorBrush(Colors.White), FontSize = 12, FontWeight = FontWeights.Bold });
            generalHeader.Children.Add(new TextBlock { Text = "  —  Master LEDs, Rev Limit and limiter behaviour", Foreground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0xcc, 0xe8, 0xf0)), FontSize = 11, VerticalAlignment = VerticalAlignment.Center });
            generalExpander.Header = generalHeader;

            // The body begins with a bordered notice block, then the explanatory icon rows, then
            // the test button.
            StackPanel generalBody = new StackPanel();
            generalBody.Children.Add(new Border
            {
                Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(0x0d, 0x3a, 0x5f, 0x7d)),
                BorderBrush = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0x1e, 0x3a, 0x45)),
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(3),
                Padding = new Thickness(12, 10, 12, 10),
                Margin = new Thickness(0, 0, 0, 16),
                Child = new TextBlock
                {
                    Text = "LED Display Settings - Please adhere to your actual vehicles speed and temperature equipment. Do not exceed revision limiters or Units of Measure.",
                    Foreground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0xaa, 0xaa, 0xaa)),
                    FontSize = 11,
                    TextWrapping = TextWrapping.Wrap,
                    LineHeight = 17
                }
            });
            // These rows only display a label and help text; none of them is bound to a setting in
            // this method.
            generalBody.Children.Add(CreateIconLabelRow("Max Water Temp", "Adjustable LED limits for both Water Temperature. Use the +/- to adjust the value, matching what display unit of which you're using - Celsius vs Fahrenheit. Example 102 celclius, but if using Fahrenheit change this value to 218."));
            generalBody.Children.Add(CreateIconLabelRow("Max Oil Temp", "Adjustable LED limits for both Oil Temperature. Use the +/- to adjust the value, matching what display unit of which you're using - Celsius vs Fahrenheit. Example 140 celclius, but if using Fahrenheit change this value to 284."));
            generalBody.Children.Add(CreateIconLabelRow("Diff Slip Ratio", "Adjustable LED changes for Diff Slip Ratio. Slip ratio LED comes on when slip exceeds this number. Entering .40 means it will come on if you have 40% slip at the diff."));
            generalBody.Children.Add(CreateIconLabelRow("Gearing Ratio", "Adjustable LED x12 changes for if your vehicle is doubleclutching. On F1 cars, this should always be enabled. On road cars this should always be disabled."));
            // Labels and descriptions for these three rows come from the string cache rather than
            // literals.
            generalBody.Children.Add(CreateIconLabelRow(StringCache.GetText239(), StringCache.GetText348()));
            generalBody.Children.Add(CreateIconLabelRow(StringCache.GetText240(), StringCache.GetText349()));
            generalBody.Children.Add(CreateIconLabelRow(StringCache.GetText241(), StringCache.GetString350()));
            // FindResource throws if "AccentButtonStyle" cannot be found, and the same applies to
            // the other style keys used on this page.
            Button previewTestBtn = new Button
            {
                Content = "TEST LED's...",
                Style = (Style)FindResource("AccentButtonStyle"),
                Background = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0x3a, 0x5f, 0x7d)),
                BorderBrush = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0x3a, 0x5f, 0x7d)),
                Padding = new Thickness(22, 11, 22, 11),
                FontSize = 13,
                FontWeight = FontWeights.SemiBold,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            // The click goes to OnTestLedsClick on this control, not to the section.
            previewTestBtn.Click += OnTestLedsClick;
            generalBody.Children.Add(previewTestBtn);
            generalExpander.Content = generalBody;

            section.AddRow(generalExpander);

            // ── 2. RPM Lights ──────────────────────────────────────────────
            section.AddRow(CreateThinDivider());
            // The section header takes a title and an optional subtitle; later sections pass null
            // for the subtitle.
            section.AddRow(section.CreateHeader("RPM Lights", "16 RPM LEDs with rev limiter and shift performance"));
            // Each on/off pair gets the setting and its negation, so exactly one badge starts
            // selected. The final 140 matches the label column width of the hand-built Start RPM
            // row.
            section.AddRow(section.CreateRow(StringCache.GetText244(), CreateBadgeRow(new Border[]
            {
                section.CreateToggleBorder(StringCache.GetText245(), settings.RpmStripEnabled, section.EnableRpmStrip, null),
                section.CreateToggleBorder(StringCache.GetText246(), !settings.RpmStripEnabled, section.DisableRpmStrip, null)
            }), 140));

            // Start RPM
            Grid stripStartRow = new Grid { Margin = new Thickness(20, 0, 20, 10) };
            // A 140-pixel label column followed by a star column that takes the remaining width.
            stripStartRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
            stripStartRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            stripStartRow.Children.Add(new TextBlock { Text = "Start RPM", Foreground = new System.Windows.Media.SolidColorBrush(section.InactiveTextColor), FontSize = 11, VerticalAlignment = VerticalAlignment.Center });
            StackPanel startRpmWrap = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            Border startRpmBorder = new Border
            {
                Background = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0x1c, 0x1c, 0x1c)),
                BorderBrush = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0x2e, 0x2e, 0x2e)),
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(3)
            };
            // The text box is filled from settings.RpmStripStart before TextChanged is hooked up,
            // so the initial text does not trigger the handler.
            TextBox startRpmBox = new TextBox
            {
                Width = 54,
                Foreground = Brushes.White,
                Background = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                FontSize = 13,
                TextAlignment = TextAlignment.Center,
                Padding = new Thickness(8, 5, 8, 5),
                VerticalAlignment = VerticalAlignment.Center,
                Text = settings.RpmStripStart.ToString()
            };
            // Storing the box on the section lets section code reach it outside this method.
            section.InputBox = startRpmBox;
            startRpmBox.TextChanged += section.OnRpmStripStartChanged;
            startRpmBorder.Child = startRpmBox;
            startRpmWrap.Children.Add(startRpmBorder);
            startRpmWrap.Children.Add(new TextBlock
            {
                Text = "  (e.g. 9000)",
                Foreground = new System.Windows.Media.SolidColorBrush(section.SubtitleColor),
                FontSize = 11,
                VerticalAlignment = VerticalAlignment.Center
            });
            // The input wrapper goes in column 1; the label stays in the default column 0.
            Grid.SetColumn(startRpmWrap, 1);
            stripStartRow.Children.Add(startRpmWrap);
            section.AddRow(stripStartRow);

            // Reverse
            section.AddRow(section.CreateRow("Reverse LEDs", CreateBadgeRow(new Border[]
            {
                section.CreateToggleBorder(StringCache.GetText245(), settings.RpmStripReversed, section.EnableRpmStripReversed, null),
                section.CreateToggleBorder(StringCache.GetText246(), !settings.RpmStripReversed, section.DisableRpmStripReversed, null)
            }), 140));

            // A 6-pixel empty border is used only as vertical spacing before the next divider.
            section.AddRow(new Border { Height = 6 });

            // ── 3. RS RPM Features ─────────────────────────────────────────
            section.AddRow(CreateThinDivider());
            section.AddRow(section.CreateHeader("RS RPM Features", null));

            // The master switch for the feature chips below uses the same enable/disable pair
            // pattern as the RPM strip.
            section.AddRow(section.CreateRow(StringCache.GetString357(), CreateBadgeRow(new Border[]
            {
                section.CreateToggleBorder(StringCache.GetText245(), settings.RsRpmFeaturesEnabled, section.EnableRsRpmFeatures, null),
                section.CreateToggleBorder(StringCache.GetText246(), !settings.RsRpmFeaturesEnabled, section.DisableRsRpmFeatures, null)
            }), 140));

            // A WrapPanel lets the feature chips flow onto as many lines as the page width needs.
            WrapPanel rsRpmFeatureGrid = new WrapPanel
            {
                Margin = new Thickness(20, 0, 20, 12)
            };
            // Each legendStyles entry supplies a key in Item1, a display label in Item2 and a
            // colour in Item4; Item3 is not read here.
            foreach (var feature in legendStyles)
            {
                string sKey = feature.Item1;
                string sLabel = feature.Item2;
                Color featureColour = feature.Item4;
                RpmFeatureItem featureItem = new RpmFeatureItem();
                featureItem.Parent = section;
                // A key missing from the dictionary counts as enabled, so new features start
                // switched on until a value is stored.
                bool isEnabled = settings.RsRpmFeatureEnabled.ContainsKey(sKey) ? settings.RsRpmFeatureEnabled[sKey] : true;
                featureItem.FeatureName = sKey;

                Color chipColour = featureColour;
                // Each feature gets its own RpmFeatureItem, which keeps its key and a link back to
                // the section, and its Toggle is the chip's callback.
                rsRpmFeatureGrid.Children.Add(section.CreateToggleBorder(sLabel, isEnabled, featureItem.Toggle, chipColour));
            }

            section.AddRow(rsRpmFeatureGrid);

            // ── 4. RS RPM Flags ────────────────────────────────────────────
            section.AddRow(CreateThinDivider());
            section.AddRow(section.CreateHeader("RS RPM Flags", null));

            section.AddRow(section.CreateRow(StringCache.GetString357(), CreateBadgeRow(new Border[]
            {
                section.CreateToggleBorder(StringCache.GetText245(), settings.RsRpmFlagsEnabled, section.EnableRsRpmFlags, null),
                section.CreateToggleBorder(StringCache.GetText246(), !settings.RsRpmFlagsEnabled, section.DisableRsRpmFlags, null)
            }), 140));

            WrapPanel rsRpmFlagGrid = new WrapPanel
            {
                Margin = new Thickness(20, 4, 20, 12)
            };
            // Flags use the same tuple layout as features, but their chips are built by hand below
            // instead of with CreateToggleBorder.
            foreach (var flag in alertStyles)
            {
                string sKey = flag.Item1;
                string sLabel = flag.Item2;
                Color flagColour = flag.Item4;
                RpmFlagItem flagItem = new RpmFlagItem();
                flagItem.Parent = section;
                // As with features, a flag with no stored value counts as enabled.
                bool isEnabled = settings.RsRpmFlagEnabled.ContainsKey(sKey) ? settings.RsRpmFlagEnabled[sKey] : true;
                flagItem.FlagName = sKey;

                Color chipColour = flagColour;

                // The chip's colours are worked out once from isEnabled. With chip colour (R,G,B),
                // an enabled chip uses that colour at alpha 0x18 (about 9%) for the fill and 0x66
                // (40%) for the border; a disabled chip uses fixed dark greys.
                Border chip = new Border
                {
                    Width = 196,
                    Margin = new Thickness(0, 0, 6, 6),
                    CornerRadius = new CornerRadius(5),
                    Background = new System.Windows.Media.SolidColorBrush(isEnabled
                        ? Color.FromArgb(0x18, chipColour.R, chipColour.G, chipColour.B)
                        : Color.FromRgb(0x12, 0x12, 0x12)),
                    BorderBrush = new System.Windows.Media.SolidColorBrush(isEnabled
                        ? Color.FromArgb(0x66, chipColour.R, chipColour.G, chipColour.B)
                        : Color.FromRgb(0x20, 0x20, 0x20)),
                    BorderThickness = new Thickness(1),
                    Cursor = System.Windows.Input.Cursors.Hand,
                    ClipToBounds = true
                };

                // Three-column layout: 4px accent strip | label | 7px dot
                Grid chipGrid = new Grid();
                // The fixed 4-pixel first column holds the accent strip, and its left-only corner
                // radius matches the chip's rounded left edge.
                chipGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4) });
                chipGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                chipGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // Colour accent strip
                chipGrid.Children.Add(new Border
                {
                    Background = new System.Windows.Media.SolidColorBrush(isEnabled ? chipColour : Color.FromRgb(0x2a, 0x2a, 0x2a)),
                    CornerRadius = new CornerRadius(4, 0, 0, 4)
                });

                // Label text
                TextBlock chipText = new TextBlock
                {
                    Text = sLabel,
                    Foreground = new System.Windows.Media.SolidColorBrush(isEnabled ? Colors.White : section.InactiveTextColor),
                    FontSize = 11,
                    FontWeight = isEnabled ? FontWeights.SemiBold : FontWeights.Normal,
                    Padding = new Thickness(8, 8, 6, 8),
                    VerticalAlignment = VerticalAlignment.Center
                };
                // The label takes the star column, so long labels shrink into the space the fixed
                // 196-pixel chip width leaves.
                Grid.SetColumn(chipText, 1);
                chipGrid.Children.Add(chipText);

                // Indicator dot — coloured when active, dim when off
                Ellipse chipDot = new Ellipse
                {
                    Width = 7,
                    Height = 7,
                    Fill = new System.Windows.Media.SolidColorBrush(isEnabled ? chipColour : Color.FromRgb(0x2e, 0x2e, 0x2e)),
                    Margin = new Thickness(0, 0, 10, 0),
                    VerticalAlignment = VerticalAlignment.Center
                };
                // The dot sits in the Auto column, which is sized to the 7-pixel ellipse plus its
                // 10-pixel right margin.
                Grid.SetColumn(chipDot, 2);
                chipGrid.Children.Add(chipDot);

                chip.Child = chipGrid;

                // The toggle fires on mouse button release anywhere on the chip; the hand cursor
                // marks the whole chip as clickable.
                chip.MouseLeftButtonUp += flagItem.Toggle;

                rsRpmFlagGrid.Children.Add(chip);
            }
            section.AddRow(rsRpmFlagGrid);

            // ── 5. Screensaver ──────────────────────────────────────────────
            section.AddRow(CreateThinDivider());
            section.AddRow(section.CreateHeader("Screensaver", null));
            // The screensaver has only an on/off pair, with no extra options.
            section.AddRow(section.CreateRow(StringCache.GetText244(), CreateBadgeRow(new Border[]
            {
                section.CreateToggleBorder(StringCache.GetText245(), settings.RpmScreensaverEnabled, section.EnableRpmScreensaver, null),
                section.CreateToggleBorder(StringCache.GetText246(), !settings.RpmScreensaverEnabled, section.DisableRpmScreensaver, null)
            }), 140));

            // ── 6. Brightness ───────────────────────────────────────────────
            section.AddRow(CreateThinDivider());
            section.AddRow(section.CreateHeader("Brightness", "LED intensity, 1–100"));

            // Brightness block: big preview + slider.
            StackPanel brightnessBlock = new StackPanel { Margin = new Thickness(20, 0, 20, 24) };

            // The label is created and stored on the section before the slider exists. It is
            // formatted as a percentage, so a stored level of 75 shows as "75%".
            section.ValueLabel = new TextBlock
            {
                Text = string.Format("{0}%", settings.BrightnessLevelLeds),
                FontSize = 32,
                FontWeight = FontWeights.Bold,
                Foreground = new System.Windows.Media.SolidColorBrush(section.AccentBorderColor),
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 0, 0, 10)
            };
            brightnessBlock.Children.Add(section.ValueLabel);
            // Snapping with tick frequency 1 keeps the value a whole number from 1 to 100. Value
            // is set before ValueChanged is subscribed, so building the page raises no change
            // event.
            Slider stripBrightnessSlider = new Slider
            {
                Minimum = 1, Maximum = 100,
                Value = settings.BrightnessLevelLeds,
                IsSnapToTickEnabled = true,
                TickFrequency = 1, SmallChange = 1, LargeChange = 5,
                Style = (Style)FindResource("PluginSliderStyle")
            };
            // The brightness handler is on the section, which holds both the settings and
            // ValueLabel.
            stripBrightnessSlider.ValueChanged += section.OnBrightnessChanged;
            brightnessBlock.Children.Add(stripBrightnessSlider);
            brightnessBlock.Children.Add(new TextBlock { Text = "LED Brightness – Show me! How bright? >>>", FontSize = 10, Foreground = new System.Windows.Media.SolidColorBrush(section.SubtitleColor), Margin = new Thickness(0, 8, 0, 0) });
            section.AddRow(brightnessBlock);
        }
    }
}
