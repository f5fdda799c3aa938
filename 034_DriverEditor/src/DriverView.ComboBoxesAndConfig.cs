/*
 * Builds the tag grid's dependent combo boxes and the driver configuration panels from the
 * driver's JSON configuration. When a combo box in a grid row changes, the handler finds the row,
 * and the next column's choices are looked up from the driver type and the selected value. If that
 * column's current value is not among the choices, it is replaced with the first one.
 * LoadDocumentProperties adds property rows, sets up the read/write group boxes, may swap the read
 * group for a subscription toggle, and copies each item's connection flag. isCellUpdating is set
 * while a dependent cell is rewritten.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ConfigSuite.Internationalization;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using WPFHelpers;
using WPFHelpers.Controls;

namespace DriverEditor
{
	/// <summary>
	/// Interaction logic for DriverView.xaml
	/// </summary>
	public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
	{
		private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			DataGridRow dataGridRow = null;
			DependencyObject contentControl = sender as DependencyObject;
			// Climbs visual parents until a DataGridRow appears; a combo box outside any row
			// leaves dataGridRow null and nothing is updated.
			while (contentControl != null)
			{
				dataGridRow = contentControl as DataGridRow;
				if (dataGridRow != null)
				{
					break;
				}
				contentControl = VisualTreeHelper.GetParent(contentControl);
			}
			// Tag holds the combo box's column index, and the dependent column is the next one. An
			// empty RemovedItems means a first selection, which is treated as initialization.
			if (comboBox != null && dataGridRow != null && comboBox.SelectedItem != null && comboBox.Tag != null && int.TryParse(comboBox.Tag.ToString(), out var result))
			{
				UpdateComboboxItemsEventAsync(comboBox.SelectedItem.ToString(), dataGridRow, dataGridRow.Item as TagsGridDriverItem, result + 1, e.RemovedItems.Count == 0);
			}
		}

		public async Task UpdateComboboxItemsEventAsync(string value, DataGridRow row, TagsGridDriverItem item, int index, bool isInitializing)
		{
			ApplyDependentItemValue(value, row, item, index, isInitializing);
		}

		private void ApplyDependentItemValue(string value, DataGridRow row, TagsGridDriverItem item, int index, bool isInitializing)
		{
			DataGridCell cell = WPFHelper.GetCell(gridTags, row, index);
			if (cell == null)
			{
				return;
			}
			ComboBox comboBox = WPFHelper.FindVisualChild<ComboBox>(cell);
			if (comboBox == null)
			{
				return;
			}
			// A null or empty list of allowed values leaves the dependent cell untouched.
			List<string> itemsDepedentValue = JsonHelper.GetItemsDepedentValue(m_oDocument.DriverType, value);
			if (itemsDepedentValue == null || itemsDepedentValue.Count <= 0)
			{
				return;
			}
			isCellUpdating = true;
			item.TemplateItems = itemsDepedentValue;
			// Item is a '¨'-separated string, and index picks this column's element.
			string elementStr = StringLine.GetElement(item.Item, index, '¨');
			// On a user change, a value missing from the new list becomes the list's first entry.
			// During initialization, a non-empty stored value is kept even if it is missing from
			// the list, and an empty one is filled.
			if ((!isInitializing || string.IsNullOrEmpty(elementStr)) && !item.TemplateItems.Contains(elementStr))
			{
				item.InUndoRedo = true;
				item.Item = StringLine.SetElement(item.Item, index, itemsDepedentValue[0], '¨');
				item.InUndoRedo = false;
			}
			isCellUpdating = false;
		}

		private void LoadDocumentProperties(JObject driverConfig)
		{
			List<ConfigurationItem> docProperties = JsonHelper.GetDocProperties(driverConfig);
			// num advances only for non-button items. For example, text, button, text get indexes
			// 0, 1, 1.
			int num = 0;
			foreach (ConfigurationItem item in docProperties)
			{
				AddItemRow(item, num);
				if (item.Component != "button")
				{
					num++;
				}
			}
			ConfigurationItem readProperties = JsonHelper.GetReadWriteProperties(isRead: true, driverConfig);
			SetConfigGroupVisibility(true, readProperties);
			ConfigurationItem writeProperties = JsonHelper.GetReadWriteProperties(isRead: false, driverConfig);
			SetConfigGroupVisibility(false, writeProperties);
			BuildReadSubscriptionPanel();
			// Each item's Comm flag goes to the first document property with the same name.
			foreach (ConfigurationItem configItem in docProperties)
			{
				foreach (DriverDocumentProperty property in m_oDocument.PropsDocument)
				{
					if (property.Name == configItem.Name)
					{
						property.IsConnection = configItem.Comm;
						break;
					}
				}
				ApplyConfigurationVisibility(configItem);
			}
		}

		private void SetConfigGroupVisibility(bool read, ConfigurationItem item)
		{
			if (item == null)
			{
				return;
			}
			GroupBox groupBox = read ? gbRead : gbWrite;
			// A hidden group is only collapsed here, never shown again, and an empty label keeps
			// the existing header.
			if (!item.Show)
			{
				groupBox.Visibility = Visibility.Collapsed;
			}
			if (!string.IsNullOrEmpty(item.Label))
			{
				groupBox.Header = item.Label;
			}
		}

		private void BuildReadSubscriptionPanel()
		{
			// For drivers that need subscription, the read grid is hidden and replaced by a
			// TRUE/FALSE combo box bound to Document.SubscribeItems.
			if (!JsonHelper.NeedSubscribeItems(m_oDocument.FullName))
			{
				return;
			}
			gbRead.Header = StringTable.Driver_ReadSubscription;
			gbRead.Visibility = Visibility.Visible;
			gridRead.Visibility = Visibility.Collapsed;
			StackPanel panel = new StackPanel();
			panel.Orientation = Orientation.Horizontal;
			Label label = new Label();
			label.Content = StringTable.View_Enable;
			ComboBox comboBox = new ComboBox();
			comboBox.Items.Add("TRUE");
			comboBox.Items.Add("FALSE");
			string path = "Document.SubscribeItems";
			BindProperty(comboBox, Selector.SelectedItemProperty, path, false);
			panel.Children.Add(label);
			panel.Children.Add(comboBox);
			gbRead.Content = panel;
		}
	}
}
