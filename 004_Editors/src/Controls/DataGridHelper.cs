/*
 * Finds WPF DataGrid row and cell containers by index, scrolling the grid when virtualization has
 * not created them yet. GetCell gets the row through GetRow, then asks the row's cells presenter
 * for the column's container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

#nullable disable
namespace Editors.Controls;

public abstract class DataGridHelper
{
  /// <summary>
  /// Depth-first: each child is tested, then its subtree, before the next sibling; null if nothing
  /// matches.
  /// </summary>
  private static T FindVisualChild<T>(object parent) where T : Visual
  {
    T obj = default (T);
    int childrenCount = VisualTreeHelper.GetChildrenCount((DependencyObject) parent);
    for (int index = 0; index < childrenCount; ++index)
    {
      Visual child = (Visual) VisualTreeHelper.GetChild((DependencyObject) parent, index);
      obj = child as T;
      if ((object) obj == null)
        obj = DataGridHelper.FindVisualChild<T>(child);
      if ((object) obj != null)
        break;
    }
    return obj;
  }

  public static DataGridCell GetCell(DataGrid dg, int row, int column)
  {
    DataGridRow row1 = DataGridHelper.GetRow(dg, row);
    if (row1 == null)
      return null;
    DataGridCell cell;
    // Each pass where the cell is missing scrolls that column into view before retrying.
    while (true)
    {
      DataGridCellsPresenter presenter = DataGridHelper.FindVisualChild<DataGridCellsPresenter>(row1);
      cell = (DataGridCell) presenter.ItemContainerGenerator.ContainerFromIndex(column);
      if (cell != null)
        break;
      dg.ScrollIntoView(row1.Item, dg.Columns[column]);
    }
    return cell;
  }

  public static DataGridRow GetRow(DataGrid dg, int index)
  {
    DataGridRow row = null;
    if (index >= 0)
    {
      row = (DataGridRow) dg.ItemContainerGenerator.ContainerFromIndex(index);
      if (row == null)
      {
        // A null container means the row is not realized; scrolling it into view lets the
        // generator create it before the second lookup.
        dg.ScrollIntoView(dg.Items[index]);
        row = (DataGridRow) dg.ItemContainerGenerator.ContainerFromIndex(index);
      }
    }
    return row;
  }
}
