/*
 * Checks the history items' tag names and highlights failing rows in the grid, and handles item
 * property changes. ValidateTags resolves each item's tag name and reports unresolved or repeated
 * tags through MarkItemError. MarkItemError colours the item's first grid cell and stores the
 * message on the item. When TagName changes, OnItemPropertyChanged refilters and revalidates, and
 * after every change it refreshes editing and selection state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Kernel.Tag;
using WPFHelpers;

namespace HistoryEditor
{
  public partial class HistoryView : ScrollViewer
  {
    private void MarkItemError(HistoryItem item, string message)
    {
      if (dgHistoryItems == null)
      {
        return;
      }
      // The item's position in historyItems is used directly as the grid row index for the cell
      // lookup.
      int num = historyItems.IndexOf(item);
      if (num == -1)
      {
        return;
      }
      // Layout is updated and the row scrolled into view so its cell exists before GetCell runs;
      // if no cell comes back, the item is left unmarked.
      dgHistoryItems.UpdateLayout();
      dgHistoryItems.ScrollIntoView(item);
      DataGridCell dataGridCell = DataGridHelper.GetCell(dgHistoryItems, num, 0);
      if (dataGridCell == null)
      {
        return;
      }
      // An empty message clears the locally set brushes so the cell falls back to its styled look.
      if (string.IsNullOrEmpty(message))
      {
        dataGridCell.ClearValue(Control.BackgroundProperty);
        dataGridCell.ClearValue(Control.ForegroundProperty);
        dataGridCell.ClearValue(Control.BorderBrushProperty);
        dataGridCell.ClearValue(Control.BorderThicknessProperty);
        item.Error = "";
        return;
      }
      dataGridCell.Background = (Brush)new BrushConverter().ConvertFrom("#C0FFB2B2");
      dataGridCell.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#AAFF0000");
      dataGridCell.Foreground = Brushes.Black;
      dataGridCell.BorderThickness = new Thickness(1.0);
      item.Error = message;
    }

    private void ValidateTags()
    {
      hasFailures = false;
      // The set spans all items, so only later occurrences count as duplicates: if items A and B
      // both resolve to tag T, A adds T and only B is marked.
      HashSet<ITag> hashSet = new HashSet<ITag>();
      foreach (HistoryItem historyItem in historyItems)
      {
        if (string.IsNullOrEmpty(historyItem.TagName))
        {
          continue;
        }
        List<ITag> list = ResolveTagsFromName(historyItem.TagName);
        if (list.Count == 0)
        {
          MarkItemError(historyItem, "Invalid Tag");
          hasFailures = true;
          continue;
        }
        if (list.Count == 1 && ((ITypeString)list[0]).AtomicName == "Invalid Tag")
        {
          MarkItemError(historyItem, "Invalid Tag");
          hasFailures = true;
          continue;
        }
        bool flag = false;
        foreach (ITag current in list)
        {
          if (hashSet.Contains(current))
          {
            flag = true;
          }
          else
          {
            hashSet.Add(current);
          }
        }
        if (flag)
        {
          MarkItemError(historyItem, "Duplicated Tag");
          hasFailures = true;
        }
        else if (!string.IsNullOrEmpty(historyItem.Error))
        {
          // The error is cleared only when the item carries an earlier one.
          MarkItemError(historyItem, "");
        }
      }
    }

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs arg)
    {
      // Identity and state properties are ignored, storage-related ones also request a table check
      // on start, and any other property only marks the document dirty.
      switch (arg.PropertyName)
      {
        case "IsValid":
        case "IsDirty":
        case "Name":
        case "Path":
        case "FullName":
        case "RelativeFolder":
        case "Folder":
          break;
        case "TagName":
        case "Tag":
        case "StoreQuality":
        case "HistoryType":
        case "TableType":
        case "TsFormatTypeIndex":
        case "DatabaseConnection":
        case "TableName":
          Document.DefaultItem.CheckTablesOnStart = true;
          Document.IsDirty = true;
          if (arg.PropertyName == "TagName" && sender is HistoryItem)
          {
            RefreshFilteredItems();
            ValidateTags();
          }
          break;
        default:
          Document.IsDirty = true;
          break;
      }
      TryEnsureEditableItem(null);
      RefreshSelection();
      EndGridCellEdit();
    }
  }
}
