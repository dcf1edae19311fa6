/*
 * Builds the content of one settings tab into IFlagTabPanel, choosing the tab by comparing
 * pageTitle against a set of cached strings. A single SectionBuilder is set up with this control,
 * the panel and plugin.Settings, and every header, row and tile goes through it. Click handling is
 * passed to small per-tile objects (FlagCycleHandler, FeatureCycleHandler, ThemeTileContext,
 * FontTileContext, ChipContext, BrightnessContext), each holding that section plus the item it
 * stands for. Tab button styles are set first, then each known title's branch adds its sections
 * and returns; any other title falls through to the screensaver, rotation and brightness controls
 * at the end.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using Resources;

namespace SydeVio
{
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// Rebuilds the page from nothing on every call: the container is cleared, then the tab
        /// styles are set and one branch fills the panel. Whether tiles draw as on or off is read
        /// from the settings while they are built; the colours of an existing tile do not change
        /// here after that.
        /// </summary>
        private void BuildIFlagPage()
        {
            var section = new SectionBuilder();
            section.Owner = this;
            // The null-conditional call allows refreshTimer to be unset. It is stopped before the
            // old children are removed, and nothing in this method starts it again.
            refreshTimer?.Stop();
            // The container must be set before Clear on the next line, because the clear runs
            // through section.Container rather than through IFlagTabPanel directly.
            section.Container = IFlagTabPanel;
            section.Container.Children.Clear();
            // All later reads of on/off state, FlagEnabled, FeatureEnabled, themes, fonts,
            // rotation and brightness go through section.Settings, so every handler that holds
            // section sees the same settings object.
            section.Settings = plugin.Settings;

            // Shared palette for this page. cBorder and cBg are the off-state border and fill of
            // the flag and feature tiles, cInact is their off-state text, and cAccent marks the
            // selected theme or font.
            var cAccent  = Color.FromRgb(58, 95, 125);
            var cBorder  = Color.FromRgb(34, 34, 34);
            var cW       = Colors.White;
            var cDim     = Color.FromRgb(136, 136, 136);
            var cInact   = Color.FromRgb(58, 58, 58);
            var cBg      = Color.FromRgb(12, 12, 12);
            section.AccentColor   = cAccent;
            section.BorderColor   = cBorder;
            section.TitleColor    = cW;
            section.SubtitleColor = cDim;

            // Each tab button gets the resource keyed by GetText152 when pageTitle equals that
            // tab's title, and the GetText151 one otherwise, so only the matching tab has the
            // first style. FindResource throws if a key is missing, and the as cast gives null if
            // the resource is not a Style.
            SetupTabButton.Style     = FindResource(pageTitle == StringCache.GetText74() ? StringCache.GetText152() : StringCache.GetText151()) as Style;
            FlagsTabButton.Style  = FindResource(pageTitle == StringCache.GetText86() ? StringCache.GetText152() : StringCache.GetText151()) as Style;
            SpotterTabButton.Style  = FindResource(pageTitle == StringCache.GetText87() ? StringCache.GetText152() : StringCache.GetText151()) as Style;
            ThemesTabButton.Style     = FindResource(pageTitle == StringCache.GetText88() ? StringCache.GetText152() : StringCache.GetText151()) as Style;
            FontTabButton.Style     = FindResource(pageTitle == StringCache.GetText89() ? StringCache.GetText152() : StringCache.GetText151()) as Style;
            DeviceTabButton.Style     = FindResource(pageTitle == StringCache.GetText90() ? StringCache.GetText152() : StringCache.GetText151()) as Style;

            // First branch. A gradient card with a button wired to OnExportSettingsClick, then a
            // header and four info cards, then a 12-pixel spacer. It returns so that no later
            // branch adds to the panel.
            if (pageTitle == StringCache.GetText74())
            {
                var infoCard = new System.Windows.Controls.Border
                {
                    Margin          = new Thickness(16, 14, 16, 8),
                    CornerRadius    = new CornerRadius(10),
                    BorderThickness = new Thickness(1),
                    BorderBrush     = new SolidColorBrush(cAccent),
                    Padding         = new Thickness(20, 18, 20, 18)
                };
                {
                    // Start (0,0) and end (1,1) run in the brush's default relative coordinates,
                    // so the fade goes from the card's top-left corner to its bottom-right,
                    // whatever size the card is.
                    var gbrush = new System.Windows.Media.LinearGradientBrush
                    {
                        StartPoint = new System.Windows.Point(0, 0),
                        EndPoint   = new System.Windows.Point(1, 1)
                    };
                    gbrush.GradientStops.Add(new System.Windows.Media.GradientStop(Color.FromRgb(10, 26, 38), 0));
                    gbrush.GradientStops.Add(new System.Windows.Media.GradientStop(Color.FromRgb(7, 15, 22), 1));
                    infoCard.Background = gbrush;
                }

                var panel = new System.Windows.Controls.StackPanel();
                panel.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text       = StringCache.GetText153(),
                    FontSize   = 13,
                    FontWeight = FontWeights.Bold,
                    Foreground = new SolidColorBrush(cAccent),
                    Margin     = new Thickness(0, 0, 0, 6)
                });
                panel.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text         = StringCache.GetText154(),
                    FontSize     = 11,
                    Foreground   = new SolidColorBrush(Color.FromRgb(170, 187, 204)),
                    TextWrapping = TextWrapping.Wrap,
                    LineHeight   = 18,
                    Margin       = new Thickness(0, 0, 0, 14)
                });
                var infoBtn = new System.Windows.Controls.Button
                {
                    Content         = StringCache.GetText155(),
                    Style           = FindResource(StringCache.GetText156()) as Style,
                    Background      = new SolidColorBrush(cAccent),
                    BorderBrush     = new SolidColorBrush(cAccent),
                    Padding         = new Thickness(24, 11, 24, 11),
                    FontSize        = 13,
                    FontWeight      = FontWeights.Bold,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                };
                // The handler is attached before the button is added to the panel. This card is
                // the first item handed to AddSection, ahead of the header below.
                infoBtn.Click += OnExportSettingsClick;
                panel.Children.Add(infoBtn);
                infoCard.Child = panel;
                section.AddSection(infoCard);

                section.AddSection(section.CreateHeader(StringCache.GetText157(), null));
                section.AddSection(section.CreateInfoCard(StringCache.GetText158(), StringCache.GetText159(), StringCache.GetText160()));
                section.AddSection(section.CreateInfoCard(StringCache.GetText161(), StringCache.GetText162(), StringCache.GetText163()));
                section.AddSection(section.CreateInfoCard(StringCache.GetText164(), StringCache.GetText165(), StringCache.GetText166()));
                section.AddSection(section.CreateInfoCard(StringCache.GetText167(), StringCache.GetText168(), StringCache.GetText169()));
                section.AddSection(new System.Windows.Controls.Border { Height = 12 });
                return;
            }

            // Second branch. Placement chips, a note box, a header row with a clickable lock
            // badge, a 4-column grid of flag tiles, then a 3-column grid of feature tiles.
            if (pageTitle == StringCache.GetText86())
            {
                section.AddSection(section.CreateHeader(StringCache.GetText170(), StringCache.GetText171()));
                // Each CreateButton gets a label, the current bool from the settings to show it as
                // on or off, and the section method to run on click. The three chips for single,
                // left and right are independent, so any mix of them can be on.
                section.AddSection(section.CreateRow(StringCache.GetText172(), CreateChipRow(new System.Windows.Controls.Border[]
                {
                    section.CreateButton(StringCache.GetText173(), section.Settings.FlagsOnSingle, section.ToggleSingleFlag, null),
                    section.CreateButton(StringCache.GetText128(), section.Settings.FlagsOnLeft, section.ToggleLeftFlag, null),
                    section.CreateButton(StringCache.GetText129(), section.Settings.FlagsOnRight, section.ToggleRightFlag, null)
                })));

                section.AddSection(CreateSeparator());
                {
                var previewBox = new System.Windows.Controls.Border
                {
                    Margin = new Thickness(16, 0, 16, 4),
                    Padding = new Thickness(14, 12, 14, 12),
                    CornerRadius = new CornerRadius(6),
                    Background = new SolidColorBrush(Color.FromRgb(10, 10, 10)),
                    BorderBrush = new SolidColorBrush(Color.FromRgb(30, 30, 30)),
                    BorderThickness = new Thickness(1)
                };
                var prevStack = new System.Windows.Controls.StackPanel();
                prevStack.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text = StringCache.GetText174(),
                    Foreground = new System.Windows.Media.SolidColorBrush(cDim),
                    FontSize = 11,
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    LineHeight = 18,
                    Margin = new Thickness(0, 0, 0, 8)
                });
                prevStack.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text = StringCache.GetText175(),
                    Foreground = new System.Windows.Media.SolidColorBrush(cInact),
                    FontSize = 10,
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    LineHeight = 17
                });
                previewBox.Child = prevStack;
                section.AddSection(previewBox);
                }

                // Column 0 is star-sized and takes the leftover width for the label stack. Column
                // 1 is Auto and only as wide as the lock badge, which keeps the badge on the right
                // edge.
                var panelGrid = new System.Windows.Controls.Grid { Margin = new Thickness(20, 16, 20, 8) };
                panelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                panelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = System.Windows.GridLength.Auto });

                var lblStack = new System.Windows.Controls.StackPanel();
                {
                    var hdrStack = new System.Windows.Controls.StackPanel { Orientation = Orientation.Horizontal };
                    // A 3-pixel accent bar sits to the left of the heading text. The text below it
                    // is indented by 13 pixels, the bar's 3 plus its right margin of 10, so it
                    // lines up with the heading text.
                    hdrStack.Children.Add(new System.Windows.Controls.Border { Width = 3, CornerRadius = new System.Windows.CornerRadius(2),
                        Background = new SolidColorBrush(cAccent), Margin = new Thickness(0,2,10,2) });
                    hdrStack.Children.Add(new System.Windows.Controls.TextBlock
                    {
                        Text = StringCache.GetText176(),
                        Foreground = new SolidColorBrush(cW),
                        FontSize = 11,
                        FontWeight = FontWeights.Bold,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center
                    });
                    lblStack.Children.Add(hdrStack);
                }
                // isLoading picks both this caption and the lock badge's look below. When true,
                // the badge gets a 0x33 (about 20%) alpha green fill, a green border and bold
                // text; when false, it is dark grey.
                lblStack.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text = isLoading ? StringCache.GetText178() : StringCache.GetText177(),
                    Foreground = new SolidColorBrush(cDim),
                    FontSize = 10,
                    Margin = new Thickness(13, 4, 0, 0)
                });
                panelGrid.Children.Add(lblStack);

                var lockBorder = new System.Windows.Controls.Border
                {
                    CornerRadius = new CornerRadius(4),
                    BorderThickness = new Thickness(1),
                    Padding = new Thickness(8, 3, 8, 3),
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    Background = new SolidColorBrush(isLoading ? Color.FromArgb(0x33,0,255,68) : Color.FromRgb(16,16,16)),
                    BorderBrush = new SolidColorBrush(isLoading ? Color.FromRgb(0,170,68) : Color.FromRgb(40,40,40)),
                    Cursor = System.Windows.Input.Cursors.Hand,
                    Child = new System.Windows.Controls.TextBlock
                    {
                        Text = isLoading ? StringCache.GetText180() : StringCache.GetText179(),
                        Foreground = new SolidColorBrush(isLoading ? Color.FromRgb(0,255,102) : Color.FromRgb(68,68,68)),
                        FontSize = 10,
                        FontWeight = isLoading ? FontWeights.Bold : FontWeights.Normal
                    }
                };
                // The whole badge Border, not only its text, takes the mouse-up, and it calls
                // section.ToggleActive. The Hand cursor shows it is clickable.
                lockBorder.MouseLeftButtonUp += section.ToggleActive;
                System.Windows.Controls.Grid.SetColumn(lockBorder, 1);
                panelGrid.Children.Add(lockBorder);
                section.AddSection(panelGrid);

                // Fourteen entries of full name, short label and tile colour. The full name is the
                // key looked up in FlagEnabled and given to the handler, and the short label is
                // what the tile shows, in upper case.
                var colors2 = new (string Name, string Short, Color C)[]
                {
                    (StringCache.GetText181(), StringCache.GetText182(), Color.FromRgb(0,187,68)),
                    (StringCache.GetText183(), StringCache.GetText184(), Color.FromRgb(255,204,0)),
                    (StringCache.GetText185(), StringCache.GetText186(), Color.FromRgb(255,170,0)),
                    (StringCache.GetText187(), StringCache.GetText188(), Color.FromRgb(34,119,255)),
                    (StringCache.GetText189(), StringCache.GetText190(), Color.FromRgb(255,34,0)),
                    (StringCache.GetText191(), StringCache.GetText192(), Color.FromRgb(221,221,221)),
                    (StringCache.GetText122(), StringCache.GetText193(), Color.FromRgb(204,204,204)),
                    (StringCache.GetText126(), StringCache.GetText194(), Color.FromRgb(68,68,68)),
                    (StringCache.GetText127(), StringCache.GetText195(), Color.FromRgb(255,119,0)),
                    (StringCache.GetText196(), StringCache.GetText197(), Color.FromRgb(255,153,0)),
                    (StringCache.GetText198(), StringCache.GetText199(), Color.FromRgb(255,170,0)),
                    (StringCache.GetText200(), StringCache.GetText201(), Color.FromRgb(85,85,85)),
                    (StringCache.GetText202(), StringCache.GetText203(), Color.FromRgb(255,68,187)),
                    (StringCache.GetText123(), StringCache.GetText204(), Color.FromRgb(255,136,0)),
                };

                // With 4 columns, the 14 flag tiles fill 4 rows: three full rows and a last row of
                // 2. UniformGrid gives every cell the same width.
                var grid2 = new System.Windows.Controls.Primitives.UniformGrid { Columns = 4,
                    Margin = new Thickness(16, 0, 16, 4) };

                foreach (var (name2, shortLabel, col2) in colors2)
                {
                    // A new handler is made for each tile and keeps that tile's name and the
                    // shared section. Each click therefore reaches its own flag, without relying
                    // on a lambda capturing the loop variable.
                    var flagHandler = new FlagCycleHandler();
                    flagHandler.Section = section;
                    // A flag missing from FlagEnabled counts as enabled: TryGetValue fails, and
                    // the negation makes the result true. Only a stored false turns a flag off.
                    // Feature tiles below use the opposite default.
                    bool enabled2 = !section.Settings.FlagEnabled.TryGetValue(name2, out bool f2) || f2;
                    flagHandler.FlagName = name2;
                    var btn2 = new System.Windows.Controls.Border
                    {
                        Height          = 36,
                        Margin          = new Thickness(0, 0, 4, 4),
                        CornerRadius    = new CornerRadius(5),
                        BorderThickness = new Thickness(1),
                        BorderBrush     = new SolidColorBrush(enabled2 ? Color.FromArgb(204,col2.R,col2.G,col2.B) : cBorder),
                        Background      = !enabled2 ? (System.Windows.Media.Brush)new SolidColorBrush(cBg) :
                                          new System.Windows.Media.LinearGradientBrush(
                                              new System.Windows.Media.GradientStopCollection { new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromArgb(53,col2.R,col2.G,col2.B), 0), new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromArgb(16,col2.R,col2.G,col2.B), 1) },
                                              new System.Windows.Point(0, 0), new System.Windows.Point(0, 1)),
                        ClipToBounds    = true,
                        Cursor          = System.Windows.Input.Cursors.Hand,
                        Child           = new System.Windows.Controls.TextBlock
                        {
                            Text = shortLabel.ToUpper(),
                            FontSize = 9, FontFamily = new System.Windows.Media.FontFamily(StringCache.GetText150()),
                            FontWeight = enabled2 ? FontWeights.SemiBold : FontWeights.Normal,
                            Foreground = new SolidColorBrush(enabled2 ? cW : cInact),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                            TextAlignment = System.Windows.TextAlignment.Center,
                            TextWrapping = TextWrapping.Wrap,
                            Margin = new Thickness(4, 0, 4, 0)
                        }
                    };
                    btn2.MouseLeftButtonUp += flagHandler.OnFlagClick;
                    grid2.Children.Add(btn2);
                }
                section.AddSection(grid2);
                section.AddSection(CreateSeparator());
                // isLoading also picks the subtitle of the feature header, so the header text
                // follows the same flag as the lock badge above it.
                section.AddSection(section.CreateHeader(StringCache.GetText205(), isLoading ? StringCache.GetText207() : StringCache.GetText206()));

                var features2 = new (string Key, string Short, Color C)[]
                {
                    (StringCache.GetText208(), StringCache.GetText209(), Color.FromRgb(255,102,0)),
                    (StringCache.GetText210(), StringCache.GetText211(), Color.FromRgb(255,153,0)),
                    (StringCache.GetText212(), StringCache.GetText213(), Color.FromRgb(255,204,0)),
                    (StringCache.GetText214(), StringCache.GetText215(), Color.FromRgb(0,204,170)),
                    (StringCache.GetText216(), StringCache.GetText217(), Color.FromRgb(0,255,136)),
                    (StringCache.GetText218(), StringCache.GetText219(), Color.FromRgb(255,34,68)),
                };
                // Three columns for six features gives two full rows of equal cells.
                var grid3 = new System.Windows.Controls.Primitives.UniformGrid { Columns = 3,
                    Margin = new Thickness(16, 0, 16, 4) };
                foreach (var (feat, featLabel2, featCol) in features2)
                {
                    var featureHandler = new FeatureCycleHandler();
                    featureHandler.Section = section;
                    // Unlike flags, a feature missing from FeatureEnabled counts as disabled.
                    // TryGetValue must succeed and the stored value must be true. With no entries
                    // at all, all six tiles draw in the off style.
                    bool fEnabled = section.Settings.FeatureEnabled.TryGetValue(feat, out bool fv) && fv;
                    featureHandler.FeatureName = feat;
                    var featBtn = new System.Windows.Controls.Border
                    {
                        Height          = 36,
                        Margin          = new Thickness(0, 0, 4, 4),
                        CornerRadius    = new CornerRadius(5),
                        BorderThickness = new Thickness(1),
                        BorderBrush     = new SolidColorBrush(fEnabled ? Color.FromArgb(204,featCol.R,featCol.G,featCol.B) : cBorder),
                        Background      = !fEnabled ? (System.Windows.Media.Brush)new SolidColorBrush(cBg) :
                                          new System.Windows.Media.LinearGradientBrush(
                                              new System.Windows.Media.GradientStopCollection { new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromArgb(53,featCol.R,featCol.G,featCol.B), 0), new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromArgb(16,featCol.R,featCol.G,featCol.B), 1) },
                                              new System.Windows.Point(0, 0), new System.Windows.Point(0, 1)),
                        ClipToBounds    = true,
                        Cursor          = System.Windows.Input.Cursors.Hand,
                        Child = new System.Windows.Controls.TextBlock
                        {
                            Text = featLabel2.ToUpper(), FontSize = 9,
                            FontWeight = fEnabled ? FontWeights.SemiBold : FontWeights.Normal,
                            Foreground = new SolidColorBrush(fEnabled ? cW : cInact),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                            TextAlignment = System.Windows.TextAlignment.Center,
                            TextWrapping = TextWrapping.Wrap,
                            Margin = new Thickness(4, 0, 4, 0)
                        }
                    };
                    featBtn.MouseLeftButtonUp += featureHandler.OnFeatureClick;
                    grid3.Children.Add(featBtn);
                }
                section.AddSection(grid3);

                section.AddSection(new System.Windows.Controls.Border { Height = 8 });
                return;
            }

            // Third branch. Placement chips, then a card with a three-column diagram: a scrolling
            // left bar, a drawn car, and a scrolling right bar. MarqueeAnimator holds the two
            // transforms and the left label.
            if (pageTitle == StringCache.GetText87())
            {
                var marquee = new MarqueeAnimator();
                section.AddSection(section.CreateHeader(StringCache.GetText220(), StringCache.GetText221()));
                section.AddSection(section.CreateRow(StringCache.GetText172(), CreateChipRow(new System.Windows.Controls.Border[]
                {
                    section.CreateButton(StringCache.GetText173(), section.Settings.SpotterOnSingle, section.ToggleSpotterSingle, null),
                    section.CreateButton(StringCache.GetText128(), section.Settings.SpotterOnLeft, section.ToggleSpotterLeft, null),
                    section.CreateButton(StringCache.GetText129(), section.Settings.SpotterOnRight, section.ToggleSpotterRight, null)
                })));
                section.AddSection(CreateSeparator());

                var spotterCard = new System.Windows.Controls.Border
                {
                    Margin          = new Thickness(16, 8, 16, 12),
                    CornerRadius    = new CornerRadius(10),
                    Background      = new SolidColorBrush(cBg),
                    BorderThickness = new Thickness(1),
                    BorderBrush     = new SolidColorBrush(Color.FromRgb(32, 32, 32)),
                    Padding         = new Thickness(20, 16, 20, 16)
                };
                var spotterStack = new System.Windows.Controls.StackPanel();

                var blueSpotter = Color.FromRgb(0, 153, 255);
                var orangeMar   = Color.FromRgb(255, 136, 0);

                // The fixed columns 74 + 44 + 74 make the diagram 192 pixels wide and 86 high.
                // Horizontal centring keeps it in the middle of the wider card.
                var diagGrid = new System.Windows.Controls.Grid
                {
                    Margin              = new Thickness(0, 0, 0, 0),
                    Height              = 86,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                };
                diagGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new GridLength(74) });
                diagGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new GridLength(44) });
                diagGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new GridLength(74) });

                // ClipToBounds hides whatever part of the long repeated text is moved outside the
                // small box by its TranslateTransform, so only a window of the text shows.
                var clipL = new System.Windows.Controls.Border
                {
                    Background   = new SolidColorBrush(Color.FromRgb(5, 5, 5)),
                    CornerRadius = new CornerRadius(3),
                    Margin       = new Thickness(3),
                    ClipToBounds = true
                };
                // The cached string is repeated 16 times so the line is much longer than the
                // 74-pixel column, leaving room to shift it.
                marquee.Label = new System.Windows.Controls.TextBlock
                {
                    Text = string.Concat(Enumerable.Repeat(StringCache.GetText222(), 16)),
                    FontSize = 16, FontWeight = FontWeights.Bold,
                    Foreground = new SolidColorBrush(blueSpotter),
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                };
                // The label's RenderTransform is the same TranslateTransform object kept in
                // marquee.LeftTransform, so a change to that transform moves the label.
                // RenderTransform does not affect layout, so moving it does not resize the box.
                marquee.LeftTransform = new System.Windows.Media.TranslateTransform(0, 0);
                marquee.Label.RenderTransform = marquee.LeftTransform;
                clipL.Child = marquee.Label;

                var leftBorder = new System.Windows.Controls.Border
                {
                    Background      = new SolidColorBrush(Color.FromRgb(18, 18, 18)),
                    BorderBrush     = new SolidColorBrush(Color.FromArgb(221, blueSpotter.R, blueSpotter.G, blueSpotter.B)),
                    BorderThickness = new Thickness(2),
                    CornerRadius    = new CornerRadius(7),
                    Margin          = new Thickness(0, 0, 4, 0),
                    Cursor          = System.Windows.Input.Cursors.Hand,
                    Child           = clipL
                };
                // Clicking the left bar calls section.OnLeftPresetClick, and the right bar below
                // calls OnRightPresetClick.
                leftBorder.MouseLeftButtonUp += section.OnLeftPresetClick;

                // The car is drawn on a 26 by 44 canvas. Wheels are 6 by 11 at x 0 and 20, so the
                // right ones end at 26, and at y 6 and 30. The body is 16 wide at x 5, spanning 5
                // to 21, so it overlaps each wheel by 1 pixel.
                var carCanvas = new System.Windows.Controls.Canvas { Width = 26, Height = 44 };
                var tyW = new System.Windows.Media.SolidColorBrush(Color.FromRgb(68,68,68));
                var tyWhite  = new System.Windows.Media.SolidColorBrush(Color.FromRgb(153,153,153));
                var wsW = new System.Windows.Media.SolidColorBrush(Color.FromRgb(26,26,26));
                foreach (var (cx, cy) in new[] { (0.0,6.0),(20.0,6.0),(0.0,30.0),(20.0,30.0) })
                {
                    var twheel = new System.Windows.Shapes.Rectangle { Width = 6, Height = 11, RadiusX = 1, RadiusY = 1, Fill = tyW };
                    Canvas.SetLeft(twheel, cx); Canvas.SetTop(twheel, cy);
                    carCanvas.Children.Add(twheel);
                }
                // The body and the window are added after the wheels. With equal ZIndex, Canvas
                // paints later children on top, so the body covers the wheels' inner edges.
                var tbody = new System.Windows.Shapes.Rectangle { Width = 16, Height = 44, RadiusX = 5, RadiusY = 5, Fill = tyWhite };
                Canvas.SetLeft(tbody, 5); Canvas.SetTop(tbody, 0);
                // The 8-pixel window at x 9 spans 9 to 17, centred on the body's midline at 13.
                // From y 14 it reaches 28, inside the body's 44-pixel height.
                var tws = new System.Windows.Shapes.Rectangle { Width = 8, Height = 14, RadiusX = 2, RadiusY = 2, Fill = wsW };
                Canvas.SetLeft(tws, 9); Canvas.SetTop(tws, 14);
                carCanvas.Children.Add(tbody);
                carCanvas.Children.Add(tws);

                var carBorder = new System.Windows.Controls.Border
                {
                    VerticalAlignment   = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Child = carCanvas
                };
                System.Windows.Controls.Grid.SetColumn(carBorder, 1);

                var clipR = new System.Windows.Controls.Border
                {
                    Background    = new SolidColorBrush(Color.FromRgb(5, 5, 5)),
                    CornerRadius  = new CornerRadius(3),
                    Margin        = new Thickness(3),
                    ClipToBounds  = true
                };
                var rightBar = new System.Windows.Controls.TextBlock
                {
                    Text = string.Concat(Enumerable.Repeat(StringCache.GetText223(), 16)),
                    FontSize = 16, FontWeight = FontWeights.Bold,
                    Foreground = new SolidColorBrush(orangeMar),
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                };
                // The right bar's transform is stored in marquee.RightTransform, but the TextBlock
                // itself is only kept in a local variable, while the left one is kept as
                // marquee.Label.
                marquee.RightTransform = new System.Windows.Media.TranslateTransform(0, 0);
                rightBar.RenderTransform = marquee.RightTransform;
                clipR.Child = rightBar;

                var rightBorder = new System.Windows.Controls.Border
                {
                    Background      = new SolidColorBrush(Color.FromRgb(18, 18, 18)),
                    BorderBrush     = new SolidColorBrush(Color.FromArgb(221, orangeMar.R, orangeMar.G, orangeMar.B)),
                    BorderThickness = new Thickness(2),
                    CornerRadius    = new CornerRadius(7),
                    Margin          = new Thickness(4, 0, 0, 0),
                    Cursor          = System.Windows.Input.Cursors.Hand,
                    Child           = clipR
                };
                rightBorder.MouseLeftButtonUp += section.OnRightPresetClick;
                System.Windows.Controls.Grid.SetColumn(rightBorder, 2);

                diagGrid.Children.Add(leftBorder);
                diagGrid.Children.Add(carBorder);
                diagGrid.Children.Add(rightBorder);
                spotterStack.Children.Add(diagGrid);

                spotterStack.Children.Add(new System.Windows.Controls.TextBlock
                {
                    Text = StringCache.GetText224(),
                    Foreground = new SolidColorBrush(cDim),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    LineHeight = 19,
                    TextAlignment = System.Windows.TextAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Margin = new Thickness(0, 14, 0, 0)
                });

                // Only the left label's Loaded event is handled, and it goes to marquee.OnLoaded.
                // It is hooked up before the card is added to the panel, so it is in place before
                // the element can load.
                marquee.Label.Loaded += marquee.OnLoaded;

                spotterCard.Child = spotterStack;
                section.AddSection(spotterCard);
                section.AddSection(CreateSeparator());
                return;
            }

            // Fourth branch. A 5-column grid with one tile per entry of colorGroups, where the
            // tile whose name equals the current gear theme is highlighted.
            if (pageTitle == StringCache.GetText88())
            {
                section.AddSection(section.CreateHeader(StringCache.GetText225(), StringCache.GetText226()));

                // A null GearTheme is replaced by GetText227, so with no theme saved, the tile
                // with that name shows as active.
                var currentGearTheme = section.Settings.GearTheme ?? StringCache.GetText227();
                var themeGrid = new System.Windows.Controls.Primitives.UniformGrid
                {
                    Columns = 5,
                    Margin  = new Thickness(16, 0, 16, 12)
                };

                // Only the name, label and the first colour array of each colorGroups tuple are
                // used here; the last two fields are discarded.
                foreach (var (thName, thLabel, thFwd, _, _) in colorGroups)
                {
                    var themeTile = new ThemeTileContext();
                    themeTile.Section = section;
                    // String == is an ordinal, case-sensitive comparison, so a saved theme that
                    // differs only in case from every tile name leaves no tile active.
                    bool isActive = thName == currentGearTheme;
                    themeTile.ThemeName = thName;
                    int n = thFwd.Length;
                    var cell = new System.Windows.Controls.Border
                    {
                        Height          = 62,
                        Margin          = new Thickness(0, 0, 4, 4),
                        CornerRadius    = new CornerRadius(7),
                        BorderThickness = new Thickness(1),
                        BorderBrush     = new SolidColorBrush(isActive ? cAccent : Color.FromRgb(28, 28, 28)),
                        Background      = new SolidColorBrush(isActive
                            ? Color.FromRgb(10, 24, 36) : Color.FromRgb(13, 13, 13)),
                        Cursor          = System.Windows.Input.Cursors.Hand,
                        ClipToBounds    = true
                    };
                    var innerGrid = new System.Windows.Controls.Grid();
                    // A fixed 10-pixel top row holds the colour strip, and the star row below
                    // takes the rest of the tile's 62-pixel height for the text.
                    innerGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition { Height = new GridLength(10) });
                    innerGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                    System.Windows.Media.Brush strip;
                    // A single colour becomes a solid brush. This also avoids dividing by n - 1 =
                    // 0 in the gradient offsets below.
                    if (n == 1)
                        strip = new System.Windows.Media.SolidColorBrush(thFwd[0]);
                    else
                    {
                        var lb = new System.Windows.Media.LinearGradientBrush
                        {
                            StartPoint = new System.Windows.Point(0, 0.5),
                            EndPoint   = new System.Windows.Point(1, 0.5)
                        };
                        // The stops are spread evenly from left to right at si / (n - 1). For n =
                        // 3 the offsets are 0, 0.5 and 1; for n = 5 they are 0, 0.25, 0.5, 0.75
                        // and 1. An empty array also takes this branch and produces a gradient
                        // with no stops.
                        for (int si = 0; si < n; si++)
                            lb.GradientStops.Add(new System.Windows.Media.GradientStop(
                                thFwd[si], si / (double)(n - 1)));
                        strip = lb;
                    }
                    innerGrid.Children.Add(new System.Windows.Controls.Border { Background = strip });

                    var txtStack = new System.Windows.Controls.StackPanel
                    {
                        VerticalAlignment   = System.Windows.VerticalAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                    };
                    txtStack.Children.Add(new System.Windows.Controls.TextBlock
                    {
                        Text = thLabel.ToUpper(), FontSize = 9,
                        FontWeight = isActive ? FontWeights.Bold : FontWeights.Normal,
                        Foreground = new SolidColorBrush(isActive ? cAccent : cDim),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        TextAlignment = System.Windows.TextAlignment.Center,
                        TextWrapping = TextWrapping.NoWrap
                    });
                    // Only the active tile gets the small accent dot under its label, in addition
                    // to its accent border, fill and bold text.
                    if (isActive)
                        txtStack.Children.Add(new System.Windows.Shapes.Ellipse
                        {
                            Width = 4, Height = 4,
                            Fill = new SolidColorBrush(cAccent),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            Margin = new Thickness(0, 3, 0, 0)
                        });

                    System.Windows.Controls.Grid.SetRow(txtStack, 1);
                    innerGrid.Children.Add(txtStack);
                    cell.Child = innerGrid;
                    cell.MouseLeftButtonUp += themeTile.OnThemeSelect;
                    themeGrid.Children.Add(cell);
                }
                section.AddSection(themeGrid);
                return;
            }

            // Fifth branch. Font tiles in a WrapPanel, single, left and right chips for the gear
            // display, then a row of gear chips for preview.
            if (pageTitle == StringCache.GetText89())
            {
                section.AddSection(section.CreateHeader(StringCache.GetText228(), StringCache.GetText229()));

                // As with themes, a null GearFont falls back to GetText230, and the match is by
                // exact string equality.
                var currentGearFont = section.Settings.GearFont ?? StringCache.GetText230();
                // A WrapPanel wraps tiles at their fixed 116-pixel width plus an 8-pixel right
                // margin, so how many fit per row depends on the panel width, unlike the
                // fixed-column grids in the other branches.
                var fontWrap = new System.Windows.Controls.WrapPanel { Margin = new Thickness(16, 0, 16, 12) };
                foreach (var (fName, fLabel) in SydeVio.GearFontOptions)
                {
                    var fontTile = new FontTileContext();
                    fontTile.Section = section;
                    bool isActive = fName == currentGearFont;
                    fontTile.FontName = fName;
                    var cell = new System.Windows.Controls.Border
                    {
                        Width           = 116,
                        Height          = 110,
                        Margin          = new Thickness(0, 0, 8, 8),
                        CornerRadius    = new CornerRadius(10),
                        BorderThickness = new Thickness(1),
                        BorderBrush     = new SolidColorBrush(isActive ? cAccent : Color.FromRgb(32, 32, 32)),
                        Background      = new SolidColorBrush(isActive ? Color.FromRgb(10, 24, 36) : Color.FromRgb(14, 14, 14)),
                        Cursor          = System.Windows.Input.Cursors.Hand
                    };
                    var cellInner = new System.Windows.Controls.StackPanel
                    {
                        VerticalAlignment   = System.Windows.VerticalAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        Margin              = new Thickness(0, 14, 0, 12)
                    };
                    cellInner.Children.Add(new System.Windows.Controls.TextBlock
                    {
                        Text = StringCache.GetText231(),
                        FontSize = fName == StringCache.GetText146() ? 36 : fName == StringCache.GetText147() ? 22 : 28,
                        FontWeight = fName == StringCache.GetText146() || fName == StringCache.GetText148() || fName == StringCache.GetText149() ? FontWeights.Bold : FontWeights.Normal,
                        Foreground = new SolidColorBrush(isActive ? cAccent : cDim),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        Margin = new Thickness(0, 0, 0, 8)
                    });
                    cellInner.Children.Add(new System.Windows.Controls.TextBlock
                    {
                        Text = fLabel.ToUpper(), FontSize = 10,
                        FontWeight = isActive ? FontWeights.Bold : FontWeights.Normal,
                        Foreground = new SolidColorBrush(isActive ? cW : cDim),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                    });
                    // The active tile gets a 28-pixel underline bar in addition to its accent
                    // colours.
                    if (isActive)
                        cellInner.Children.Add(new System.Windows.Controls.Border
                        {
                            Height = 2, Width = 28,
                            CornerRadius = new CornerRadius(1),
                            Background = new SolidColorBrush(cAccent),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            Margin = new Thickness(0, 5, 0, 0)
                        });
                    cell.Child = cellInner;
                    cell.MouseLeftButtonUp += fontTile.OnFontSelect;
                    fontWrap.Children.Add(cell);
                }
                section.AddSection(fontWrap);
                section.AddSection(CreateSeparator());

                section.AddSection(section.CreateHeader(StringCache.GetText232(), StringCache.GetText233()));
                section.AddSection(section.CreateRow(StringCache.GetText234(), CreateChipRow(new System.Windows.Controls.Border[]
                {
                    section.CreateButton(StringCache.GetText173(), section.Settings.GearOnSingle, section.ToggleGearSingle, null),
                    section.CreateButton(StringCache.GetText128(), section.Settings.GearOnLeft, section.ToggleGearLeft, null),
                    section.CreateButton(StringCache.GetText129(), section.Settings.GearOnRight, section.ToggleGearRight, null)
                })));

                section.AddSection(CreateSeparator());

                section.AddSection(section.CreateHeader(StringCache.GetText235(), StringCache.GetText236()));

                var previewWrap = new System.Windows.Controls.WrapPanel
                {
                    Margin = new Thickness(16, 0, 16, 16)
                };

                // Eleven gear labels for the preview chips. Each one becomes a 48-pixel square
                // whose click goes to its own ChipContext.
                string[] previewGears =
                {
                    StringCache.GetText237(), StringCache.GetText238(), StringCache.GetText158(), StringCache.GetText161(),
                    StringCache.GetText164(), StringCache.GetText167(), StringCache.GetText239(), StringCache.GetText240(),
                    StringCache.GetText241(), StringCache.GetText231(), StringCache.GetText242()
                };
                foreach (string g in previewGears)
                {
                    var chip = new ChipContext();
                    chip.Section = section;
                    // The chip text is read back from chip.Gear, so the label shown and the value
                    // the click handler holds are the same string.
                    chip.Gear = g;
                    var cell = new System.Windows.Controls.Border
                    {
                        Width           = 48,
                        Height          = 48,
                        Background      = new SolidColorBrush(Color.FromRgb(20, 20, 20)),
                        BorderBrush     = new SolidColorBrush(Color.FromRgb(40, 40, 40)),
                        BorderThickness = new Thickness(1),
                        CornerRadius    = new CornerRadius(6),
                        Margin          = new Thickness(0, 0, 6, 6),
                        Cursor          = System.Windows.Input.Cursors.Hand,
                        Child = new System.Windows.Controls.TextBlock
                        {
                            Text                = chip.Gear,
                            Foreground          = new SolidColorBrush(cW),
                            FontSize            = 16,
                            FontWeight          = FontWeights.Bold,
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment   = System.Windows.VerticalAlignment.Center
                        }
                    };
                    cell.MouseLeftButtonUp += chip.OnGearClick;
                    previewWrap.Children.Add(cell);
                }
                section.AddSection(previewWrap);
                return;
            }

            // Default branch, reached when pageTitle matches none of the titles above, including
            // the one used for DeviceTabButton's style. It holds the screensaver, rotation and
            // brightness controls. BrightnessContext keeps the label and slider it needs for its
            // handler.
            var brightness = new BrightnessContext();
            brightness.Section = section;
            section.AddSection(section.CreateHeader(StringCache.GetText243(), null));
            // The two screensaver buttons use ScreensaverEnabled and its negation, so exactly one
            // of them shows as selected.
            section.AddSection(section.CreateRow(StringCache.GetText244(), CreateChipRow(new System.Windows.Controls.Border[]
            {
                section.CreateButton(StringCache.GetText245(), section.Settings.ScreensaverEnabled, section.EnableScreensaver, null),
                section.CreateButton(StringCache.GetText246(), !section.Settings.ScreensaverEnabled, section.DisableScreensaver, null)
            })));

            section.AddSection(CreateSeparator());

            section.AddSection(section.CreateHeader(StringCache.GetText247(), null));
            // Four buttons per side each show as selected when RotationLeft or RotationRight
            // equals 0, 1, 2 or 3. A stored value outside 0 to 3 leaves no button selected on that
            // side.
            section.AddSection(section.CreateRow(StringCache.GetText248(), CreateChipRow(new System.Windows.Controls.Border[]
            {
                section.CreateButton(StringCache.GetText249(), section.Settings.RotationLeft == 0, section.SetRotationLeftTo0, null),
                section.CreateButton(StringCache.GetText250(), section.Settings.RotationLeft == 1, section.SetRotationLeftTo1, null),
                section.CreateButton(StringCache.GetText251(), section.Settings.RotationLeft == 2, section.SetRotationLeftTo2, null),
                section.CreateButton(StringCache.GetText252(), section.Settings.RotationLeft == 3, section.SetRotationLeftTo3, null)
            })));
            section.AddSection(section.CreateRow(StringCache.GetText129(), CreateChipRow(new System.Windows.Controls.Border[]
            {
                section.CreateButton(StringCache.GetText249(), section.Settings.RotationRight == 0, section.SetRotationRightTo0, null),
                section.CreateButton(StringCache.GetText250(), section.Settings.RotationRight == 1, section.SetRotationRightTo1, null),
                section.CreateButton(StringCache.GetText251(), section.Settings.RotationRight == 2, section.SetRotationRightTo2, null),
                section.CreateButton(StringCache.GetText252(), section.Settings.RotationRight == 3, section.SetRotationRightTo3, null)
            })));

            section.AddSection(CreateSeparator());

            section.AddSection(section.CreateHeader(StringCache.GetText253(), StringCache.GetText254()));

            var brPanel = new System.Windows.Controls.StackPanel { Margin = new Thickness(20, 0, 20, 8) };
            // The number is put into the GetText255 format string, and the label is kept on
            // brightness so the slider handler can reach it.
            brightness.ValueLabel = new System.Windows.Controls.TextBlock
            {
                Text       = string.Format(StringCache.GetText255(), section.Settings.BrightnessLevelMatrix),
                FontSize   = 32,
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush(cAccent),
                Margin     = new Thickness(0, 0, 0, 8)
            };
            brPanel.Children.Add(brightness.ValueLabel);
            // The slider covers 1 to 100 in whole steps: snapping to ticks at frequency 1, arrow
            // keys moving 1, and page clicks moving 5. A stored value outside that range is
            // coerced into it by the slider.
            brightness.Slider = new System.Windows.Controls.Slider
            {
                Minimum         = 1,
                Maximum         = 100,
                Value           = section.Settings.BrightnessLevelMatrix,
                IsSnapToTickEnabled = true,
                TickFrequency   = 1,
                SmallChange     = 1,
                LargeChange     = 5,
                Style           = FindResource(StringCache.GetText256()) as Style
            };
            // The handler is attached only after Value has been set in the initializer, so the
            // initial value does not trigger OnSliderChanged while the page is being built.
            brightness.Slider.ValueChanged += brightness.OnSliderChanged;
            brPanel.Children.Add(brightness.Slider);
            section.AddSection(brPanel);
            // A 16-pixel empty Border adds space after the last section, as the 12- and 8-pixel
            // spacers do at the ends of the first two branches.
            section.AddSection(new System.Windows.Controls.Border { Height = 16 });
        }
    }
}
