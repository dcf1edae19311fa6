/*
 * Drives navigation in the settings window. It copies stored settings into the controls, builds
 * pages when they are visited, shows one content scroller at a time and gives the matching
 * navigation button the active style. Some categories first need a password, checked once per
 * control instance by comparing a SHA-256 hash, and then need developer mode; until it is on, a
 * footer panel stands in for the page. A one-second dispatcher timer and the update handlers
 * switch the update banners according to the plugin's update flags. The autoRefresh flag is raised
 * while code fills controls, so guarded handlers do not write those values back into the settings.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl
    {
        /// <summary>
        /// Runs as a routed event handler. It fills the controls from plugin.Settings while
        /// autoRefresh is raised, so the Checked and Unchecked events caused by these assignments
        /// are ignored by OnDeveloperModeChanged and the other guarded handlers. Both sliders and
        /// both brightness texts show the same BrightnessLevelLeds value, shown between a cached
        /// prefix and suffix. The release tiles, licence hint and refresh timer are set up only
        /// after the flag is lowered again.
        /// </summary>
        private void LoadSettingsIntoControls(object sender, RoutedEventArgs e)
        {
            autoRefresh = true;
            DalsaLorSettings s = plugin.Settings;
            DeveloperModeCheckBox.IsChecked = s.DeveloperMode;
            FourthOptionCheckBox.IsChecked = s.RsRpmFeaturesEnabled;
            FifthOptionCheckBox.IsChecked = s.RsRpmFlagsEnabled;
            NinthOptionCheckBox.IsChecked = s.RsSlimFeaturesEnabled;
            RsSlimFlagsEnabledCheckBox.IsChecked = s.RsSlimFlagsEnabled;
            RpmStripEnabledCheckBox.IsChecked = s.RpmStripEnabled;
            RpmScreensaverCheckBox.IsChecked = s.RpmScreensaverEnabled;
            FirstTextBox.Text = s.RpmStripStart.ToString();
            RpmStripReversedCheckBox.IsChecked = s.RpmStripReversed;
            SeventhOptionCheckBox.IsChecked = s.iFlagSlimEnabled;
            EleventhOptionCheckBox.IsChecked = s.SlimScreensaverEnabled;
            SecondTextBox.Text = s.iFlagSlim1Start.ToString();
            EighthOptionCheckBox.IsChecked = s.iFlagSlimDual;
            Slim2StartTextBox.Text = s.iFlagSlim2Start.ToString();
            FirstSlider.Value = s.BrightnessLevelLeds;
            SecondSlider.Value = s.BrightnessLevelLeds;
            FifthDetailText.Text = StringCache.GetText75() + s.BrightnessLevelLeds.ToString() + StringCache.GetText76();
            SixthDetailText.Text = StringCache.GetText75() + s.BrightnessLevelLeds.ToString() + StringCache.GetText76();
            autoRefresh = false;
            LoadReleaseTiles();
            LicenceHint.Text = StringCache.GetText77();
            // Starts the periodic refresh, and RefreshUpdateStatus runs here so the banners are
            // right at once instead of after the first one-second tick.
            StartRefreshTimer();
        }

        /// <summary>
        /// Builds a page's content at most once. loadedPages.Add returns false for a key already
        /// present, so later visits return at once. The key is recorded before the content is
        /// built, so a page whose build throws is not built again on a later visit. Keys that match
        /// no branch, such as the overview or logs key reached through ShowPage, are only recorded.
        /// </summary>
        private void LoadPageContent(string page)
        {
            if (!loadedPages.Add(page))
            {
                return;
            }

            autoRefresh = true;
            if (page == StringCache.GetText68())
            {
                LoadProDashGroup();
            }
            else if (page == StringCache.GetText47())
            {
                LoadRlDashGroup();
            }
            else if (page == StringCache.GetText78())
            {
                // A failure while building the Stream Deck page replaces DetailPanel's children
                // with an orange-red message: a cached prefix followed by the exception message. A
                // second failure while showing that message is swallowed, so navigation still goes
                // on.
                try
                {
                    LoadStreamDeckPage();
                }
                catch (Exception ex)
                {
                    try
                    {
                        TextBlock errorText = new TextBlock
                        {
                            Text = StringCache.GetText79() + ex.Message,
                            Foreground = Brushes.OrangeRed,
                            TextWrapping = TextWrapping.Wrap,
                            Margin = new Thickness(12)
                        };
                        DetailPanel?.Children.Clear();
                        DetailPanel?.Children.Add(errorText);
                    }
                    catch
                    {
                    }
                }
            }
            else if (page == StringCache.GetText95())
            {
                // The shortcut list is built from the button catalog, so the catalog is loaded
                // first if it is not yet loaded.
                if (!Licensing.ButtonCatalog.IsLoaded)
                {
                    Licensing.ButtonCatalog.Load();
                }
                BuildShortcutList();
            }
            autoRefresh = false;
        }

        /// <summary>
        /// The timer is held only in a local variable. A started DispatcherTimer stays referenced
        /// by the dispatcher, and this code never stops it, so OnRefreshTick keeps firing every
        /// second for the life of the dispatcher.
        /// </summary>
        private void StartRefreshTimer()
        {
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += OnRefreshTick;
            timer.Start();
            RefreshUpdateStatus();
        }

        /// <summary>
        /// Picks one update banner by priority. The reminder is refreshed first. UpdateUpdateBanner
        /// returning true ends the method. After that come update in progress, apply failed and
        /// check failed. A visible checking banner is then left alone, and otherwise the idle
        /// banner ThirdDetailBorder is shown. Each branch collapses the other borders it touches so
        /// that only its own shows.
        /// </summary>
        private void RefreshUpdateStatus()
        {
            UpdateReminder();
            if (UpdateUpdateBanner())
            {
                return;
            }

            if (plugin.IsUpdating)
            {
                ThirdDetailBorder.Visibility = Visibility.Collapsed;
                CheckingUpdateBorder.Visibility = Visibility.Collapsed;
                FifthDetailBorder.Visibility = Visibility.Collapsed;
                InstallUpdateButton.Visibility = Visibility.Collapsed;
                LaterUpdateButton.Visibility = Visibility.Collapsed;
                SixthDetailBorder.Visibility = Visibility.Visible;
                // Text priority: the restarting message, then the waiting-for-game message, then
                // the general in-progress message. The last two place AvailableUpdateVersion
                // between a cached prefix and suffix.
                FourthDetailText.Text = plugin.UpdateRestarting
                    ? StringCache.GetText84()
                    : plugin.UpdateWaitingForGame
                        ? StringCache.GetText82() + plugin.AvailableUpdateVersion + StringCache.GetText83()
                        : StringCache.GetText80() + plugin.AvailableUpdateVersion + StringCache.GetText81();
                return;
            }

            if (plugin.UpdateApplyFailed)
            {
                ThirdDetailBorder.Visibility = Visibility.Collapsed;
                CheckingUpdateBorder.Visibility = Visibility.Collapsed;
                SixthDetailBorder.Visibility = Visibility.Collapsed;
                FifthDetailBorder.Visibility = Visibility.Visible;
                // The label is a cached prefix followed by the version. The button is re-enabled
                // here because RetryUpdate disables it before running the update, and this is the
                // only branch that enables it.
                InstallUpdateButton.Content = StringCache.GetText85() + plugin.AvailableUpdateVersion;
                InstallUpdateButton.IsEnabled = true;
                InstallUpdateButton.Visibility = Visibility.Visible;
                LaterUpdateButton.Visibility = Visibility.Visible;
                return;
            }

            if (plugin.UpdateCheckFailed)
            {
                ThirdDetailBorder.Visibility = Visibility.Collapsed;
                CheckingUpdateBorder.Visibility = Visibility.Collapsed;
                SixthDetailBorder.Visibility = Visibility.Collapsed;
                InstallUpdateButton.Visibility = Visibility.Collapsed;
                LaterUpdateButton.Visibility = Visibility.Collapsed;
                FifthDetailBorder.Visibility = Visibility.Visible;
                return;
            }

            // While a check started by BeginUpdate is pending, this early return keeps the
            // checking banner on each tick. Without it, the idle banner below would replace it.
            // The banner changes only once one of the flags tested above becomes set.
            if (CheckingUpdateBorder.Visibility == Visibility.Visible)
            {
                return;
            }

            CheckingUpdateBorder.Visibility = Visibility.Collapsed;
            FifthDetailBorder.Visibility = Visibility.Collapsed;
            SixthDetailBorder.Visibility = Visibility.Collapsed;
            InstallUpdateButton.Visibility = Visibility.Collapsed;
            LaterUpdateButton.Visibility = Visibility.Collapsed;
            ThirdDetailBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Starts a new update check. If an update is already running it returns after creating the
        /// waiter, and the waiter's timer is never started. Otherwise it swaps the idle or failure
        /// banner for the checking banner, clears the plugin's update state and starts
        /// CheckForUpdatesAsync without awaiting it, so the method returns while the check runs.
        /// The UpdateWaiter, owned by this window, then gets a one-second timer with its tick count
        /// reset to zero.
        /// </summary>
        private void BeginUpdate(object sender, RoutedEventArgs e)
        {
            UpdateWaiter waiter = new UpdateWaiter();
            waiter.Owner = this;
            if (plugin.IsUpdating)
            {
                return;
            }

            ThirdDetailBorder.Visibility = Visibility.Collapsed;
            FifthDetailBorder.Visibility = Visibility.Collapsed;
            InstallUpdateButton.Visibility = Visibility.Collapsed;
            LaterUpdateButton.Visibility = Visibility.Collapsed;
            CheckingUpdateBorder.Visibility = Visibility.Visible;
            // This runs before the check starts. RefreshUpdateStatus tests the failure flags ahead
            // of the checking banner, so any failure flag left set would hide the banner for the
            // new check.
            plugin.ClearUpdateState();
            plugin.CheckForUpdatesAsync();
            waiter.TickCount = 0;
            waiter.Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            waiter.Timer.Tick += waiter.OnTick;
            waiter.Timer.Start();
        }

        /// <summary>
        /// Disabling the button first stops repeated clicks while the pending update is applied.
        /// The banners are then refreshed at once instead of waiting for the next tick.
        /// </summary>
        private void RetryUpdate(object sender, RoutedEventArgs e)
        {
            InstallUpdateButton.IsEnabled = false;
            plugin.RunPendingUpdate();
            RefreshUpdateStatus();
        }

        /// <summary>
        /// The six tab handlers differ only in the cached title they store in pageTitle before
        /// BuildIFlagPage rebuilds the page. The title must be set before the build for the new tab
        /// to show.
        /// </summary>
        private void SelectSetupTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText74();
            BuildIFlagPage();
        }

        private void SelectFlagsTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText86();
            BuildIFlagPage();
        }

        private void SelectSpotterTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText87();
            BuildIFlagPage();
        }

        private void SelectThemesTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText88();
            BuildIFlagPage();
        }

        private void SelectFontTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText89();
            BuildIFlagPage();
        }

        private void SelectDeviceTab(object sender, RoutedEventArgs e)
        {
            pageTitle = StringCache.GetText90();
            BuildIFlagPage();
        }

        /// <summary>
        /// These navigation handlers go straight to ShowPage. The Stream Deck, keymap and logs
        /// handlers further down go through ActivateCategory and its password and developer-mode
        /// checks.
        /// </summary>
        private void NavigateOverview(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText91());
        }

        private void NavigateIFlag(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText92());
        }

        private void NavigateRpm(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText93());
        }

        private void NavigateSlimSteer(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText94());
        }

        private void NavigateRacelogic(object sender, RoutedEventArgs e)
        {
            ShowPage(StringCache.GetText47());
        }

        private void NavigateStreamDeckLayout(object sender, RoutedEventArgs e)
        {
            ActivateCategory(StringCache.GetText78());
        }

        private void NavigateKeymap(object sender, RoutedEventArgs e)
        {
            ActivateCategory(StringCache.GetText95());
        }

        private void NavigateLogs(object sender, RoutedEventArgs e)
        {
            ActivateCategory(StringCache.GetText96());
        }

        /// <summary>
        /// A category accepted once is kept in seenPages and is not asked for again while this
        /// control lives. Otherwise it is recorded only after the prompt returns true. A cancelled
        /// or wrong entry leaves the current page on screen.
        /// </summary>
        private void ActivateCategory(string category)
        {
            if (seenPages.Contains(category))
            {
                RequestCategory(category);
                return;
            }

            if (PromptForPassword(category))
            {
                seenPages.Add(category);
                RequestCategory(category);
            }
        }

        /// <summary>
        /// A category not in aliasMap always fails. A null password is replaced with a cached
        /// string before hashing. The UTF-8 bytes are hashed with SHA-256. BitConverter.ToString
        /// gives uppercase hex pairs with separators; the result then goes through Replace and
        /// ToLowerInvariant before an exact string comparison. The stored hash must therefore be in
        /// that same lowercase form to match.
        /// </summary>
        private static bool CheckPassword(string category, string password)
        {
            string expectedHash;
            if (!aliasMap.TryGetValue(category, out expectedHash))
            {
                return false;
            }

            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? StringCache.GetText62()));
                return BitConverter.ToString(hash).Replace(StringCache.GetText97(), StringCache.GetText62()).ToLowerInvariant() == expectedHash;
            }
        }

        /// <summary>
        /// Builds a modal password window in code. Its parts go on a PasswordDialog holder whose
        /// own methods handle cancel, submit, key presses, dragging and loading. Expected carries
        /// the category, and Accepted starts false, so closing the window any other way than a
        /// successful submit denies access. ShowDialog blocks until the window closes, and the
        /// method returns whatever Accepted holds then.
        /// </summary>
        private bool PromptForPassword(string category)
        {
            PasswordDialog prompt = new PasswordDialog();
            prompt.Expected = category;
            prompt.Accepted = false;
            // WindowStyle.None with AllowsTransparency removes the system title bar, so the window
            // cannot be moved by the usual frame. Topmost keeps it above the settings window while
            // it is open.
            prompt.Dialog = new Window
            {
                Title = StringCache.GetText98(),
                Width = 380,
                Height = 250,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Background = new SolidColorBrush(Color.FromRgb(12, 12, 12)),
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Topmost = true
            };

            StackPanel root = new StackPanel();
            root.Children.Add(new Border
            {
                Height = 3,
                Background = new SolidColorBrush(Color.FromRgb(58, 95, 125))
            });

            StackPanel header = new StackPanel { Margin = new Thickness(28, 20, 28, 16) };
            header.Children.Add(new TextBlock
            {
                Text = StringCache.GetText99(),
                Foreground = Brushes.White,
                FontSize = 16,
                FontWeight = FontWeights.Bold
            });
            header.Children.Add(new TextBlock
            {
                Text = StringCache.GetText100(),
                Foreground = new SolidColorBrush(Color.FromRgb(58, 95, 125)),
                FontSize = 10,
                Margin = new Thickness(0, 3, 0, 0),
                FontWeight = FontWeights.SemiBold
            });
            root.Children.Add(new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(17, 17, 17)),
                Child = header
            });

            StackPanel body = new StackPanel { Margin = new Thickness(28, 20, 28, 0) };
            body.Children.Add(new TextBlock
            {
                Text = StringCache.GetText101(),
                Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136)),
                FontSize = 12,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 0, 0, 14)
            });
            // The input box and error label are stored on the holder so its handlers can read the
            // entry and show the error. The label starts collapsed.
            prompt.PasswordInput = new PasswordBox
            {
                Background = new SolidColorBrush(Color.FromRgb(22, 22, 22)),
                Foreground = Brushes.White,
                BorderBrush = new SolidColorBrush(Color.FromRgb(51, 51, 51)),
                BorderThickness = new Thickness(1),
                Padding = new Thickness(10, 8, 10, 8),
                FontSize = 13
            };
            body.Children.Add(prompt.PasswordInput);
            prompt.ErrorLabel = new TextBlock
            {
                Text = StringCache.GetText102(),
                Foreground = new SolidColorBrush(Color.FromRgb(204, 68, 68)),
                FontSize = 11,
                Margin = new Thickness(0, 8, 0, 0),
                Visibility = Visibility.Collapsed
            };
            body.Children.Add(prompt.ErrorLabel);
            root.Children.Add(body);

            StackPanel buttons = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(28, 20, 28, 22)
            };
            // The cancel button gets a right margin of 10 to space it from the submit button,
            // because the horizontal panel adds no gap of its own.
            Button cancelButton = CreateStyledButton(StringCache.GetText103(), Color.FromRgb(28, 28, 28), Color.FromRgb(85, 85, 85));
            cancelButton.Margin = new Thickness(0, 0, 10, 0);
            cancelButton.Click += prompt.OnCancel;
            Button submitButton = CreateStyledButton(StringCache.GetText104(), Color.FromRgb(58, 95, 125), Colors.White);
            prompt.SubmitAction = new Action(prompt.Submit);
            submitButton.Click += prompt.OnSubmitClick;
            // KeyDown is attached to the password box, so only keys typed while the box has focus
            // reach prompt.OnKeyDown.
            prompt.PasswordInput.KeyDown += prompt.OnKeyDown;
            buttons.Children.Add(cancelButton);
            buttons.Children.Add(submitButton);
            root.Children.Add(buttons);

            prompt.Dialog.Content = root;
            // With no title bar, presses on the header are the only mouse input sent to
            // prompt.OnDrag.
            header.MouseLeftButtonDown += prompt.OnDrag;
            prompt.Dialog.Loaded += prompt.OnLoaded;
            prompt.Dialog.ShowDialog();
            return prompt.Accepted;
        }

        /// <summary>
        /// Makes a flat button from a code-built template: a rounded Border holding a centred
        /// ContentPresenter. A hover trigger finds that Border by name and swaps in a background
        /// raised by 24 on each channel, capped at 255 so the byte cast cannot wrap. For example,
        /// (58,95,125) becomes (82,119,149), (28,28,28) becomes (52,52,52), and a channel at 240
        /// goes to 255.
        /// </summary>
        private static Button CreateStyledButton(string text, Color background, Color foreground)
        {
            Color hoverBackground = Color.FromRgb(
                (byte)Math.Min(255, background.R + 24),
                (byte)Math.Min(255, background.G + 24),
                (byte)Math.Min(255, background.B + 24));

            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            // The setter at the hover trigger targets this same cached name. If the two names
            // differ, the trigger cannot find the Border.
            border.Name = StringCache.GetText105();
            border.SetValue(Border.BackgroundProperty, new SolidColorBrush(background));
            border.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));

            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(FrameworkElement.MarginProperty, new Thickness(22, 10, 22, 10));
            presenter.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            presenter.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            border.AppendChild(presenter);

            ControlTemplate template = new ControlTemplate(typeof(Button)) { VisualTree = border };
            Trigger hoverTrigger = new Trigger { Property = UIElement.IsMouseOverProperty, Value = true };
            hoverTrigger.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush(hoverBackground), StringCache.GetText105()));
            template.Triggers.Add(hoverTrigger);

            return new Button
            {
                Content = text,
                FontSize = 13,
                FontWeight = FontWeights.SemiBold,
                BorderThickness = new Thickness(0),
                Cursor = Cursors.Hand,
                Foreground = new SolidColorBrush(foreground),
                Template = template
            };
        }

        /// <summary>
        /// In developer mode the category is shown straight away. Otherwise it is kept in
        /// lockedPage and the lock footer is shown, so OnDeveloperModeChanged can open the page as
        /// soon as the mode is switched on.
        /// </summary>
        private void RequestCategory(string category)
        {
            if (plugin.Settings.DeveloperMode)
            {
                ShowPage(category);
                return;
            }

            lockedPage = category;
            ShowDeveloperLock(category);
        }

        /// <summary>
        /// Hides every content scroller, shows FooterScroller and marks the requested category's
        /// button as active. The page itself is not built here. CloseButton and ApplyButton always
        /// get the inactive style, since the overview and iFlag pages never go through this lock.
        /// </summary>
        private void ShowDeveloperLock(string category)
        {
            string active = StringCache.GetText107();
            string inactive = StringCache.GetText106();

            MainScrollViewer.Visibility = Visibility.Collapsed;
            OptionsGrid.Visibility = Visibility.Collapsed;
            RpmScroller.Visibility = Visibility.Collapsed;
            SlimSteerScroller.Visibility = Visibility.Collapsed;
            FourthOptionsScroll.Visibility = Visibility.Collapsed;
            FifthOptionsScroll.Visibility = Visibility.Collapsed;
            StreamDeckScroller.Visibility = Visibility.Collapsed;
            EighthOptionsScroll.Visibility = Visibility.Collapsed;
            LogScroller.Visibility = Visibility.Collapsed;
            FooterScroller.Visibility = Visibility.Visible;

            CloseButton.Style = (Style)FindResource(inactive);
            ApplyButton.Style = (Style)FindResource(inactive);
            FourthButton.Style = (Style)FindResource(category == StringCache.GetText93() ? active : inactive);
            FifthButton.Style = (Style)FindResource(category == StringCache.GetText94() ? active : inactive);
            LicenceButton.Style = (Style)FindResource(category == StringCache.GetText47() ? active : inactive);
            ResetButton.Style = (Style)FindResource(category == StringCache.GetText68() ? active : inactive);
            SeventhButton.Style = (Style)FindResource(category == StringCache.GetText78() ? active : inactive);
            EighthButton.Style = (Style)FindResource(category == StringCache.GetText95() ? active : inactive);
            NinthButton.Style = (Style)FindResource(category == StringCache.GetText96() ? active : inactive);
        }

        /// <summary>
        /// Returns early while autoRefresh is raised, because LoadSettingsIntoControls sets
        /// IsChecked and fires this handler. Otherwise it stores the new mode. If the mode was
        /// switched on while the lock footer is showing a pending page, that page is opened.
        /// Switching the mode off does not close a page that is already open.
        /// </summary>
        private void OnDeveloperModeChanged(object sender, RoutedEventArgs e)
        {
            if (autoRefresh)
            {
                return;
            }

            bool enabled = DeveloperModeCheckBox.IsChecked.GetValueOrDefault();
            plugin.Settings.DeveloperMode = enabled;
            if (enabled && FooterScroller.Visibility == Visibility.Visible && lockedPage != null)
            {
                ShowPage(lockedPage);
            }
        }

        /// <summary>
        /// The iFlag, RPM and SlimSteer builders are called on every visit. Any other key goes
        /// through LoadPageContent, which builds once. Exactly one scroller is then made visible by
        /// comparing the key, and the footer is always hidden; a key that matches none leaves every
        /// scroller collapsed. For example, the Racelogic key loads the RL dash group on the first
        /// visit, shows FourthOptionsScroll and gives LicenceButton the active style.
        /// </summary>
        private void ShowPage(string page)
        {
            if (page == StringCache.GetText92())
            {
                BuildIFlagPage();
            }
            else if (page == StringCache.GetText93())
            {
                BuildRpmPage();
            }
            else if (page == StringCache.GetText94())
            {
                BuildSlimSteerPage();
            }
            else
            {
                LoadPageContent(page);
            }

            MainScrollViewer.Visibility = page == StringCache.GetText91() ? Visibility.Visible : Visibility.Collapsed;
            OptionsGrid.Visibility = page == StringCache.GetText92() ? Visibility.Visible : Visibility.Collapsed;
            RpmScroller.Visibility = page == StringCache.GetText93() ? Visibility.Visible : Visibility.Collapsed;
            SlimSteerScroller.Visibility = page == StringCache.GetText94() ? Visibility.Visible : Visibility.Collapsed;
            FourthOptionsScroll.Visibility = page == StringCache.GetText47() ? Visibility.Visible : Visibility.Collapsed;
            FifthOptionsScroll.Visibility = page == StringCache.GetText68() ? Visibility.Visible : Visibility.Collapsed;
            StreamDeckScroller.Visibility = page == StringCache.GetText78() ? Visibility.Visible : Visibility.Collapsed;
            EighthOptionsScroll.Visibility = page == StringCache.GetText95() ? Visibility.Visible : Visibility.Collapsed;
            LogScroller.Visibility = page == StringCache.GetText96() ? Visibility.Visible : Visibility.Collapsed;
            FooterScroller.Visibility = Visibility.Collapsed;

            // Button styles follow the same key comparisons as the scrollers, so the highlighted
            // button always matches the visible page.
            string active = StringCache.GetText107();
            string inactive = StringCache.GetText106();
            CloseButton.Style = (Style)FindResource(page == StringCache.GetText91() ? active : inactive);
            ApplyButton.Style = (Style)FindResource(page == StringCache.GetText92() ? active : inactive);
            FourthButton.Style = (Style)FindResource(page == StringCache.GetText93() ? active : inactive);
            FifthButton.Style = (Style)FindResource(page == StringCache.GetText94() ? active : inactive);
            LicenceButton.Style = (Style)FindResource(page == StringCache.GetText47() ? active : inactive);
            ResetButton.Style = (Style)FindResource(page == StringCache.GetText68() ? active : inactive);
            SeventhButton.Style = (Style)FindResource(page == StringCache.GetText78() ? active : inactive);
            EighthButton.Style = (Style)FindResource(page == StringCache.GetText95() ? active : inactive);
            NinthButton.Style = (Style)FindResource(page == StringCache.GetText96() ? active : inactive);
        }

        private void OpenWebsite(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText108());
        }

        private void OpenYouTube(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText109());
        }

        private void OpenDiscord(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText110());
        }

        private void OpenFacebookGroup(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText111());
        }

        private void OpenUserGuide(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText112());
        }

        private void OpenSlimSteerFlagLeds(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText40());
        }

        private void OpenSetupGuide(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText113());
        }

        private void OpenRacelogicDashboard(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText36());
        }

        private void OpenSupport(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText114());
        }

        private void OpenStreamDeckPlugin(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText115());
        }

        private void OpenSetupVideo(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText116());
        }

        private void OpenFaq(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText117());
        }

        private void OpenRpmSlimSteerVideo(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText118());
        }

        private void OpenDashPackagesVideo(object sender, RoutedEventArgs e)
        {
            OpenUrl(StringCache.GetText119());
        }

        /// <summary>
        /// UseShellExecute lets the shell open the address with the default handler, which .NET
        /// Core does not do by default. Any exception, such as no registered handler, is swallowed,
        /// so a link click can never crash the settings window.
        /// </summary>
        private static void OpenUrl(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch
            {
            }
        }

        private void NoOpStatusRefresh()
        {
        }

        private void NoOpRetryStatus()
        {
        }

        private void NoOpClickHandlerOne(object sender, RoutedEventArgs e)
        {
        }

        private void NoOpSelectionChanged()
        {
        }

        private void NoOpLayoutUpdate()
        {
        }

        private void NoOpClickHandlerTwo(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Writes the on/off state for the key into FeatureEnabled, except while autoRefresh is
        /// raised during a build. That keeps check box events fired while filling pages from
        /// changing the settings.
        /// </summary>
        private void SetCompactLedFeatureActive(string key, bool active)
        {
            if (!autoRefresh)
            {
                plugin.Settings.FeatureEnabled[key] = active;
            }
        }

        /// <summary>
        /// Only queues the key with the plugin. Nothing on this control changes as a result.
        /// </summary>
        private void OpenLedSettings(string key)
        {
            plugin.QueueFlagCommand(key);
        }

        /// <summary>
        /// Builds a non-clickable tile 96 units wide with a colour swatch, a label and an active
        /// check box. A disabled tile is dimmed to 0.55 opacity on a darker background. The tile's
        /// look is fixed when it is created, and toggling the box only updates the setting through
        /// SetCompactLedFeatureActive.
        /// </summary>
        private UIElement CreateSwatchToggleTile(string key, string labelText, string detailText, Color indicatorColor, bool isEnabled)
        {
            Color enabledBackground = Color.FromRgb(34, 34, 34);
            Color disabledBackground = Color.FromRgb(24, 24, 24);

            Border cell = new Border
            {
                Width = 96,
                Background = new SolidColorBrush(isEnabled ? enabledBackground : disabledBackground),
                CornerRadius = new CornerRadius(10),
                Margin = new Thickness(0, 0, 8, 8),
                Opacity = isEnabled ? 1.0 : 0.55
            };

            StackPanel content = new StackPanel
            {
                Margin = new Thickness(8, 12, 8, 10)
            };

            content.Children.Add(new Border
            {
                Width = 38,
                Height = 26,
                Background = new SolidColorBrush(indicatorColor),
                CornerRadius = new CornerRadius(4),
                HorizontalAlignment = HorizontalAlignment.Center
            });

            content.Children.Add(new TextBlock
            {
                Text = labelText,
                Foreground = Brushes.White,
                FontSize = 10,
                FontWeight = FontWeights.SemiBold,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 7, 0, 6)
            });

            // IsChecked is set in the initializer, before the handlers at the next lines are
            // attached, so the starting value raises no Checked event and writes nothing.
            CheckBox activeCheck = new CheckBox
            {
                Content = StringCache.GetText120(),
                IsChecked = isEnabled,
                FontSize = 9,
                Foreground = new SolidColorBrush(Color.FromRgb(85, 85, 85)),
                HorizontalAlignment = HorizontalAlignment.Center
            };
            activeCheck.Checked += (s, e) => SetCompactLedFeatureActive(key, true);
            activeCheck.Unchecked += (s, e) => SetCompactLedFeatureActive(key, false);
            content.Children.Add(activeCheck);

            cell.Child = content;
            return cell;
        }

        /// <summary>
        /// Builds the clickable tile. On hover it brightens only if it was enabled when created; a
        /// left-button release queues the key through OpenLedSettings; and BuildIcon supplies the
        /// swatch for the key. The hover and leave handlers use the isEnabled value captured at
        /// creation.
        /// </summary>
        private UIElement CreateHoverSwatchTile(
            string key,
            string labelText,
            Color indicatorColor,
            bool isEnabled)
        {
            Color enabledBackground = Color.FromRgb(34, 34, 34);
            Color enabledHover = Color.FromRgb(50, 50, 50);
            Color disabledBackground = Color.FromRgb(24, 24, 24);

            Border cell = new Border
            {
                Width = 96,
                Background = new SolidColorBrush(isEnabled ? enabledBackground : disabledBackground),
                CornerRadius = new CornerRadius(10),
                Margin = new Thickness(0, 0, 8, 8),
                Cursor = Cursors.Hand,
                Opacity = isEnabled ? 1.0 : 0.55,
                ToolTip = StringCache.GetText121()
            };
            cell.MouseEnter += (s, e) => cell.Background = new SolidColorBrush(isEnabled ? enabledHover : disabledBackground);
            cell.MouseLeave += (s, e) => cell.Background = new SolidColorBrush(isEnabled ? enabledBackground : disabledBackground);

            cell.MouseLeftButtonUp += (s, e) => OpenLedSettings(key);

            StackPanel content = new StackPanel
            {
                Margin = new Thickness(8, 12, 8, 10)
            };

            content.Children.Add(BuildIcon(key, indicatorColor));

            content.Children.Add(new TextBlock
            {
                Text = labelText,
                Foreground = Brushes.White,
                FontSize = 10,
                FontWeight = FontWeights.SemiBold,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 7, 0, 6)
            });

            CheckBox activeCheck = new CheckBox
            {
                Content = StringCache.GetText120(),
                IsChecked = isEnabled,
                FontSize = 9,
                Foreground = new SolidColorBrush(Color.FromRgb(85, 85, 85)),
                HorizontalAlignment = HorizontalAlignment.Center
            };
            // Toggling the box repaints the tile's background to the enabled or disabled colour,
            // but leaves its opacity as it was at creation, and then stores the state.
            activeCheck.Checked += (s, e) => { cell.Background = new SolidColorBrush(enabledBackground); SetCompactLedFeatureActive(key, true); };
            activeCheck.Unchecked += (s, e) => { cell.Background = new SolidColorBrush(disabledBackground); SetCompactLedFeatureActive(key, false); };
            content.Children.Add(activeCheck);

            cell.Child = content;
            return cell;
        }
    }
}
