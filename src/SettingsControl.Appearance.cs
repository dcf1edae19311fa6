/*
 * Builds parts of the settings control's appearance UI in code: a modal dialog with a layered
 * header and a single action button, plus clickable option cards for color themes and text styles.
 * Each card compares its own key with the caller's current selection to decide whether it is drawn
 * highlighted. Clicking a card hands the key to the plugin, rebuilds the page with BuildIFlagPage,
 * and then saves settings. A card never restyles itself after a click; the new highlight appears
 * only because the rebuild creates fresh cards with the updated current value.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl
    {
        /// <summary>
        /// Shows a fixed-width, 420 px dialog whose height follows its content. The call blocks in
        /// ShowDialog until the window is closed, either by the user or by the button handler.
        /// </summary>
        private void ShowSettingsWindow()
        {
            var win = new Window
            {
                Title = StringCache.GetText142(),
                Width = 420,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Background = new SolidColorBrush(Color.FromRgb(0x0c,0x0c,0x0c))
            };

            // With LastChildFill, the header is docked to the top and the content panel, added
            // last, takes the remaining space.
            var dock = new DockPanel { LastChildFill = true };

            // Header image with dark overlay and logo
            var cloudsBorder = new Border { Height = 100, ClipToBounds = true };
            // Grid children stack in the order they are added, so the picture is drawn first, the
            // gradient over it, and the logo on top.
            var cloudsGrid   = new Grid();
            // UniformToFill scales the picture to cover the whole 100 px band, and the border's
            // ClipToBounds crops whatever overflows.
            var cloudsImg    = new Image
            {
                Source              = new BitmapImage(new Uri(StringCache.GetText133())),
                Stretch             = Stretch.UniformToFill,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment   = VerticalAlignment.Center
            };
            RenderOptions.SetBitmapScalingMode(cloudsImg, BitmapScalingMode.HighQuality);
            cloudsGrid.Children.Add(cloudsImg);

            // This vertical gradient darkens the picture from alpha 0x88 at the top to 0xcc at the
            // bottom so the logo stays readable over it.
            var overlay = new Border
            {
                Background = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 0),
                    EndPoint   = new Point(0, 1),
                    GradientStops = new GradientStopCollection
                    {
                        new GradientStop(Color.FromArgb(0x88, 0,0,0), 0),
                        new GradientStop(Color.FromArgb(0xcc, 0,0,0), 1)
                    }
                }
            };
            cloudsGrid.Children.Add(overlay);

            // Only the width is fixed at 220 px; with the default Uniform stretch the height
            // follows the image's aspect ratio, centered in the band.
            var simhubImg = new Image
            {
                Source              = new BitmapImage(new Uri(StringCache.GetText134())),
                Width               = 220,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment   = VerticalAlignment.Center
            };
            RenderOptions.SetBitmapScalingMode(simhubImg, BitmapScalingMode.HighQuality);
            cloudsGrid.Children.Add(simhubImg);

            cloudsBorder.Child = cloudsGrid;
            DockPanel.SetDock(cloudsBorder, Dock.Top);
            dock.Children.Add(cloudsBorder);

            // Content
            var content = new StackPanel { Margin = new Thickness(24, 20, 24, 20) };

            // This heading uses the same 0x3a5f7d accent color as the button and the active cards.
            content.Children.Add(new TextBlock
            {
                Text         = StringCache.GetText143(),
                Foreground   = new SolidColorBrush(Color.FromRgb(0x3a,0x5f,0x7d)),
                FontSize     = 12,
                FontWeight   = FontWeights.SemiBold,
                TextWrapping = TextWrapping.Wrap,
                Margin       = new Thickness(0,0,0,6)
            });

            content.Children.Add(new TextBlock
            {
                Text         = StringCache.GetText136(),
                Foreground   = new SolidColorBrush(Color.FromRgb(0x77,0x77,0x77)),
                FontSize     = 11,
                TextWrapping = TextWrapping.Wrap,
                LineHeight   = 18,
                Margin       = new Thickness(0,0,0,22)
            });

            // Stretch alignment makes the button span the content width, which is 420 minus the 24
            // px margins on each side.
            var btn = new Button
            {
                Content           = StringCache.GetText137(),
                Padding           = new Thickness(0, 10, 0, 10),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background        = new SolidColorBrush(Color.FromRgb(0x3a,0x5f,0x7d)),
                Foreground        = Brushes.White,
                BorderThickness   = new Thickness(0),
                FontSize          = 12,
                Cursor            = System.Windows.Input.Cursors.Hand
            };
            // Opens the target through the shell. Any exception raised while launching is
            // discarded, so the dialog closes whether or not the launch succeeded.
            btn.Click += (_, __) => { try { Process.Start(new ProcessStartInfo(StringCache.GetText113()) { UseShellExecute = true }); } catch { } win.Close(); };
            content.Children.Add(btn);
            dock.Children.Add(content);

            win.Content = dock;
            win.ShowDialog();
        }

        private void OnLayoutReset()
        {
        }

        /// <summary>
        /// Builds one theme card. Its highlight state is fixed when it is created, and the click
        /// handler applies the key and then rebuilds the page.
        /// </summary>
        private UIElement CreateColorOptionCard(
            string key, string name,
            Color[] base16Colors, Color accentColor, Color[] familyPreview,
            string current)
        {
            // Uses an exact, case-sensitive string match, so a current value that differs only in
            // case leaves every card inactive.
            bool isActive = key == current;
            var accentBrush  = new SolidColorBrush(Color.FromRgb(0x3a, 0x5f, 0x7d));
            // The inactive border color is the same as the card background, so the 2 px border can
            // only be seen on the active card.
            var inactiveBrush = new SolidColorBrush(Color.FromRgb(0x2e, 0x2e, 0x2e));

            // The card is 118 px wide; after the 2 px border on each side and the 10 px inner
            // margins on each side, 94 px remain for content.
            var outer = new Border
            {
                Width           = 118,
                Background      = new SolidColorBrush(Color.FromRgb(0x2e, 0x2e, 0x2e)),
                CornerRadius    = new CornerRadius(8),
                Margin          = new Thickness(0, 0, 8, 8),
                BorderThickness = new Thickness(2),
                BorderBrush     = isActive ? accentBrush : inactiveBrush,
                Cursor          = Cursors.Hand,
                ClipToBounds    = true
            };

            var stack = new StackPanel { Margin = new Thickness(10, 12, 10, 12) };

            // Label
            stack.Children.Add(new TextBlock
            {
                Text                = name.ToUpper(),
                Foreground          = isActive ? accentBrush : Brushes.White,
                FontSize            = 11,
                FontWeight          = FontWeights.Bold,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin              = new Thickness(0, 0, 0, 10)
            });

            // Palette dots
            var palette = new WrapPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin              = new Thickness(0, 0, 0, 8)
            };
            // Each dot takes 16 px (12 plus a 2 px margin on each side), so the wrap panel fits 5
            // per row in 94 px. For example, 16 colors produce rows of 5, 5, 5 and 1.
            foreach (var c in base16Colors)
                palette.Children.Add(new System.Windows.Shapes.Ellipse
                {
                    Width  = 12, Height = 12,
                    Fill   = new SolidColorBrush(c),
                    Margin = new Thickness(2)
                });
            stack.Children.Add(palette);

            // Preview bars
            var bars = new StackPanel
            {
                Orientation         = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin              = new Thickness(0, 0, 0, 10)
            };
            // Each bar takes 22 px (20 plus 1 px margins). The horizontal stack does not wrap, so
            // four bars (88 px) fit, and a fifth would run past 94 px and be clipped.
            foreach (var c in familyPreview)
                bars.Children.Add(new Border
                {
                    Width      = 20,
                    Height     = 5,
                    Background = new SolidColorBrush(c),
                    Margin     = new Thickness(1, 0, 1, 0)
                });
            stack.Children.Add(bars);

            // Accent indicator
            var accentRow = new StackPanel
            {
                Orientation         = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            accentRow.Children.Add(new TextBlock
            {
                Text              = StringCache.GetText144(),
                Foreground        = new SolidColorBrush(Color.FromRgb(0x55, 0x55, 0x55)),
                FontSize          = 9,
                VerticalAlignment = VerticalAlignment.Center
            });
            accentRow.Children.Add(new System.Windows.Shapes.Ellipse
            {
                Width             = 10, Height = 10,
                Fill              = new SolidColorBrush(accentColor),
                VerticalAlignment = VerticalAlignment.Center
            });
            stack.Children.Add(accentRow);

            outer.Child = stack;
            // The theme is set before BuildIFlagPage so the rebuilt page shows it. Settings are
            // saved only after the rebuild, and autoRefresh is true only for the duration of these
            // calls.
            outer.MouseLeftButtonUp += (_, __) =>
            {
                autoRefresh = true;
                plugin.SetGearTheme(key);
                BuildIFlagPage();
                plugin.SaveSettings();
                autoRefresh = false;
            };

            return outer;
        }

        private void OnThemeReset()
        {
        }

        /// <summary>
        /// Builds one text-style card with the same 118 px frame and highlight rule as the theme
        /// cards, showing a sample line instead of colors.
        /// </summary>
        private UIElement CreateTextOptionCard(string key, string name, string current)
        {
            bool isActive = key == current;
            var accentBrush   = new SolidColorBrush(Color.FromRgb(0x3a, 0x5f, 0x7d));
            var inactiveBrush = new SolidColorBrush(Color.FromRgb(0x2e, 0x2e, 0x2e));

            var outer = new Border
            {
                Width           = 118,
                Background      = new SolidColorBrush(Color.FromRgb(0x2e, 0x2e, 0x2e)),
                CornerRadius    = new CornerRadius(8),
                Margin          = new Thickness(0, 0, 8, 8),
                BorderThickness = new Thickness(2),
                BorderBrush     = isActive ? accentBrush : inactiveBrush,
                Cursor          = Cursors.Hand,
                ClipToBounds    = true
            };

            // The vertical padding is 14 px instead of 12 because this card has only a label and
            // one sample line to show.
            var stack = new StackPanel { Margin = new Thickness(10, 14, 10, 14) };

            // Label
            stack.Children.Add(new TextBlock
            {
                Text                = name.ToUpper(),
                Foreground          = isActive ? accentBrush : Brushes.White,
                FontSize            = 11,
                FontWeight          = FontWeights.Bold,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin              = new Thickness(0, 0, 0, 8)
            });

            // Preview
            var preview = new TextBlock
            {
                Text                = StringCache.GetText145(),
                Foreground          = isActive ? new SolidColorBrush(Color.FromRgb(0x3a, 0x5f, 0x7d)) : new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88)),
                FontSize            = key == StringCache.GetText146() ? 16 : key == StringCache.GetText147() ? 10 : 12,
                FontWeight          = key == StringCache.GetText146() || key == StringCache.GetText148() || key == StringCache.GetText149() ? FontWeights.Bold : FontWeights.Normal,
                FontFamily          = new FontFamily(StringCache.GetText150()),
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment       = TextAlignment.Center
            };
            // The sample's size depends on the key: one key gives 16, a second gives 10, and every
            // other key gives 12. Three keys, including the 16 px one, are shown in bold.
            stack.Children.Add(preview);

            outer.Child = stack;
            // Unlike the theme card, this handler leaves autoRefresh unchanged. It also queues an
            // idle gear command after setting the font and before rebuilding the page and saving.
            outer.MouseLeftButtonUp += (_, __) =>
            {
                plugin.SetGearFont(key);
                plugin.QueueIdleGearCommand();
                BuildIFlagPage();
                plugin.SaveSettings();
            };

            return outer;
        }

        private void OnViewReset()
        {
        }
    }
}
