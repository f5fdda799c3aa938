/*
 * Finds the generated row and cell containers of a WPF DataGrid by index, scrolling them into view
 * when virtualization has not yet created them. GetCell first gets the row through GetRow, then
 * searches that row's visual tree for its cells presenter with the recursive FindVisualChild, and
 * asks the presenter for the column's container. Either lookup returns null when nothing is found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Editors.Controls
{
    public abstract class DataGridHelper
    {
        /// <summary>
        /// Depth-first: each child's whole subtree is searched before its next sibling, and the
        /// first match is returned.
        /// </summary>
        private static T FindVisualChild<T>(object obj) where T : Visual
        {
            T t = default(T);
            for (int childrenCount = VisualTreeHelper.GetChildrenCount((DependencyObject)obj), index = 0; index < childrenCount; ++index)
            {
                Visual child = (Visual)VisualTreeHelper.GetChild((DependencyObject)obj, index);
                t = child as T;
                if ((object)t == null)
                    t = DataGridHelper.FindVisualChild<T>((object)child);
                if ((object)t != null)
                    break;
            }
            return t;
        }

        public static DataGridCell GetCell(DataGrid dg, int row, int column)
        {

            DataGridRow rowContainer = DataGridHelper.GetRow(dg, row);
            DataGridCell cell = null;
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = DataGridHelper.FindVisualChild<DataGridCellsPresenter>((object)rowContainer);
                if ((object)presenter == null)
                    return (DataGridCell)null;
                cell = (DataGridCell)(object)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                if (cell == null)
                {
                    // An unrealized column has no container yet; scrolling it into view generates
                    // one before the second lookup.
                    dg.ScrollIntoView(rowContainer.Item, dg.Columns[column]);
                    cell = (DataGridCell)(object)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                }
            }
            return cell;
        }

        public static DataGridRow GetRow(DataGrid dg, int index)
        {
            DataGridRow dataGridRow = (DataGridRow)null;
            // A negative index returns null, while an index past the item count throws from
            // Items[index] below.
            if (index >= 0)
            {
                dataGridRow = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(index);
                if (dataGridRow == null)
                {
                    dg.ScrollIntoView(((DataGrid)dg).Items[index]);
                    dataGridRow = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(index);
                }
            }
            return dataGridRow;
        }


    }
}
