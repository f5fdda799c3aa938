/*
 * Finds DataGrid rows and cells and scrolls a grid to an item. GetCell depends on GetRow, and both
 * depend on GetVisualChild to walk the visual tree. When a container lookup returns nothing, the
 * grid's layout is updated and the grid is scrolled so the container can be produced, and then the
 * lookup runs again. The static CanScrollToItem flag is shared by every grid. When it is off,
 * ScrollToItem does nothing; GetRow turns it on for a moment and then puts it back. GetActiveItem
 * reads the selection in order of preference.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using WPFHelpers.MockHelper;

namespace WPFHelpers
{
    /// <summary>
    /// Работа с DataGrid
    /// </summary>
    public abstract class DataGridHelper
    {
        /// <summary>
        /// Searches depth first and returns the first match it finds. If child A does not match but
        /// has a match M somewhere below it, and the next child B matches, the result is M. Returns
        /// null when nothing matches.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; ++i)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

		/// <summary>
		/// Returns null if the row does not exist or no cells presenter is found.
		/// </summary>
		public static DataGridCell GetCell(DataGrid dg, int row, int column)
		{
			DataGridRow rowContainer = GetRow(dg, row);
			if (rowContainer != null)
			{
				DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    // The presenter may not exist until layout has run, so the search is tried
                    // once more after an update.
                    dg.UpdateLayout();
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                if (presenter != null)
                {
                    DataGridCell cell = (DataGridCell)Mock.ContainerFromIndex(presenter.ItemContainerGenerator, column, true);
                    if (cell != null)
                    {
                        return cell;
                    }
                    else
                    {
                        // now try to bring into view and retrieve the cell
                        dg.UpdateLayout();
                        // Scrolling to the row and column lets the cell be produced before the
                        // second lookup, whose result may still be null.
                        dg.ScrollIntoView(rowContainer.Item, dg.Columns[column]);
                        cell = (DataGridCell)Mock.ContainerFromIndex(presenter.ItemContainerGenerator, column, true);
                        return cell;
                    }
                }
            }

			return null;
		}

		/// <summary>
		/// Indexes outside the list are clamped: with 5 items, -1 scrolls to item 0 and 10 scrolls
		/// to item 4.
		/// </summary>
		public static void ScrollToItem(int index, DataGrid dg)
		{
			if (!CanScrollToItem)
            {
                return;
            }

			if (dg == null || dg.Items == null || dg.Items.Count == 0)
            {
                return;
            }

			try
			{
				if (index < 0)
                {
                    dg.ScrollIntoView(dg.Items[0]);
                }
                else if (index >= dg.Items.Count)
                {
                    dg.ScrollIntoView(dg.Items[dg.Items.Count - 1]);
                }
                else
                {
                    dg.ScrollIntoView(dg.Items[index]);
                }
            }
			catch
			{
				// If scrolling throws right away, the same clamped scroll is queued at Background
				// priority. Any error in that second attempt is ignored.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
				{
					try
					{
						if (index < 0)
						{
							dg.ScrollIntoView(dg.Items[0]);
						}
						else if (index >= dg.Items.Count)
						{
							dg.ScrollIntoView(dg.Items[dg.Items.Count - 1]);
						}
						else
						{
							dg.ScrollIntoView(dg.Items[index]);
						}
					}
					catch
					{
					}
					return null;
				}), null);
				WPFHelper.DoEvents();
			}
        }

		/// <summary>
		/// Shared by every DataGrid. When false, ScrollToItem returns at once without scrolling.
		/// </summary>
		public static bool CanScrollToItem { get; set; }

		public static DataGridRow GetRow(DataGrid dg, int index)
		{
			// An index outside 0 to Count-1 gives null, and no layout update or scrolling is done.
			if (index < 0 || dg.Items.Count <= index)
            {
                return null;
            }

			DataGridRow row = (DataGridRow)Mock.ContainerFromIndex(dg.ItemContainerGenerator, index, true);

			if (row != null)
            {
                return row;
            }

			dg.UpdateLayout();

			// The flag is forced on so that ScrollToItem actually scrolls. Its old value is
			// restored afterwards.
			bool canScrollToItem = CanScrollToItem;
			CanScrollToItem = true;
			ScrollToItem(index, dg);
			row = (DataGridRow)Mock.ContainerFromIndex(dg.ItemContainerGenerator, index, true);
			// If scrolling was disabled, the grid is scrolled back to the first item so the view
			// does not stay at the row that was looked up.
			if (!canScrollToItem)
            {
				ScrollToItem(0, dg);
			}
			CanScrollToItem = canScrollToItem;
            return row;
		}

		/// <summary>
		/// Get the latest active item from a datagrid
		/// </summary>
		/// <typeparam name="T">The type to retrieve</typeparam>
		/// <param name="dataGrid">The DataGrid Control</param>
		/// <returns>T - item in the DataGrid</returns>
		public static T GetActiveItem<T>(DataGrid dataGrid) where T : class
		{
			if (dataGrid == null)
            {
                return default(T);
            }

			// Selected cells are checked first. The first valid cell whose item is a T is
			// returned.
			foreach (DataGridCellInfo cell in dataGrid.SelectedCells)
			{
				if (cell.IsValid)
				{
					if (cell.Item is T item)
                    {
                        return item;
                    }
                }
			}

			// fall back to SelectedItem
			if (dataGrid.SelectedItem is T t)
            {
                return t;
            }

			// fall back to CurrentCell (for CollapsedByKey selection case)
			if (dataGrid.CurrentCell.IsValid)
			{
				if (dataGrid.CurrentCell.Item is T t1)
                {
                    return t1;
                }
            }

			// fall back to CurrentItem (for CollapsedByKey selection case)
			return dataGrid.CurrentItem as T;
		}
		
	}
}
