/*
 * Builds the tray context menus for graphics documents and window resolutions, and handles clicks
 * on resolution entries. BuildGraphicsMenu collects the .gra documents under the graphics path and
 * passes the resulting item, or null, to UpdateTrayMenus. BuildResolutionMenu lists the project
 * resolution, the scaling size and the other window sizes, each tagged with its Size, and stores
 * the checked entry in checkedResolutionItem. ResolutionMenuItem_Click reads and updates that
 * shared field, writing the chosen size into the aux scaling settings or zeroing them when an
 * entry is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;
namespace Viewer;
public partial class MainWindow : Window, INotifyPropertyChanged
{
	private void BuildGraphicsMenu(bool showGraphics)
	{
		// Stays null when graphics are hidden or no project setting is loaded, and UpdateTrayMenus
		// still receives that null.
		ToolStripMenuItem graphicsItem = null;
		if (showGraphics && ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null)
		{
			graphicsItem = new ToolStripMenuItem(ConfigSuite.Internationalization.StringTable.Main_Graphics_Label);
			bool showScreens = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ShowScreensInTrayIcon;
			List<string> documents = new List<string>();
			Kernel.Helpers.Paths.GetDocumentsWithSubFolders(Kernel.Helpers.Paths.GraphicsPath, documents, "*.gra", "");
			foreach (string document in documents)
			{
				// When showScreens is false, the documents are still collected but none are added,
				// so graphicsItem stays empty.
				if (showScreens)
				{
					AddGraphicsMenuItem(graphicsItem, document);
				}
			}
		}
		UpdateTrayMenus(graphicsItem, showGraphics);
	}

	private ToolStripMenuItem BuildResolutionMenu()
	{
		ToolStripMenuItem resolutionMenu = new ToolStripMenuItem(ConfigSuite.Internationalization.StringTable.Runtime_ContextMenu_ResolutionModifier)
		{
			Enabled = true
		};
		List<ToolStripItem> list = new List<ToolStripItem>();
		double resolutionWidth = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ResolutionWidth;
		double resolutionHeight = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ResolutionHeight;
		ToolStripMenuItem resolutionItem = new ToolStripMenuItem(string.Concat(resolutionWidth.ToString(), " x ", resolutionHeight.ToString()))
		{
			// Exactly one of the first two items starts checked, because they take opposite values
			// of UsingScalingModifier.
			Checked = !ConfigSuite.ProjectSettings.ProjectSettingsHandler.UsingScalingModifier
		};
		double scalingWidth = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ScalingModifierWidth;
		double scalingHeight = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ScalingModifierHeight;
		ToolStripMenuItem scalingItem = new ToolStripMenuItem(string.Concat(scalingWidth.ToString(), " x ", scalingHeight.ToString()))
		{
			Checked = ConfigSuite.ProjectSettings.ProjectSettingsHandler.UsingScalingModifier
		};
		Size resolutionSize = new Size(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ResolutionWidth, ConfigSuite.ProjectSettings.ProjectSettingsHandler.ResolutionHeight);
		Size scalingSize = new Size(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ScalingModifierWidth, ConfigSuite.ProjectSettings.ProjectSettingsHandler.ScalingModifierHeight);
		resolutionItem.Click += ResolutionMenuItem_Click;
		scalingItem.Click += ResolutionMenuItem_Click;
		resolutionItem.Tag = resolutionSize;
		scalingItem.Tag = scalingSize;
		list.Add(resolutionItem);
		list.Add(scalingItem);
		list.Add(new ToolStripSeparator());
		foreach (Size entry in WindowSizeEntries)
		{
			// Skips sizes that equal either leading entry, so a 1920 x 1080 window size is listed
			// once when the project resolution is also 1920 x 1080.
			if (entry == resolutionSize || entry == scalingSize)
			{
				continue;
			}
			ToolStripMenuItem entryItem = new ToolStripMenuItem(string.Concat(entry.Width.ToString(), " x ", entry.Height.ToString()));
			entryItem.Tag = entry;
			entryItem.Click += ResolutionMenuItem_Click;
			list.Add(entryItem);
		}
		if (list.Count <= 0)
		{
			return null;
		}
		foreach (ToolStripItem item in list)
		{
			// The last checked item found becomes the recorded selection, which the click handler
			// unchecks later.
			if (item is ToolStripMenuItem menuItem && menuItem.Checked)
			{
				checkedResolutionItem = menuItem;
			}
			resolutionMenu.DropDownItems.Add(item);
		}
		return resolutionMenu;
	}

	private void ResolutionMenuItem_Click(object sender, EventArgs args)
	{
		// Ignores senders that are not menu items tagged with a Size.
		if (!(sender is ToolStripMenuItem item) || !(item.Tag is Size))
		{
			return;
		}
		// Clicking the checked entry unchecks it, zeroes both aux scaling values and clears the
		// recorded selection.
		if (item.Checked)
		{
			ConfigSuite.ProjectSettings.ProjectSettingsHandler.AuxScalingModifierHeight = 0.0;
			ConfigSuite.ProjectSettings.ProjectSettingsHandler.AuxScalingModifierWidth = 0.0;
			item.Checked = false;
			checkedResolutionItem = null;
			return;
		}
		// Otherwise the tagged size goes into the aux scaling settings, this item is checked, and
		// the previously recorded entry is unchecked.
		Size size = (Size)item.Tag;
		ConfigSuite.ProjectSettings.ProjectSettingsHandler.AuxScalingModifierHeight = size.Height;
		ConfigSuite.ProjectSettings.ProjectSettingsHandler.AuxScalingModifierWidth = size.Width;
		item.Checked = true;
		if (checkedResolutionItem != null)
		{
			checkedResolutionItem.Checked = false;
		}
		checkedResolutionItem = item;
	}
}
