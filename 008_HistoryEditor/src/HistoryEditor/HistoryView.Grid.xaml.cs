/*
 * Manages the history DataGrid. FillView rebuilds the item collection from a HistoryDocument,
 * binds it to the grid and relies on TryCommitItem to keep a blank row at the end for new entries.
 * FocusTagEditor sets isEditingCell when it opens a cell editor, and EndCellEdit checks and clears
 * that flag; UpdateData calls EndCellEdit before taking keyboard focus. New rows get the view's
 * property-change handlers and, unless skipUndo is set, are recorded as an InsertItemCommand and
 * mark the document dirty. The mouse-down handler finds the HistoryDock through a parent Grid, or
 * as the direct parent, to activate and select it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;
using ConfigSuite;

namespace HistoryEditor
{
  /// <summary>
  /// Displays the history lineitems as a Datagrid.
  /// </summary>
  public partial class HistoryView : ScrollViewer
  {
    /// <summary>
    /// Prefers a TagPicker editor, seeded with the row's tag, and falls back to a PhiTextBox; in
    /// both cases all text is selected so typing replaces it.
    /// </summary>
    private void FocusTagEditor(DataGridCell cell)
    {
      cell.IsEditing = true;
      //Select the current cell and open the TextBox
      ContentPresenter presenter = cell.Content as ContentPresenter;
      if (presenter != null)
      {
        // The template and layout are forced first so the editing controls exist in the visual
        // tree; otherwise FindVisualChild can come back null and no editor gets focus.
        presenter.ApplyTemplate();
        presenter.UpdateLayout();
        var tagPicker = WPFHelper.FindVisualChild<Editors.Controls.TagPicker>(presenter);

        if (tagPicker != null)
        {
          HistoryItem item = presenter.DataContext as HistoryItem;

          if (item != null)
          {
            tagPicker.NameTag = item.Tag;
          }

          tagPicker.GetFocus();
          tagPicker.SelectAllText();
        }
        else
        {
          var textBox = WPFHelper.FindVisualChild<WPFHelpers.Controls.PhiTextBox>(presenter);
          if (textBox != null)
          {
            textBox.Focus();
            textBox.SelectAll();
          }
        }
      }
      isEditingCell = true;
    }

    private void NotifyDockSelected()
    {
      if (Parent is Grid && ((Grid)Parent).Parent is DockableContent.HistoryDock)
        (((Grid)Parent).Parent as DockableContent.HistoryDock).OnSelected();
    }

    private void OnDockMouseDown(object sender, MouseButtonEventArgs e)
    {
      DockableContent.HistoryDock dock;
      // The dock may sit one level up behind a Grid or be the direct parent; when neither is a
      // HistoryDock the click is ignored.
      if (Parent is Grid)
        dock = ((Grid)Parent).Parent as DockableContent.HistoryDock;
      else
        dock = Parent as DockableContent.HistoryDock;

      if (dock == null)
        return;

      dock.Activate();
      dock.Manager.SelectDocument(dock);

      if (selectDocPropertiesHandler != null)
        selectDocPropertiesHandler();
    }

    public string Enable
    {
      get
      {
        return document.Enable;
      }
      set
      {
        document.Enable = value;
      }
    }

    public HistoryDocument Document
    {
      get { return document; }
      set { document = value; }
    }

    public ObservableCollection<HistoryItem> HistoryItems
    {
      get { return historyItems; }
    }

    private void OnDocumentChanged(HistoryDocument pd)
    {
      FillView(pd);
    }

    /// <summary>
    /// Each call replaces historyItems with a new collection, so items from a previous document are
    /// no longer shown in the grid.
    /// </summary>
    public void FillView(HistoryDocument doc)
    {
      try
      {
        if (doc != null)
        {
          //Fill the History Editor  
          historyItems = new ObservableCollection<HistoryItem>();

          if (doc.Items != null)
          {
            //Place populated HistoryItems into the observable collection
            foreach (var item in doc.Items)
              AttachHistoryItem(item, false);
          }

          dgHistoryItems.ItemsSource = historyItems;

          if (dgHistoryItems != null)
          {
            // Removing the handler before adding it keeps repeated fills from attaching LostFocus
            // more than once.
            dgHistoryItems.LostFocus -= new RoutedEventHandler(OnItemsLostFocus);
            dgHistoryItems.LostFocus += new RoutedEventHandler(OnItemsLostFocus);
          }

          // Adds a trailing blank row with skipUndo set, so loading does not dirty the document or
          // fill the undo history; three loaded items give four rows.
          TryCommitItem(null);

          // Tag validation runs only once the grid is loaded.
          if (dgHistoryItems.IsLoaded)
            ValidateTags();
        }
      }
      catch (Exception ex)
      {
        // Errors are logged against the document's name and are not rethrown.
        Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(ex.Message, doc.FullNameDocument, ex));
      }
    }

    private void OnItemsLostFocus(object sender, RoutedEventArgs e)
    {
      // The selection is kept when focus moves to a DataGrid, to an element whose text form
      // contains "RibbonButton", or to anything inside a DataGrid; any other target, or no focused
      // element, clears it.
      if (Keyboard.FocusedElement != null)
      {
        if (Keyboard.FocusedElement is DataGrid)
          return;
        else if (Keyboard.FocusedElement.ToString().Contains("RibbonButton"))
          return;
        else if (WPFHelper.GetVisualParent<DataGrid>(Keyboard.FocusedElement as Visual) != null)
          return;
      }
      dgHistoryItems.UnselectAll();
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
    }

    public int GetItemIndex(HistoryItem item)
    {
      return historyItems.IndexOf(item);
    }

    /// <summary>
    /// Returns true only when the examined item has an empty tag and a dead band of 0. With no item
    /// given, the last row is examined, and a blank row is appended if that row is filled. A given
    /// item never adds a row. An empty collection gets a row and returns false.
    /// </summary>
    private bool TryCommitItem(HistoryItem item = null)
    {
      bool isBlank;
      bool isGiven;
      if (historyItems == null)
        return false;

      if (historyItems.Count == 0)
      {
        AddHistoryItem(true);
        return false;
      }

      if (item == null)
      {
        isGiven = false;
        item = historyItems[historyItems.Count - 1];
      }
      else
        isGiven = true;

      isBlank = string.IsNullOrEmpty(item.Tag) && item.TagChangeDeadBand == 0;

      if (isBlank)
        return true;

      if (!isGiven)
        AddHistoryItem(true);

      return false;
    }

    /// <summary>
    /// Make a new HistoryItem object and add it to historyItems for the current document
    /// </summary>
    /// <param name="skipUndo">when false, the insertion is recorded for undo and the document is set dirty</param>
    private void AddHistoryItem(bool skipUndo = false)
    {
      // No rows are added while importing.
      if (importing)
        return;

      HistoryItem NewHistoryItem = new HistoryItem(Document);

      NewHistoryItem.RegisterOnPropertyChanged(new PropertyChangedEventHandler(Document_PropertyChanged));
      NewHistoryItem.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnHistoryPropertyChanging));

      historyItems.Add(NewHistoryItem);

      if (!skipUndo)
      {
        if (dgHistoryItems != null)
          undoRedoHistory.Do(new InsertItemCommand(_controlArray.IndexOf(dgHistoryItems), NewHistoryItem));

        document.IsDirty = true;
      }
    }

    /// <summary>
    /// Copies the picker's TPNameTag into the HistoryItem held in its parent Grid's Tag, writing
    /// only when the two differ.
    /// </summary>
    private void OnTagPickerKeyUp(object sender, KeyEventArgs e)
    {
      if (sender is Editors.Controls.TagPicker
          && ((Editors.Controls.TagPicker)sender).Parent is Grid
          && ((Grid)((Editors.Controls.TagPicker)sender).Parent).Tag is HistoryItem)
      {
        if (((Editors.Controls.TagPicker)sender).TPNameTag !=
            ((HistoryItem)((Grid)((Editors.Controls.TagPicker)sender).Parent).Tag).Tag)
        {
          // Tag name in the picker changed. Update HistoryItem
          ((HistoryItem)((Grid)((Editors.Controls.TagPicker)sender).Parent).Tag).Tag
            = ((Editors.Controls.TagPicker)sender).TPNameTag;
        }
      }
    }

    /// <summary>
    /// Ends any pending cell edit and moves the keyboard focus to this view.
    /// </summary>
    public void UpdateData()
    {
      EndCellEdit();

      Keyboard.Focus(this);
    }

    /// <summary>
    /// Terminates any active cell editing.
    /// </summary>
    private void EndCellEdit()
    {
      DataGridCell CellBeingEdited;

      // Acts only after FocusTagEditor has set the flag.
      if (!isEditingCell)
        return;

      if (dgHistoryItems != null && dgHistoryItems.CurrentItem != null)
      {
        // Finds the cell from the current item's row index and the current column's display index.
        CellBeingEdited = WPFHelpers.DataGridHelper.GetCell
          ((DataGrid)dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), dgHistoryItems.CurrentColumn.DisplayIndex);

        if (CellBeingEdited != null)
          CellBeingEdited.IsEditing = false;
      }

      // The flag is cleared even when there is no current item.
      isEditingCell = false;
    }
  }
}
