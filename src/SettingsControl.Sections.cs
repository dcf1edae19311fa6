/*
 * Nested helpers for SettingsControl that build styled controls for the RPM and slim-steer
 * settings pages, react to clicks and text edits by writing to a shared DalsaLorSettings object,
 * and run the licence dialog, password dialog and update-wait timer. Each tile or flag click goes
 * through a small handler object that runs its callback first and then asks the owning control to
 * rebuild the whole page, so the redrawn tiles read the new setting values. The feature and flag
 * dictionaries treat a missing name as enabled, so the first toggle of an unseen name stores
 * false. The page lookups match tuples by their first item only.
 */
#pragma warning disable CS1591

using Licensing;
using Resources;

namespace SydeVio {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Threading;
    
    
    /// <summary>
    /// SettingsControl
    /// </summary>
    public partial class SettingsControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        private sealed partial class RpmSection {
            /// <summary>
            /// Builds one clickable tile whose look depends on active and an optional tint. The
            /// click is routed through an ActionClickHandler that runs onClick and then rebuilds
            /// the RPM page.
            /// </summary>
            internal Border CreateToggleBorder(string text, bool active, Action onClick, Color? tint = null) {
                // The handler object keeps onClick and this section alive for as long as the
                // tile's MouseLeftButtonUp subscription exists.
                ActionClickHandler handler = new ActionClickHandler();
                handler.Parent = this;
                handler.Callback = onClick;

                Color background;
                Color border;
                Color foreground;
                // An active tile with a tint keeps only the tint's RGB and ignores its alpha: tint
                // (255,0,0) gives background ARGB(85,255,0,0) and border ARGB(170,255,0,0).
                // Without a tint it falls back to the fixed dark blue fill and AccentBorderColor.
                if (active) {
                    background = tint.HasValue
                        ? Color.FromArgb(85, tint.Value.R, tint.Value.G, tint.Value.B)
                        : Color.FromRgb(30, 48, 58);
                    border = tint.HasValue
                        ? Color.FromArgb(170, tint.Value.R, tint.Value.G, tint.Value.B)
                        : AccentBorderColor;
                    foreground = AccentTextColor;
                } else {
                    background = Color.FromRgb(22, 22, 22);
                    border = InactiveBorderColor;
                    foreground = InactiveTextColor;
                }

                // Every tile shares the same padding, corner radius and right/bottom margin, so
                // tiles laid out in a row stay 6 units apart.
                Border tile = new Border {
                    Background = new SolidColorBrush(background),
                    BorderBrush = new SolidColorBrush(border),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(5),
                    Padding = new Thickness(13, 6, 13, 6),
                    Margin = new Thickness(0, 0, 6, 6),
                    Cursor = Cursors.Hand
                };
                tile.Child = new TextBlock {
                    Text = text,
                    Foreground = new SolidColorBrush(foreground),
                    FontSize = 11,
                    FontWeight = active ? FontWeights.SemiBold : FontWeights.Normal
                };
                // The tile reacts to mouse-up, so pressing on the tile and releasing elsewhere
                // does not fire the callback.
                tile.MouseLeftButtonUp += handler.OnClick;
                return tile;
            }

            internal void EnableRpmStrip() {
                Settings.RpmStripEnabled = true;
            }

            internal void DisableRpmStrip() {
                Settings.RpmStripEnabled = false;
            }

            /// <summary>
            /// Reads InputBox.Text rather than the sender. Text that does not parse, or a value
            /// below 1 (for example "", "0" or "12abc"), is ignored, and the previous RpmStripStart
            /// stays stored.
            /// </summary>
            internal void OnRpmStripStartChanged(object sender, TextChangedEventArgs e) {
                int start;
                if (!int.TryParse(InputBox.Text, out start) || start < 1) {
                    return;
                }
                Settings.RpmStripStart = start;
            }

            internal void EnableRpmStripReversed() {
                Settings.RpmStripReversed = true;
            }

            internal void DisableRpmStripReversed() {
                Settings.RpmStripReversed = false;
            }

            internal void EnableRsRpmFeatures() {
                Settings.RsRpmFeaturesEnabled = true;
            }

            internal void DisableRsRpmFeatures() {
                Settings.RsRpmFeaturesEnabled = false;
            }

            internal void EnableRsRpmFlags() {
                Settings.RsRpmFlagsEnabled = true;
            }

            internal void DisableRsRpmFlags() {
                Settings.RsRpmFlagsEnabled = false;
            }

            internal void EnableRpmScreensaver() {
                Settings.RpmScreensaverEnabled = true;
            }

            internal void DisableRpmScreensaver() {
                Settings.RpmScreensaverEnabled = false;
            }

            /// <summary>
            /// Applies a slider change to the label, the stored LED brightness and the plugin, in
            /// that order.
            /// </summary>
            internal void OnBrightnessChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
                // While Owner.autoRefresh is set, slider changes are dropped entirely: the label,
                // the settings and the plugin are all left untouched.
                if (Owner.autoRefresh) {
                    return;
                }
                // The cast truncates toward zero, so a slider value of 47.9 becomes level 47.
                int level = (int)e.NewValue;
                ValueLabel.Text = string.Format(StringCache.GetText255(), level);
                Settings.BrightnessLevelLeds = level;
                Owner.plugin.SetLedsBrightness(level);
            }
        }

        /// <summary>
        /// Holds the callback and section for one RPM tile, so one tile click can update a setting
        /// and redraw the page.
        /// </summary>
        private sealed class ActionClickHandler {
            public Action Callback;
            public RpmSection Parent;

            internal void OnClick(object sender, MouseButtonEventArgs e) {
                // The callback runs before BuildRpmPage so the rebuilt page already sees the
                // changed setting.
                Callback();
                Parent.Owner.BuildRpmPage();
            }
        }

        /// <summary>
        /// Toggles one named entry in RsRpmFeatureEnabled. Its parameterless Toggle matches the
        /// Action parameter of CreateToggleBorder, and it does not rebuild the page itself.
        /// </summary>
        private sealed class RpmFeatureItem {
            public string FeatureName;
            public RpmSection Parent;

            internal void Toggle() {
                var features = Parent.Settings.RsRpmFeatureEnabled;
                // A missing name is first seeded as true, so the flip below stores false. An
                // unseen feature therefore counts as enabled, and its first toggle disables it.
                if (!features.ContainsKey(FeatureName)) {
                    features[FeatureName] = true;
                }
                features[FeatureName] = !features[FeatureName];
            }
        }

        private sealed class RpmFlagItem {
            public string FlagName;
            public RpmSection Parent;

            /// <summary>
            /// Flips one named flag in RsRpmFlagEnabled and then rebuilds the RPM page directly,
            /// since it is wired as a mouse handler rather than passed through a tile callback.
            /// </summary>
            internal void Toggle(object sender, MouseButtonEventArgs e) {
                bool current;
                // A flag absent from the dictionary reads as enabled, so the first click on it
                // stores false.
                bool enabled = Parent.Settings.RsRpmFlagEnabled.TryGetValue(FlagName, out current) ? current : true;
                Parent.Settings.RsRpmFlagEnabled[FlagName] = !enabled;
                Parent.Owner.BuildRpmPage();
            }
        }

        /// <summary>
        /// Slim-steer counterpart of the RPM section. It carries its own panel, colours, owner,
        /// settings and value label, and every builder and setter below reads from these fields.
        /// </summary>
        private sealed class SlimSection {
            public StackPanel Panel;
            public Color AccentColor;
            public Color TitleColor;
            public Color SubtitleColor;
            public Color LabelColor;
            public Color InactiveBorderColor;
            public SettingsControl Owner;
            public DalsaLorSettings Settings;
            public TextBlock ValueLabel;

            internal void AddChild(UIElement element) {
                Panel.Children.Add(element);
            }

            /// <summary>
            /// Builds a horizontal header: a 3-wide accent bar, the bold title, and optionally the
            /// subtitle behind a cached prefix string.
            /// </summary>
            internal UIElement CreateSectionHeader(string title, string subtitle = null) {
                StackPanel header = new StackPanel {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(20, 20, 20, 14),
                    VerticalAlignment = VerticalAlignment.Center
                };
                header.Children.Add(new Border {
                    Width = 3,
                    CornerRadius = new CornerRadius(2),
                    Background = new SolidColorBrush(AccentColor),
                    Margin = new Thickness(0, 1, 10, 1)
                });
                header.Children.Add(new TextBlock {
                    Text = title,
                    Foreground = new SolidColorBrush(TitleColor),
                    FontSize = 12,
                    FontWeight = FontWeights.Bold,
                    VerticalAlignment = VerticalAlignment.Center
                });
                // Only a null subtitle omits the subtitle text. An empty string still adds the
                // prefix block.
                if (subtitle != null) {
                    header.Children.Add(new TextBlock {
                        Text = StringCache.GetText1705() + subtitle,
                        Foreground = new SolidColorBrush(SubtitleColor),
                        FontSize = 10,
                        VerticalAlignment = VerticalAlignment.Center
                    });
                }
                return header;
            }

            /// <summary>
            /// Lays out a two-column grid: a fixed labelWidth column (140 by default) for the label
            /// and a star column that takes the rest for content.
            /// </summary>
            internal UIElement CreateRow(string label, UIElement content, int labelWidth = 140) {
                Grid row = new Grid { Margin = new Thickness(20, 0, 20, 10) };
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(labelWidth) });
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // The label is top-aligned with 5 units of top padding, so it sits at the top edge
                // of content that is taller than one line.
                row.Children.Add(new TextBlock {
                    Text = label,
                    Foreground = new SolidColorBrush(LabelColor),
                    FontSize = 11,
                    VerticalAlignment = VerticalAlignment.Top,
                    Padding = new Thickness(0, 5, 0, 0)
                });
                // Grid.SetColumn is applied to the caller's element, so content must not already
                // have a parent panel when passed in.
                Grid.SetColumn(content, 1);
                row.Children.Add(content);
                return row;
            }

            /// <summary>
            /// Same tile styling as the RPM version, but the active border and text use AccentColor
            /// and TitleColor, the inactive text uses LabelColor, and clicks rebuild the slim-steer
            /// page through SlimClickHandler.
            /// </summary>
            internal Border CreateToggleBorder(string text, bool active, Action onClick, Color? tint = null) {
                SlimClickHandler handler = new SlimClickHandler();
                handler.Parent = this;
                handler.Callback = onClick;

                Color background;
                Color border;
                Color foreground;
                // With a tint, only its RGB is used, at alpha 85 for the fill and 170 for the
                // border.
                if (active) {
                    background = tint.HasValue
                        ? Color.FromArgb(85, tint.Value.R, tint.Value.G, tint.Value.B)
                        : Color.FromRgb(30, 48, 58);
                    border = tint.HasValue
                        ? Color.FromArgb(170, tint.Value.R, tint.Value.G, tint.Value.B)
                        : AccentColor;
                    foreground = TitleColor;
                } else {
                    background = Color.FromRgb(22, 22, 22);
                    border = InactiveBorderColor;
                    foreground = LabelColor;
                }

                Border tile = new Border {
                    Background = new SolidColorBrush(background),
                    BorderBrush = new SolidColorBrush(border),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(5),
                    Padding = new Thickness(13, 6, 13, 6),
                    Margin = new Thickness(0, 0, 6, 6),
                    Cursor = Cursors.Hand
                };
                tile.Child = new TextBlock {
                    Text = text,
                    Foreground = new SolidColorBrush(foreground),
                    FontSize = 11,
                    FontWeight = active ? FontWeights.SemiBold : FontWeights.Normal
                };
                tile.MouseLeftButtonUp += handler.OnClick;
                return tile;
            }

            /// <summary>
            /// Builds a labelled numeric text box inside a framed border. Edits are parsed by a
            /// NumberInputHandler, which forwards only whole numbers of 1 or more to
            /// onValueChanged.
            /// </summary>
            internal UIElement CreateNumberRow(string label, int value, Action<int> onValueChanged) {
                NumberInputHandler handler = new NumberInputHandler();
                handler.OnValueChanged = onValueChanged;

                Grid row = new Grid { Margin = new Thickness(20, 0, 20, 10) };
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // Unlike CreateRow, this label is centred vertically because the row holds a
                // single-line text box.
                row.Children.Add(new TextBlock {
                    Text = label,
                    Foreground = new SolidColorBrush(LabelColor),
                    FontSize = 11,
                    VerticalAlignment = VerticalAlignment.Center
                });

                Border frame = new Border {
                    Background = new SolidColorBrush(Color.FromRgb(28, 28, 28)),
                    BorderBrush = new SolidColorBrush(Color.FromRgb(46, 46, 46)),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(3),
                    HorizontalAlignment = HorizontalAlignment.Left
                };
                // The handler keeps the TextBox reference so that OnTextChanged can read its
                // current text.
                handler.ValueBox = new TextBox {
                    Width = 54,
                    Foreground = Brushes.White,
                    Background = Brushes.Transparent,
                    BorderThickness = new Thickness(0),
                    FontSize = 13,
                    TextAlignment = TextAlignment.Center,
                    Padding = new Thickness(8, 5, 8, 5),
                    VerticalAlignment = VerticalAlignment.Center,
                    Text = value.ToString()
                };
                // No validation runs on the initial value, so the value passed in is shown as-is
                // even if it is below 1.
                handler.ValueBox.TextChanged += handler.OnTextChanged;
                frame.Child = handler.ValueBox;
                Grid.SetColumn(frame, 1);
                row.Children.Add(frame);
                return row;
            }

            internal void EnableIFlagSlim() {
                Settings.iFlagSlimEnabled = true;
            }

            internal void DisableIFlagSlim() {
                Settings.iFlagSlimEnabled = false;
            }

            /// <summary>
            /// Stores the value without checking its range. When called through CreateNumberRow's
            /// handler, only values of 1 or more arrive.
            /// </summary>
            internal void SetIFlagSlim1Start(int start) {
                Settings.iFlagSlim1Start = start;
            }

            internal void EnableIFlagSlimDual() {
                Settings.iFlagSlimDual = true;
            }

            internal void DisableIFlagSlimDual() {
                Settings.iFlagSlimDual = false;
            }

            internal void SetIFlagSlim2Start(int start) {
                Settings.iFlagSlim2Start = start;
            }

            internal void EnableRsSlimFeatures() {
                Settings.RsSlimFeaturesEnabled = true;
            }

            internal void DisableRsSlimFeatures() {
                Settings.RsSlimFeaturesEnabled = false;
            }

            internal void EnableRsSlimFlags() {
                Settings.RsSlimFlagsEnabled = true;
            }

            internal void DisableRsSlimFlags() {
                Settings.RsSlimFlagsEnabled = false;
            }

            internal void EnableSlimScreensaver() {
                Settings.SlimScreensaverEnabled = true;
            }

            internal void DisableSlimScreensaver() {
                Settings.SlimScreensaverEnabled = false;
            }

            /// <summary>
            /// Same brightness path as the RPM section: ignored while autoRefresh is set, otherwise
            /// truncates the slider value to an int and pushes it to the label, settings and
            /// plugin.
            /// </summary>
            internal void OnBrightnessChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
                if (Owner.autoRefresh) {
                    return;
                }
                int level = (int)e.NewValue;
                ValueLabel.Text = string.Format(StringCache.GetText255(), level);
                Settings.BrightnessLevelLeds = level;
                Owner.plugin.SetLedsBrightness(level);
            }
        }

        private sealed class SlimClickHandler {
            public Action Callback;
            public SlimSection Parent;

            /// <summary>
            /// Runs the tile's callback first so that BuildSlimSteerPage redraws from the updated
            /// settings.
            /// </summary>
            internal void OnClick(object sender, MouseButtonEventArgs e) {
                Callback();
                Parent.Owner.BuildSlimSteerPage();
            }
        }

        private sealed class NumberInputHandler {
            public TextBox ValueBox;
            public Action<int> OnValueChanged;

            internal void OnTextChanged(object sender, TextChangedEventArgs e) {
                int value;
                // Empty, non-numeric or sub-1 text returns early, leaving the last accepted value
                // in effect; for example, typing "0" fires nothing.
                if (!int.TryParse(ValueBox.Text, out value) || value < 1) {
                    return;
                }
                OnValueChanged(value);
            }
        }

        private sealed class SlimFeatureToggle {
            public string FeatureName;
            public SlimSection Parent;

            internal void Toggle() {
                var features = Parent.Settings.RsSlimFeatureEnabled;
                // A missing name is seeded as true before the flip, so an unseen slim feature
                // becomes false on its first toggle.
                if (!features.ContainsKey(FeatureName)) {
                    features[FeatureName] = true;
                }
                features[FeatureName] = !features[FeatureName];
            }
        }

        private sealed class SlimFlagToggle {
            public string FlagName;
            public SlimSection Parent;

            internal void Toggle(object sender, MouseButtonEventArgs e) {
                bool current;
                // An unknown flag defaults to enabled, so the first click stores false, after
                // which the slim-steer page is rebuilt.
                bool enabled = Parent.Settings.RsSlimFlagEnabled.TryGetValue(FlagName, out current) ? current : true;
                Parent.Settings.RsSlimFlagEnabled[FlagName] = !enabled;
                Parent.Owner.BuildSlimSteerPage();
            }
        }

        /// <summary>
        /// Hover and click behaviour for a link-style bordered label that opens Target.
        /// </summary>
        private sealed class HoverHighlight {
            public Border Frame;
            public SolidColorBrush HighlightBrush;
            public TextBlock Label;
            public SolidColorBrush NormalBrush;
            public string Target;

            internal void OnMouseEnter(object sender, MouseEventArgs e) {
                Frame.BorderBrush = HighlightBrush;
                Label.Foreground = Brushes.White;
            }

            internal void OnMouseLeave(object sender, MouseEventArgs e) {
                Frame.BorderBrush = NormalBrush;
                // On leave, the border returns to NormalBrush, but the text gets a fixed blue
                // brush rather than whatever foreground it had before the hover.
                Label.Foreground = new SolidColorBrush(Color.FromRgb(74, 143, 192));
            }

            internal void OnClick(object sender, MouseButtonEventArgs e) {
                SettingsControl.OpenUrl(Target);
            }
        }

        private sealed class LicenceDialog {
            public SettingsControl Owner;
            public Button ActivateButton;
            public TextBlock StatusLabel;
            public TextBox KeyBox;
            public Button VerifyButton;
            public Window Dialog;

            /// <summary>
            /// Creates a dialog button from a named style resource. FindResource throws when that
            /// key is missing, and primary buttons get the shared disabledBrush for both fill and
            /// border.
            /// </summary>
            internal Button CreateButton(string text, bool primary) {
                return new Button {
                    Content = text,
                    Style = (Style)Owner.FindResource(StringCache.GetText156()),
                    Padding = new Thickness(18, 8, 18, 8),
                    FontSize = 12,
                    Margin = new Thickness(8, 0, 0, 0),
                    FontWeight = primary ? FontWeights.SemiBold : FontWeights.Normal,
                    Background = primary ? (Brush)disabledBrush : new SolidColorBrush(Color.FromRgb(26, 26, 26)),
                    BorderBrush = primary ? (Brush)disabledBrush : new SolidColorBrush(Color.FromRgb(42, 42, 42))
                };
            }

            /// <summary>
            /// Refreshes the dialog from LicenseValidator.Current. The activate button is shown
            /// only while the current licence is valid.
            /// </summary>
            internal void UpdateStatus(string message) {
                LicenseInfo licence = LicenseValidator.Current;
                ActivateButton.Visibility = licence.Valid ? Visibility.Visible : Visibility.Collapsed;

                // A non-null message, even for a valid licence, is shown in the error brush with a
                // suffix chosen by validity, and the normal status text is skipped.
                if (message != null) {
                    StatusLabel.Text = message + (licence.Valid ? StringCache.GetText1706() : StringCache.GetText62());
                    StatusLabel.Foreground = errorBrush;
                    return;
                }

                // With no message and a valid licence, the status lists the feature summary and
                // the order value.
                if (licence.Valid) {
                    StatusLabel.Text = StringCache.GetText1707() + GetFeatureSummary() + StringCache.GetText1708() + licence.Order.ToString();
                    StatusLabel.Foreground = accentBrush2;
                    return;
                }

                StatusLabel.Text = StringCache.GetText1709();
                StatusLabel.Foreground = mutedBrush;
            }

            /// <summary>
            /// Activates the typed key through the plugin, then updates status, the owner's licence
            /// view and the button text, in that order.
            /// </summary>
            internal void Verify() {
                LicenseInfo result = Owner.plugin.ActivateLicence(KeyBox.Text);
                if (result.Valid) {
                    // On success, the box shows the key stored in the plugin settings rather than
                    // the raw typed text.
                    KeyBox.Text = Owner.plugin.Settings.LicenceKey;
                }
                // Success passes null so the valid-licence summary appears. On failure,
                // result.Message is shown, and a null message falls through to the normal status
                // branches.
                UpdateStatus(result.Valid ? null : result.Message);
                Owner.UpdateLicenceView();
                if (result.Valid) {
                    VerifyButton.Content = StringCache.GetText1710();
                }
            }

            internal void OnVerifyClick(object sender, RoutedEventArgs e) {
                Verify();
            }

            /// <summary>
            /// Pressing Return in the key box verifies, just like the verify button.
            /// </summary>
            internal void OnKeyDown(object sender, KeyEventArgs e) {
                if (e.Key == Key.Return) {
                    Verify();
                }
            }

            internal void OnCloseClick(object sender, RoutedEventArgs e) {
                Dialog.Close();
            }

            internal void OnResetClick(object sender, RoutedEventArgs e) {
                // The prompt is owned by the dialog window, and any answer other than Yes,
                // including closing it, leaves the licence untouched.
                MessageBoxResult answer = MessageBox.Show(Dialog, StringCache.GetText1711(), StringCache.GetText57(), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (answer != MessageBoxResult.Yes) {
                    return;
                }
                Owner.plugin.DeactivateLicence();
                KeyBox.Text = StringCache.GetText62();
                UpdateStatus(null);
                // The status text is replaced after UpdateStatus, so the reset message keeps
                // whichever brush UpdateStatus picked for the licence state that follows
                // deactivation.
                StatusLabel.Text = StringCache.GetText1712();
                Owner.UpdateLicenceView();
            }

            /// <summary>
            /// Focusing and selecting all the text means typing at once replaces any key already in
            /// the box.
            /// </summary>
            internal void OnLoaded(object sender, RoutedEventArgs e) {
                KeyBox.Focus();
                KeyBox.SelectAll();
            }
        }

        /// <summary>
        /// Polls the plugin on a DispatcherTimer until an update check settles, counting ticks as
        /// it goes.
        /// </summary>
        private sealed class UpdateWaiter {
            public int TickCount;
            public SettingsControl Owner;
            public DispatcherTimer Timer;

            internal void OnTick(object sender, EventArgs e) {
                TickCount++;
                // Stops once the plugin reports it is updating or that the check failed, or on the
                // 15th tick at the latest. It then hides the checking indicator and refreshes the
                // update status before stopping the timer.
                if (Owner.plugin.IsUpdating || Owner.plugin.UpdateCheckFailed || TickCount >= 15) {
                    Owner.CheckingUpdateBorder.Visibility = Visibility.Collapsed;
                    Owner.RefreshUpdateStatus();
                    Timer.Stop();
                }
            }
        }

        private sealed class ProDashState {
            public DalsaLorSettings Settings;

            /// <summary>
            /// Assigns the list reference itself, so later changes the caller makes to that list
            /// also show up in ProDashPicked.
            /// </summary>
            internal void SetProDashPicked(List<string> picked) {
                Settings.ProDashPicked = picked;
            }
        }

        private sealed class PasswordDialog {
            public Window Dialog;
            public string Expected;
            public PasswordBox PasswordInput;
            public bool Accepted;
            public TextBlock ErrorLabel;
            public Action SubmitAction;

            internal void OnCancel(object sender, RoutedEventArgs e) {
                Dialog.Close();
            }

            /// <summary>
            /// On a correct password, sets Accepted and closes. On a wrong one, shows the error
            /// label, resets the input to a cached string and refocuses it so the user can retry.
            /// Accepted stays false if the window is closed any other way.
            /// </summary>
            internal void Submit() {
                if (SettingsControl.CheckPassword(Expected, PasswordInput.Password)) {
                    Accepted = true;
                    Dialog.Close();
                    return;
                }
                ErrorLabel.Visibility = Visibility.Visible;
                PasswordInput.Password = StringCache.GetText62();
                PasswordInput.Focus();
            }

            /// <summary>
            /// Both the button and the Return key go through SubmitAction, so whatever delegate is
            /// assigned there decides what a submit does.
            /// </summary>
            internal void OnSubmitClick(object sender, RoutedEventArgs e) {
                SubmitAction();
            }

            internal void OnKeyDown(object sender, KeyEventArgs e) {
                if (e.Key == Key.Return) {
                    SubmitAction();
                }
            }

            /// <summary>
            /// DragMove only works while the left mouse button is down, so this handler belongs on
            /// a button-down event.
            /// </summary>
            internal void OnDrag(object sender, MouseButtonEventArgs e) {
                Dialog.DragMove();
            }

            internal void OnLoaded(object sender, RoutedEventArgs e) {
                PasswordInput.Focus();
            }
        }

        private sealed class RlDashSetter {
            public DalsaLorSettings Settings;

            /// <summary>
            /// Stores the caller's list reference, not a copy.
            /// </summary>
            internal void SetRlDashPicked(List<string> picked) {
                Settings.RlDashPicked = picked;
            }
        }

        private sealed class PageSet {
            public ValueTuple<string, string>[] Pairs;

            /// <summary>
            /// Returns true when any pair's first item equals key. Matching is an ordinal,
            /// case-sensitive string comparison that stops at the first hit, so with Pairs
            /// {("a","x")}, "A" gives false. Empty Pairs gives false, and null Pairs throws
            /// ArgumentNullException from Any.
            /// </summary>
            internal bool HasKey(string key) {
                TupleKeyMatcher matcher = new TupleKeyMatcher();
                matcher.Key = key;
                return Pairs.Any(matcher.MatchesKey);
            }
        }

        private sealed class TupleKeyMatcher {
            public string Key;

            /// <summary>
            /// Only Item1 is compared; the second item of the pair is ignored.
            /// </summary>
            internal bool MatchesKey(ValueTuple<string, string> pair) {
                return pair.Item1 == Key;
            }
        }

        private sealed class PageSelectors {
            /// <summary>
            /// A single shared instance whose methods serve as projection and filter delegates.
            /// </summary>
            public static readonly PageSelectors Instance = new PageSelectors();

            internal string SelectFirstItem(ValueTuple<string, string> page) {
                return page.Item1;
            }

            internal string SelectSecondItem(ValueTuple<string, string> page) {
                return page.Item1;
            }

            internal string SelectThirdItem(ValueTuple<string, string> page) {
                return page.Item1;
            }

            /// <summary>
            /// A ShortcutIndex of 0 counts as having a shortcut; only negative values mean none.
            /// </summary>
            internal bool HasShortcut(ToolbarButton button) {
                return button.ShortcutIndex >= 0;
            }

            /// <summary>
            /// ToList always creates a new list, so changes to it leave slots unchanged, and a null
            /// array throws ArgumentNullException.
            /// </summary>
            internal List<string> ToStringList(string[] slots) {
                return slots.ToList();
            }
        }
    }
}

#pragma warning restore CS1591
