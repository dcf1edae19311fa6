/*
 * Builds and shows two non-modal, dark-themed WPF dialogs in code. One offers an update, with
 * formatted release notes and a confirm callback; the other shows a notice with a highlighted
 * banner. Both public methods start from CreateWindow, which returns the window and the content
 * panel below its header. They then append text blocks from CreateText and a right-aligned row
 * from CreateButtonRow that holds buttons from CreateButton. Release notes go through
 * FormatReleaseNotes before display, and the shared static brushes style every button.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Resources;

namespace Licensing
{
    internal static class DialogFactory
    {
        /// <summary>
        /// Fixed literals, unlike the StringCache text the dialogs below display; as public consts
        /// of an internal class they are visible only inside this assembly.
        /// </summary>
        public const string ReDownloadReminder = "Please don't forget to download all your profiles and dashes again, so the new features work.";
        public const string ReDownloadInstructions = "Open the page of each DalsaLor product you use in the DalsaLor Plugin and download its profile or dash again. When SimHub asks, choose Replace.";

        /// <summary>
        /// These brushes are not frozen, so as WPF DispatcherObjects they can only be used on the
        /// thread that first initialises this class; every dialog must be built on that thread.
        /// CreateButton picks the normal and hover pair by isPrimary.
        /// </summary>
        private static readonly SolidColorBrush PrimaryBrush = new SolidColorBrush(Color.FromRgb(58, 95, 125));
        private static readonly SolidColorBrush PrimaryHoverBrush = new SolidColorBrush(Color.FromRgb(74, 122, 158));
        private static readonly SolidColorBrush SecondaryBrush = new SolidColorBrush(Color.FromRgb(26, 26, 26));
        private static readonly SolidColorBrush SecondaryHoverBrush = new SolidColorBrush(Color.FromRgb(42, 42, 42));
        private static readonly SolidColorBrush MutedTextBrush = new SolidColorBrush(Color.FromRgb(159, 179, 194));
        private static readonly SolidColorBrush AccentBrush = new SolidColorBrush(Color.FromRgb(255, 179, 0));

        public static void ShowUpdateDialog(string version, string releaseNotes, Action onConfirm)
        {
            // The version is appended straight after the cached heading text, with no separator
            // added here.
            var (window, panel) = CreateWindow(StringCache.GetUpdateDialogTitle(), StringCache.GetUpdateDialogHeading() + version);
            panel.Children.Add(CreateText(StringCache.GetUpdateDialogBody(), Brushes.White, 13));
            string notes = FormatReleaseNotes(releaseNotes);
            // The notes box is added only when the formatted text is non-empty; its ScrollViewer
            // caps the box at 190 pixels and scrolls the rest.
            if (notes.Length > 0)
            {
                panel.Children.Add(new Border
                {
                    Background = new SolidColorBrush(Color.FromRgb(8, 11, 14)),
                    CornerRadius = new CornerRadius(6),
                    Padding = new Thickness(12, 10, 12, 10),
                    Margin = new Thickness(0, 12, 0, 0),
                    Child = new ScrollViewer
                    {
                        MaxHeight = 190,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        Content = CreateText(notes, MutedTextBrush, 12)
                    }
                });
            }
            panel.Children.Add(CreateText(StringCache.GetUpdateDialogFooter(), MutedTextBrush, 11, new Thickness(0, 12, 0, 0)));
            Button laterButton = CreateButton(StringCache.GetLaterButtonText(), false);
            Button confirmButton = CreateButton(StringCache.GetConfirmButtonText(), true);
            // Later only closes the window, as does the title-bar close button, so onConfirm runs
            // only from the confirm button.
            laterButton.Click += (sender, e) => window.Close();
            // The window closes before onConfirm runs, so the dialog is already gone even if the
            // callback throws or takes long.
            confirmButton.Click += (sender, e) =>
            {
                window.Close();
                onConfirm();
            };
            panel.Children.Add(CreateButtonRow(laterButton, confirmButton));
            // Show is non-modal and returns at once, so the caller learns of the user's choice
            // only through onConfirm.
            window.Show();
        }

        public static void ShowNoticeDialog(string version)
        {
            var (window, panel) = CreateWindow(StringCache.GetNoticeDialogTitle(), StringCache.GetNoticeDialogHeading() + version);
            // The tint uses alpha 34 of 255 (about 13% opacity) of the accent colour behind a
            // solid accent border; the cast after the initializer works because CreateText returns
            // a TextBlock.
            Border banner = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(34, 255, 179, 0)),
                BorderBrush = AccentBrush,
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(6),
                Padding = new Thickness(12, 10, 12, 10),
                Margin = new Thickness(0, 0, 0, 4),
                Child = CreateText(StringCache.GetNoticeBannerText(), AccentBrush, 13)
            };
            ((TextBlock)banner.Child).FontWeight = FontWeights.SemiBold;
            panel.Children.Add(banner);
            panel.Children.Add(CreateText(StringCache.GetText72(), Brushes.White, 12, new Thickness(0, 10, 0, 0)));
            Button okButton = CreateButton(StringCache.GetOkButtonText(), true);
            okButton.Click += (sender, e) => window.Close();
            panel.Children.Add(CreateButtonRow(okButton));
            window.Show();
        }

        /// <summary>
        /// Keeps lines in order until the stop marker, drops empty and skip-pattern lines, rewrites
        /// the rest, and caps output at 14 kept lines plus one trailing line.
        /// </summary>
        private static string FormatReleaseNotes(string releaseNotes)
        {
            if (string.IsNullOrWhiteSpace(releaseNotes))
                return StringCache.GetText62();
            List<string> lines = new List<string>();
            // The carriage-return token is replaced before splitting on '\n', so each piece is
            // handled as one line.
            foreach (string rawLine in releaseNotes.Replace(StringCache.GetCarriageReturnText(), StringCache.GetText62()).Split('\n'))
            {
                string line = rawLine.Trim();
                // The stop-marker test runs before the empty and skip checks; the marker line and
                // everything after it are dropped.
                if (line.StartsWith(StringCache.GetNotesStopMarker()))
                    break;
                // Dropped lines do not count toward the cap; the skip pattern is matched
                // case-insensitively.
                if (line.Length != 0 && !Regex.IsMatch(line, StringCache.GetSkipLinePattern(), RegexOptions.IgnoreCase))
                {
                    line = Regex.Replace(line, StringCache.GetStripPattern(), StringCache.GetText62());
                    line = Regex.Replace(line, StringCache.GetBulletPattern(), StringCache.GetBulletReplacement());
                    line = line.Replace(StringCache.GetFirstMarkupToken(), StringCache.GetText62()).Replace(StringCache.GetSecondMarkupToken(), StringCache.GetText62());
                    lines.Add(line);
                    // With 20 qualifying lines the result has 14 lines plus the GetText81 line, 15
                    // in all. With exactly 14, that extra line is still appended.
                    if (lines.Count >= 14)
                    {
                        lines.Add(StringCache.GetText81());
                        break;
                    }
                }
            }
            return string.Join(StringCache.GetLineSeparator(), lines);
        }

        /// <summary>
        /// The owner is used only if a WPF Application exists and its main window is visible. In
        /// that case the dialog centres on the owner and stays off the taskbar; otherwise it gets
        /// its own taskbar entry and centres on screen.
        /// </summary>
        private static (Window, StackPanel) CreateWindow(string title, string heading)
        {
            Window mainWindow = Application.Current?.MainWindow;
            bool hasOwner = mainWindow != null && mainWindow.IsVisible;
            // Width is fixed at 480 while SizeToContent grows the height to fit the panel; Topmost
            // keeps the dialog above other windows.
            Window window = new Window
            {
                Title = title,
                Width = 480,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Owner = hasOwner ? mainWindow : null,
                ShowInTaskbar = !hasOwner,
                Topmost = true,
                WindowStartupLocation = hasOwner ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Background = new SolidColorBrush(Color.FromRgb(14, 17, 21))
            };
            StackPanel content = new StackPanel { Margin = new Thickness(24, 22, 24, 22) };
            StackPanel header = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 0, 12) };
            // Any exception while building the icon is swallowed, leaving a header with the
            // heading text only.
            try
            {
                Image icon = new Image
                {
                    Source = new BitmapImage(new Uri(StringCache.GetText58())),
                    Width = 30,
                    Height = 30,
                    Margin = new Thickness(0, 0, 12, 0)
                };
                RenderOptions.SetBitmapScalingMode(icon, BitmapScalingMode.HighQuality);
                header.Children.Add(icon);
            }
            catch
            {
            }
            header.Children.Add(new TextBlock
            {
                Text = heading,
                FontSize = 17,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                VerticalAlignment = VerticalAlignment.Center
            });
            content.Children.Add(header);
            window.Content = content;
            // Callers append to the returned panel, so their content stacks below the header in
            // the order they add it.
            return (window, content);
        }

        /// <summary>
        /// LineHeight scales with font size, e.g. 13 gives 13 × 1.55 = 20.15; the margin defaults
        /// to zero.
        /// </summary>
        private static TextBlock CreateText(string text, Brush foreground, double fontSize, Thickness? margin = null)
        {
            TextBlock textBlock = new TextBlock
            {
                Text = text,
                TextWrapping = TextWrapping.Wrap,
                FontSize = fontSize,
                LineHeight = fontSize * 1.55,
                Foreground = foreground
            };
            textBlock.Margin = margin ?? new Thickness(0);
            return textBlock;
        }

        private static Button CreateButton(string text, bool isPrimary)
        {
            // A fresh template per button replaces the default button chrome with a rounded Border
            // around a centred ContentPresenter.
            ControlTemplate template = new ControlTemplate(typeof(Button));
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.CornerRadiusProperty, new CornerRadius(5));
            border.SetValue(Border.PaddingProperty, new Thickness(20, 9, 20, 9));
            // The Border background is bound to the button's own Background through
            // TemplatedParent; without this binding, the hover handlers below would change nothing
            // on screen.
            border.SetBinding(Border.BackgroundProperty, new Binding(StringCache.GetBackgroundPropertyName()) { RelativeSource = RelativeSource.TemplatedParent });
            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            presenter.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            border.AppendChild(presenter);
            template.VisualTree = border;
            Button button = new Button
            {
                Content = text,
                Template = template,
                Foreground = Brushes.White,
                FontSize = 12,
                Cursor = Cursors.Hand,
                FontWeight = isPrimary ? FontWeights.SemiBold : FontWeights.Normal,
                Margin = new Thickness(8, 0, 0, 0),
                Background = isPrimary ? PrimaryBrush : SecondaryBrush
            };
            // Hover swaps the Background between the normal and hover brush of the same pair.
            button.MouseEnter += (sender, e) => button.Background = isPrimary ? PrimaryHoverBrush : SecondaryHoverBrush;
            button.MouseLeave += (sender, e) => button.Background = isPrimary ? PrimaryBrush : SecondaryBrush;
            return button;
        }

        /// <summary>
        /// Buttons appear left to right in argument order, so in the update dialog Later sits left
        /// of confirm; each button's left margin of 8 spaces them apart.
        /// </summary>
        private static UIElement CreateButtonRow(params Button[] buttons)
        {
            StackPanel row = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 18, 0, 0)
            };
            foreach (Button button in buttons)
            {
                row.Children.Add(button);
            }
            return row;
        }
    }
}
