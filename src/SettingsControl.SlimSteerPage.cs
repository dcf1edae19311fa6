using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl : UserControl
    {
        private void BuildSlimSteerPage()
        {
            var section = new SlimSection();
            section.Owner = this;
            section.Panel = (StackPanel)SlimSteerScroller.Content;
            section.Panel.Children.Clear();
            section.Settings = plugin.Settings;
            var s = section.Settings;
            section.AccentColor = Color.FromRgb(0x3a, 0x5f, 0x7d);
            section.InactiveBorderColor = Color.FromRgb(0x22, 0x22, 0x22);
            section.TitleColor = Colors.White;
            section.LabelColor = Color.FromRgb(0x77, 0x77, 0x77);
            section.SubtitleColor = Color.FromRgb(0x38, 0x38, 0x38);

            // Hero
            var heroBorder = new Border
            {
                Height = 160, CornerRadius = new CornerRadius(8),
                ClipToBounds = true,
                Margin = new Thickness(0, 4, 0, 16)
            };
            var heroGrid = new Grid();
            var bgImg = new Image
            {
                Source = new BitmapImage(new Uri(StringCache.GetText133())),
                Stretch = Stretch.UniformToFill,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            RenderOptions.SetBitmapScalingMode(bgImg, BitmapScalingMode.HighQuality);
            heroGrid.Children.Add(bgImg);
            var overlay = new Border
            {
                Background = new LinearGradientBrush(
                    Color.FromArgb(0x88, 0, 0, 0), Color.FromArgb(0xCC, 0, 0, 0), 90)
                {
                    StartPoint = new System.Windows.Point(0, 0),
                    EndPoint = new System.Windows.Point(0, 1)
                }
            };
            heroGrid.Children.Add(overlay);

            var logoImg = new Image
            {
                Source = new BitmapImage(new Uri(StringCache.GetText134())),
                Width = 340, HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            RenderOptions.SetBitmapScalingMode(logoImg, BitmapScalingMode.HighQuality);
            heroGrid.Children.Add(logoImg);
            heroBorder.Child = heroGrid;
            section.AddChild(heroBorder);

            var hint = new Expander
            {
                Style = (Style)FindResource("PluginNoSelectStyle"),
                Margin = new Thickness(0, 0, 0, 12)
            };
            var hintHeader = new StackPanel { Orientation = Orientation.Horizontal };
            hintHeader.Children.Add(new TextBlock { Text = "💡 Expand to view More Plugin Info  ", Foreground = new SolidColorBrush(Colors.White), FontSize = 12, FontWeight = FontWeights.Bold });
            hintHeader.Children.Add(new TextBlock { Text = "(↑ Support Plugin ™ DalsaLor 2026) ↑", Foreground = new SolidColorBrush(Color.FromRgb(0xCC, 0xE8, 0xF0)), FontSize = 11, VerticalAlignment = VerticalAlignment.Center });
            hint.Header = hintHeader;
            var hintContent = new StackPanel();
            hintContent.Children.Add(new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(0x0D, 0x3A, 0x5F, 0x7D)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(0x1E, 0x3A, 0x45)),
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(3),
                Padding = new Thickness(12, 10, 12, 10),
                Margin = new Thickness(0, 0, 0, 16),
                Child = new TextBlock
                {
                    Text = "Plugin Created By - RiverFox (Sam Rivers 2026) \r\n For SimHub ReStyled Theme : (DalsaLor 2026) \r\n Pre-release Beta : email (beta@plugin-site.example) : for Trial support@plugin-site.example \r\n Part of a Future Premium Package for plugin-site.example Settings & Configurations",
                    Foreground = new SolidColorBrush(Color.FromRgb(0xAA, 0xAA, 0xAA)),
                    FontSize = 11, TextWrapping = TextWrapping.Wrap, LineHeight = 17
                }
            });
            hintContent.Children.Add(CreateIconTextRow("✅", " - Private (Create, Save, Favourite, Share) Lighting Effects. \r"));
            hintContent.Children.Add(CreateIconTextRow("✅", " - Edit and Adapt Flags on the go.  \r"));
            hintContent.Children.Add(CreateIconTextRow("✅", " - 30+ Various Flags. includes Rescue Flags (Ambulance - Heavy Recovery) \r "));
            hintContent.Children.Add(CreateIconTextRow("✅", " - In-Cockpit Warnings -  Spin / Blue / Flags / \r"));
            hintContent.Children.Add(CreateIconTextRow("✅", " - Hazard lighting, Lap Time Lighting, Traffic lighting, \r"));
            hintContent.Children.Add(CreateIconTextRow("✅", " - 5 Strobes , 3 Seperate Independent Delay effects!  \r"));
            hintContent.Children.Add(CreateIconTextRow("✅", " - DalsaLor Screensavers -- Doubles as Night-light. \r"));
            var joinBtn = new Button
            {
                Content = "Join the BETA",
                Style = (Style)FindResource("PluginButtonStyle"),
                Background = new SolidColorBrush(section.AccentColor),
                BorderBrush = new SolidColorBrush(section.AccentColor),
                Padding = new Thickness(22, 11, 22, 11),
                FontSize = 13, FontWeight = FontWeights.SemiBold,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            joinBtn.Click += OnTestLedsClick;
            hintContent.Children.Add(joinBtn);
            hintContent.Children.Add(new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(13, 13, 13)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(30, 30, 30)),
                BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(3),
                Padding = new Thickness(12, 10, 12, 10), Margin = new Thickness(0, 14, 0, 0),
                Child = new StackPanel
                {
                    Children =
                    {
                        new TextBlock { Text = "A- WARNING - ⚠️ Created by RiverFox https://riverfox.example/site | The DalsaLor-App :", Foreground = new SolidColorBrush(Color.FromRgb(58, 58, 58)), FontSize = 10, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 6) },
                        new TextBlock { Text = @"2026 can add new features, the Slim variant may mess up the app! Be careful.   official PluginSDK Instructions: Do not distribute, duplicate, or host this plugin outside official project channels. Do not reupload builds without permission. Unauthorized redistribution will be requested for removal.  Build Credit:   @Github https://plugin-site.example/ " + "\r\n" + "It causes the slim ui to NEED both Screen 1 and Screen 2 flags enabled to be visible. NO 2026, Only 2 Screens.  Add 3 SimHub screens.   Reload SimHub after changes (Plugins or keys).  — Screensaver / RS-style flags are Effects on Slim mode.    F1 25 uses <strong>all 22</strong> Read their info to see what flag may link to their game code. \r\n" + "	F1 25 and F1 manager series use <strong>all 20 and 22</strong> Read their info to see what flag may link to their game code.  " + "\r\n Number Boxes are preset - you may share these with (Friends) of DalsaLor \r\n No need to post all the logs, only those that are a true bug and HAS a description attached.   Irrelevant of following instructions, Tickets requests have a low rate of response apart of Hyperscale Premium Package .  Remember to describe anything that seems a bug, within a post or comment. \r\n BETA \r\n Shared Thank You RiverFox. Sam Rivers \r\n DalsaLor", Foreground = new SolidColorBrush(Color.FromRgb(85, 85, 85)), FontSize = 11, TextWrapping = TextWrapping.Wrap, LineHeight = 17 }
                    }
                }
            });
            hint.Content = hintContent;
            section.AddChild(hint);

            // Slim Flags
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("Slim Flags", "F1 25 Flags, F1 Manager"));
            section.AddChild(section.CreateRow("Mode", CreateTagRow(new Border[] {
                section.CreateToggleBorder("Enabled", s.iFlagSlimEnabled, section.EnableIFlagSlim, null),
                section.CreateToggleBorder("Disabled", !s.iFlagSlimEnabled, section.DisableIFlagSlim, null) }), 140));
            section.AddChild(section.CreateNumberRow("Start at position", s.iFlagSlim1Start, section.SetIFlagSlim1Start));
            section.AddChild(new Border { Height = 6 });

            // RS Style Flags
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("RS Flags", "Icing on the cake"));
            section.AddChild(section.CreateRow("Mode", CreateTagRow(new Border[] {
                section.CreateToggleBorder("Enabled", s.iFlagSlimDual, section.EnableIFlagSlimDual, null),
                section.CreateToggleBorder("Disabled", !s.iFlagSlimDual, section.DisableIFlagSlimDual, null) }), 140));
            section.AddChild(new TextBlock { Text = "Use Full Mode + Screen 2 ✅  for unlimited SlimSteer flags", Foreground = new SolidColorBrush(section.SubtitleColor), FontSize = 10, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(20, 0, 20, 6) });
            section.AddChild(section.CreateNumberRow("Start at position", s.iFlagSlim2Start, section.SetIFlagSlim2Start));
            section.AddChild(new Border { Height = 6 });

            // SlimSteer
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("Main & Override", null));
            section.AddChild(section.CreateRow("Features", CreateTagRow(new Border[] {
                section.CreateToggleBorder("Enabled", s.RsSlimFeaturesEnabled, section.EnableRsSlimFeatures, null),
                section.CreateToggleBorder("Disabled", !s.RsSlimFeaturesEnabled, section.DisableRsSlimFeatures, null) }), 140));

            var fw = new WrapPanel { Margin = new Thickness(20, 0, 20, 12) };
            foreach (var sf in featureDefinitions)
            {
                string fKey = sf.Item1, fLabel = sf.Item2;
                Color fc = sf.Item4;
                var featureToggle = new SlimFeatureToggle();
                featureToggle.Parent = section;
                bool fOn = s.RsSlimFeatureEnabled.TryGetValue(fKey, out bool fv) ? fv : true;
                featureToggle.FeatureName = fKey;
                fw.Children.Add(section.CreateToggleBorder(fLabel, fOn, featureToggle.Toggle, fc));
            }
            section.AddChild(fw);
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("Disable non-SlimSteer flags", null));
            section.AddChild(section.CreateRow("Features", CreateTagRow(new Border[] {
                section.CreateToggleBorder("Enabled", s.RsSlimFlagsEnabled, section.EnableRsSlimFlags, null),
                section.CreateToggleBorder("Disabled", !s.RsSlimFlagsEnabled, section.DisableRsSlimFlags, null) }), 140));

            // Toggle flags selector
            var flagsSel = new WrapPanel { Margin = new Thickness(20, 4, 20, 12) };
            foreach (var rfd in extendedStyles)
            {
                string rKey = rfd.Item1, rLbl = rfd.Item2;
                Color rc = rfd.Item4;
                var flagToggle = new SlimFlagToggle();
                flagToggle.Parent = section;
                bool on = s.RsSlimFlagEnabled.TryGetValue(rKey, out bool rv) ? rv : true;
                flagToggle.FlagName = rKey;
                var b = new Border
                {
                    Width = 196,
                    Margin = new Thickness(0, 0, 6, 6),
                    CornerRadius = new CornerRadius(5),
                    Background = new SolidColorBrush(on ? Color.FromArgb(24, rc.R, rc.G, rc.B) : Color.FromRgb(18, 18, 18)),
                    BorderBrush = new SolidColorBrush(on ? Color.FromArgb(102, rc.R, rc.G, rc.B) : Color.FromRgb(32, 32, 32)),
                    BorderThickness = new Thickness(1),
                    Cursor = System.Windows.Input.Cursors.Hand,
                    ClipToBounds = true
                };
                var g2 = new Grid();
                g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4) });
                g2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                g2.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                g2.Children.Add(new Border { Background = new SolidColorBrush(on ? rc : Color.FromRgb(42, 42, 42)), CornerRadius = new CornerRadius(4, 0, 0, 4) });
                var tb2 = new TextBlock { Text = rLbl, Foreground = new SolidColorBrush(on ? Colors.White : section.LabelColor), FontSize = 11, FontWeight = on ? FontWeights.SemiBold : FontWeights.Normal, Padding = new Thickness(8, 8, 6, 8), VerticalAlignment = VerticalAlignment.Center };
                Grid.SetColumn(tb2, 1);
                g2.Children.Add(tb2);
                var dot = new System.Windows.Shapes.Ellipse { Width = 7, Height = 7, Fill = new SolidColorBrush(on ? rc : Color.FromRgb(46, 46, 46)), Margin = new Thickness(0, 0, 10, 0), VerticalAlignment = VerticalAlignment.Center };
                Grid.SetColumn(dot, 2);
                g2.Children.Add(dot);
                b.Child = g2;
                b.MouseLeftButtonUp += flagToggle.Toggle;
                flagsSel.Children.Add(b);
            }
            section.AddChild(flagsSel);

            // Screensaver
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("Screensaver", null));
            section.AddChild(section.CreateRow("Mode", CreateTagRow(new Border[] {
                section.CreateToggleBorder("Enabled", s.SlimScreensaverEnabled, section.EnableSlimScreensaver, null),
                section.CreateToggleBorder("Disabled", !s.SlimScreensaverEnabled, section.DisableSlimScreensaver, null) }), 140));
            section.AddChild(CreateSubtleDivider());
            section.AddChild(section.CreateSectionHeader("Lighting (Screensaver Mode Only)", "Brightness"));

            var sliderPanel = new StackPanel { Margin = new Thickness(20, 0, 20, 24) };
            section.ValueLabel = new TextBlock
            {
                Text = string.Format("{0}%", s.BrightnessLevelLeds),
                FontSize = 32, FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush(section.AccentColor),
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 0, 0, 10)
            };
            sliderPanel.Children.Add(section.ValueLabel);
            var slider = new Slider
            {
                Minimum = 1, Maximum = 100,
                Value = s.BrightnessLevelLeds,
                IsSnapToTickEnabled = true,
                TickFrequency = 1, SmallChange = 1,
                LargeChange = 5,
                Style = (Style)FindResource("PluginSliderStyle")
            };
            slider.ValueChanged += section.OnBrightnessChanged;
            sliderPanel.Children.Add(slider);
            sliderPanel.Children.Add(new TextBlock
            {
                Text = StringCache.GetString359(),
                FontSize = 10,
                Foreground = new SolidColorBrush(section.SubtitleColor),
                Margin = new Thickness(0, 8, 0, 0)
            });
            section.AddChild(sliderPanel);
        }

        private static void AddGridLabel(Grid grid, int column, string text)
        {
            var label = new TextBlock
            {
                Text = text,
                Foreground = new SolidColorBrush(Color.FromRgb(0x66, 0x66, 0x66)),
                FontSize = 11
            };
            Grid.SetColumn(label, column);
            grid.Children.Add(label);
        }

        private static TextBlock CreateColorLabel(string text, string color, double size)
        {
            Color c = (Color)ColorConverter.ConvertFromString(color);
            return new TextBlock
            {
                Text = text,
                Foreground = new SolidColorBrush(c),
                FontSize = size,
                VerticalAlignment = VerticalAlignment.Center
            };
        }
    }
}
