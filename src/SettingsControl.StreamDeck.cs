/*
 * Builds the Stream Deck part of the settings page and writes the default PNG key icons into a
 * plugin folder. LoadStreamDeckPage is the entry point. It rebuilds the per-model page lists in
 * pageRows from settings, fills the model combo box, builds the button palette and the shortcut
 * list, draws the selected model's key grid and starts a two-second refresh timer. Drop-target
 * tiles and the page navigation both read the shared state currentKey, currentIndex and pageRows.
 * ShowModelLayout redraws the grid and the navigation from that state whenever the model or page
 * changes. SavePages copies pageRows back into plugin.Settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Licensing;
using Resources;
using Color = System.Windows.Media.Color;
using FontStyle = System.Drawing.FontStyle;

namespace SydeVio;

public partial class SettingsControl : UserControl, IComponentConnector
{
	/// <summary>
	/// Draws a square key icon that the caller owns and must dispose. It has a dark background, a
	/// top accent bar and a centred symbol, plus a small bottom label on icons of 50 px or more.
	/// The bar is at least 2 px high: a 72 px icon gets 72/20 = 3 px, and a 28 px icon gets 28/20 =
	/// 1, which is raised to 2.
	/// </summary>
	private static Bitmap RenderKeyIcon(int sizePx)
	{
		Bitmap iconBitmap = new Bitmap(sizePx, sizePx);
		using Graphics g = Graphics.FromImage(iconBitmap);
		g.SmoothingMode = SmoothingMode.AntiAlias;
		g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		using SolidBrush backgroundBrush = new SolidBrush(System.Drawing.Color.FromArgb(17, 17, 19));
		g.FillRectangle(backgroundBrush, 0, 0, sizePx, sizePx);
		int accentBarHeight = Math.Max(2, sizePx / 20);
		using SolidBrush accentBrush = new SolidBrush(System.Drawing.Color.FromArgb(204, 68, 0));
		g.FillRectangle(accentBrush, 0, 0, sizePx, accentBarHeight);
		float symbolSize = (float)sizePx * 0.38f;
		using (Font symbolFont = new Font(StringCache.GetText263(), symbolSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel))
		{
			using SolidBrush symbolBrush = new SolidBrush(System.Drawing.Color.FromArgb(204, 68, 0));
			using StringFormat center = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};
			// At 40 px and up, the symbol is centred in a box 0.88 of the icon tall, so it sits
			// higher to leave room for the label. At 72 px the box is 63.36 px and its centre is
			// 31.68 px. Smaller icons centre the symbol in the full height.
			float symbolY = ((sizePx >= 40) ? ((float)sizePx * 0.44f) : ((float)sizePx * 0.5f));
			g.DrawString(StringCache.GetText264(), symbolFont, symbolBrush, new RectangleF(0f, 0f, sizePx, symbolY * 2f), center);
		}
		if (sizePx >= 50)
		{
			// The label font is 12% of the size, so 8.64 px at 72 px. It is bottom-aligned in a
			// box 4 px shorter than the icon, which keeps it off the edge.
			float labelSize = (float)sizePx * 0.12f;
			using Font labelFont = new Font(StringCache.GetText263(), labelSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
			using SolidBrush labelBrush = new SolidBrush(System.Drawing.Color.FromArgb(68, 68, 68));
			using StringFormat bottom = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Far
			};
			g.DrawString(StringCache.GetText265(), labelFont, labelBrush, new RectangleF(0f, 0f, sizePx, sizePx - 4), bottom);
		}
		return iconBitmap;
	}

	/// <summary>
	/// Draws a plain background tile. The optional accent bar is a fixed 3 px, which matches the
	/// bar RenderKeyIcon draws at 72 px.
	/// </summary>
	private static Bitmap RenderBlankIcon(int size, bool accentBar)
	{
		Bitmap bmp = new Bitmap(size, size);
		using (Graphics g = Graphics.FromImage(bmp))
		{
			using SolidBrush backgroundBrush = new SolidBrush(System.Drawing.Color.FromArgb(17, 17, 19));
			g.FillRectangle(backgroundBrush, 0, 0, size, size);
			if (accentBar)
			{
				using SolidBrush accentBrush = new SolidBrush(System.Drawing.Color.FromArgb(204, 68, 0));
				g.FillRectangle(accentBrush, 0, 0, size, 3);
			}
		}
		return bmp;
	}

	/// <summary>
	/// Creates the icons subfolder if it is missing and overwrites five PNGs in it: two 72 px key
	/// icons, one 28 px key icon, and 72 px blank tiles without and with the accent bar.
	/// </summary>
	private static void WriteDefaultIcons(string pluginDir)
	{
		string iconsDir = Path.Combine(pluginDir, StringCache.GetText257());
		Directory.CreateDirectory(iconsDir);
		SaveIcon(RenderKeyIcon(72), Path.Combine(iconsDir, StringCache.GetText258()));
		SaveIcon(RenderKeyIcon(72), Path.Combine(iconsDir, StringCache.GetText259()));
		SaveIcon(RenderKeyIcon(28), Path.Combine(iconsDir, StringCache.GetText260()));
		SaveIcon(RenderBlankIcon(72, accentBar: false), Path.Combine(iconsDir, StringCache.GetText261()));
		SaveIcon(RenderBlankIcon(72, accentBar: true), Path.Combine(iconsDir, StringCache.GetText262()));
	}

	/// <summary>
	/// Disposes the bitmap after saving it, so every call must be given a freshly rendered bitmap
	/// that is not used again.
	/// </summary>
	private static void SaveIcon(Bitmap bmp, string path)
	{
		using (bmp)
		{
			bmp.Save(path, ImageFormat.Png);
		}
	}

	/// <summary>
	/// Returns the row-major index of the middle key. For 5 columns and 3 rows, it computes 3/2 =
	/// 1, then 1*5 + 5/2 = 7, which is row 1, column 2. With an even count, integer division picks
	/// the lower/right of the two middle positions.
	/// </summary>
	private static int SlotIndex(int columns, int rows)
	{
		return rows / 2 * columns + columns / 2;
	}

	/// <summary>
	/// Every slot holds the empty-slot id, the same id that BuildTile and ShowModelLayout treat as
	/// "no button". A count of 0 yields an empty array.
	/// </summary>
	private static string[] CreateEmptyLayout(int slotCount)
	{
		string[] page = new string[slotCount];
		for (int i = 0; i < slotCount; i++)
		{
			page[i] = StringCache.GetText3();
		}
		return page;
	}

	/// <summary>
	/// Sets up the page state. It must run before the model change and page navigation handlers,
	/// which return early while pageRows is null.
	/// </summary>
	private void LoadStreamDeckPage()
	{
		// An unset model falls back to a fixed default key.
		currentKey = ((!string.IsNullOrEmpty(plugin.Settings.StreamDeckModel)) ? plugin.Settings.StreamDeckModel : StringCache.GetText266());
		currentIndex = 0;
		pageRows = new Dictionary<string, List<string[]>>();
		// For each model, the saved pages are resolved against the model's default layout. Failing
		// that, a legacy single layout is used, but only if its length equals the default slot
		// count. Otherwise the model gets one empty page.
		foreach (var (modelKey, _, columns, rows) in DeviceModels)
		{
			ValueArrayResolver resolver = new ValueArrayResolver();
			resolver.Defaults = ModelLayouts[modelKey];
			if (plugin.Settings.StreamDeckPages != null && plugin.Settings.StreamDeckPages.TryGetValue(modelKey, out var savedPages) && savedPages != null && savedPages.Count > 0)
			{
				pageRows[modelKey] = savedPages.Select(resolver.ResolveValues).ToList();
			}
			else if (plugin.Settings.StreamDeckLayout != null && plugin.Settings.StreamDeckLayout.TryGetValue(modelKey, out var savedLayout) && savedLayout != null && savedLayout.Count == resolver.Defaults.Length)
			{
				pageRows[modelKey] = new List<string[]>
				{
					savedLayout.ToArray()
				};
			}
			else
			{
				pageRows[modelKey] = new List<string[]>
				{
					CreateEmptyLayout(resolver.Defaults.Length)
				};
			}
			// On the first page, the middle key is always overwritten with the locked id, whatever
			// was saved. A page shorter than that index is left alone.
			int centerSlot = SlotIndex(columns, rows);
			if (pageRows[modelKey].Count > 0 && centerSlot < pageRows[modelKey][0].Length)
			{
				pageRows[modelKey][0][centerSlot] = StringCache.GetText267();
			}
		}
		// Setting SelectedItem below raises SelectionChanged. The flag makes OnModelChanged ignore
		// those events while the combo box is being refilled.
		isClosing = true;
		ModeComboBox.Style = new Style(typeof(ComboBox));
		ModeComboBox.ItemContainerStyle = new Style(typeof(ComboBoxItem));
		ModeComboBox.Items.Clear();
		(string, string, int, int)[] models = DeviceModels;
		for (int i = 0; i < models.Length; i++)
		{
			var (itemKey, label, _, _) = models[i];
			ComboBoxItem modelItem = new ComboBoxItem
			{
				Content = label,
				Tag = itemKey
			};
			modelItem.Style = new Style(typeof(ComboBoxItem));
			ModeComboBox.Items.Add(modelItem);
			if (itemKey == currentKey)
			{
				ModeComboBox.SelectedItem = modelItem;
			}
		}
		// If the current key matches no model, the first model is selected in the combo box.
		if (ModeComboBox.SelectedIndex < 0)
		{
			ModeComboBox.SelectedIndex = 0;
		}
		isClosing = false;
		if (!ButtonCatalog.IsLoaded)
		{
			ButtonCatalog.Load();
		}
		BuildCategoryPanels();
		BuildShortcutList();
		ShowModelLayout(currentKey);
		// Every 2 seconds the timer calls OnRefreshRequested.
		dashTimer = new DispatcherTimer
		{
			Interval = TimeSpan.FromSeconds(2.0)
		};
		dashTimer.Tick += OnRefreshRequested;
		dashTimer.Start();
		UpdateStatus();
	}

	/// <summary>
	/// Does nothing while the status controls are not connected yet. With one or more clients
	/// connected, the dot and text turn green, and the text is the singular message for exactly 1
	/// or the formatted count for more. Otherwise they are grey.
	/// </summary>
	private void UpdateStatus()
	{
		if (StatusDot == null)
		{
			return;
		}
		int streamDeckClientCount = plugin.StreamDeckClientCount;
		if (streamDeckClientCount > 0)
		{
			StatusDot.Fill = new SolidColorBrush(Color.FromRgb(0, 204, 68));
			StatusText.Text = ((streamDeckClientCount == 1) ? StringCache.GetText269() : string.Format(StringCache.GetText268(), streamDeckClientCount));
			StatusText.Foreground = new SolidColorBrush(Color.FromRgb(0, 204, 68));
		}
		else
		{
			StatusDot.Fill = new SolidColorBrush(Color.FromRgb(68, 68, 68));
			StatusText.Text = StringCache.GetText270();
			StatusText.Foreground = new SolidColorBrush(Color.FromRgb(102, 102, 102));
		}
	}

	/// <summary>
	/// An unknown id gets a placeholder symbol and label with a grey accent, so slots holding stale
	/// ids still render. A known button with a null symbol or label falls back to the same
	/// placeholders one field at a time.
	/// </summary>
	private static (string symbol, string label, Color accent) ResolveButtonInfo(string id)
	{
		ToolbarButton button = ButtonCatalog.FindButton(id);
		if (button != null)
		{
			string item = button.Symbol ?? StringCache.GetText271();
			string label = button.Label ?? StringCache.GetText272();
			return (symbol: item, label: label, accent: button.AccentColor);
		}
		return (symbol: StringCache.GetText271(), label: StringCache.GetText272(), accent: Color.FromRgb(68, 68, 68));
	}

	/// <summary>
	/// Rebuilds the palette as collapsible category sections. One category id is skipped entirely,
	/// the empty-slot button is never offered as a tile, and a category left with no tiles adds no
	/// section.
	/// </summary>
	private void BuildCategoryPanels()
	{
		if (DetailPanel == null)
		{
			return;
		}
		DetailPanel.Children.Clear();
		bool firstVisible = true;
		foreach (ButtonCategory cat in ButtonCatalog.Categories)
		{
			CollapseToggleHandler toggle = new CollapseToggleHandler();
			if (cat.Id == StringCache.GetText273())
			{
				continue;
			}
			WrapPanel grid = new WrapPanel
			{
				Margin = new Thickness(0.0, 4.0, 0.0, 4.0)
			};
			foreach (ToolbarButton btn in cat.Buttons)
			{
				if (!(btn.Id == StringCache.GetText3()))
				{
					grid.Children.Add(CreateButtonTile(btn, cat.Wip));
				}
			}
			if (grid.Children.Count == 0)
			{
				continue;
			}
			StackPanel headerRow = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};
			headerRow.Children.Add(new Border
			{
				Width = 3.0,
				Height = 12.0,
				CornerRadius = new CornerRadius(2.0),
				Background = new SolidColorBrush(Color.FromRgb(68, 68, 102)),
				Margin = new Thickness(0.0, 0.0, 6.0, 0.0),
				VerticalAlignment = VerticalAlignment.Center
			});
			headerRow.Children.Add(new TextBlock
			{
				Text = cat.Label.ToUpperInvariant(),
				FontSize = 8.5,
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(Color.FromRgb(119, 119, 153)),
				VerticalAlignment = VerticalAlignment.Center
			});
			if (cat.Wip)
			{
				headerRow.Children.Add(new Border
				{
					Background = new SolidColorBrush(Color.FromRgb(51, 42, 16)),
					BorderBrush = new SolidColorBrush(Color.FromRgb(170, 119, 34)),
					BorderThickness = new Thickness(1.0),
					CornerRadius = new CornerRadius(3.0),
					Padding = new Thickness(5.0, 1.0, 5.0, 1.0),
					Margin = new Thickness(6.0, 0.0, 0.0, 0.0),
					VerticalAlignment = VerticalAlignment.Center,
					Child = new TextBlock
					{
						Text = StringCache.GetText274(),
						FontSize = 7.0,
						FontWeight = FontWeights.Bold,
						Foreground = new SolidColorBrush(Color.FromRgb(255, 187, 85))
					}
				});
			}
			// Only the first section actually added starts expanded. Skipped categories do not use
			// up that spot, because firstVisible is cleared only after a section is added.
			TextBlock expandLabel = new TextBlock
			{
				Text = (firstVisible ? StringCache.GetText276() : StringCache.GetText275()),
				FontSize = 9.0,
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(Color.FromRgb(119, 119, 153)),
				VerticalAlignment = VerticalAlignment.Center,
				Margin = new Thickness(0.0, 0.0, 5.0, 0.0)
			};
			StackPanel expandIndicator = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};
			expandIndicator.Children.Add(expandLabel);
			expandIndicator.Children.Add(headerRow);
			Border headerBorder = new Border
			{
				Padding = new Thickness(0.0, 3.0, 0.0, 3.0),
				BorderBrush = new SolidColorBrush(Color.FromRgb(28, 28, 36)),
				BorderThickness = new Thickness(0.0, 0.0, 0.0, 1.0),
				Cursor = Cursors.Hand,
				Child = expandIndicator
			};
			grid.Visibility = (firstVisible ? Visibility.Visible : Visibility.Collapsed);
			toggle.Body = grid;
			toggle.ToggleLabel = expandLabel;
			// The collapsed state is kept in a one-element array, so the click handler can flip it
			// in place.
			toggle.Collapsed = new bool[] { !firstVisible };
			headerBorder.MouseDown += toggle.OnToggleCollapse;
			StackPanel section = new StackPanel
			{
				Margin = new Thickness(0.0, 0.0, 0.0, 4.0)
			};
			section.Children.Add(headerBorder);
			section.Children.Add(grid);
			DetailPanel.Children.Add(section);
			firstVisible = false;
		}
	}

	/// <summary>
	/// Lists the buttons that have a keyboard shortcut, grouped under category headers. The
	/// excluded category and WIP categories are left out, and so are categories with no shortcut
	/// buttons.
	/// </summary>
	private void BuildShortcutList()
	{
		if (EighthOptionsPanel == null)
		{
			return;
		}
		EighthOptionsPanel.Children.Clear();
		foreach (ButtonCategory cat in ButtonCatalog.Categories)
		{
			if (cat.Id == StringCache.GetText273() || cat.Wip)
			{
				continue;
			}
			List<ToolbarButton> list = cat.Buttons.Where(PageSelectors.Instance.HasShortcut).ToList();
			if (list.Count == 0)
			{
				continue;
			}
			TextBlock header = new TextBlock
			{
				Text = cat.Label.ToUpperInvariant(),
				FontSize = 9.0,
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(Color.FromRgb(119, 119, 153)),
				Margin = new Thickness(0.0, 10.0, 0.0, 5.0)
			};
			EighthOptionsPanel.Children.Add(header);
			WrapPanel grid = new WrapPanel();
			foreach (ToolbarButton btn in list)
			{
				var (accent, devMode, opsMode, dataMode) = ButtonCatalog.GetShortcutState(btn.Id, false);
				List<string> flags = new List<string>();
				if (devMode)
				{
					flags.Add(StringCache.GetText277());
				}
				if (opsMode)
				{
					flags.Add(StringCache.GetText278());
				}
				if (dataMode)
				{
					flags.Add(StringCache.GetText279());
				}
				// The active flags are joined with a separator in a fixed order, then a second
				// fragment and the first GetShortcutState value minus 111 are appended.
				string text = string.Join(StringCache.GetText280(), flags) + StringCache.GetText281() + (accent - 111);
				StackPanel row = new StackPanel
				{
					Orientation = Orientation.Horizontal,
					Margin = new Thickness(0.0, 0.0, 16.0, 5.0)
				};
				row.Children.Add(new TextBlock
				{
					Text = btn.Label,
					Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136)),
					FontSize = 11.0,
					Width = 76.0,
					TextTrimming = TextTrimming.CharacterEllipsis
				});
				row.Children.Add(new TextBlock
				{
					Text = text,
					Foreground = new SolidColorBrush(Color.FromRgb(58, 95, 125)),
					FontSize = 11.0,
					FontWeight = FontWeights.SemiBold
				});
				grid.Children.Add(row);
			}
			EighthOptionsPanel.Children.Add(grid);
		}
	}

	/// <summary>
	/// Builds one draggable palette tile. For disabled tiles (buttons of WIP categories), the
	/// border is grey, opacity is 0.45, the tooltip is a fixed notice, and no drag or hover
	/// handlers are attached, so they cannot be dragged.
	/// </summary>
	private UIElement CreateButtonTile(ToolbarButton btn, bool isDisabled = false)
	{
		DragSourceHandler tileInfo = new DragSourceHandler();
		tileInfo.Item = btn;
		tileInfo.NormalBorder = (isDisabled ? Color.FromRgb(85, 85, 85) : tileInfo.Item.AccentColor);
		// The hover border is the normal border colour at alpha 80.
		tileInfo.HoverBorder = Color.FromArgb(80, tileInfo.NormalBorder.R, tileInfo.NormalBorder.G, tileInfo.NormalBorder.B);
		tileInfo.HoverBackground = Color.FromRgb(14, 14, 18);
		tileInfo.NormalBackground = Color.FromRgb(24, 24, 34);
		UIElement symbolElement;
		try
		{
			// The SVG icon is used when one is set. If it renders as null or throws, the tile
			// shows the text symbol instead, so a bad icon never breaks the palette.
			UIElement iconElement = ((!string.IsNullOrEmpty(tileInfo.Item.Icon)) ? SvgIconRenderer.Render(tileInfo.Item.Icon, tileInfo.NormalBorder, 34.0) : null);
			if (iconElement == null)
			{
				iconElement = new TextBlock
				{
					Text = (tileInfo.Item.Symbol ?? StringCache.GetText271()),
					FontSize = 16.0,
					Foreground = new SolidColorBrush(tileInfo.NormalBorder),
					HorizontalAlignment = HorizontalAlignment.Center
				};
			}
			symbolElement = iconElement;
		}
		catch
		{
			symbolElement = new TextBlock
			{
				Text = (tileInfo.Item.Symbol ?? StringCache.GetText271()),
				FontSize = 16.0,
				Foreground = new SolidColorBrush(tileInfo.NormalBorder),
				HorizontalAlignment = HorizontalAlignment.Center
			};
		}
		TextBlock label = new TextBlock
		{
			Text = tileInfo.Item.Label,
			FontSize = 7.0,
			FontWeight = FontWeights.Bold,
			Foreground = new SolidColorBrush(tileInfo.NormalBorder),
			HorizontalAlignment = HorizontalAlignment.Center,
			Margin = new Thickness(0.0, 2.0, 0.0, 0.0),
			MaxWidth = 74.0,
			TextTrimming = TextTrimming.CharacterEllipsis
		};
		StackPanel content = new StackPanel
		{
			HorizontalAlignment = HorizontalAlignment.Center,
			VerticalAlignment = VerticalAlignment.Center
		};
		content.Children.Add(symbolElement);
		content.Children.Add(label);
		tileInfo.Tile = new Border
		{
			Width = 78.0,
			Height = 60.0,
			Margin = new Thickness(2.0),
			CornerRadius = new CornerRadius(7.0),
			Background = new SolidColorBrush(tileInfo.HoverBackground),
			BorderBrush = new SolidColorBrush(tileInfo.HoverBorder),
			BorderThickness = new Thickness(1.0),
			Cursor = (isDisabled ? Cursors.Arrow : Cursors.Hand),
			Opacity = (isDisabled ? 0.45 : 1.0),
			Tag = tileInfo.Item.Id,
			ToolTip = (isDisabled ? StringCache.GetText282() : tileInfo.Item.Label),
			Child = content
		};
		if (!isDisabled)
		{
			tileInfo.Tile.MouseMove += tileInfo.OnDragStart;
			tileInfo.Tile.MouseEnter += tileInfo.OnHoverEnter;
			tileInfo.Tile.MouseLeave += tileInfo.OnHoverLeave;
		}
		return tileInfo.Tile;
	}

	/// <summary>
	/// Builds one key of the device grid as a drop target. It records the model, slot index and
	/// current id so drops and clears can find their place in pageRows.
	/// </summary>
	private UIElement BuildTile(string modelId, int slotIndex, string buttonId, int column, int columns)
	{
		(string symbol, string label, Color accent) info = ResolveButtonInfo(buttonId);
		bool isEmpty = buttonId == StringCache.GetText3();
		DropTargetHandler slot = new DropTargetHandler();
		slot.Owner = this;
		slot.Group = modelId;
		slot.Index = slotIndex;
		slot.ItemId = buttonId;
		// The locked middle key refuses drops, shows its label as its tooltip and gets no
		// right-click clear. The drag-over, drop and drag-begin handlers are still attached.
		slot.IsLocked = buttonId == StringCache.GetText267();
		slot.IdleBackground = Color.FromRgb(17, 17, 19);
		// Empty slots get a dim border and no content. Filled slots use the button's accent
		// colour.
		slot.IdleBorder = (isEmpty ? Color.FromRgb(34, 34, 46) : info.accent);
		slot.DragOverBackground = Color.FromRgb(26, 26, 40);
		StackPanel content = new StackPanel
		{
			HorizontalAlignment = HorizontalAlignment.Center,
			VerticalAlignment = VerticalAlignment.Center
		};
		if (!isEmpty)
		{
			ToolbarButton button = ButtonCatalog.FindButton(buttonId);
			UIElement symbolElement = null;
			try
			{
				// Errors while rendering the SVG are ignored, and the text symbol is shown
				// instead.
				symbolElement = ((button != null && !string.IsNullOrEmpty(button.Icon)) ? SvgIconRenderer.Render(button.Icon, info.accent, 30.0) : null);
			}
			catch
			{
			}
			content.Children.Add(symbolElement ?? new TextBlock
			{
				Text = info.symbol,
				FontSize = 16.0,
				Foreground = new SolidColorBrush(info.accent),
				HorizontalAlignment = HorizontalAlignment.Center
			});
			content.Children.Add(new TextBlock
			{
				Text = info.label,
				FontSize = 7.0,
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(info.accent),
				HorizontalAlignment = HorizontalAlignment.Center,
				Margin = new Thickness(0.0, 2.0, 0.0, 0.0),
				MaxWidth = 60.0,
				TextTrimming = TextTrimming.CharacterEllipsis
			});
		}
		slot.Tile = new Border
		{
			Width = 64.0,
			Height = 64.0,
			Margin = new Thickness(0.0, 0.0, (column < columns - 1) ? 6.0 : 0.0, 6.0),
			CornerRadius = new CornerRadius(8.0),
			Background = new SolidColorBrush(slot.IdleBackground),
			BorderBrush = new SolidColorBrush(slot.IdleBorder),
			BorderThickness = new Thickness(1.0),
			AllowDrop = !slot.IsLocked,
			Cursor = (slot.IsLocked ? Cursors.Arrow : Cursors.Hand),
			ToolTip = (slot.IsLocked ? info.label : StringCache.GetString1850()),
			Child = content
		};
		slot.Tile.DragEnter += slot.OnDragEnter;
		slot.Tile.DragLeave += slot.OnDragLeave;
		slot.Tile.Drop += slot.OnDrop;
		slot.Tile.MouseMove += slot.OnDragBegin;
		if (!slot.IsLocked)
		{
			slot.Tile.MouseRightButtonUp += slot.OnClearSlot;
		}
		return slot.Tile;
	}

	/// <summary>
	/// Replaces each model's saved page list with the current pages converted to string lists.
	/// Settings entries for models not in pageRows are kept.
	/// </summary>
	private void SavePages()
	{
		if (plugin.Settings.StreamDeckPages == null)
		{
			plugin.Settings.StreamDeckPages = new Dictionary<string, List<List<string>>>();
		}
		foreach (KeyValuePair<string, List<string[]>> page in pageRows)
		{
			plugin.Settings.StreamDeckPages[page.Key] = page.Value.Select(PageSelectors.Instance.ToStringList).ToList();
		}
	}

	/// <summary>
	/// Ignored while the combo box is being filled or before the pages are loaded. A real change
	/// stores the model in settings and returns to its first page.
	/// </summary>
	private void OnModelChanged(object sender, SelectionChangedEventArgs e)
	{
		if (isClosing || pageRows == null)
		{
			return;
		}
		ComboBoxItem comboBoxItem = ModeComboBox.SelectedItem as ComboBoxItem;
		if (comboBoxItem != null)
		{
			currentKey = (string)comboBoxItem.Tag;
			currentIndex = 0;
			plugin.Settings.StreamDeckModel = currentKey;
			// Errors during the redraw are swallowed, so a failed layout leaves the page usable.
			try
			{
				ShowModelLayout(currentKey);
				StreamDeckScroller.UpdateLayout();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Resets the current page to a copy of the model's default layout. The copy keeps the shared
	/// defaults from being changed later. The first page gets its locked middle key back, and then
	/// the result is saved and redrawn.
	/// </summary>
	private void OnSlotCleared(object sender, RoutedEventArgs e)
	{
		if (pageRows == null || currentKey == null)
		{
			return;
		}
		string[] array = (string[])ModelLayouts[currentKey].Clone();
		if (currentIndex == 0)
		{
			(string, string, int, int) model = DeviceModels.First(MatchesCurrentKey);
			int centerSlot = SlotIndex(model.Item3, model.Item4);
			if (centerSlot < array.Length)
			{
				array[centerSlot] = StringCache.GetText267();
			}
		}
		pageRows[currentKey][currentIndex] = array;
		SavePages();
		ShowModelLayout(currentKey);
	}

	/// <summary>
	/// Rebuilds the previous/next buttons, the page label and the add/delete buttons.
	/// </summary>
	private void RebuildPageNav()
	{
		if (ProfilePanel == null || pageRows == null || currentKey == null)
		{
			return;
		}
		ProfilePanel.Children.Clear();
		// A model missing from pageRows counts as one page.
		int pageCount = ((pageRows.ContainsKey(currentKey) ? pageRows[currentKey] : null) ?? new List<string[]> { null }).Count;
		Button previousButton = CreateNavButton(StringCache.GetText283(), currentIndex > 0, Color.FromRgb(102, 102, 102));
		previousButton.Click += OnPreviousClicked;
		ProfilePanel.Children.Add(previousButton);
		// The first page gets a fixed name, and the others are numbered from 1, so index 2 shows
		// as page 3.
		string pageName = ((currentIndex == 0) ? StringCache.GetText91() : string.Format(StringCache.GetText284(), currentIndex + 1));
		ProfilePanel.Children.Add(new TextBlock
		{
			Text = string.Format(StringCache.GetText285(), pageName, currentIndex + 1, pageCount),
			Foreground = new SolidColorBrush(Color.FromRgb(136, 136, 136)),
			FontSize = 11.0,
			VerticalAlignment = VerticalAlignment.Center
		});
		Button nextButton = CreateNavButton(StringCache.GetText286(), currentIndex < pageCount - 1, Color.FromRgb(102, 102, 102));
		nextButton.Click += OnNextClicked;
		ProfilePanel.Children.Add(nextButton);
		ProfilePanel.Children.Add(new TextBlock
		{
			Width = 16.0
		});
		// New pages are allowed only while the model has fewer pages than MaxPagesPerModel has
		// entries.
		Button newPageButton = CreateNavButton(StringCache.GetText287(), pageRows[currentKey].Count < MaxPagesPerModel.Length, Color.FromRgb(0, 204, 68));
		newPageButton.Click += OnInsertClicked;
		ProfilePanel.Children.Add(newPageButton);
		// Delete is offered only when more than one page exists, so a model never loses its last
		// page.
		if (pageCount > 1)
		{
			Button deleteButton = CreateNavButton(StringCache.GetText288(), enabled: true, Color.FromRgb(255, 68, 34));
			deleteButton.Margin = new Thickness(6.0, 0.0, 0.0, 0.0);
			deleteButton.Click += OnRemoveClicked;
			ProfilePanel.Children.Add(deleteButton);
		}
	}

	/// <summary>
	/// The button template is parsed from XAML on first use, cached in a static field and shared by
	/// every navigation button.
	/// </summary>
	private static ControlTemplate SdNavBtnTemplate => sdNavBtnTemplate ?? (sdNavBtnTemplate = (ControlTemplate)XamlReader.Parse(StringCache.GetText289()));

	private Button CreateNavButton(string text, bool enabled, Color fg)
	{
		return new Button
		{
			Content = text,
			IsEnabled = enabled,
			Template = SdNavBtnTemplate,
			Padding = new Thickness(10.0, 5.0, 10.0, 5.0),
			FontSize = 11.0,
			FontWeight = FontWeights.Bold,
			Cursor = Cursors.Hand,
			Background = new SolidColorBrush(Color.FromRgb(26, 26, 34)),
			Foreground = new SolidColorBrush(fg),
			BorderBrush = new SolidColorBrush(Color.FromRgb(51, 51, 51)),
			BorderThickness = new Thickness(1.0),
			Margin = new Thickness(0.0, 0.0, 4.0, 0.0)
		};
	}

	/// <summary>
	/// Draws the selected page of a model inside a device frame in FooterGrid, then rebuilds the
	/// page navigation. An unknown model id returns early and leaves the current display.
	/// </summary>
	private void ShowModelLayout(string modelId)
	{
		(string, string, int, int) model = default((string, string, int, int));
		(string, string, int, int)[] models = DeviceModels;
		for (int i = 0; i < models.Length; i++)
		{
			var tuple = models[i];
			if (tuple.Item1 == modelId)
			{
				model = tuple;
				break;
			}
		}
		if (model.Item1 == null)
		{
			return;
		}
		// Clamps the page index into range. With 3 pages and an index of 5, the index becomes 2.
		currentIndex = Math.Max(0, Math.Min(currentIndex, pageRows[modelId].Count - 1));
		string[] array = pageRows[modelId][currentIndex];
		int columns = model.Item3;
		int rows = model.Item4;
		Grid keyGrid = new Grid();
		for (int c = 0; c < columns; c++)
		{
			keyGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = GridLength.Auto
			});
		}
		for (int r = 0; r < rows; r++)
		{
			keyGrid.RowDefinitions.Add(new RowDefinition
			{
				Height = GridLength.Auto
			});
		}
		for (int j = 0; j < rows; j++)
		{
			for (int k = 0; k < columns; k++)
			{
				// Slots are numbered row-major. With 5 columns, row 1 and column 2 give slot 7.
				// Slots past the end of the stored array show as empty.
				int num = j * columns + k;
				string buttonId = ((num < array.Length) ? array[num] : StringCache.GetText3());
				UIElement tile = BuildTile(modelId, num, buttonId, k, columns);
				Grid.SetColumn(tile, k);
				Grid.SetRow(tile, j);
				keyGrid.Children.Add(tile);
			}
		}
		TextBlock modelLabel = new TextBlock
		{
			Text = model.Item2,
			FontSize = 8.0,
			Foreground = new SolidColorBrush(Color.FromRgb(40, 40, 56)),
			HorizontalAlignment = HorizontalAlignment.Center,
			Margin = new Thickness(0.0, 8.0, 0.0, 0.0)
		};
		StackPanel stackPanel = new StackPanel();
		stackPanel.Children.Add(keyGrid);
		stackPanel.Children.Add(modelLabel);
		Border deviceFrame = new Border
		{
			Background = new SolidColorBrush(Color.FromRgb(5, 5, 8)),
			BorderBrush = new SolidColorBrush(Color.FromRgb(24, 24, 34)),
			BorderThickness = new Thickness(2.0),
			CornerRadius = new CornerRadius(18.0),
			Padding = new Thickness(12.0, 14.0, 12.0, 12.0),
			HorizontalAlignment = HorizontalAlignment.Left,
			VerticalAlignment = VerticalAlignment.Top,
			Child = stackPanel
		};
		// FooterGrid is reset to a single auto-sized cell, so only the new frame is shown.
		FooterGrid.Children.Clear();
		FooterGrid.ColumnDefinitions.Clear();
		FooterGrid.RowDefinitions.Clear();
		FooterGrid.ColumnDefinitions.Add(new ColumnDefinition
		{
			Width = GridLength.Auto
		});
		FooterGrid.RowDefinitions.Add(new RowDefinition
		{
			Height = GridLength.Auto
		});
		FooterGrid.Children.Add(deviceFrame);
		RebuildPageNav();
		// Layout errors after the redraw are swallowed.
		try
		{
			FooterGrid.UpdateLayout();
		}
		catch (Exception)
		{
		}
	}
}
