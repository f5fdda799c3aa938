/*
 * Pastes clipboard text into the tunneling grid and keeps track of the row being edited.
 * PasteTextIntoRow splits one tab-separated line into up to three values and passes each to
 * SetCellText, which finds the cell's editor control and writes the value through it so the bound
 * TunItem is updated by that control. PasteTextIntoRow sets the shared field currentItem before
 * each SetCellText call, because SetCellText reads and overwrites it. PasteClipboardIntoCell
 * instead inserts clipboard text at the caret of a single expression cell. The selection,
 * current-cell and scroll handlers keep SelectedItem, EditingItem and the snapshot OldEditingItem
 * in step and call EnsureTrailingRow when the last row is blank or deferred items are inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;

using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Controls;
using Editors.Controls.Validation;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using WPFHelpers;
using WPFHelpers.Controls;

namespace TunnelingEditor
{
  public partial class TunView : ScrollViewer, INotifyPropertyChanged
  {

    private bool PasteTextIntoRow (DataGrid dataGrid, int itemRow, string fromClipboard)
    {
      // Tabs separate columns, so "A\t1\tB" yields three tokens: "A", "1" and "B".
      List<string> tok = fromClipboard.Split ('\t').ToList ();
      TabRow row = new TabRow { Cells = tok };

      // the same row may not be pasted twice
      bool sameRow = Settings.InternalItems.Exists (new Predicate<TunItem> (row.IsSameRow));
      if (sameRow)
      {
        StringBuilder message = new StringBuilder ();
        message.AppendLine (string.Format (StringTable.TunView_SameRow));
        Logger.Log (LogLevel.MessageSeverity.Error, new MessageData (message.ToString (), Document.FullNameDocument, ((TunDocument)Document).GetEditorReference ()));
        return false;
      }

      // This check runs only after the duplicate test, so a line with an empty first value and a
      // missing or empty third value is rejected without a log entry.
      if (tok [0] == "" && (tok.Count < 3 || tok [2] == ""))
        return false;

      int k = 0;
      foreach (string s in tok)
      {
        // Only the first three tokens are used and they go to grid columns 1 to 3, so a fourth
        // token is ignored.
        if (k < 3)
        {
          // This is reassigned on every pass because SetCellText may replace currentItem's tag and
          // direction values.
          currentItem = document.Items [itemRow];
          SetCellText (dataGrid, itemRow, k + 1, tok [k]);
        }
        k++;
      }

      ((TunItem)dgTunItem.Items[itemRow]).ValidateTunnellingItem ();

      return true;
    }

    /// <summary>
    /// Writes a pasted value into a cell of the grid
    /// </summary>
    /// <param name="dataGrid">Data grid control</param>
    /// <param name="itemRow">row to be edited</param>
    /// <param name="cellColumn">column to be edited</param>
    /// <param name="cellText">text value to apply</param>
    private void SetCellText (DataGrid dataGrid, int itemRow, int cellColumn, string cellText)
    {
      // An empty value leaves its cell unchanged, so "\tUp\tB" writes only columns 2 and 3.
      if (string.IsNullOrEmpty (cellText))
        return;

      // The template and layout are applied first so that the row and cell containers exist when
      // GetCell looks them up.
      dataGrid.ApplyTemplate ();
      dataGrid.UpdateLayout ();

      // find the correct cell
      var cell = WPFHelpers.MockHelper.Mock.GetCell (dataGrid, itemRow, cellColumn);
      if (cell == null)
        return;

      var presenter = cell.Content as ContentPresenter;
      presenter.ApplyTemplate ();
      presenter.UpdateLayout ();

      // An existing item's values are copied into currentItem; otherwise a new item is created,
      // added to the document and currentItem is reset to empty tags and Both.
      if (presenter.Content is TunItem)
      {
        currentItem.TagLeft = ((TunItem)presenter.Content).TagLeft;
        currentItem.Direction = ((TunItem)presenter.Content).Direction;
        currentItem.TagRight = ((TunItem)presenter.Content).TagRight;
      }
      else
      {
        presenter.Content = new TunItem ();
        document.Items.Add (presenter.Content as TunItem);
        currentItem.TagLeft = "";
        currentItem.Direction = TunDirection.Both;
        currentItem.TagRight = "";
      }

      switch (cellColumn)
      {
        case 1:   // Pasting to col 1
        case 3:   // Pasting to col 3
          var expressionBox = WPFHelpers.MockHelper.Mock.FindVisualChild<ExpressionBox> (presenter);
          if (expressionBox != null)
          {
            expressionBox.Focus ();
            expressionBox.Text = cellText;
          }
          break;

        case 2:   // Pasting to col 2
          var direction = WPFHelpers.MockHelper.Mock.FindVisualChild<ComboBox> (presenter);
          if (direction != null)
          {
            direction.Focus ();
            // The parsed direction's numeric enum value is used directly as the combo box index.
            direction.SelectedIndex = (int)TunItem.PasteDirectionValue (cellText);
          }
          break;

        default:
          break;
      }

      WPFHelpers.DataGridHelper.GetRow (dataGrid, itemRow);

      // Only a paste into the document's last row can lead to validation and the EnsureTrailingRow
      // call.
      if (itemRow != document.Items.Count - 1)
        return;

      if (IsBlankItem (dgTunItem.Items [itemRow] as TunItem))
      {
        ((TunItem)dgTunItem.Items [itemRow]).ValidateTunnellingItem ();
        EnsureTrailingRow (false);
      }
    }

    private void PasteClipboardIntoCell (DataGrid dataGrid, int itemRowIndex, int itemColumnIndex)
    {
      dataGrid.ApplyTemplate ();
      dataGrid.UpdateLayout ();

      // find the correct cell
      var cellSelected = WPFHelpers.MockHelper.Mock.GetCell (dataGrid, itemRowIndex, itemColumnIndex);
      if (cellSelected == null)
        return;

      TagAutoCompleteBox aTagBoxy;
      int pos;

      var presenter = cellSelected.Content as ContentPresenter;
      presenter.ApplyTemplate ();
      presenter.UpdateLayout ();

      var expressionBox = WPFHelpers.MockHelper.Mock.FindVisualChild<Editors.Controls.ExpressionBox> (presenter);

      if (expressionBox == null)
        return;

      expressionBox.Focus ();

      StringBuilder builder = new StringBuilder();
      string cellContent = Clipboard.GetText();

      // Trailing line breaks are stripped one at a time, so "abc\r\n\n" becomes "abc".
      while (cellContent.EndsWith("\r") || cellContent.EndsWith("\n"))
        cellContent = cellContent.Substring(0, cellContent.Length - (cellContent.EndsWith("\r\n") ? 2 : 1));

      aTagBoxy = WPFHelpers.MockHelper.Mock.FindVisualChild<PhiTextBox>(expressionBox);
      builder.Append (aTagBoxy.TextBox.Text, 0, aTagBoxy.TextBox.Text.Length);

      // With text "ab", caret 1 and clipboard "XY", the result is "aXYb" and the caret moves to 3.
      pos = aTagBoxy.TextBox.CaretIndex;

      builder.Insert (aTagBoxy.TextBox.CaretIndex, cellContent);
      aTagBoxy.TextBox.Text = builder.ToString();
      aTagBoxy.TextBox.CaretIndex = pos + cellContent.Length;
    }

    /// <summary>
    /// SelectedCellsChanged Event Handler.
    /// Keeps the current item of the grid as the selected item
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectedCellsChanged (object sender, SelectedCellsChangedEventArgs e)
    {
      SelectedItem = dgTunItem.CurrentItem;

    }

    private void OnCurrentCellChanged (object sender, EventArgs e)
    {
      // Script-tag validation is switched off each time the current cell changes.
      Editors.Controls.Validation.TagsValidationRules.ValidateScriptTag = false;
      var currentCell = dgTunItem.CurrentCell;

      if (currentCell.Item is TunItem)
      {
        // The item that was being edited is validated before EditingItem moves to the new row.
        if (EditingItem != null)
          EditingItem.ValidateTunnellingItem ();

        currentCell = dgTunItem.CurrentCell;
        EditingItem = currentCell.Item as TunItem;
        EditingItem.selectedColumn = dgTunItem.CurrentColumn.DisplayIndex;

        // This clone keeps the row's state as it was when editing began, and the blank check below
        // tests that snapshot.
        if (EditingItem != null)
          OldEditingItem = EditingItem.Clone () as TunItem;

        currentItem = EditingItem;
      }
      else
      {
        if (OldEditingItem == null)
          return;

        // When the current cell is not a TunItem, processing continues only if the last edited
        // item is the document's final row.
        if (dgTunItem.Items.IndexOf(EditingItem) != (document.Items.Count - 1) )
          return;
      }

      if ( IsBlankItem(OldEditingItem) == true )
      {
        EnsureTrailingRow (false);
      }
    }

    private void OnScrollChanged (object sender, ScrollChangedEventArgs e)
    {
      if (Settings.ItemsToAdd.Count > 0)
      {
        if (e.VerticalChange != 0)
        {
          // Deferred items are inserted only within 30 units of the bottom: extent 1000, viewport
          // 400 and offset 580 give 980, which is above 970, so insertion goes ahead.
          if ((e.VerticalOffset + e.ViewportHeight) <= (e.ExtentHeight - 30))
          {
            return;
          }

          if (Settings.InsertNonAddedItems ())
          {
            EnsureTrailingRow (false);
          }
        }
      }
    }
    /// <summary>
    /// Stops following the document's changes and drops the undo history.
    /// </summary>
    protected virtual void Dispose (bool disposing)
    {
      // Called with false, nothing is released.
      if (!disposing)
        return;

      if (document != null)
        document.UnregisterOnPropertyChanging (DocPropertyChanging);
      if (undoHistory != null)
        undoHistory.Clear ();
    }

    public void Dispose ()
    {
      Dispose (true);
      GC.SuppressFinalize (this);
    }

  } // class View

} // namespace
