#pragma warning disable 1591

namespace SydeVio
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Ink;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Effects;
	using System.Windows.Media.Imaging;
	using System.Windows.Shapes;
	using Newtonsoft.Json;
	using Licensing;
	using Resources;


	/// <summary>
	/// Interaction logic for SettingsControl.xaml
	/// </summary>
	public partial class SettingsControl : UserControl, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// Returns a 38 by 26 preview element for a style key, comparing the key against cached
		/// strings in order, so the first match wins. Only the fourth style and the fallback use
		/// the color argument; the first three draw fixed colors. A key that matches none of the
		/// four, including null, gets a plain rounded rectangle filled with color.
		/// </summary>
		private static UIElement BuildIcon(string style, Color color)
		{
			// First style: a 4 by 4 grid of alternating white and near-black (32,32,32) cells,
			// wrapped in a clipping Border.
			if (style == StringCache.GetText122())
			{
				Grid grid = new Grid
				{
					Width = 38.0,
					Height = 26.0,
					HorizontalAlignment = HorizontalAlignment.Center
				};
				// One loop adds the four columns and the four rows together, so the grid has 16
				// equal star-sized cells.
				for (int i = 0; i < 4; i++)
				{
					grid.ColumnDefinitions.Add(new ColumnDefinition());
					grid.RowDefinitions.Add(new RowDefinition());
				}
				for (int row = 0; row < 4; row++)
				{
					for (int column = 0; column < 4; column++)
					{
						// Cells where row plus column is even are white. For example (0,0) and
						// (1,1) are white, while (0,1) and (1,0) are dark, which gives the
						// alternating pattern.
						Rectangle cell = new Rectangle
						{
							Fill = ((row + column) % 2 == 0) ? (Brush)Brushes.White : new SolidColorBrush(Color.FromRgb((byte)32, (byte)32, (byte)32))
						};
						Grid.SetRow(cell, row);
						Grid.SetColumn(cell, column);
						grid.Children.Add(cell);
					}
				}
				return new Border
				{
					Width = 38.0,
					Height = 26.0,
					CornerRadius = new CornerRadius(4.0),
					ClipToBounds = true,
					HorizontalAlignment = HorizontalAlignment.Center,
					Child = grid
				};
			}
			// Second style: two equal columns, each with a bold centered label. The left half is
			// 255,200,0 with white text, and the right half is light gray with text in that same
			// 255,200,0.
			if (style == StringCache.GetText123())
			{
				Grid grid = new Grid
				{
					Width = 38.0,
					Height = 26.0
				};
				grid.ColumnDefinitions.Add(new ColumnDefinition());
				grid.ColumnDefinitions.Add(new ColumnDefinition());
				Rectangle leftHalf = new Rectangle
				{
					Fill = new SolidColorBrush(Color.FromRgb(byte.MaxValue, (byte)200, (byte)0))
				};
				Rectangle rightHalf = new Rectangle
				{
					Fill = new SolidColorBrush(Color.FromRgb((byte)220, (byte)220, (byte)220))
				};
				// The rectangles are added before the text blocks, so in each shared cell the text
				// draws on top of its fill.
				Grid.SetColumn(leftHalf, 0);
				Grid.SetColumn(rightHalf, 1);
				grid.Children.Add(leftHalf);
				grid.Children.Add(rightHalf);
				TextBlock leftText = new TextBlock
				{
					Text = StringCache.GetText124(),
					FontSize = 13.0,
					FontWeight = FontWeights.Bold,
					Foreground = Brushes.White,
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center
				};
				TextBlock rightText = new TextBlock
				{
					Text = StringCache.GetText125(),
					FontSize = 13.0,
					FontWeight = FontWeights.Bold,
					Foreground = new SolidColorBrush(Color.FromRgb(byte.MaxValue, (byte)200, (byte)0)),
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center
				};
				Grid.SetColumn(leftText, 0);
				Grid.SetColumn(rightText, 1);
				grid.Children.Add(leftText);
				grid.Children.Add(rightText);
				return new Border
				{
					Width = 38.0,
					Height = 26.0,
					CornerRadius = new CornerRadius(4.0),
					ClipToBounds = true,
					HorizontalAlignment = HorizontalAlignment.Center,
					Child = grid
				};
			}
			// Third style: a dark rounded Border fills the whole grid, and a 10 pixel light dot
			// sits centered over it. The Border has no size of its own, so it stretches to 38 by
			// 26.
			if (style == StringCache.GetText126())
			{
				return new Grid
				{
					Width = 38.0,
					Height = 26.0,
					HorizontalAlignment = HorizontalAlignment.Center,
					Children = { new Border
					{
						CornerRadius = new CornerRadius(4.0),
						Background = new SolidColorBrush(Color.FromRgb((byte)24, (byte)24, (byte)24))
					}, new Ellipse
					{
						Width = 10.0,
						Height = 10.0,
						Fill = new SolidColorBrush(Color.FromRgb((byte)221, (byte)221, (byte)221)),
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center
					} }
				};
			}
			// Fourth style: the rounded background takes the caller's color, with a 12 pixel dark
			// dot centered on it.
			if (style == StringCache.GetText127())
			{
				return new Grid
				{
					Width = 38.0,
					Height = 26.0,
					HorizontalAlignment = HorizontalAlignment.Center,
					Children = { new Border
					{
						CornerRadius = new CornerRadius(4.0),
						Background = new SolidColorBrush(color)
					}, new Ellipse
					{
						Width = 12.0,
						Height = 12.0,
						Fill = new SolidColorBrush(Color.FromRgb((byte)24, (byte)24, (byte)24)),
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center
					} }
				};
			}
			// Fallback for any other key: a solid rounded swatch in the given color.
			return new Border
			{
				Width = 38.0,
				Height = 26.0,
				Background = new SolidColorBrush(color),
				CornerRadius = new CornerRadius(4.0),
				HorizontalAlignment = HorizontalAlignment.Center
			};
		}

		private void OnSpareEventOne(object sender, RoutedEventArgs e)
		{
		}

		private void OnSpareEventTwo(object sender, RoutedEventArgs e)
		{
		}

		private void OnSpotterLeftTestClick(object sender, RoutedEventArgs e)
		{
			plugin.QueueSpotterCommand(StringCache.GetText128());
		}

		private void OnSpotterRightTestClick(object sender, RoutedEventArgs e)
		{
			plugin.QueueSpotterCommand(StringCache.GetText129());
		}

		private void OnEndTestClick(object sender, RoutedEventArgs e)
		{
			plugin.ClearPreview();
		}

		private void OnSpareEventThree(object sender, RoutedEventArgs e)
		{
		}

		private void OnSpareEventFour(object sender, RoutedEventArgs e)
		{
		}

		private void OnSpareEventFive(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Keeps both brightness sliders and both readouts in step, then sends the value to the
		/// plugin. Nothing happens while autoRefresh or isPaused is set.
		/// </summary>
		private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (!autoRefresh && !isPaused)
			{
				// The cast truncates toward zero, so a slider value of 73.6 becomes 73. The other
				// slider is set to 73, but the sender keeps its own 73.6.
				int brightness = (int)e.NewValue;
				// Setting the other slider's Value raises ValueChanged again. With isPaused
				// already true, that nested call returns at the guard, so no loop forms and the
				// plugin is not called twice.
				isPaused = true;
				if (sender != FirstSlider)
				{
					FirstSlider.Value = brightness;
				}
				if (sender != SecondSlider)
				{
					SecondSlider.Value = brightness;
				}
				FifthDetailText.Text = StringCache.GetText75() + brightness + StringCache.GetText76();
				SixthDetailText.Text = StringCache.GetText75() + brightness + StringCache.GetText76();
				// The flag is cleared before the plugin call, so later user moves are handled
				// again even if SetLedsBrightness throws.
				isPaused = false;
				plugin.SetLedsBrightness(brightness);
			}
		}

		private void OnSpareEventSix(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Recreates the tile panel for legendStyles against settings.RsRpmFeatureEnabled. Old
		/// tiles are cleared first, so calling this again does not stack duplicates.
		/// </summary>
		private void RebuildRpmFeaturePanel()
		{
			HudPanel.Children.Clear();
			DalsaLorSettings settings = plugin.Settings;
			WrapPanel panel = new WrapPanel
			{
				Orientation = System.Windows.Controls.Orientation.Horizontal
			};
			(string, string, string, Color)[] styles = legendStyles;
			for (int i = 0; i < styles.Length; i++)
			{
				var (name, title, description, accentColor) = styles[i];
				bool value;
				// A name missing from the dictionary counts as enabled. The lookup does not add
				// the key, so the dictionary only gains entries through the tiles' handlers, if
				// ever.
				bool enabled = ((!settings.RsRpmFeatureEnabled.TryGetValue(name, out value)) ? true : value);
				panel.Children.Add(BuildFeatureTile(name, title, description, accentColor, enabled, settings.RsRpmFeatureEnabled));
			}
			HudPanel.Children.Add(panel);
		}

		/// <summary>
		/// Same pattern as the panel above, but for alertStyles, RsRpmFlagEnabled and
		/// RsRpmFlagsPanel.
		/// </summary>
		private void RebuildRpmFlagPanel()
		{
			RsRpmFlagsPanel.Children.Clear();
			DalsaLorSettings settings = plugin.Settings;
			WrapPanel panel = new WrapPanel
			{
				Orientation = System.Windows.Controls.Orientation.Horizontal
			};
			(string, string, string, Color)[] styles = alertStyles;
			for (int i = 0; i < styles.Length; i++)
			{
				var (name, title, description, accentColor) = styles[i];
				bool value;
				bool enabled = ((!settings.RsRpmFlagEnabled.TryGetValue(name, out value)) ? true : value);
				panel.Children.Add(BuildFeatureTile(name, title, description, accentColor, enabled, settings.RsRpmFlagEnabled));
			}
			RsRpmFlagsPanel.Children.Add(panel);
		}

		/// <summary>
		/// Same pattern for featureDefinitions, RsSlimFeatureEnabled and FourthOptionsPanel.
		/// </summary>
		private void RebuildSlimFeaturePanel()
		{
			FourthOptionsPanel.Children.Clear();
			DalsaLorSettings settings = plugin.Settings;
			WrapPanel panel = new WrapPanel
			{
				Orientation = System.Windows.Controls.Orientation.Horizontal
			};
			(string, string, string, Color)[] styles = featureDefinitions;
			for (int i = 0; i < styles.Length; i++)
			{
				var (name, title, description, accentColor) = styles[i];
				bool value;
				bool enabled = ((!settings.RsSlimFeatureEnabled.TryGetValue(name, out value)) ? true : value);
				panel.Children.Add(BuildFeatureTile(name, title, description, accentColor, enabled, settings.RsSlimFeatureEnabled));
			}
			FourthOptionsPanel.Children.Add(panel);
		}

		/// <summary>
		/// Same pattern for extendedStyles, RsSlimFlagEnabled and FifthOptionsPanel.
		/// </summary>
		private void RebuildSlimFlagPanel()
		{
			FifthOptionsPanel.Children.Clear();
			DalsaLorSettings settings = plugin.Settings;
			WrapPanel panel = new WrapPanel
			{
				Orientation = System.Windows.Controls.Orientation.Horizontal
			};
			(string, string, string, Color)[] styles = extendedStyles;
			for (int i = 0; i < styles.Length; i++)
			{
				var (name, title, description, accentColor) = styles[i];
				bool value;
				bool enabled = ((!settings.RsSlimFlagEnabled.TryGetValue(name, out value)) ? true : value);
				panel.Children.Add(BuildFeatureTile(name, title, description, accentColor, enabled, settings.RsSlimFlagEnabled));
			}
			FifthOptionsPanel.Children.Add(panel);
		}

		/// <summary>
		/// Builds one 100 pixel wide tile: an accent bar, a dot, a title, a description and a
		/// checkbox. The checkbox events go to a handler that holds this control, the flag name and
		/// the caller's dictionary.
		/// </summary>
		private UIElement BuildFeatureTile(string flagName, string title, string description, Color accentColor, bool enabled, Dictionary<string, bool> flags)
		{
			// Dictionary is a reference type, so the handler gets the same dictionary instance
			// stored in settings, not a copy of it.
			FeatureToggleHandler handler = new FeatureToggleHandler
			{
				Owner = this,
				FlagName = flagName,
				Flags = flags
			};
			// The right and bottom margins of 8 give gaps between tiles as the WrapPanel flows
			// them into rows.
			Border tile = new Border
			{
				Width = 100.0,
				Background = new SolidColorBrush(Color.FromRgb((byte)46, (byte)46, (byte)46)),
				CornerRadius = new CornerRadius(8.0),
				Margin = new Thickness(0.0, 0.0, 8.0, 8.0),
				ClipToBounds = true
			};
			DockPanel layout = new DockPanel();
			Border accentBar = new Border
			{
				Height = 5.0,
				Background = new SolidColorBrush(accentColor)
			};
			// The bar docks at the top. The content panel is added last and fills the rest,
			// because DockPanel fills with its last child by default.
			DockPanel.SetDock(accentBar, Dock.Top);
			layout.Children.Add(accentBar);
			StackPanel content = new StackPanel
			{
				Margin = new Thickness(8.0, 8.0, 8.0, 8.0)
			};
			content.Children.Add(new Ellipse
			{
				Width = 20.0,
				Height = 20.0,
				Fill = new SolidColorBrush(accentColor),
				HorizontalAlignment = HorizontalAlignment.Center,
				Margin = new Thickness(0.0, 0.0, 0.0, 6.0)
			});
			content.Children.Add(new TextBlock
			{
				Text = title,
				Foreground = Brushes.White,
				FontSize = 10.0,
				FontWeight = FontWeights.SemiBold,
				TextAlignment = TextAlignment.Center,
				HorizontalAlignment = HorizontalAlignment.Center,
				TextWrapping = TextWrapping.Wrap,
				Margin = new Thickness(0.0, 0.0, 0.0, 4.0)
			});
			content.Children.Add(new TextBlock
			{
				Text = description,
				Foreground = new SolidColorBrush(Color.FromRgb((byte)85, (byte)85, (byte)85)),
				FontSize = 9.0,
				TextAlignment = TextAlignment.Center,
				HorizontalAlignment = HorizontalAlignment.Center,
				TextWrapping = TextWrapping.Wrap,
				Margin = new Thickness(0.0, 0.0, 0.0, 8.0)
			});
			// IsChecked is set in the initializer, before any handler is attached, so showing the
			// stored state does not fire Checked or Unchecked.
			CheckBox toggle = new CheckBox
			{
				Content = StringCache.GetText130(),
				IsChecked = new bool?(enabled),
				FontSize = 10.0,
				Foreground = new SolidColorBrush(Color.FromRgb((byte)136, (byte)136, (byte)136)),
				HorizontalAlignment = HorizontalAlignment.Center
			};
			// From here on, each user toggle calls exactly one of the two handler methods for this
			// tile's flag name.
			toggle.Checked += new RoutedEventHandler(handler.OnSetFlag);
			toggle.Unchecked += new RoutedEventHandler(handler.OnClearFlag);
			content.Children.Add(toggle);
			layout.Children.Add(content);
			tile.Child = layout;
			return tile;
		}

		/// <summary>
		/// Writes the four group-level enable switches to settings. The handler finds which box
		/// raised the event by comparing references to the named checkboxes.
		/// </summary>
		private void OnGroupToggleChanged(object sender, RoutedEventArgs e)
		{
			// Marking the event handled stops the routed Checked/Unchecked event from bubbling to
			// handlers on ancestor elements.
			e.Handled = true;
			if (!autoRefresh)
			{
				CheckBox checkBox = (CheckBox)sender;
				// An indeterminate (null) checkbox state is stored as false.
				bool value = checkBox.IsChecked.GetValueOrDefault();
				// A sender that matches none of the four boxes changes nothing.
				if (checkBox == FourthOptionCheckBox)
				{
					plugin.Settings.RsRpmFeaturesEnabled = value;
				}
				else if (checkBox == FifthOptionCheckBox)
				{
					plugin.Settings.RsRpmFlagsEnabled = value;
				}
				else if (checkBox == NinthOptionCheckBox)
				{
					plugin.Settings.RsSlimFeaturesEnabled = value;
				}
				else if (checkBox == RsSlimFlagsEnabledCheckBox)
				{
					plugin.Settings.RsSlimFlagsEnabled = value;
				}
			}
		}

		/// <summary>
		/// Same dispatch as the group toggles, here for the strip enable, strip direction and the
		/// two iFlagSlim switches.
		/// </summary>
		private void OnStripToggleChanged(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			if (!autoRefresh)
			{
				CheckBox checkBox = (CheckBox)sender;
				bool value = checkBox.IsChecked.GetValueOrDefault();
				if (checkBox == RpmStripEnabledCheckBox)
				{
					plugin.Settings.RpmStripEnabled = value;
				}
				else if (checkBox == RpmStripReversedCheckBox)
				{
					plugin.Settings.RpmStripReversed = value;
				}
				else if (checkBox == SeventhOptionCheckBox)
				{
					plugin.Settings.iFlagSlimEnabled = value;
				}
				else if (checkBox == EighthOptionCheckBox)
				{
					plugin.Settings.iFlagSlimDual = value;
				}
			}
		}

		/// <summary>
		/// Stores the RPM screensaver checkbox state. The box is read by name, not through sender,
		/// and null is stored as false.
		/// </summary>
		private void OnRpmScreensaverChanged(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			if (!autoRefresh)
			{
				plugin.Settings.RpmScreensaverEnabled = RpmScreensaverCheckBox.IsChecked.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Stores EleventhOptionCheckBox into SlimScreensaverEnabled, with null stored as false.
		/// </summary>
		private void OnSlimScreensaverChanged(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			if (!autoRefresh)
			{
				plugin.Settings.SlimScreensaverEnabled = EleventhOptionCheckBox.IsChecked.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Parses a start position from one of three text boxes. Invalid input is ignored, so the
		/// setting keeps its last good value while the user is still typing.
		/// </summary>
		private void OnStartTextChanged(object sender, TextChangedEventArgs e)
		{
			if (!autoRefresh)
			{
				TextBox textBox = (TextBox)sender;
				// Only whole numbers of 1 or more are stored. For example "12" and " 12 " store
				// 12, while "", "0", "-3", "1.5", "abc" and values beyond the int range are
				// skipped.
				if (int.TryParse(textBox.Text, out var start) && start >= 1)
				{
					if (textBox == FirstTextBox)
					{
						plugin.Settings.RpmStripStart = start;
					}
					else if (textBox == SecondTextBox)
					{
						plugin.Settings.iFlagSlim1Start = start;
					}
					else if (textBox == Slim2StartTextBox)
					{
						plugin.Settings.iFlagSlim2Start = start;
					}
				}
			}
		}

		/// <summary>
		/// Runs ExportDeviceProfile. On failure the returned message is shown with the stop icon;
		/// on success the modal license dialog opens.
		/// </summary>
		private void OnTestLedsClick(object sender, RoutedEventArgs e)
		{
			var (success, message) = plugin.ExportDeviceProfile();
			if (!success)
			{
				MessageBox.Show(message, StringCache.GetText131(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			else
			{
				ShowLicenseDialog();
			}
		}

		/// <summary>
		/// Builds and shows a modal window entirely in code: a 100 pixel header with an image,
		/// shade and logo, then a title, body text and a full-width close button.
		/// </summary>
		private void ShowLicenseDialog()
		{
			// The LicenseDialog object holds the Window, so the close button's handler can reach
			// the window it belongs to.
			LicenseDialog dialog = new LicenseDialog
			{
				Window = new Window
				{
					Title = StringCache.GetText132(),
					Width = 420.0,
					SizeToContent = SizeToContent.Height,
					ResizeMode = ResizeMode.NoResize,
					WindowStartupLocation = WindowStartupLocation.CenterScreen,
					Background = new SolidColorBrush(Color.FromRgb((byte)12, (byte)12, (byte)12))
				}
			};
			DockPanel layout = new DockPanel
			{
				LastChildFill = true
			};
			Border header = new Border
			{
				Height = 100.0,
				ClipToBounds = true
			};
			Grid headerGrid = new Grid();
			// new Uri(string) throws UriFormatException for relative text, so the cached image
			// string must be an absolute URI.
			Image banner = new Image
			{
				Source = new BitmapImage(new Uri(StringCache.GetText133())),
				Stretch = Stretch.UniformToFill,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			// High-quality scaling is set because the image is resized to fill the header with
			// UniformToFill.
			RenderOptions.SetBitmapScalingMode(banner, BitmapScalingMode.HighQuality);
			headerGrid.Children.Add(banner);
			Border shade = new Border();
			// The vertical shade runs from black at alpha 136 (about 53 percent) at the top to
			// alpha 204 (80 percent) at the bottom, which darkens the banner under the logo. It is
			// added after the banner and before the logo, so it lies between them.
			LinearGradientBrush shadeBrush = new LinearGradientBrush
			{
				StartPoint = new System.Windows.Point(0.0, 0.0),
				EndPoint = new System.Windows.Point(0.0, 1.0)
			};
			shadeBrush.GradientStops.Add(new GradientStop(Color.FromArgb((byte)136, (byte)0, (byte)0, (byte)0), 0.0));
			shadeBrush.GradientStops.Add(new GradientStop(Color.FromArgb((byte)204, (byte)0, (byte)0, (byte)0), 1.0));
			shade.Background = shadeBrush;
			headerGrid.Children.Add(shade);
			Image logo = new Image
			{
				Source = new BitmapImage(new Uri(StringCache.GetText134())),
				Width = 220.0,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			RenderOptions.SetBitmapScalingMode(logo, BitmapScalingMode.HighQuality);
			headerGrid.Children.Add(logo);
			header.Child = headerGrid;
			// The header docks to the top. The content StackPanel, added last, fills the remaining
			// height that SizeToContent measures.
			DockPanel.SetDock(header, Dock.Top);
			layout.Children.Add(header);
			StackPanel content = new StackPanel
			{
				Margin = new Thickness(24.0, 20.0, 24.0, 20.0)
			};
			content.Children.Add(new TextBlock
			{
				Text = StringCache.GetText135(),
				Foreground = new SolidColorBrush(Color.FromRgb((byte)58, (byte)95, (byte)125)),
				FontSize = 12.0,
				FontWeight = FontWeights.SemiBold,
				TextWrapping = TextWrapping.Wrap,
				Margin = new Thickness(0.0, 0.0, 0.0, 6.0)
			});
			content.Children.Add(new TextBlock
			{
				Text = StringCache.GetText136(),
				Foreground = new SolidColorBrush(Color.FromRgb((byte)119, (byte)119, (byte)119)),
				FontSize = 11.0,
				TextWrapping = TextWrapping.Wrap,
				LineHeight = 18.0,
				Margin = new Thickness(0.0, 0.0, 0.0, 22.0)
			});
			Button closeButton = new Button
			{
				Content = StringCache.GetText137(),
				Padding = new Thickness(0.0, 10.0, 0.0, 10.0),
				HorizontalAlignment = HorizontalAlignment.Stretch,
				Background = new SolidColorBrush(Color.FromRgb((byte)58, (byte)95, (byte)125)),
				Foreground = Brushes.White,
				BorderThickness = new Thickness(0.0),
				FontSize = 12.0,
				Cursor = System.Windows.Input.Cursors.Hand
			};
			// Clicking the button calls the dialog object's OnCloseClick with the window it was
			// built around.
			closeButton.Click += new RoutedEventHandler(dialog.OnCloseClick);
			content.Children.Add(closeButton);
			layout.Children.Add(content);
			dialog.Window.Content = layout;
			// ShowDialog blocks the caller until this window closes.
			dialog.Window.ShowDialog();
		}

		/// <summary>
		/// Builds a dash package from the selected pages once the license check passes. Without the
		/// licensed feature, the method shows an info message and returns before any pages are
		/// gathered.
		/// </summary>
		private void OnRlBuildClicked(object sender, RoutedEventArgs e)
		{
			if (!LicenseValidator.HasFeature(DalsaLor.Features.Racelogic))
			{
				ShowInfoMessage(StringCache.GetText138());
				return;
			}
			// The pages chosen in RlDashGroup are passed to the build, and the same list is
			// counted for the success message.
			List<string> pages = GetSelectedPages(RlDashGroup);
			var (success, message) = plugin.BuildRacelogicDashPackage(pages);
			if (!success)
			{
				MessageBox.Show(message, StringCache.GetText139(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			else
			{
				// On success the user sees a message with the number of pages that were passed in.
				ShowCountMessage(StringCache.GetText47(), pages.Count);
			}
		}

		/// <summary>
		/// Same modal layout as the license dialog, with different title and body strings and an 18
		/// pixel gap above the close button instead of 22.
		/// </summary>
		private void ShowImportDialog()
		{
			ImportDialog dialog = new ImportDialog
			{
				Window = new Window
				{
					Title = StringCache.GetText139(),
					Width = 420.0,
					SizeToContent = SizeToContent.Height,
					ResizeMode = ResizeMode.NoResize,
					WindowStartupLocation = WindowStartupLocation.CenterScreen,
					Background = new SolidColorBrush(Color.FromRgb((byte)12, (byte)12, (byte)12))
				}
			};
			DockPanel layout = new DockPanel
			{
				LastChildFill = true
			};
			Border header = new Border
			{
				Height = 100.0,
				ClipToBounds = true
			};
			Grid headerGrid = new Grid();
			Image banner = new Image
			{
				Source = new BitmapImage(new Uri(StringCache.GetText133())),
				Stretch = Stretch.UniformToFill,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			RenderOptions.SetBitmapScalingMode(banner, BitmapScalingMode.HighQuality);
			headerGrid.Children.Add(banner);
			Border shade = new Border();
			LinearGradientBrush shadeBrush = new LinearGradientBrush
			{
				StartPoint = new System.Windows.Point(0.0, 0.0),
				EndPoint = new System.Windows.Point(0.0, 1.0)
			};
			shadeBrush.GradientStops.Add(new GradientStop(Color.FromArgb((byte)136, (byte)0, (byte)0, (byte)0), 0.0));
			shadeBrush.GradientStops.Add(new GradientStop(Color.FromArgb((byte)204, (byte)0, (byte)0, (byte)0), 1.0));
			shade.Background = shadeBrush;
			headerGrid.Children.Add(shade);
			Image logo = new Image
			{
				Source = new BitmapImage(new Uri(StringCache.GetText134())),
				Width = 220.0,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			RenderOptions.SetBitmapScalingMode(logo, BitmapScalingMode.HighQuality);
			headerGrid.Children.Add(logo);
			header.Child = headerGrid;
			DockPanel.SetDock(header, Dock.Top);
			layout.Children.Add(header);
			StackPanel content = new StackPanel
			{
				Margin = new Thickness(24.0, 20.0, 24.0, 20.0)
			};
			content.Children.Add(new TextBlock
			{
				Text = StringCache.GetText140(),
				Foreground = new SolidColorBrush(Color.FromRgb((byte)58, (byte)95, (byte)125)),
				FontSize = 12.0,
				FontWeight = FontWeights.SemiBold,
				TextWrapping = TextWrapping.Wrap,
				Margin = new Thickness(0.0, 0.0, 0.0, 6.0)
			});
			content.Children.Add(new TextBlock
			{
				Text = StringCache.GetText141(),
				Foreground = new SolidColorBrush(Color.FromRgb((byte)119, (byte)119, (byte)119)),
				FontSize = 11.0,
				TextWrapping = TextWrapping.Wrap,
				LineHeight = 18.0,
				Margin = new Thickness(0.0, 0.0, 0.0, 18.0)
			});
			Button closeButton = new Button
			{
				Content = StringCache.GetText137(),
				Padding = new Thickness(0.0, 10.0, 0.0, 10.0),
				HorizontalAlignment = HorizontalAlignment.Stretch,
				Background = new SolidColorBrush(Color.FromRgb((byte)58, (byte)95, (byte)125)),
				Foreground = Brushes.White,
				BorderThickness = new Thickness(0.0),
				FontSize = 12.0,
				Cursor = System.Windows.Input.Cursors.Hand
			};
			closeButton.Click += new RoutedEventHandler(dialog.OnCloseClick);
			content.Children.Add(closeButton);
			layout.Children.Add(content);
			dialog.Window.Content = layout;
			dialog.Window.ShowDialog();
		}

		/// <summary>
		/// Exports settings through the plugin. Failure shows the returned message with the stop
		/// icon, and success opens the settings window.
		/// </summary>
		private void OnExportSettingsClick(object sender, RoutedEventArgs e)
		{
			var (success, message) = plugin.ExportSettings();
			if (!success)
			{
				MessageBox.Show(message, StringCache.GetText131(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			else
			{
				ShowSettingsWindow();
			}
		}

	}
}
