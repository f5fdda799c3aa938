/*
 * Keeps a driver grid's combo-box options and change tracking in step with its items and document.
 * Tag data from the XML document supplies default option lists and per-tag value lookups, which
 * feed dependent combo boxes row by row. Collection events record added and removed items and
 * toggle their option entries. Grid rebuilds are skipped for a dirty document or queued on the
 * dispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DriverEditor.Helpers;
using Editors;
using Kernel.Helpers.Drivers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using Binding = System.Windows.Data.Binding;
using UserControl = System.Windows.Controls.UserControl;


namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ICommunicationView
    {
        /// <summary>
        /// Every load starts from empty dictionaries, so options from an earlier document never
        /// linger; item-specific sources stay empty until a selection fills them.
        /// </summary>
        private void LoadTagData(XmlDocument oDoc)
        {
            this.DefaultOptions = new Dictionary<string, List<string>>();
            this.TagValues = new Dictionary<string, Dictionary<string, List<string>>>();
            this.ComboBoxesItemsSource = new Dictionary<IDriverItem, Dictionary<string, List<string>>>();
            XmlHelper.LoadComboBoxDependencies(oDoc, ref this.DefaultOptions, ref this.TagValues);
        }

       
        /// <summary>
        /// Copying the handler to a local means the null check and the call see the same delegate.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] String strPropertyName = "")
        {
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler == null)
                return;
            handler(this, new PropertyChangedEventArgs(strPropertyName));
        }

        /// <summary>
        /// Looks for template columns whose combo box has a Tag equal to the changed box's name,
        /// and sets that column's list for this row's item. For example, box A set to X and a
        /// column box B tagged A give ComboBoxesItemsSource[item]["B"] = TagValues["A"]["X"].
        /// </summary>
        private void OnTagSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.TagValues == null)
                return;
            ComboBox comboBox = (ComboBox)sender;
            foreach (DataGridColumn column in (Collection<DataGridColumn>)this.gridTags.Columns)
            {
                DataGridTemplateColumn gridTemplateColumn = (DataGridTemplateColumn)column;
                if (gridTemplateColumn.CellTemplate != null && gridTemplateColumn.CellTemplate.VisualTree != null && gridTemplateColumn.CellTemplate.VisualTree.Type.Name == "ComboBox")
                {
                    // Tag and Name exist only on the generated element, so the template must be
                    // instantiated to read them.
                    ComboBox templateComboBox = (ComboBox)gridTemplateColumn.CellTemplate.LoadContent();
                    object tag = templateComboBox.GetValue(FrameworkElement.TagProperty);
                    if (tag != null && tag.ToString() == comboBox.Name)
                    {
                        if (comboBox.SelectedItem != null)
                        {
                            // Writes into a shallow copy and assigns it back, so the property gets
                            // a new instance while inner dictionaries stay shared. The row's item
                            // must already have an entry.
                            Dictionary<IDriverItem, Dictionary<string, List<string>>> idriverItemDictionaryDictionary = new Dictionary<IDriverItem, Dictionary<string, List<string>>>((IDictionary<IDriverItem, Dictionary<string, List<string>>>)this.ComboBoxesItemsSource);
                            idriverItemDictionaryDictionary[comboBox.DataContext as IDriverItem][templateComboBox.Name] = this.TagValues[tag.ToString()][comboBox.SelectedItem.ToString()];
                            this.ComboBoxesItemsSource = idriverItemDictionaryDictionary;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the entry: an absent item gets a shallow copy of the defaults, a present one is
        /// removed.
        /// </summary>
        private void SyncItemOptions(IDriverItem oItem)
        {
            if (this.ItemOptions == null || this.DefaultOptions == null)
                return;
            if (!this.ItemOptions.ContainsKey(oItem))
                this.ItemOptions.Add(oItem, new Dictionary<string, List<string>>((IDictionary<string, List<string>>)this.DefaultOptions));
            else if (this.ItemOptions.ContainsKey(oItem))
                this.ItemOptions.Remove(oItem);
        }

        /// <summary>
        /// A rebuild would discard unsaved grid edits, so dirty documents are skipped.
        /// </summary>
        private void InitializeGridWhenClean()
        {
            if (m_oDocument == null)
                return;
            if (!m_oDocument.IsDirty)
            {
                InitializeGrid(m_oDocument.FullNameDocument);
            }
        }

        /// <summary>
        /// Changes from the current document are ignored; otherwise only the first case-insensitive
        /// tag match is removed, e.g. "abc" removes "ABC" but not a later duplicate.
        /// </summary>
        private void RemoveStaleItems(string strTag, string strDocumentName)
        {
            if (this.Document == null)
                return;
            if (strDocumentName == this.Document.FullNameDocument)
                return;
            int iIndex = -1;
            int iPosition = 0;
            foreach (IDriverItem oItem in this.driverItems)
            {
                if (oItem.Tag.ToUpper() == strTag.ToUpper())
                {
                    iIndex = iPosition;
                    break;
                }
                iPosition++;
            }
            if (iIndex >= 0)
                this.driverItems.RemoveAt(iIndex);
        }

        private void QueueGridRefresh(string strDocumentName)
        {
            // Queues the rebuild on the UI thread to run after the current work.
            this.Dispatcher.BeginInvoke(new Action(this.InitializeGridForDocument));
        }

        /// <summary>
        /// Replace, move and reset actions are not tracked.
        /// </summary>
        private void OnDriverItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (object obj in (IEnumerable)e.OldItems)
                    {
                        this.RemovedDrivers.Add(obj as IDriverItem);
                        this.SyncItemOptions(obj as IDriverItem);
                    }
                }
            }
            else
            {
                foreach (object obj in (IEnumerable)e.NewItems)
                {
                    this.AddedDrivers.Add(obj as IDriverItem);
                    this.SyncItemOptions(obj as IDriverItem);
                }
            }
        }

        /// <summary>
        /// Moves the edit to the cell at the selected row and the column's display position.
        /// </summary>
        private void dgTemplate_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            WPFHelpers.Controls.DataGridFix dataGridFix = this.GetGridTags();
            if (dataGridFix == null)
                return;
            int rowNum = this.SelectedRow(dataGridFix, null);
            DataGridCell cell = Mock.GetCell(dataGridFix, rowNum, e.Column.DisplayIndex);
            if (cell != null)
                this.BeginCellEdit(cell, true, null);
        }
    }
}
