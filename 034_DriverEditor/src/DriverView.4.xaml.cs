/*
 * Keeps dependent ComboBox columns of the tag grid in step and tracks which driver items enter or
 * leave the items collection. InitializeDictionaries loads default options and nested value maps
 * from the configuration XML, and AttachComboBoxHandlers hooks selection changes on every ComboBox
 * cell template. When a selection changes, the list for the linked column is looked up from the
 * nested values and stored in ComboBoxesItemsSource for that row's item. Collection changes feed
 * the pending and added lists and the per-item option map, while the document helpers drop rows by
 * tag or reload the grid.
 */
#pragma warning disable CS8602

using DriverEditor.Helpers;
using Editors;
using Kernel;
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

// ReSharper disable once CheckNamespace
namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ICommunicationView, INotifyPropertyChanged
    {
        private void AttachComboBoxHandlers()
        {
            foreach (DataGridColumn oColumn in gridTags.Columns)
            {
                // Every column of gridTags must be a template column, because this cast has no
                // fallback.
                DataGridTemplateColumn columnTemplate = (DataGridTemplateColumn)oColumn;

                if (columnTemplate.CellTemplate?.VisualTree?.Type.Name != "ComboBox") continue;
                // The handler is added to the template's factory, so each ComboBox built from this
                // template raises it.
                columnTemplate.CellTemplate.VisualTree.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(OnComboBoxSelectionChanged));
            }
        }

        private void InitializeDictionaries(XmlDocument p_oDocumentConfig)
        {
            defaultOptions =new ();
            nestedTagValues=new();
            ComboBoxesItemsSource = new();
            // Both maps are passed by reference, so the helper can fill them or replace them with
            // other instances.
            XmlHelper.LoadComboBoxDependencies(p_oDocumentConfig, ref defaultOptions, ref nestedTagValues);
        }

        /// <summary>
        /// Notify property changed.
        /// </summary>
        private void RaisePropertyChanged(string strName = "")
        {
            // Copying the delegate first means a subscriber removed after the null check cannot
            // cause a call on null.
            PropertyChangedEventHandler? handler = propertyChangedHandler;
            if (handler == null) return;
            handler(this, new System.ComponentModel.PropertyChangedEventArgs(strName));
        }

        /// <summary>
        /// When ComboBox Selection Changed - update the relevant combobox to the be amont ComboBoxesItemsSource.
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (nestedTagValues == null) return;
            ComboBox comboBox = (ComboBox)sender;

            foreach (DataGridColumn oColumn in gridTags.Columns)
            {
                DataGridTemplateColumn columnTemplate = (DataGridTemplateColumn)oColumn;
                if (columnTemplate.CellTemplate == null) continue;

                if (columnTemplate.CellTemplate.VisualTree == null) continue;
                if (columnTemplate.CellTemplate.VisualTree.Type.Name != "ComboBox") continue;

                // A fresh copy of the template content is built only to read its Tag and Name.
                ComboBox combobox = (ComboBox)columnTemplate.CellTemplate.LoadContent();
                object? colHeader = combobox.GetValue(TagProperty);

                if (colHeader == null) continue;
                // The column whose template Tag equals the sender's Name depends on it. For
                // example, a sender named "Type" choosing "Analog" sets the column named "Range",
                // if its Tag is "Type", to nestedTagValues["Type"]["Analog"].
                if (colHeader.ToString() != comboBox.Name) continue;

                if (comboBox.SelectedItem == null) continue;

                // The outer dictionary is copied and then reassigned so the property gets a new
                // instance. The inner per-item dictionaries are shared, not copied, and the item
                // and column keys must already exist.
                var comboBoxesItemsSource = new Dictionary<IDriverItem, Dictionary<string, List<string>>>(ComboBoxesItemsSource);
                comboBoxesItemsSource[comboBox.DataContext as IDriverItem][combobox.Name] = nestedTagValues[colHeader.ToString()][comboBox.SelectedItem.ToString()];
                ComboBoxesItemsSource = comboBoxesItemsSource;
            }
        }

        /// <summary>
        /// Removes the combo box sources of a known item, or adds the default ones for a new item.
        /// </summary>
        /// <param name="oDriverItem"></param>
        private void TrackItemSelection(IDriverItem oDriverItem)
        {
            if (comboBoxItems == null) return;
            if (defaultOptions == null) return;

            // This toggles: a known item loses its entry, and an unknown one gets a shallow copy
            // of the defaults, whose lists are shared.
            if (comboBoxItems.ContainsKey(oDriverItem))
            {
                comboBoxItems.Remove(oDriverItem);
                return;
            }

            comboBoxItems.Add(oDriverItem, new Dictionary<string, List<string>>(defaultOptions));
        }

        private void RefreshDocumentGrid()
        {
            if (m_oDocument == null) return;
            // A reload is skipped while there are unsaved edits, so they are not overwritten.
            if (m_oDocument.IsDirty) return;

            InitializeGrid(m_oDocument.FullNameDocument);
        }

        /// <summary>
        /// Removes the row with the given tag number from the list.
        /// </summary>
        /// <param name="strTagNumber">tag number</param>
        private void SyncItemsWithDocument(string strTagNumber, string fullPath)
        {
            if (Document == null) return;
            // Notifications about this view's own document are ignored.
            if (Document.FullNameDocument == fullPath) return;

            int index = -1;
            int indexToAdd = 0;
            foreach (IDriverItem? oDriverItem in driverItems)
            {
                // Tags are matched without regard to case, and only the first match is removed.
                if (oDriverItem.Tag.ToUpper() == strTagNumber.ToUpper())
                {
                    index = indexToAdd;
                    break;
                }
                indexToAdd++;
            }

            if (index >= 0)
            {
                driverItems.RemoveAt(index);
            }
        }

        private void ScheduleRefresh(string Message)
        {
            // The reload is queued on the UI dispatcher and runs after this method returns.
            this.Dispatcher.BeginInvoke(new Action(InitializeGridForDocument));
        }

        /// <summary>
        /// Keeps track of the items added to or removed from the collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object? oItem in e.NewItems)
                {
                    pendingItems.Add((IDriverItem)oItem);
                    TrackItemSelection((IDriverItem)oItem);
                }
                return;
            }

            // Only Add and Remove are handled. Replace, Move and Reset leave the tracking lists
            // unchanged.
            if (e.Action != NotifyCollectionChangedAction.Remove) return;

            foreach (object? oItem in e.OldItems)
            {
                addedItems.Add((IDriverItem)oItem);
                TrackItemSelection((IDriverItem)oItem);
            }
        }
    }
}
