/*
 * Shows a history document's items as rows in a DataGrid, adding an empty row at the end for new
 * entries. FillView rebuilds the row collection from the document and binds it to the grid.
 * Appending a row can record an undo step and mark the document dirty. Focus, cell editing and
 * header clicks are passed on to the enclosing HistoryDock, which the view finds either as its
 * direct parent or through a Grid between them.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvalonDock;
using Memento;
using WPFHelpers;
using HistoryEditor.DockableContent;
using Editors.Controls;
using Editors;
using WPFHelpers.Controls;
using System.Windows.Media;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        #region Delegates And Events

        /// <summary>
        /// Sets the cell to editing, then applies the template and runs layout so its editor
        /// controls exist before the visual-tree search. A TagPicker is preferred and gets the
        /// row's Tag before taking focus; otherwise a PhiTextBox is focused with all its text
        /// selected.
        /// </summary>
        void BeginCellEdit(DataGridCell c)
        {
            c.IsEditing = true;
            ContentPresenter p = c.Content as ContentPresenter;

            if (p != null)
            {
                p.ApplyTemplate();
                p.UpdateLayout();

                TagPicker picker = WPFHelper.FindVisualChild<TagPicker>(p);

                if (picker != null)
                {
                    HistoryItem item = p.DataContext as HistoryItem;

                    if (item != null)
                        picker.NameTag = item.Tag;

                    picker.GetFocus();
                    picker.SelectAllText();
                }
                else
                {
                    PhiTextBox tb = WPFHelper.FindVisualChild<PhiTextBox>(p);

                    if (tb != null)
                    {
                        tb.Focus();
                        tb.SelectAll();
                    }
                }
            }

            isEditingCell = true;
        }

        /// <summary>
        /// Covers only the layout where a Grid sits between this view and the HistoryDock.
        /// </summary>
        void NotifyParentDockSelected()
        {
            if ((Parent is Grid) && ((FrameworkElement)Parent).Parent is HistoryDock)
                ((HistoryDock)((FrameworkElement)Parent).Parent).OnSelected();
        }

        void OnHeaderMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Accepts the dock either through a Grid parent or as the direct parent; any other
            // layout exits without action.
            HistoryDock dock = (Parent is Grid) ? ((FrameworkElement)Parent).Parent as HistoryDock : Parent as HistoryDock;

            if (dock == null) return;

            dock.Activate();

            dock.Manager.SelectDocument(dock);

            if (selectDocPropertiesDelegate != null) selectDocPropertiesDelegate();
        }

        #endregion

        #region Properties and Fields

        public string Enable
        {
            get { return document.Enable; }
            set { document.Enable = value; }
        }

        public HistoryDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        public ObservableCollection<HistoryItem> HistoryItems { get { return historyItems; } }
        #endregion

        #region Component Constructor and Initialize

        void OnDocumentChanged(HistoryDocument doc)
        {
            FillView(doc);
        }

        /// <summary>
        /// A null document leaves the current rows and binding as they are. Each call replaces the
        /// collection, so the grid is bound again to the new instance.
        /// </summary>
        public void FillView(HistoryDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }

                historyItems = new ObservableCollection<HistoryItem>();

                if (doc.Items != null)
                {
                    foreach (HistoryItem item in doc.Items)
                    {
                        AddHistoryItem(item, false);
                    }
                }

                if (dgHistoryItems != null)
                {
                    dgHistoryItems.ItemsSource = historyItems;
                    // Removing the handler before adding it keeps repeated FillView calls from
                    // attaching it more than once.
                    dgHistoryItems.LostFocus -= OnDataGridLostFocus;
                    dgHistoryItems.LostFocus += OnDataGridLostFocus;
                }

                // After loading, a new empty row is added if the list is empty or its last row has
                // a Tag or a nonzero dead band.
                TryEnsureEditableItem(null);
            }
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(ex.Message, doc.FullNameDocument, ex));
            }
        }

        /// <summary>
        /// Selection is kept when focus moves to a ribbon button, to a DataGrid, or into one, so
        /// commands can still act on the selected rows.
        /// </summary>
        void OnDataGridLostFocus(object sender, RoutedEventArgs e)
        {
            if (Keyboard.FocusedElement != null)
            {
                if (Keyboard.FocusedElement.ToString().Contains("RibbonButton"))
                    return;

                if (Keyboard.FocusedElement is DataGrid)
                    return;

                if (WPFHelper.GetVisualParent<DataGrid>(Keyboard.FocusedElement as System.Windows.Media.Visual) != null)
                    return;
            }

            dgHistoryItems.UnselectAll();
            RefreshSelection();
        }
        #endregion

        #region Public Methods

        void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshSelection();
        }

        public int GetItemIndex(HistoryItem item)
        {
            return historyItems.IndexOf(item);
        }

        void RefreshSelection()
        {
            
        }

        /// <summary>
        /// With no item given, the last row is checked, and a new empty row is added when it is in
        /// use. A row counts as empty only if its Tag is null or empty and its TagChangeDeadBand is
        /// 0. Example: a last row with Tag "" and dead band 5 returns false and adds a row. A given
        /// item is only checked. An empty list gets a row and returns false, and a null list
        /// returns false.
        /// </summary>
        bool TryEnsureEditableItem(HistoryItem item = null)
        {
            bool retvalue;
            bool itemGiven;

            if (historyItems == null) return false;

            retvalue = true;
            itemGiven = true;

            if (historyItems.Count == 0)
            {
                AddHistoryItem(true);
                return false;
            }

            if (item == null)
            {
                item = historyItems[historyItems.Count - 1];
                itemGiven = false;
            }

            if (string.IsNullOrEmpty(item.Tag) && item.TagChangeDeadBand == 0)
                return retvalue;

            retvalue = false;

            if (!itemGiven) AddHistoryItem(true);

            return retvalue;
        }

        void AddHistoryItem(bool skipUndo = false)
        {
            if (isFilling) return;

            HistoryItem item = new HistoryItem(Document);
            item.RegisterOnPropertyChanged(OnItemPropertyChanged);
            item.RegisterOnPropertyChanging(OnHistoryPropertyChanging);

            historyItems.Add(item);

            // With skipUndo false, the new item and the grid's index in controlList are passed to
            // sCokdah8upe.Do, and the document is marked dirty.
            if (dgHistoryItems != null && !skipUndo)
                sCokdah8upe.Do(new HistoryMementos.HistoryItemMemento(controlList.IndexOf(dgHistoryItems), item));

            if (!skipUndo) document.IsDirty = true;
        }

        void OnTagNameKeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is TagPicker) || !(((TagPicker)sender).Parent is Grid) || !(((Grid)((TagPicker)sender).Parent).Tag is HistoryItem))
                return;

            // The picker's name is written to the row's HistoryItem only when it differs, so a key
            // release that leaves the name unchanged does not reassign Tag.
            if (((TagPicker)sender).TPNameTag != ((HistoryItem)((Grid)((TagPicker)sender).Parent).Tag).Tag)
                ((HistoryItem)((Grid)((TagPicker)sender).Parent).Tag).Tag = ((TagPicker)sender).TPNameTag;
        }

        /// <summary>
        /// Ends any cell edit before moving keyboard focus to the view itself.
        /// </summary>
        public void UpdateData()
        {
            EndGridCellEdit();
            Keyboard.Focus(this);
        }
        #endregion
    }
}
