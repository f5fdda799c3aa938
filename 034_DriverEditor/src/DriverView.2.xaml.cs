/*
 * Reacts to combo box choices in the tags grid and fills the next column's choices from
 * driver-type data that depends on the chosen value, replacing that cell's text when it no longer
 * fits. It also loads driver properties into the editor: it builds the property controls, sets up
 * the read and write status areas, copies each property's Comm flag to the document's matching
 * property, and applies visibility. A combo handler walks up from the combo to its DataGridRow and
 * passes the row, its item and the next column index to ApplyTemplateItems. LoadConfiguration
 * drives the configuration side.
 */
using Editors;
using Editors.Controls;
using Kernel.Helpers.Drivers;
using DriverEditor.Objects.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPFHelpers;
using Kernel.Helpers;

namespace DriverEditor
{
    public partial class DriverView
    {
        private void OnComboSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            ComboBox? combo = sender as ComboBox;
            if (combo != null)
            {
                // The combo's Tag holds its column index as text; combos with no Tag or a Tag that
                // is not an integer are ignored.
                if (combo.Tag != null)
                {
                    int cell;
                    if (int.TryParse(combo.Tag.ToString(), out cell))
                    {
                        if (combo.SelectedItem != null)
                        {
                            DependencyObject? parent = sender as DependencyObject;
                            DataGridRow? row = null;

                            // Walks up the visual tree until it reaches the DataGridRow holding
                            // the combo; if there is none, nothing is updated.
                            while (parent != null)
                            {
                                if (parent is DataGridRow)
                                {
                                    row = parent as DataGridRow;
                                    break;
                                }
                                parent = VisualTreeHelper.GetParent(parent);
                            }

                            if (row != null)
                            {
                                // The target is the column right after the combo, e.g. a combo
                                // tagged "2" refreshes column 3. No removed items means this is
                                // the first selection, which is treated as initialization.
                                _ = UpdateComboboxItemsEventAsync(combo.SelectedItem.ToString(), row, row.Item as TagsGridDriverItem, cell + 1, e.RemovedItems.Count == 0);
                            }
                        }
                    }
                }
            }
        }

        public async Task UpdateComboboxItemsEventAsync(string value, DataGridRow? row, TagsGridDriverItem item, int index, bool isInitializing)
        {
            // There is no await, so the work finishes before this method returns, and the
            // handler's discarded task is already complete.
            ApplyTemplateItems(value, row, item, index, isInitializing);
        }
        void ApplyTemplateItems(string value, DataGridRow? row, TagsGridDriverItem item, int index, bool isInitializing)
        {
               DataGridCell? cell = WPFHelper.GetCell(gridTags, row, index);
               if (cell != null)
               {
                    ComboBox? combo = WPFHelper.FindVisualChild<ComboBox>(cell);
                    if (combo != null)
                    {
                         // A null or empty list leaves the item's TemplateItems and text
                         // unchanged.
                         List<string>? arrList = JsonHelper.GetItemsDepedentValue(m_oDocument.DriverType, value);

                         if (arrList != null)
                         {
                              if (arrList.Count > 0)
                              {
                                   isApplyingTemplate = true;
                                   item.TemplateItems = arrList;
                                   // Reads the element at the given index from the item's
                                   // '¨'-separated Item string.
                                   string currentText = StringLine.GetElement(item.Item, index, '¨');
                                   // During initialization a non-empty saved value is kept as it
                                   // is. It is replaced only after a user change or when the cell
                                   // is empty.
                                   if (isInitializing == false || string.IsNullOrEmpty(currentText))
                                   {
                                        // A value that is already in the new list stays. Otherwise
                                        // the first entry is used, e.g. list ["A","B"] with
                                        // current "C" sets "A".
                                        if (!item.TemplateItems.Contains(currentText))
                                        {
                                             // InUndoRedo is set to true just for this assignment
                                             // and set back to false right after it.
                                             item.InUndoRedo = true;
                                             item.Item = StringLine.SetElement(item.Item, index, arrList[0], '¨');
                                             item.InUndoRedo = false;
                                        }
                                   }
                                   isApplyingTemplate = false;
                              }
                         }
                    }
               }
        }


        void LoadConfiguration(JObject driverProperties)
        {
            List<ConfigurationItem> readdWriteItems = JsonHelper.GetDocProperties(driverProperties);

            // Button items do not take a cell of their own. For example, items [text, button,
            // combo] are given cells 0, 0 and 1.
            int cell = 0;
            foreach (var item in readdWriteItems)
            {
                BuildPropertyControl(item, cell, item.IsWorksheet);

                if (item.Component != "button")
                {
                    cell++;
                }
            }

            ConfigurationItem? readItem = JsonHelper.GetReadWriteProperties(true, driverProperties);
            UpdateStatusDisplay(true, readItem);

            ConfigurationItem? writeItem = JsonHelper.GetReadWriteProperties(false, driverProperties);
            UpdateStatusDisplay(false, writeItem);

            BuildReadStatusUi();

            // Only the first document property with the same name gets this item's Comm flag.
            foreach (ConfigurationItem configuration in readdWriteItems)
            {
                foreach (var p in m_oDocument.PropsDocument)
                {
                    if (p.Name == configuration.Name)
                    {
                        p.IsConnection = configuration.Comm;
                        break;
                    }
                }

                ApplyVisibility(configuration);
            }
        }

        private void UpdateStatusDisplay(bool isRead, ConfigurationItem? item)
        {
            GroupBox? group = isRead ? this.gbRead : this.gbWrite;
            TextBlock? text = isRead ? this.tbStatusRead : this.tbStatusWrite;
            TagPicker? picker = isRead ? this.tpStatusRead : this.tpStatusWrite;

            // With no read or write item, the group, text and picker are left unchanged.
            if (item == null)
            {
                return;
            }
            else
            {
                // An empty label keeps the existing header and status text.
                if (!string.IsNullOrEmpty(item.Label))
                {
                    group.Header = item.Label;
                    text.Text = "Status " + item.Label + ": ";
                }

                // Show being false collapses all three controls, but Show being true does not make
                // them visible again.
                if (item.Show == false)
                {
                    group.Visibility = Visibility.Collapsed;
                    text.Visibility = Visibility.Collapsed;
                    picker.Visibility = Visibility.Collapsed;
                }
            }
        }
    }

}
