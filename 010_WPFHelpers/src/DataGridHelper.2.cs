/*
 * Finds row and cell containers inside a WPF DataGrid, where virtualization may leave off-screen
 * items without generated containers. GetCell gets the row from GetRow, searches that row's visual
 * tree for its cells presenter, then asks the presenter's generator for the column's cell. When a
 * container is missing, each lookup forces a layout pass and scrolls it into view before asking
 * again. GetRow may switch on the shared static CanScrollToItem flag, which ScrollToItem needs,
 * and restores it afterwards. These calls touch WPF elements, so they must run on the grid's
 * dispatcher thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace WPFHelpers
{
    public abstract class DataGridHelper
    {
        #region Public static methods

        /// <summary>
        /// Depth-first search: each child is tested, then its whole subtree, before the next
        /// sibling. Returns the first match, or null when no descendant is a T.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            var numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < numVisuals; i++)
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
        /// Returns null when the row index is out of range or no row or presenter container can be
        /// produced.
        /// </summary>
        public static DataGridCell GetCell(DataGrid dg, int row, int column)
        {
            DataGridRow rowContainer = GetRow(dg, row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // The presenter can be missing until the row's template has been applied, so a
                // forced layout pass is tried once.
                if (presenter == null)
                {
                    dg.UpdateLayout();
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                if (presenter != null)
                {
                    DataGridCell cell = (DataGridCell)MockHelper.Mock.ContainerFromIndex(presenter.ItemContainerGenerator, column, true);

                    // A virtualized cell off-screen horizontally has no container. Scrolling to
                    // the column makes one. On this path column must be a valid index into
                    // dg.Columns.
                    if (cell == null)
                    {
                        dg.UpdateLayout();
                        dg.ScrollIntoView(rowContainer.Item, dg.Columns[column]);
                        cell = (DataGridCell)MockHelper.Mock.ContainerFromIndex(presenter.ItemContainerGenerator, column, true);
                    }
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing unless CanScrollToItem is true and the grid has items. The index is
        /// clamped: a negative index goes to the first item, and one past the end goes to the last
        /// (10 items, index 15 → item 9).
        /// </summary>
        public static void ScrollToItem(int index, DataGrid dg)
        {
            if (dg != null && CanScrollToItem)
            {
                if (dg.Items != null)
                {
                    if (dg.Items.Count > 0)
                    {
                        try
                        {
                            int topIndex = index;

                            if (topIndex < 0)
                            {
                                dg.ScrollIntoView(dg.Items[0]);
                            }
                            else if (topIndex < dg.Items.Count)
                            {
                                dg.ScrollIntoView(dg.Items[topIndex]);
                            }
                            else
                            {
                                dg.ScrollIntoView(dg.Items[dg.Items.Count - 1]);
                            }
                        }
                        catch
                        {
                            // If scrolling throws, the same clamped scroll is queued at Background
                            // priority, and any error on that retry is ignored.
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
                            {
                                try
                                {
                                    if (index < 0)
                                    {
                                        dg.ScrollIntoView(dg.Items[0]);
                                    }
                                    else if (index < dg.Items.Count)
                                    {
                                        dg.ScrollIntoView(dg.Items[index]);
                                    }
                                    else
                                    {
                                        dg.ScrollIntoView(dg.Items[dg.Items.Count - 1]);
                                    }
                                }
                                catch { }
                                return null;
                            }), null);
                            WPFHelper.DoEvents();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a negative index or one not less than Items.Count.
        /// </summary>
        public static DataGridRow GetRow(DataGrid dg, int index)
        {
            DataGridRow row = null;

            if (index >= 0)
            {
                if (dg.Items.Count > index)
                {
                    row = (DataGridRow)MockHelper.Mock.ContainerFromIndex(dg.ItemContainerGenerator, index, true);

                    if (row == null)
                    {
                        dg.UpdateLayout();
                        // ScrollToItem is a no-op while the flag is false, so it is saved and
                        // forced on. It is restored after the lookup so the caller's setting is
                        // kept.
                        bool prevScroll = CanScrollToItem;
                        CanScrollToItem = true;
                        ScrollToItem(index, dg);
                        row = (DataGridRow)MockHelper.Mock.ContainerFromIndex(dg.ItemContainerGenerator, index, true);
                        // When the caller had scrolling disabled, the view goes back to the first
                        // item so the lookup does not leave the grid scrolled.
                        if (!prevScroll)
                        {
                            ScrollToItem(0, dg);
                        }
                        CanScrollToItem = prevScroll;
                    }
                }
            }

            if (row != null)
            {
                return row;
            }
            return null;
        }

        #endregion

        #region Public static properties

        /// <summary>
        /// Static, so one setting is shared by every grid. It defaults to false, which keeps
        /// ScrollToItem a no-op until it is set.
        /// </summary>
        public static bool CanScrollToItem { get; set; }

        #endregion
    }
}
