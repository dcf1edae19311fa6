/*
 * Nested handler and builder classes for the settings control. Builder code fills each object's
 * public fields and wires its methods to WPF mouse, routed, drag or timer events, so every handler
 * reaches shared state through its Owner or Section. Most handlers follow the same order: change a
 * value in plugin.Settings or call a plugin method, then redraw through an Owner method such as
 * BuildIFlagPage, RefreshGroup or ShowModelLayout so the screen shows the new state.
 * Owner.autoRefresh gates the on/off handlers, and while it is set they do nothing.
 * Owner.isLoading decides whether a tile click sends a live plugin command or edits a setting.
 * Owner.refreshTimer is shared by the brightness debounce.
 */
using Licensing;
using Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;

namespace SydeVio
{
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// One selectable tile in a page group. Whether it is selected depends only on whether
        /// ItemKey is in Selection.seenKeys, and every visual is recomputed from that membership
        /// rather than stored on the tile.
        /// </summary>
        private sealed class PageTile
        {
            public SettingsControl.PageGroup Selection;
            public string ItemKey;
            public System.Windows.Controls.Border Frame;
            public System.Windows.Controls.Border Dimmer;
            public System.Windows.Controls.TextBlock Label;
            public System.Windows.Controls.Border Tile;
            public System.Windows.Controls.TextBlock Check;
            public SettingsControl Owner;

            public PageTile()
            {
            }

            internal void UpdateVisuals()
            {
                // Every property below is derived from this single test, so a tile can never look
                // half-selected.
                bool isSelected = Selection.seenKeys.Contains(ItemKey);
                // Selection takes precedence over hover. IsMouseOver only chooses between slate
                // and dark when the tile is not selected, which is why the mouse enter and leave
                // handlers have to call this method again.
                Frame.BorderBrush = isSelected ? SettingsControl.accentBrush : Frame.IsMouseOver ? SettingsControl.slateBrush : SettingsControl.darkBrush;
                // A fresh glow is built whenever the tile is selected. Setting Effect to null
                // removes the glow when it is deselected.
                Frame.Effect = isSelected ? new System.Windows.Media.Effects.DropShadowEffect
                {
                    Color = SettingsControl.accentColor,
                    BlurRadius = 16,
                    ShadowDepth = 0,
                    Opacity = 0.65
                } : null;
                Dimmer.Opacity = isSelected ? 1 : 0.3;
                // The unselected label and tile border use fixed grays built here, not the shared
                // static brushes.
                Label.Foreground = isSelected ? Brushes.White : new SolidColorBrush(System.Windows.Media.Color.FromRgb(119, 119, 119));
                Tile.Background = isSelected ? SettingsControl.accentBrush : Brushes.Transparent;
                Tile.BorderBrush = isSelected ? SettingsControl.accentBrush : new SolidColorBrush(System.Windows.Media.Color.FromRgb(68, 68, 68));
                Check.Visibility = isSelected ? Visibility.Visible : Visibility.Hidden;
            }

            /// <summary>
            /// The enter and leave handlers only re-run UpdateVisuals. The hover difference comes
            /// from Frame.IsMouseOver, read inside it.
            /// </summary>
            internal void OnMouseEnter(object d, System.Windows.Input.MouseEventArgs k)
            {
                this.UpdateVisuals();
            }

            internal void OnMouseLeave(object d, System.Windows.Input.MouseEventArgs k)
            {
                this.UpdateVisuals();
            }

            internal void OnMouseClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                // Remove returns false when the key was not present. The flag is then true and the
                // key is added. If the key was removed, it stays out, so each click flips the
                // tile's membership.
                bool flag = !Selection.seenKeys.Remove(ItemKey);
                if (flag)
                {
                    Selection.seenKeys.Add(ItemKey);
                }
                // The whole group is refreshed after the set changes, not just this tile, so
                // sibling tiles that share Selection redraw as well.
                Owner.RefreshGroup(Selection, true);
            }
        }

        /// <summary>
        /// Handles the on and off routed events for one named feature tile. It records the choice
        /// in plugin.Settings.FeatureEnabled and restyles Tile to match.
        /// </summary>
        private sealed class FeatureToggleHandlers
        {
            public SettingsControl Owner;
            public string FeatureName;
            public System.Windows.Controls.Border Tile;
            public System.Windows.Media.Color OnColor;
            public System.Windows.Media.Color OffColor;

            public FeatureToggleHandlers()
            {
            }

            internal void OnEnabled(object d, System.Windows.RoutedEventArgs k)
            {
                // While the owner sets toggle states itself, autoRefresh is set and these events
                // must neither write settings nor restyle the tile.
                if (Owner.autoRefresh)
                {
                    return;
                }
                Owner.plugin.Settings.FeatureEnabled[FeatureName] = true;
                // Opacity 1 paired with OnColor here, and 0.55 paired with OffColor in OnDisabled,
                // is the visible on/off convention shared with FlagToggleHandlers.
                Tile.Opacity = 1;
                Tile.Background = new SolidColorBrush(OnColor);
                Owner.NoOpLayoutUpdate();
            }

            internal void OnDisabled(object d, System.Windows.RoutedEventArgs k)
            {
                if (Owner.autoRefresh)
                {
                    return;
                }
                Owner.plugin.Settings.FeatureEnabled[FeatureName] = false;
                Tile.Opacity = 0.55;
                Tile.Background = new SolidColorBrush(OffColor);
                Owner.NoOpLayoutUpdate();
            }
        }

        /// <summary>
        /// Handles one named flag tile. IsFlagOn is given when the handler is built, and no method
        /// here changes it, so hover and click behaviour follow that starting value.
        /// </summary>
        private sealed class FlagToggleHandlers
        {
            public bool IsFlagOn;
            public System.Windows.Controls.Border Tile;
            public System.Windows.Media.Color HoverColor;
            public System.Windows.Media.Color OnColor;
            public System.Windows.Media.Color OffColor;
            public SettingsControl Owner;
            public string FlagName;

            public FlagToggleHandlers()
            {
            }

            /// <summary>
            /// The hover highlight only applies to a flag that is on. An off tile keeps its
            /// OffColor while the mouse is over it.
            /// </summary>
            internal void OnHoverEnter(object d, System.Windows.Input.MouseEventArgs k)
            {
                if (IsFlagOn)
                {
                    Tile.Background = new SolidColorBrush(HoverColor);
                }
            }

            internal void OnHoverLeave(object d, System.Windows.Input.MouseEventArgs k)
            {
                // Leaving always restores the resting color chosen by IsFlagOn, which undoes the
                // hover highlight.
                Tile.Background = IsFlagOn ? new SolidColorBrush(OnColor) : new SolidColorBrush(OffColor);
            }

            /// <summary>
            /// A click on an on flag queues that flag's command with the plugin. Setting Handled
            /// stops the event from also reaching handlers on parent elements. A click on an off
            /// flag does nothing.
            /// </summary>
            internal void OnFlagClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                if (IsFlagOn)
                {
                    Owner.plugin.QueueFlagCommand(FlagName);
                    k.Handled = true;
                }
            }

            internal void OnFlagEnabled(object d, System.Windows.RoutedEventArgs k)
            {
                if (Owner.autoRefresh)
                {
                    return;
                }
                // The stored setting is written first and the plugin is told second, so both stay
                // in step for this flag.
                Owner.plugin.Settings.FlagEnabled[FlagName] = true;
                Owner.plugin.SetFlagEnabled(FlagName, true);
                Tile.Opacity = 1;
                Tile.Background = new SolidColorBrush(OnColor);
                Owner.NoOpRetryStatus();
            }

            internal void OnFlagDisabled(object d, System.Windows.RoutedEventArgs k)
            {
                if (Owner.autoRefresh)
                {
                    return;
                }
                Owner.plugin.Settings.FlagEnabled[FlagName] = false;
                Owner.plugin.SetFlagEnabled(FlagName, false);
                Tile.Opacity = 0.55;
                Tile.Background = new SolidColorBrush(OffColor);
                Owner.NoOpRetryStatus();
            }
        }

        /// <summary>
        /// Writes true or false into whichever Flags dictionary it was given, under FlagName, using
        /// the same autoRefresh gate as the handlers above.
        /// </summary>
        private sealed class FeatureToggleHandler
        {
            public SettingsControl Owner;
            public Dictionary<string, bool> Flags;
            public string FlagName;

            public FeatureToggleHandler()
            {
            }

            internal void OnSetFlag(object d, System.Windows.RoutedEventArgs k)
            {
                if (!Owner.autoRefresh)
                {
                    Flags[FlagName] = true;
                }
            }

            internal void OnClearFlag(object d, System.Windows.RoutedEventArgs k)
            {
                if (!Owner.autoRefresh)
                {
                    Flags[FlagName] = false;
                }
            }
        }

        /// <summary>
        /// Holds the dialog window so its close button can close it.
        /// </summary>
        private sealed class LicenseDialog
        {
            public Window Window;

            public LicenseDialog()
            {
            }

            internal void OnCloseClick(object d, System.Windows.RoutedEventArgs k)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// Holds the dialog window so its close button can close it.
        /// </summary>
        private sealed class ImportDialog
        {
            public Window Window;

            public ImportDialog()
            {
            }

            internal void OnCloseClick(object d, System.Windows.RoutedEventArgs k)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// Holds the panel window so its close button can close it.
        /// </summary>
        private sealed class PanelCloseHandler
        {
            public Window Window;

            public PanelCloseHandler()
            {
            }

            internal void OnCloseClick(object d, System.Windows.RoutedEventArgs k)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// A click passes UnitKey to plugin.SetGearTheme and then calls Owner.OnLayoutReset to
        /// redraw.
        /// </summary>
        private sealed class UnitSelectHandler
        {
            public SettingsControl Owner;
            public string UnitKey;
            public UnitSelectHandler()
            {
            }

            internal void OnSelectUnit(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Owner.plugin.SetGearTheme(this.UnitKey);
                this.Owner.OnLayoutReset();
            }
        }

        private sealed class UnitResetHandler
        {
            public SettingsControl Owner;
            public string UnitKey;

            public UnitResetHandler()
            {
            }

            /// <summary>
            /// The order is: set the font from UnitKey, queue the plugin's idle gear command, then
            /// reset the owner's theme view.
            /// </summary>
            internal void OnResetUnit(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                Owner.plugin.SetGearFont(UnitKey);
                Owner.plugin.QueueIdleGearCommand();
                Owner.OnThemeReset();
            }
        }

        /// <summary>
        /// Shared context for building one settings page. It holds the target Container, the
        /// palette, the owner and the settings object. The Create methods return elements that
        /// callers append with AddSection. The Toggle and Set methods are meant to be passed to
        /// CreateButton as onClick actions.
        /// </summary>
        private sealed class SectionBuilder
        {
            public StackPanel Container;
            public System.Windows.Media.Color AccentColor;
            public System.Windows.Media.Color TitleColor;
            public System.Windows.Media.Color SubtitleColor;
            public System.Windows.Media.Color BorderColor;
            public SettingsControl Owner;
            public DalsaLorSettings Settings;

            public SectionBuilder()
            {
            }

            internal void AddSection(UIElement element)
            {
                this.Container.Children.Add(element);
            }

            /// <summary>
            /// Builds a vertical block: a horizontal row with a 3px accent bar and a bold title,
            /// plus an optional subtitle line below it.
            /// </summary>
            internal UIElement CreateHeader(string title, string subtitle = null)
            {
                StackPanel stackPanel = new StackPanel
                {
                    Margin = new Thickness(20.0, 16.0, 20.0, 8.0)
                };
                StackPanel stackPanel2 = new StackPanel
                {
                    Orientation = Orientation.Horizontal
                };
                stackPanel2.Children.Add(new Border
                {
                    Width = 3.0,
                    CornerRadius = new CornerRadius(2.0),
                    Background = new SolidColorBrush(this.AccentColor),
                    Margin = new Thickness(0.0, 2.0, 10.0, 2.0)
                });
                stackPanel2.Children.Add(new TextBlock
                {
                    Text = title,
                    Foreground = new SolidColorBrush(this.TitleColor),
                    FontSize = 11.0,
                    FontWeight = FontWeights.Bold,
                    VerticalAlignment = VerticalAlignment.Center
                });
                stackPanel.Children.Add(stackPanel2);
                if (subtitle != null)
                {
                    // A left margin of 13 equals the bar width of 3 plus its right margin of 10,
                    // so the subtitle starts directly under the title text.
                    stackPanel.Children.Add(new TextBlock
                    {
                        Text = subtitle,
                        Foreground = new SolidColorBrush(this.SubtitleColor),
                        FontSize = 10.0,
                        Margin = new Thickness(13.0, 4.0, 0.0, 0.0)
                    });
                }
                return stackPanel;
            }

            /// <summary>
            /// Chooses the background, border and text colors from active and tint. For example,
            /// active with tint (200,50,50) gives background ARGB(85,200,50,50) and border
            /// ARGB(170,200,50,50). Active without a tint gives RGB(24,44,62) and AccentColor.
            /// Inactive gives RGB(22,22,22) and BorderColor.
            /// </summary>
            internal Border CreateButton(string text, bool active, Action onClick, System.Windows.Media.Color? tint = null)
            {
                System.Windows.Media.Color color = active
                    ? (tint.HasValue ? System.Windows.Media.Color.FromArgb(85, tint.Value.R, tint.Value.G, tint.Value.B) : System.Windows.Media.Color.FromRgb(24, 44, 62))
                    : System.Windows.Media.Color.FromRgb(22, 22, 22);
                System.Windows.Media.Color color2 = active
                    ? (tint.HasValue ? System.Windows.Media.Color.FromArgb(170, tint.Value.R, tint.Value.G, tint.Value.B) : this.AccentColor)
                    : this.BorderColor;
                System.Windows.Media.Color color3 = active ? this.TitleColor : this.SubtitleColor;
                Border border = new Border
                {
                    Background = new SolidColorBrush(color),
                    BorderBrush = new SolidColorBrush(color2),
                    BorderThickness = new Thickness(1.0),
                    CornerRadius = new CornerRadius(5.0),
                    Padding = new Thickness(13.0, 6.0, 13.0, 6.0),
                    Margin = new Thickness(0.0, 0.0, 6.0, 6.0),
                    Cursor = Cursors.Hand
                };
                // The action runs before the page is rebuilt, so the rebuilt page shows whatever
                // state onClick just changed.
                border.MouseLeftButtonUp += delegate (object d2, MouseButtonEventArgs k2)
                {
                    onClick();
                    this.Owner.BuildIFlagPage();
                };
                border.Child = new TextBlock
                {
                    Text = text,
                    Foreground = new SolidColorBrush(color3),
                    FontSize = 11.0,
                    FontWeight = (active ? FontWeights.SemiBold : FontWeights.Normal)
                };
                return border;
            }

            /// <summary>
            /// Two-column row: a fixed 130px label column and the content filling the rest. The
            /// label's 6px top padding lines it up with the 6px top padding inside the buttons.
            /// </summary>
            internal UIElement CreateRow(string label, WrapPanel content)
            {
                Grid grid = new Grid
                {
                    Margin = new Thickness(20.0, 0.0, 20.0, 8.0)
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(130.0)
                });
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(1.0, GridUnitType.Star)
                });
                grid.Children.Add(new TextBlock
                {
                    Text = label,
                    Foreground = new SolidColorBrush(this.SubtitleColor),
                    FontSize = 11.0,
                    VerticalAlignment = VerticalAlignment.Top,
                    Padding = new Thickness(0.0, 6.0, 0.0, 0.0)
                });
                Grid.SetColumn(content, 1);
                grid.Children.Add(content);
                return grid;
            }

            /// <summary>
            /// Numbered step card. A 34px first column holds a 24×24 badge whose corner radius of
            /// 12 is half its size, which makes it a circle. The title and wrapped description sit
            /// in the remaining column.
            /// </summary>
            internal UIElement CreateInfoCard(string step, string title, string description)
            {
                Border border = new Border
                {
                    Margin = new Thickness(16.0, 0.0, 16.0, 8.0),
                    CornerRadius = new CornerRadius(8.0),
                    BorderThickness = new Thickness(1.0),
                    BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(32, 32, 32)),
                    Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(13, 13, 13)),
                    Padding = new Thickness(16.0, 12.0, 16.0, 12.0)
                };
                Grid grid = new Grid();
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(34.0)
                });
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(1.0, GridUnitType.Star)
                });
                Border border2 = new Border
                {
                    Width = 24.0,
                    Height = 24.0,
                    CornerRadius = new CornerRadius(12.0),
                    Background = new SolidColorBrush(this.AccentColor),
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin = new Thickness(0.0, 1.0, 0.0, 0.0),
                    Child = new TextBlock
                    {
                        Text = step,
                        Foreground = Brushes.White,
                        FontSize = 11.0,
                        FontWeight = FontWeights.Bold,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center
                    }
                };
                grid.Children.Add(border2);
                StackPanel stackPanel = new StackPanel();
                Grid.SetColumn(stackPanel, 1);
                stackPanel.Children.Add(new TextBlock
                {
                    Text = title,
                    Foreground = new SolidColorBrush(this.TitleColor),
                    FontSize = 11.0,
                    FontWeight = FontWeights.SemiBold,
                    Margin = new Thickness(0.0, 0.0, 0.0, 4.0)
                });
                stackPanel.Children.Add(new TextBlock
                {
                    Text = description,
                    Foreground = new SolidColorBrush(this.SubtitleColor),
                    FontSize = 10.0,
                    TextWrapping = TextWrapping.Wrap,
                    LineHeight = 16.0
                });
                grid.Children.Add(stackPanel);
                border.Child = grid;
                return border;
            }

            /// <summary>
            /// The single, left and right flag options follow one rule: turning single on clears
            /// left and right, and turning left or right on clears single. Turning any option off
            /// leaves the others alone, so left and right can be on together.
            /// </summary>
            internal void ToggleSingleFlag()
            {
                this.Settings.FlagsOnSingle = !this.Settings.FlagsOnSingle;
                if (this.Settings.FlagsOnSingle)
                {
                    this.Settings.FlagsOnLeft = false;
                    this.Settings.FlagsOnRight = false;
                }
            }

            internal void ToggleLeftFlag()
            {
                this.Settings.FlagsOnLeft = !this.Settings.FlagsOnLeft;
                if (this.Settings.FlagsOnLeft)
                {
                    this.Settings.FlagsOnSingle = false;
                }
            }

            internal void ToggleRightFlag()
            {
                this.Settings.FlagsOnRight = !this.Settings.FlagsOnRight;
                if (this.Settings.FlagsOnRight)
                {
                    this.Settings.FlagsOnSingle = false;
                }
            }

            /// <summary>
            /// Flips Owner.isLoading. The flag cycle and feature cycle handlers read it to choose
            /// between sending live commands and editing settings. Turning it off also clears the
            /// plugin preview before the page is rebuilt.
            /// </summary>
            internal void ToggleActive(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Owner.isLoading = !this.Owner.isLoading;
                if (!this.Owner.isLoading)
                {
                    this.Owner.plugin.ClearPreview();
                }
                this.Owner.BuildIFlagPage();
            }

            /// <summary>
            /// The spotter options follow the same rule as the flag options: single excludes left
            /// and right, and left or right excludes single.
            /// </summary>
            internal void ToggleSpotterSingle()
            {
                this.Settings.SpotterOnSingle = !this.Settings.SpotterOnSingle;
                if (this.Settings.SpotterOnSingle)
                {
                    this.Settings.SpotterOnLeft = false;
                    this.Settings.SpotterOnRight = false;
                }
            }

            internal void ToggleSpotterLeft()
            {
                this.Settings.SpotterOnLeft = !this.Settings.SpotterOnLeft;
                if (this.Settings.SpotterOnLeft)
                {
                    this.Settings.SpotterOnSingle = false;
                }
            }

            internal void ToggleSpotterRight()
            {
                this.Settings.SpotterOnRight = !this.Settings.SpotterOnRight;
                if (this.Settings.SpotterOnRight)
                {
                    this.Settings.SpotterOnSingle = false;
                }
            }

            /// <summary>
            /// Queues a spotter command whose text comes from StringCache. Nothing is rebuilt
            /// afterwards.
            /// </summary>
            internal void OnLeftPresetClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Owner.plugin.QueueSpotterCommand(StringCache.GetText128());
            }

            internal void OnRightPresetClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Owner.plugin.QueueSpotterCommand(StringCache.GetText129());
            }

            /// <summary>
            /// The gear options follow the same single versus left/right exclusion as the flag and
            /// spotter options.
            /// </summary>
            internal void ToggleGearSingle()
            {
                this.Settings.GearOnSingle = !this.Settings.GearOnSingle;
                if (this.Settings.GearOnSingle)
                {
                    this.Settings.GearOnLeft = false;
                    this.Settings.GearOnRight = false;
                }
            }

            internal void ToggleGearLeft()
            {
                this.Settings.GearOnLeft = !this.Settings.GearOnLeft;
                if (this.Settings.GearOnLeft)
                {
                    this.Settings.GearOnSingle = false;
                }
            }

            internal void ToggleGearRight()
            {
                this.Settings.GearOnRight = !this.Settings.GearOnRight;
                if (this.Settings.GearOnRight)
                {
                    this.Settings.GearOnSingle = false;
                }
            }

            /// <summary>
            /// Plain setters, so CreateButton can take them as parameterless onClick actions.
            /// </summary>
            internal void EnableScreensaver()
            {
                this.Settings.ScreensaverEnabled = true;
            }

            internal void DisableScreensaver()
            {
                this.Settings.ScreensaverEnabled = false;
            }

            /// <summary>
            /// RotationLeft and RotationRight are set directly to 0, 1, 2 or 3, with one method per
            /// value so each can be a button action.
            /// </summary>
            internal void SetRotationLeftTo0()
            {
                this.Settings.RotationLeft = 0;
            }

            internal void SetRotationLeftTo1()
            {
                this.Settings.RotationLeft = 1;
            }

            internal void SetRotationLeftTo2()
            {
                this.Settings.RotationLeft = 2;
            }

            internal void SetRotationLeftTo3()
            {
                this.Settings.RotationLeft = 3;
            }

            internal void SetRotationRightTo0()
            {
                this.Settings.RotationRight = 0;
            }

            internal void SetRotationRightTo1()
            {
                this.Settings.RotationRight = 1;
            }

            internal void SetRotationRightTo2()
            {
                this.Settings.RotationRight = 2;
            }

            internal void SetRotationRightTo3()
            {
                this.Settings.RotationRight = 3;
            }
        }

        /// <summary>
        /// Runs OnClick and then rebuilds the page through the section's owner, the same order
        /// CreateButton's inline delegate uses.
        /// </summary>
        private sealed class ButtonClickBinder
        {
            public Action OnClick;
            public SettingsControl.SectionBuilder Section;

            public ButtonClickBinder()
            {
            }

            internal void OnMouseUp(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.OnClick();
                this.Section.Owner.BuildIFlagPage();
            }
        }

        /// <summary>
        /// Cycles one flag tile. In isLoading mode a click sends the flag command and leaves
        /// settings unchanged. Otherwise it inverts the stored flag and rebuilds the page.
        /// </summary>
        private sealed class FlagCycleHandler
        {
            public string FlagName;
            public SettingsControl.SectionBuilder Section;

            public FlagCycleHandler()
            {
            }

            internal void OnFlagClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                if (this.Section.Owner.isLoading)
                {
                    this.Section.Owner.plugin.QueueFlagCommand(this.FlagName);
                    return;
                }
                // A missing key counts as enabled. For example, no entry gives wasEnabled true and
                // stores false, a stored false gives wasEnabled false and stores true, and a
                // stored true stores false.
                bool wasEnabled = !this.Section.Settings.FlagEnabled.TryGetValue(this.FlagName, out var stored) || stored;
                this.Section.Settings.FlagEnabled[this.FlagName] = !wasEnabled;
                this.Section.Owner.BuildIFlagPage();
            }
        }

        private sealed class FeatureCycleHandler
        {
            public string FeatureName;
            public SettingsControl.SectionBuilder Section;

            public FeatureCycleHandler()
            {
            }

            /// <summary>
            /// Cycles one feature tile. In isLoading mode a click sends a dash command; otherwise
            /// it inverts the feature setting and rebuilds the page.
            /// </summary>
            internal void OnFeatureClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                if (this.Section.Owner.isLoading)
                {
                    this.Section.Owner.plugin.QueueDashCommand(this.FeatureName);
                    return;
                }
                // A missing feature is first seeded as true, so the inversion below stores false.
                // As with flags, an absent entry is treated as enabled.
                if (!this.Section.Settings.FeatureEnabled.ContainsKey(this.FeatureName))
                {
                    this.Section.Settings.FeatureEnabled[this.FeatureName] = true;
                }
                this.Section.Settings.FeatureEnabled[this.FeatureName] = !this.Section.Settings.FeatureEnabled[this.FeatureName];
                this.Section.Owner.BuildIFlagPage();
            }
        }

        /// <summary>
        /// Scrolls two transforms in opposite directions, endlessly, by the measured width of a
        /// text string once the label has loaded.
        /// </summary>
        private sealed class MarqueeAnimator
        {
            public TextBlock Label;
            public TranslateTransform LeftTransform;
            public TranslateTransform RightTransform;

            public MarqueeAnimator()
            {
            }

            internal void OnLoaded(object d, System.Windows.RoutedEventArgs k)
            {
                // FormattedText needs the label's real pixels-per-DIP to measure width correctly
                // on scaled displays.
                double pixelsPerDip = VisualTreeHelper.GetDpi(this.Label).PixelsPerDip;
                Typeface typeface = new Typeface(new System.Windows.Media.FontFamily(StringCache.GetText150()), System.Windows.FontStyles.Normal, System.Windows.FontWeights.Bold, FontStretches.Normal);
                // Text and font family come from StringCache. The width is measured at 16 in bold,
                // so the scroll distance follows that string's rendered width.
                FormattedText formattedText = new FormattedText(StringCache.GetText222(), CultureInfo.InvariantCulture, System.Windows.FlowDirection.LeftToRight, typeface, 16.0, Brushes.White, pixelsPerDip);
                double width = formattedText.Width;
                // The speed is fixed at 35 ms per pixel. For example, a 240px-wide string gives an
                // 8400 ms pass.
                Duration duration = new Duration(TimeSpan.FromMilliseconds(width * 35.0));
                // The left transform slides from 0 to -width and the right transform from -width
                // to 0, with the same duration, so they move in step but in opposite directions,
                // and RepeatBehavior.Forever restarts each pass.
                System.Windows.Media.Animation.DoubleAnimation doubleAnimation = new System.Windows.Media.Animation.DoubleAnimation(0.0, -width, duration)
                {
                    RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever
                };
                System.Windows.Media.Animation.DoubleAnimation doubleAnimation2 = new System.Windows.Media.Animation.DoubleAnimation(-width, 0.0, duration)
                {
                    RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever
                };
                this.LeftTransform.BeginAnimation(TranslateTransform.XProperty, doubleAnimation);
                this.RightTransform.BeginAnimation(TranslateTransform.XProperty, doubleAnimation2);
            }
        }

        /// <summary>
        /// A click passes ThemeName to plugin.SetGearTheme and rebuilds the page.
        /// </summary>
        private sealed class ThemeTileContext
        {
            public string ThemeName;
            public SettingsControl.SectionBuilder Section;

            public ThemeTileContext()
            {
            }

            internal void OnThemeSelect(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Section.Owner.plugin.SetGearTheme(this.ThemeName);
                this.Section.Owner.BuildIFlagPage();
            }
        }

        /// <summary>
        /// A click sets the font, queues the plugin's idle gear command, then rebuilds the page.
        /// </summary>
        private sealed class FontTileContext
        {
            public string FontName;
            public SettingsControl.SectionBuilder Section;

            public FontTileContext()
            {
            }

            internal void OnFontSelect(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Section.Owner.plugin.SetGearFont(this.FontName);
                this.Section.Owner.plugin.QueueIdleGearCommand();
                this.Section.Owner.BuildIFlagPage();
            }
        }

        /// <summary>
        /// A click only queues a gear command for Gear. The page is not rebuilt.
        /// </summary>
        private sealed class ChipContext
        {
            public string Gear;
            public SettingsControl.SectionBuilder Section;

            public ChipContext()
            {
            }

            internal void OnGearClick(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                this.Section.Owner.plugin.QueueGearCommand(this.Gear);
            }
        }

        /// <summary>
        /// Links one brightness slider to its value label. The label and setting update right away,
        /// while the plugin call waits until the slider has been still for 300 ms.
        /// </summary>
        private sealed class BrightnessContext
        {
            public TextBlock ValueLabel;
            public Slider Slider;
            public SettingsControl.SectionBuilder Section;

            public BrightnessContext()
            {
            }

            internal void OnSliderChanged(object d, System.Windows.RoutedPropertyChangedEventArgs<double> k)
            {
                SettingsControl.BrightnessDebounceHandler handler = new SettingsControl.BrightnessDebounceHandler();
                handler.Parent = this;
                // Changes made while the owner sets the slider itself (autoRefresh) update neither
                // the label, the setting nor the plugin.
                if (this.Section.Owner.autoRefresh)
                {
                    return;
                }
                // The slider value is truncated, so 42.7 becomes 42 for both the label and
                // BrightnessLevelMatrix.
                int level = (int)k.NewValue;
                this.ValueLabel.Text = string.Format(StringCache.GetText255(), level);
                this.Section.Settings.BrightnessLevelMatrix = level;
                // The debounce stops and replaces the shared timer on every change. For example,
                // moves at 0, 100 and 200 ms produce one plugin call at about 500 ms.
                this.Section.Owner.refreshTimer?.Stop();
                this.Section.Owner.refreshTimer = new DispatcherTimer
                {
                    Interval = TimeSpan.FromMilliseconds(300.0)
                };
                // The debounce handler reads the slider itself when it fires, so it gets the value
                // at that moment rather than the one passed to this event.
                handler.Slider = this.Slider;
                this.Section.Owner.refreshTimer.Tick += handler.OnDebounceTick;
                this.Section.Owner.refreshTimer.Start();
            }
        }

        private sealed class BrightnessDebounceHandler
        {
            public Slider Slider;
            public SettingsControl.BrightnessContext Parent;

            public BrightnessDebounceHandler()
            {
            }

            /// <summary>
            /// Stopping first makes the timer fire only once. The brightness sent is the slider's
            /// current value, truncated to int.
            /// </summary>
            internal void OnDebounceTick(object d, EventArgs k)
            {
                this.Parent.Section.Owner.refreshTimer.Stop();
                this.Parent.Section.Owner.plugin.SetMatrixBrightness((int)this.Slider.Value);
            }
        }

        /// <summary>
        /// Turns a stored list into a string array of exactly Defaults.Length entries.
        /// </summary>
        private sealed class ValueArrayResolver
        {
            public string[] Defaults;

            public ValueArrayResolver()
            {
            }

            internal string[] ResolveValues(List<string> d)
            {
                // A null list or a length mismatch is replaced wholesale by
                // CreateEmptyLayout(Defaults.Length). For example, with 4 defaults, a list of 3
                // gives an empty 4-slot layout, and a list of 4 is copied into a new array.
                if (d == null || d.Count != this.Defaults.Length)
                {
                    return SettingsControl.CreateEmptyLayout(this.Defaults.Length);
                }
                return d.ToArray();
            }
        }

        /// <summary>
        /// Collapsed is a one-element array so the open/closed state lives in a shared box: any
        /// code holding the same array sees the change made here.
        /// </summary>
        private sealed class CollapseToggleHandler
        {
            public bool[] Collapsed;
            public WrapPanel Body;
            public TextBlock ToggleLabel;
            public CollapseToggleHandler()
            {
            }

            internal void OnToggleCollapse(object d, System.Windows.Input.MouseButtonEventArgs k)
            {
                // Flips the state, then derives the body visibility and the label text from the
                // new value, so the two cannot disagree.
                this.Collapsed[0] = !this.Collapsed[0];
                this.Body.Visibility = ((!this.Collapsed[0]) ? Visibility.Visible : Visibility.Collapsed);
                this.ToggleLabel.Text = (this.Collapsed[0] ? StringCache.GetText275() : StringCache.GetText276());
            }
        }

        /// <summary>
        /// Drag source for one palette item. Dragging with the left button starts a Copy drag that
        /// carries Item.Id as a string.
        /// </summary>
        private sealed class DragSourceHandler
        {
            public Border Tile;
            public ToolbarButton Item;
            public System.Windows.Media.Color NormalBackground;
            public System.Windows.Media.Color NormalBorder;
            public System.Windows.Media.Color HoverBackground;
            public System.Windows.Media.Color HoverBorder;

            public DragSourceHandler()
            {
            }

            internal void OnDragStart(object d, System.Windows.Input.MouseEventArgs k)
            {
                // Mouse movement without the left button pressed does not start a drag.
                bool flag = k.LeftButton != MouseButtonState.Pressed;
                if (!flag)
                {
                    DataObject data = new DataObject(DataFormats.StringFormat, Item.Id);
                    DragDrop.DoDragDrop(Tile, data, DragDropEffects.Copy);
                }
            }

            /// <summary>
            /// Entering applies the Normal colors and leaving applies the Hover colors, in that
            /// order, as the fields are assigned.
            /// </summary>
            internal void OnHoverEnter(object d, System.Windows.Input.MouseEventArgs k)
            {
                Tile.Background = new SolidColorBrush(NormalBackground);
                Tile.BorderBrush = new SolidColorBrush(NormalBorder);
            }

            internal void OnHoverLeave(object d, System.Windows.Input.MouseEventArgs k)
            {
                Tile.Background = new SolidColorBrush(HoverBackground);
                Tile.BorderBrush = new SolidColorBrush(HoverBorder);
            }
        }
        /// <summary>
        /// One slot on the owner's current page for Group, at position Index. It takes dropped item
        /// ids, can be dragged out itself unless IsLocked, and can be cleared.
        /// </summary>
        private sealed class DropTargetHandler
        {

            public Border Tile;

            public System.Windows.Media.Color DragOverBackground;

            public System.Windows.Media.Color IdleBackground;

            public System.Windows.Media.Color IdleBorder;

            public SettingsControl Owner;

            public string Group;

            public int Index;

            public bool IsLocked;

            public string ItemId;

            public DropTargetHandler()
            {
            }

            /// <summary>
            /// Shows the drag-over colors and accepts the drag as Copy whatever data is offered.
            /// The data is only checked in OnDrop.
            /// </summary>
            internal void OnDragEnter(object d, DragEventArgs k)
            {
                Tile.Background = new SolidColorBrush(DragOverBackground);
                Tile.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(85, 85, 136));
                k.Effects = DragDropEffects.Copy;
                k.Handled = true;
            }

            internal void OnDragLeave(object d, DragEventArgs k)
            {
                Tile.Background = new SolidColorBrush(IdleBackground);
                Tile.BorderBrush = new SolidColorBrush(IdleBorder);
            }

            /// <summary>
            /// Only string data is accepted. Anything else is ignored and the event stays
            /// unhandled.
            /// </summary>
            internal void OnDrop(object d, DragEventArgs k)
            {
                bool flag = !k.Data.GetDataPresent(DataFormats.StringFormat);
                if (!flag)
                {
                    string value = (string)k.Data.GetData(DataFormats.StringFormat);
                    // pageRows is indexed by group, then by the owner's currentIndex page, then by
                    // slot, so only the slot on the page being shown changes. It is saved before
                    // the redraw, so the redrawn layout reads the stored state.
                    Owner.pageRows[Group][Owner.currentIndex][Index] = value;
                    Owner.SavePages();
                    Owner.ShowModelLayout(Group);
                    k.Handled = true;
                }
            }

            /// <summary>
            /// A filled, unlocked slot starts a Move drag carrying its ItemId, so it can be dropped
            /// onto another slot.
            /// </summary>
            internal void OnDragBegin(object d, MouseEventArgs k)
            {
                bool flag = k.LeftButton == MouseButtonState.Pressed & !IsLocked;
                if (flag)
                {
                    DataObject data = new DataObject(DataFormats.StringFormat, ItemId);
                    DragDrop.DoDragDrop(Tile, data, DragDropEffects.Move);
                }
            }

            internal void OnClearSlot(object d, MouseButtonEventArgs k)
            {
                // The slot is reset to the StringCache.GetText3 value and goes through the same
                // save and redraw as OnDrop.
                Owner.pageRows[Group][Owner.currentIndex][Index] = StringCache.GetText3();
                Owner.SavePages();
                Owner.ShowModelLayout(Group);
                k.Handled = true;
            }
        }
        private sealed partial class RpmSection
        {

            /// <summary>
            /// Builder context for one section: rows are appended to Container and styled with the
            /// palette below, and Settings and Owner are there for the section's handlers.
            /// </summary>
            public StackPanel Container;

            public System.Windows.Media.Color AccentBorderColor;

            public System.Windows.Media.Color AccentTextColor;

            public System.Windows.Media.Color SubtitleColor;

            public System.Windows.Media.Color InactiveTextColor;

            public System.Windows.Media.Color InactiveBorderColor;

            public SettingsControl Owner;

            public DalsaLorSettings Settings;

            public TextBox InputBox;

            public TextBlock ValueLabel;

            public RpmSection()
            {
            }

            internal void AddRow(UIElement element)
            {
                Container.Children.Add(element);
            }

            /// <summary>
            /// Unlike SectionBuilder.CreateHeader, the subtitle sits on the same line as the title,
            /// after a separator from StringCache, and the title is larger at 12.
            /// </summary>
            internal UIElement CreateHeader(string title, string subtitle = null)
            {
                StackPanel stackPanel = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(20.0, 20.0, 20.0, 14.0),
                    VerticalAlignment = VerticalAlignment.Center
                };
                stackPanel.Children.Add(new Border
                {
                    Width = 3.0,
                    CornerRadius = new CornerRadius(2.0),
                    Background = new SolidColorBrush(AccentBorderColor),
                    Margin = new Thickness(0.0, 1.0, 10.0, 1.0)
                });
                stackPanel.Children.Add(new TextBlock
                {
                    Text = title,
                    Foreground = new SolidColorBrush(AccentTextColor),
                    FontSize = 12.0,
                    FontWeight = FontWeights.Bold,
                    VerticalAlignment = VerticalAlignment.Center
                });
                if (subtitle != null)
                {
                    stackPanel.Children.Add(new TextBlock
                    {
                        Text = StringCache.GetHeaderSeparator() + subtitle,
                        Foreground = new SolidColorBrush(SubtitleColor),
                        FontSize = 10.0,
                        VerticalAlignment = VerticalAlignment.Center
                    });
                }
                return stackPanel;
            }

            /// <summary>
            /// Same two-column layout as SectionBuilder.CreateRow, but the label column width can
            /// be changed and defaults to 140 rather than 130, with 5px top padding on the label.
            /// </summary>
            internal UIElement CreateRow(string label, UIElement content, int labelWidth = 140)
            {
                Grid grid = new Grid
                {
                    Margin = new Thickness(20.0, 0.0, 20.0, 10.0)
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(labelWidth)
                });
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(1.0, GridUnitType.Star)
                });
                grid.Children.Add(new TextBlock
                {
                    Text = label,
                    Foreground = new SolidColorBrush(InactiveTextColor),
                    FontSize = 11.0,
                    VerticalAlignment = VerticalAlignment.Top,
                    Padding = new Thickness(0.0, 5.0, 0.0, 0.0)
                });
                Grid.SetColumn(content, 1);
                grid.Children.Add(content);
                return grid;
            }
        }
    }
}
