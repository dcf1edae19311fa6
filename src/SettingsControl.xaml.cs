/*
 * Builds and drives a WPF settings panel for the SydeVio plugin. It keeps two dashboard
 * page-selection groups, shows a row of release tiles, a licence status card and its key-entry
 * dialog, a reminder banner and an update banner. Each page group keeps its picked keys in a
 * HashSet. Every tile registers a redraw action on its group, so RefreshGroup can repaint all
 * tiles and the summary at once before it writes the selection back to plugin settings. Loading
 * waits for the control's Loaded event, so the XAML-named elements exist before they are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Licensing;
using Resources;
using DalsaLor;
using SyncPage = System.ValueTuple<string, string>;

namespace SydeVio
{
    public partial class SettingsControl : UserControl
    {
        private bool autoRefresh = true;
        private bool isLoading;
        private readonly SydeVio plugin;
        private Dictionary<string, List<string[]>> pageRows;
        private readonly HashSet<string> loadedPages = new HashSet<string>();
        private string pageTitle = StringCache.GetText74();
        private readonly HashSet<string> seenPages = new HashSet<string>();

        /// <summary>
        /// Stays null until LoadProDashGroup runs; ResetGroup checks for null so the select and
        /// clear buttons do nothing before then.
        /// </summary>
        private PageGroup ProDashGroup;
        private PageGroup RlDashGroup;
        private DispatcherTimer logoTimer;
        private DispatcherTimer rotateTimer;
        private DispatcherTimer refreshTimer;
        private bool isPaused;
        private string lockedPage;
        private TextBlock statusText;
        private TextBlock licenceText;
        private TextBlock updateText;
        private string currentKey;
        private int currentIndex;
        private bool isClosing;
        private DispatcherTimer dashTimer;
        private const string LogoKey = "sw_logo";
        private static ControlTemplate sdNavBtnTemplate;

        /// <summary>
        /// The plugin reference is stored before InitializeComponent, and settings are loaded only
        /// on Loaded, so no named element is touched before it is built.
        /// </summary>
        public SettingsControl(SydeVio plugin)
        {
            this.plugin = plugin;
            InitializeComponent();
            Loaded += LoadSettingsIntoControls;
        }

        private void LoadProDashGroup()
        {
            // The state object carries the settings whose SetProDashPicked method becomes the
            // group's save callback, which is how RefreshGroup writes the filtered list back
            // without knowing which dashboard it serves.
            ProDashState state = new ProDashState();
            state.Settings = plugin.Settings;
            // 150 is both tile width and preview height here; CreatePageTile decodes each bitmap
            // at twice the tile width, 300 px, so it stays sharp on high-DPI screens.
            ProDashGroup = CreatePageGroup(SydeVio.ProDashPages, state.Settings.ProDashPicked, state.SetProDashPicked, ProTilePanel, ProSummaryText, ProBuildButton, 150d, 150d);
        }

        private void LoadRlDashGroup()
        {
            RlDashSetter state = new RlDashSetter();
            state.Settings = plugin.Settings;
            // The Racelogic tiles are wider and shorter: 196 wide with a 126-high preview, decoded
            // at 392 px.
            RlDashGroup = CreatePageGroup(SydeVio.RacelogicDashPages, state.Settings.RlDashPicked, state.SetRlDashPicked, RlTilePanel, RlSummaryText, RlBuildButton, 196d, 126d);
        }

        /// <summary>
        /// leftWidth sets tile width and bitmap decode width, while rightWidth sets preview image
        /// height. A null picked list means every page is selected, matching the null that
        /// RefreshGroup saves when everything is ticked.
        /// </summary>
        private PageGroup CreatePageGroup(SyncPage[] pages, List<string> picked, Action<List<string>> onFiltered, Panel host, TextBlock titleText, Button actionButton, double leftWidth, double rightWidth)
        {
            PageSet pageSet = new PageSet();
            pageSet.Pairs = pages;
            PageGroup group = new PageGroup();
            group.pairs = pageSet.Pairs;
            group.onFiltered = onFiltered;
            group.host = host;
            group.titleText = titleText;
            group.actionButton = actionButton;
            group.leftWidth = leftWidth;
            group.rightWidth = rightWidth;
            // A saved list is filtered through pageSet.HasKey, so keys for pages that no longer
            // exist are dropped instead of inflating the selected count.
            group.seenKeys = new HashSet<string>(picked == null
                ? pageSet.Pairs.Select(new Func<SyncPage, string>(PageSelectors.Instance.SelectFirstItem))
                : picked.Where(new Func<string, bool>(pageSet.HasKey)));

            // Clearing first lets a repeat load rebuild the tiles without duplicating them.
            host.Children.Clear();
            foreach (SyncPage page in pageSet.Pairs)
            {
                host.Children.Add(CreatePageTile(group, page.Item1, page.Item2));
            }
            // Passing false repaints tiles and summary without saving, so merely opening the panel
            // never rewrites settings.
            RefreshGroup(group, false);
            return group;
        }

        /// <summary>
        /// Returns the tile's outer Border. The PageTile object is kept alive through the event
        /// handlers and the group's pendingActions entry, and it handles hover, click and redraw.
        /// </summary>
        private UIElement CreatePageTile(PageGroup group, string key, string image)
        {
            PageTile tile = new PageTile();
            tile.Selection = group;
            tile.ItemKey = key;
            tile.Owner = this;

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(StringCache.GetText12() + image + StringCache.GetText13());
            // Decoding at twice the display width keeps memory bounded while leaving headroom for
            // scaling; e.g. a 196-wide tile decodes to 392 px.
            bitmap.DecodePixelWidth = (int)(tile.Selection.leftWidth * 2d);
            // OnLoad reads the whole image during EndInit, and Freeze makes the bitmap read-only
            // so WPF can share it without change tracking.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            bitmap.Freeze();

            Image preview = new Image { Source = bitmap, Stretch = Stretch.Uniform, Height = tile.Selection.rightWidth };
            RenderOptions.SetBitmapScalingMode(preview, BitmapScalingMode.HighQuality);

            // Dimmer wraps the preview so the tile's redraw can fade the image for unselected
            // pages; only the top corners are rounded to meet the footer.
            tile.Dimmer = new Border
            {
                Background = Brushes.White,
                CornerRadius = new CornerRadius(6d, 6d, 0d, 0d),
                Child = preview,
                ClipToBounds = true
            };
            tile.Label = new TextBlock
            {
                Text = tile.ItemKey,
                FontSize = 12d,
                FontWeight = FontWeights.SemiBold,
                VerticalAlignment = VerticalAlignment.Center
            };
            tile.Check = new TextBlock
            {
                Text = StringCache.GetText14(),
                FontSize = 11d,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // This 20 by 20 circle around the check glyph shows the selected state; CornerRadius
            // 10 is half its size, making it a full circle.
            tile.Tile = new Border
            {
                Width = 20d,
                Height = 20d,
                CornerRadius = new CornerRadius(10d),
                BorderThickness = new Thickness(1.5),
                Child = tile.Check
            };

            // Column 0 takes the remaining width for the label and column 1 sizes to the badge, so
            // long labels never push the badge off the tile.
            Grid footer = new Grid { Margin = new Thickness(10d, 7d, 8d, 8d) };
            footer.ColumnDefinitions.Add(new ColumnDefinition());
            footer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            footer.Children.Add(tile.Label);
            Grid.SetColumn(tile.Tile, 1);
            footer.Children.Add(tile.Tile);

            StackPanel content = new StackPanel();
            content.Children.Add(tile.Dimmer);
            content.Children.Add(footer);

            tile.Frame = new Border
            {
                Width = tile.Selection.leftWidth,
                Margin = new Thickness(0d, 0d, 10d, 10d),
                CornerRadius = new CornerRadius(8d),
                BorderThickness = new Thickness(2d),
                Background = new SolidColorBrush(Color.FromRgb(18, 18, 18)),
                Cursor = Cursors.Hand,
                Child = content,
                ToolTip = StringCache.GetText15()
            };

            // Registering UpdateVisuals on the group is what lets RefreshGroup repaint every tile
            // of that group after any change, including Select all and Clear all.
            tile.Selection.pendingActions.Add(tile.UpdateVisuals);
            tile.Frame.MouseEnter += tile.OnMouseEnter;
            tile.Frame.MouseLeave += tile.OnMouseLeave;
            tile.Frame.MouseLeftButtonUp += tile.OnMouseClick;
            return tile.Frame;
        }

        /// <summary>
        /// Runs each tile's redraw, rewrites the summary line and enables the build button, then
        /// saves only when asked. Callers pass save as false on first load and true after user
        /// changes.
        /// </summary>
        private void RefreshGroup(PageGroup group, bool save)
        {
            foreach (Action update in group.pendingActions)
            {
                update();
            }

            int selected = group.seenKeys.Count;
            int total = group.pairs.Length;
            // Two wordings: when all are selected, only the total is shown; otherwise "selected of
            // total", e.g. 3 of 8 gives "3" + GetText16 + "8" + GetText17.
            group.titleText.Text = selected == total
                ? StringCache.GetText18() + total.ToString() + StringCache.GetText17()
                : selected.ToString() + StringCache.GetText16() + total.ToString() + StringCache.GetText17();
            // With nothing selected the build button is disabled and drawn at half opacity, so a
            // build is never started with an empty page list.
            group.actionButton.IsEnabled = selected > 0;
            group.actionButton.Opacity = selected > 0 ? 1d : 0.5;

            if (save)
            {
                // Saving null when every page is ticked means "all", so CreatePageGroup reselects
                // everything later. Otherwise the list follows the order of pairs, not the order
                // of clicks.
                group.onFiltered(selected == total
                    ? null
                    : group.pairs.Select(new Func<SyncPage, string>(PageSelectors.Instance.SelectSecondItem)).Where(new Func<string, bool>(group.seenKeys.Contains)).ToList());
                // Settings are persisted right after the callback updates them, so each toggle or
                // reset is written straight away.
                plugin.SaveSettings();
            }
        }

        /// <summary>
        /// Replaces the whole selection with all pages or none, then saves. The null check covers
        /// clicks that arrive before the group exists.
        /// </summary>
        private void ResetGroup(PageGroup group, bool selectAll)
        {
            if (group == null)
            {
                return;
            }

            group.seenKeys.Clear();
            if (selectAll)
            {
                foreach (SyncPage page in group.pairs)
                {
                    // Item1 is the same key that tiles store as ItemKey, so the check badges light
                    // up on the following refresh.
                    group.seenKeys.Add(page.Item1);
                }
            }
            RefreshGroup(group, true);
        }

        /// <summary>
        /// Keeps the order of pairs and includes only entries found in seenKeys, so the build
        /// receives the same order every time whatever the click order was.
        /// </summary>
        private List<string> GetSelectedPages(PageGroup group)
        {
            return group.pairs.Select(new Func<SyncPage, string>(PageSelectors.Instance.SelectThirdItem)).Where(new Func<string, bool>(group.seenKeys.Contains)).ToList();
        }

        private void OnProSelectAllClicked(object sender, RoutedEventArgs e)
        {
            ResetGroup(ProDashGroup, true);
        }

        private void OnProClearAllClicked(object sender, RoutedEventArgs e)
        {
            ResetGroup(ProDashGroup, false);
        }

        private void OnRlSelectAllClicked(object sender, RoutedEventArgs e)
        {
            ResetGroup(RlDashGroup, true);
        }

        private void OnRlClearAllClicked(object sender, RoutedEventArgs e)
        {
            ResetGroup(RlDashGroup, false);
        }

        /// <summary>
        /// Picks the singular text when count is exactly 1 and the plural text for any other count,
        /// including 0.
        /// </summary>
        private void ShowCountMessage(string name, int count)
        {
            MessageBox.Show(
                StringCache.GetText19() + name + StringCache.GetText20() + count.ToString() + (count == 1 ? StringCache.GetText22() : StringCache.GetText21()) + StringCache.GetText23(),
                StringCache.GetText24() + name,
                MessageBoxButton.OK,
                MessageBoxImage.Information);
        }

        /// <summary>
        /// Four fixed entries, each made of image, title, subtitle and click target, are turned
        /// into tiles. The grid is cleared first so reloading does not add a second row.
        /// </summary>
        private void LoadReleaseTiles()
        {
            (string, string, string, string)[] releases =
            {
                (StringCache.GetText25(), StringCache.GetText26(), StringCache.GetText27(), StringCache.GetText28()),
                (StringCache.GetText29(), StringCache.GetText30(), StringCache.GetText31(), StringCache.GetText32()),
                (StringCache.GetText33(), StringCache.GetText34(), StringCache.GetText35(), StringCache.GetText36()),
                (StringCache.GetText37(), StringCache.GetText38(), StringCache.GetText39(), StringCache.GetText40())
            };

            ButtonGrid.Children.Clear();
            foreach ((string image, string title, string subtitle, string target) in releases)
            {
                ButtonGrid.Children.Add(CreateReleaseTile(image, title, subtitle, target));
            }
        }

        private UIElement CreateReleaseTile(string image, string title, string subtitle, string target)
        {
            // HoverHighlight keeps the target, border brushes and label, so its hover and click
            // handlers can restyle the frame and act on that target.
            HoverHighlight tile = new HoverHighlight();
            tile.Target = target;

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(StringCache.GetText41() + image);
            // A fixed 360 px decode width suits the 112-high preview; OnLoad plus Freeze load the
            // file once and keep the bitmap immutable.
            bitmap.DecodePixelWidth = 360;
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            bitmap.Freeze();

            Image preview = new Image { Source = bitmap, Height = 112d, Stretch = Stretch.Uniform, Margin = new Thickness(8d) };
            RenderOptions.SetBitmapScalingMode(preview, BitmapScalingMode.HighQuality);

            StackPanel text = new StackPanel { Margin = new Thickness(12d, 9d, 12d, 11d) };
            text.Children.Add(new TextBlock
            {
                Text = title,
                FontSize = 12d,
                FontWeight = FontWeights.SemiBold,
                Foreground = Brushes.White,
                TextTrimming = TextTrimming.CharacterEllipsis
            });
            text.Children.Add(new TextBlock
            {
                Text = subtitle,
                FontSize = 11d,
                Margin = new Thickness(0d, 2d, 0d, 0d),
                TextTrimming = TextTrimming.CharacterEllipsis,
                Foreground = new SolidColorBrush(Color.FromRgb(119, 119, 119))
            });
            tile.Label = new TextBlock
            {
                Text = StringCache.GetText42(),
                FontSize = 11d,
                Margin = new Thickness(0d, 8d, 0d, 0d),
                FontWeight = FontWeights.SemiBold,
                Foreground = new SolidColorBrush(Color.FromRgb(74, 143, 192))
            };
            text.Children.Add(tile.Label);

            StackPanel content = new StackPanel();
            content.Children.Add(new Border
            {
                Background = Brushes.White,
                CornerRadius = new CornerRadius(6d, 6d, 0d, 0d),
                ClipToBounds = true,
                Child = preview
            });
            content.Children.Add(text);

            // Both brushes are kept on the tile so hover can swap the border colour and leaving
            // restores NormalBrush, which is also the starting border.
            tile.NormalBrush = new SolidColorBrush(Color.FromRgb(30, 30, 30));
            tile.HighlightBrush = new SolidColorBrush(Color.FromRgb(58, 95, 125));
            tile.Frame = new Border
            {
                Margin = new Thickness(0d, 0d, 10d, 0d),
                CornerRadius = new CornerRadius(8d),
                BorderThickness = new Thickness(1d),
                BorderBrush = tile.NormalBrush,
                Background = new SolidColorBrush(Color.FromRgb(17, 17, 17)),
                ClipToBounds = true,
                Cursor = Cursors.Hand,
                Child = content,
                ToolTip = StringCache.GetText43() + title + StringCache.GetText44()
            };

            tile.Frame.MouseEnter += tile.OnMouseEnter;
            tile.Frame.MouseLeave += tile.OnMouseLeave;
            tile.Frame.MouseLeftButtonUp += tile.OnClick;
            return tile.Frame;
        }

        private void ShowInfoMessage(string message)
        {
            MessageBox.Show(message + StringCache.GetText45(), StringCache.GetText46(), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void OnLicenceStatusLoaded(object sender, RoutedEventArgs e)
        {
            UpdateLicenceView();
        }

        /// <summary>
        /// Lists one label per licensed feature and joins them with the separator text; with no
        /// features it returns a fixed fallback text instead of an empty string.
        /// </summary>
        private static string GetFeatureSummary()
        {
            List<string> features = new List<string>();
            if (LicenseValidator.HasFeature(Features.Pro))
            {
                features.Add(StringCache.GetText30());
            }
            if (LicenseValidator.HasFeature(Features.Racelogic))
            {
                features.Add(StringCache.GetText47());
            }
            if (features.Count <= 0)
            {
                return StringCache.GetText48();
            }
            return string.Join(StringCache.GetText49(), features);
        }

        private void UpdateLicenceView()
        {
            // The current licence is read once so every field below reflects the same state.
            LicenseInfo licence = LicenseValidator.Current;
            bool valid = licence.Valid;

            // Alpha 38 of 255 gives a faint tint of roughly 15 percent: green-ish when valid, grey
            // otherwise.
            FirstDetailBorder.Background = new SolidColorBrush(valid ? Color.FromArgb(38, 76, 195, 122) : Color.FromArgb(38, 136, 136, 136));
            LicenceStatus.Text = valid ? StringCache.GetText51() : StringCache.GetText50();
            LicenceStatus.Foreground = valid ? accentBrush2 : new SolidColorBrush(Color.FromRgb(153, 153, 153));
            // A valid licence shows the feature summary followed by the order value; an invalid
            // one shows only a single fixed text.
            FirstDetailText.Text = valid
                ? StringCache.GetText53() + GetFeatureSummary() + StringCache.GetText54() + licence.Order.ToString()
                : StringCache.GetText52();
            EleventhButton.Content = valid ? StringCache.GetText56() : StringCache.GetText55();
            EleventhButton.Background = valid ? new SolidColorBrush(Color.FromRgb(26, 26, 26)) : disabledBrush;
            EleventhButton.BorderBrush = valid ? new SolidColorBrush(Color.FromRgb(42, 42, 42)) : disabledBrush;
        }

        private void OnLicenceDialogClicked(object sender, RoutedEventArgs e)
        {
            ShowLicenceDialog();
        }

        /// <summary>
        /// Builds a modal key-entry window in code. The LicenceDialog helper holds the window, key
        /// box, status label and buttons so its handlers can reach them. ShowDialog blocks until
        /// the window closes.
        /// </summary>
        private void ShowLicenceDialog()
        {
            LicenceDialog dialog = new LicenceDialog();
            dialog.Owner = this;
            dialog.Dialog = new Window
            {
                Title = StringCache.GetText57(),
                Width = 470d,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Owner = Window.GetWindow(this),
                ShowInTaskbar = false,
                WindowStartupLocation = Window.GetWindow(this) != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Background = new SolidColorBrush(Color.FromRgb(14, 17, 21))
            };

            StackPanel root = new StackPanel { Margin = new Thickness(24d, 22d, 24d, 22d) };

            StackPanel header = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0d, 0d, 0d, 10d) };
            Image icon = new Image
            {
                Source = new BitmapImage(new Uri(StringCache.GetText58())),
                Width = 30d,
                Height = 30d,
                Margin = new Thickness(0d, 0d, 12d, 0d)
            };
            RenderOptions.SetBitmapScalingMode(icon, BitmapScalingMode.HighQuality);
            header.Children.Add(icon);
            header.Children.Add(new TextBlock
            {
                Text = LicenseValidator.Current.Valid ? StringCache.GetText60() : StringCache.GetText59(),
                FontSize = 17d,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                VerticalAlignment = VerticalAlignment.Center
            });
            root.Children.Add(header);

            root.Children.Add(new TextBlock
            {
                Text = StringCache.GetText61(),
                TextWrapping = TextWrapping.Wrap,
                FontSize = 12d,
                LineHeight = 19d,
                Margin = new Thickness(0d, 0d, 0d, 16d),
                Foreground = new SolidColorBrush(Color.FromRgb(159, 179, 194))
            });

            dialog.KeyBox = new TextBox
            {
                Text = plugin.Settings.LicenceKey ?? StringCache.GetText62(),
                FontFamily = new FontFamily(StringCache.GetText63()),
                FontSize = 13d,
                Padding = new Thickness(10d, 9d, 10d, 9d),
                Foreground = Brushes.White,
                Background = Brushes.Transparent,
                CaretBrush = Brushes.White,
                BorderThickness = new Thickness(0d),
                ToolTip = StringCache.GetText64()
            };
            root.Children.Add(new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(8, 11, 14)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(46, 74, 94)),
                BorderThickness = new Thickness(1d),
                CornerRadius = new CornerRadius(6d),
                Child = dialog.KeyBox
            });

            dialog.StatusLabel = new TextBlock
            {
                TextWrapping = TextWrapping.Wrap,
                FontSize = 12d,
                Margin = new Thickness(0d, 10d, 0d, 0d)
            };
            root.Children.Add(dialog.StatusLabel);

            dialog.ActivateButton = dialog.CreateButton(StringCache.GetText65(), false);
            dialog.ActivateButton.Margin = new Thickness(0d);
            dialog.VerifyButton = dialog.CreateButton(StringCache.GetText66(), false);
            Button primaryButton = dialog.CreateButton(StringCache.GetText67(), true);

            // Column 0 holds ActivateButton on the left, column 1 is a star-sized spacer, and
            // columns 2 and 3 hold the other two buttons on the right.
            Grid buttons = new Grid { Margin = new Thickness(0d, 18d, 0d, 0d) };
            buttons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttons.ColumnDefinitions.Add(new ColumnDefinition());
            buttons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttons.Children.Add(dialog.ActivateButton);
            Grid.SetColumn(dialog.VerifyButton, 2);
            buttons.Children.Add(dialog.VerifyButton);
            Grid.SetColumn(primaryButton, 3);
            buttons.Children.Add(primaryButton);
            root.Children.Add(buttons);

            // All handlers are attached and UpdateStatus runs before ShowDialog, because nothing
            // after ShowDialog runs until the dialog is closed.
            primaryButton.Click += dialog.OnVerifyClick;
            dialog.KeyBox.KeyDown += dialog.OnKeyDown;
            dialog.VerifyButton.Click += dialog.OnCloseClick;
            dialog.ActivateButton.Click += dialog.OnResetClick;
            dialog.UpdateStatus(null);

            dialog.Dialog.Content = root;
            dialog.Dialog.Loaded += dialog.OnLoaded;
            dialog.Dialog.ShowDialog();
        }

        private void NavigateProDash(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText68());
        }

        /// <summary>
        /// The Pro feature is checked before any work, so without it the user gets a message and no
        /// build is attempted.
        /// </summary>
        private void OnProBuildClicked(object sender, RoutedEventArgs e)
        {
            if (!LicenseValidator.HasFeature(Features.Pro))
            {
                ShowInfoMessage(StringCache.GetText69());
                return;
            }

            // The same ordered list goes to the build and to the success message, so the reported
            // count matches the pages built.
            List<string> pages = GetSelectedPages(ProDashGroup);
            (bool, string) result = plugin.BuildProDashPackage(pages);
            bool ok = result.Item1;
            string message = result.Item2;
            if (!ok)
            {
                MessageBox.Show(message, StringCache.GetText70(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ShowCountMessage(StringCache.GetText30(), pages.Count);
        }

        /// <summary>
        /// Collapses the banner when no reminder is pending and returns early, so its text is set
        /// only when it will be visible.
        /// </summary>
        private void UpdateReminder()
        {
            bool pending = plugin.Settings.DashReminderPending;
            MainBorder.Visibility = pending ? Visibility.Visible : Visibility.Collapsed;
            if (!pending)
            {
                return;
            }
            MainTextBlock.Text = StringCache.GetText71();
            ReminderBody.Text = StringCache.GetText72();
        }

        private void OnDismissReminderClicked(object sender, RoutedEventArgs e)
        {
            // The plugin clears the flag first; the re-read in UpdateReminder then hides the
            // banner.
            plugin.DismissDashReminder();
            UpdateReminder();
        }

        private void OnLaterUpdateClicked(object sender, RoutedEventArgs e)
        {
            plugin.ClearUpdateState();
            RefreshUpdateStatus();
        }

        /// <summary>
        /// Returns true only when an update exists and its apply has not failed; in that case the
        /// four status panels are hidden and the install and later buttons are shown. On false
        /// nothing is changed, leaving the other panels for the caller.
        /// </summary>
        private bool UpdateUpdateBanner()
        {
            if (!plugin.UpdateAvailable || plugin.UpdateApplyFailed)
            {
                return false;
            }

            ThirdDetailBorder.Visibility = Visibility.Collapsed;
            CheckingUpdateBorder.Visibility = Visibility.Collapsed;
            FifthDetailBorder.Visibility = Visibility.Collapsed;
            SixthDetailBorder.Visibility = Visibility.Collapsed;
            // The button label ends with the available version text, so the user sees which
            // version will be installed.
            InstallUpdateButton.Content = StringCache.GetText73() + plugin.AvailableUpdateVersion;
            InstallUpdateButton.IsEnabled = true;
            InstallUpdateButton.Visibility = Visibility.Visible;
            LaterUpdateButton.Visibility = Visibility.Visible;
            return true;
        }

        /// <summary>
        /// Expands one RGB value into a theme tuple: a five-entry array, a single colour and a
        /// three-entry array, every one holding the same colour.
        /// </summary>
        private static (string, string, Color[], Color, Color[]) BuildThemeColors(string name, string label, byte red, byte green, byte blue)
        {
            Color color = Color.FromRgb(red, green, blue);
            return (name, label, new[] { color, color, color, color, color }, color, new[] { color, color, color });
        }
    }
}
