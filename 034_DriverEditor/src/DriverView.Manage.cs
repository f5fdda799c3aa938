/*
 * Part of DriverView that applies queued driver changes: it removes the listed communications,
 * refreshes views for queued tags, saves queued managers and resyncs AddedDrivers with
 * driverItems. It also finds which grid row holds a given or current item, and forwards Dispose to
 * the Dispose(bool) overload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Kernel.Helpers.Drivers;
using WPFHelpers.Collections;
using Editors.Controls;
using WPFHelpers.Controls;

namespace DriverEditor
{
    public partial class DriverView
    {
        private DataGridFix GetGridTags()
        {
            return gridTags;
        }

        /// <summary>
        /// Delete comm for delete in sort.
        /// </summary>
        public bool DeleteTGCommunication()
        {
            foreach (IDriverItem comm in Items)
            {
                RemoveComm(comm);
            }

            // Each queued tag gets a view refresh with null as the second argument.
            for (int i = 0; i < tagsToUpdateView.Count; i++)
                ViewUpdater.OnUpdateView(tagsToUpdateView[i], null);

            foreach (var (tag, item) in managersToSave)
            {
                // Locking each manager keeps Save from overlapping other code that locks the same
                // object.
                lock (item)
                {
                    item.Save();
                }   
            }

            // Clear followed by AddRange makes AddedDrivers an exact copy of driverItems.
            AddedDrivers.Clear();
            AddedDrivers.AddRange(driverItems);

            return true;
        }

        #region Methods to get tag of method

        /// <summary>
        /// Returns the index of blockEdit, or else of the current item, or -1 if neither is found.
        /// </summary>
        private int SelectedRow(DataGrid gridTags, IDriverItem blockEdit = null)
        {
            int row = -1;

            try
            {
                for (int i = 0; i < gridTags.Items.Count; i++)
                {
                    object item;

                    if (blockEdit != null)
                    {
                        item = blockEdit;
                    }
                    else
                    {
                        var currentCellInfo = gridTags.CurrentCell;

                        // Falls back to CurrentItem when the current cell has no item.
                        if (currentCellInfo.Item != null)
                        {
                            item = currentCellInfo.Item;
                        }
                        else
                        {
                            item = gridTags.CurrentItem;
                        }
                    }

                    // Uses reference equality, so only the same instance matches.
                    if (item == gridTags.Items.GetItemAt(i))
                    {
                        row = i;
                        break;
                    }
                }

                // If nothing matched and exactly one cell is selected, it recurses with that
                // cell's item as blockEdit.
                if (row < 0 && gridTags.SelectedCells.Count == 1)
                {
                    foreach (DataGridCellInfo t in gridTags.SelectedCells)
                    {
                        row = SelectedRow(gridTags, (IDriverItem)t.Item);
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return row;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Realiza tarefas definidas pelo aplicativo associadas à liberação ou à redefinição de recursos não gerenciados.
        /// </summary>
        public void Dispose()
        {
            // Passes true to the overload, then skips finalization because cleanup has already
            // run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
