/*
 * Handles keyboard interaction on the tags grid and tears down the view's communications. Pressing
 * Enter commits the current cell's edit only when its tag picker reports no error. A keyboard
 * focus change records the current driver item and its row index, which FindItemIndex resolves.
 * DeleteTGCommunication removes each communication, sends null for every tag queued for a view
 * update, saves each manager under its own lock, and then refills pendingItems from driverItems.
 */
using Editors;
using Editors.Controls;
using HL.ManagerPages;
using Kernel;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using WPFHelpers.MockHelper;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Label = WPFHelpers.Controls.Label;

namespace DriverEditor
{
    /// <summary>
    /// Lógica de interacción para DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private void OnGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled, so every other key passes through unchanged.
            if (e.Key == Key.Enter)
            { 
                var grid = GetTagsGrid();
                if (grid == null)
                {
                    return;
                }

                if (grid.CurrentItem == null)
                {
                    return;
                }
                
                // The cell is located from the current item's row index and the current column's
                // display index.
                var currentCell = grid.GetCell(grid.Items.IndexOf(grid.CurrentItem), grid.CurrentColumn.DisplayIndex);
                if (currentCell is null)
                {
                    return;
                }
                if (currentCell.Content is ContentPresenter temp)
                {
                    var controlAvailableValues = temp.FindVisualChild<TagPicker>();
                    // The edit ends only when the cell hosts a TagPicker without an error, so an
                    // invalid tag stays in edit mode.
                    if (controlAvailableValues is not null && !controlAvailableValues.TPHasError)
                    {
                        currentCell.IsEditing = false;
                    }
                }
            }
        }
        
        private void OnGridKeyboardFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
            var grid = GetTagsGrid();
            if (grid is null)
            {
                return;
            }
            
            // If the current item is not an IDriverItem, the cast yields null, and FindItemIndex
            // then falls back to the grid's current cell.
            selectedItem = grid.CurrentItem as IDriverItem;
            selectedIndex = FindItemIndex(grid, grid.CurrentItem as IDriverItem);
        }

        public bool DeleteTGCommunication()
        {
            foreach (var comm in Items)
            {
                RemoveComm(comm);
            }

            for (int i = 0; i < tagsToUpdateView.Count; i++)
            {
                ViewUpdater.OnUpdateView(tagsToUpdateView[i], null);
            }

            foreach (var f in managersToSave)
            {
                // Locking on each manager keeps its Save from overlapping other code that locks
                // the same manager.
                lock (f.Value) f.Value.Save();
            }

            // After this step, pendingItems holds exactly the contents of driverItems.
            pendingItems.Clear();
            pendingItems.AddRange(driverItems);
            
            return true;
        }

        /// <summary>
        /// Returns the row index of the item, matched by reference, or of the current cell's item
        /// when none is given. For example, an item in the third row gives 2. An unmatched item or
        /// any exception, including a failed cast, gives -1.
        /// </summary>
        int FindItemIndex(DataGrid grid, IDriverItem item = null)
        {
            int currentIndex = -1;
            
            try
            {
                for (int i = 0; i < grid.Items.Count; i++)
                {
                    object current;

                    if (item is not null)
                    {
                        current = item;
                    }
                    else
                    {
                        DataGridCellInfo cell = grid.CurrentCell;
                        current = cell.Item is null ? grid.CurrentItem : cell.Item;
                    }

                    if (!ReferenceEquals(current, grid.Items.GetItemAt(i)))
                    {
                        continue;
                    }

                    currentIndex = i;
                    break;
                }

                // As a fallback, when exactly one cell is selected, the search repeats with that
                // cell's item.
                if (currentIndex < 0 && grid.SelectedCells.Count == 1)
                {
                    foreach (var cell in grid.SelectedCells)
                    {
                        currentIndex = FindItemIndex(grid, (IDriverItem)cell.Item);
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return currentIndex;
        }

        DataGridFix GetTagsGrid()
        {
            return gridTags;
        }

        public void Dispose()
        {
            // Follows the dispose pattern, so no finalizer runs after an explicit dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
