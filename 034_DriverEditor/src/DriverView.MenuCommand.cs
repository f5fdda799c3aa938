/*
 * Runs the driver view's menu commands, chosen by their string name. Save, SaveAll and SaveAs
 * first tidy and check the driver items and stop on a duplicate tag or a failed container check.
 * They then save the document, call RemoveComm for each removed driver, update tags, save each
 * queued TagManager, refresh the views of changed tags, reset the pending state and reload the
 * document. The other names insert a row, remove the selected rows, run tag integration, or undo
 * and redo. Any other name does nothing.
 */
using ConfigSuite.Internationalization;
using Editors;
using Editors.Controls;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
    /// <summary>
    ///     The driver view.
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        ///     Menu commands.
        /// </summary>
        /// <param name="cmd">The cmd<see cref="string" />.</param>
        /// <returns>The <see cref="void" />.</returns>
        public void MenuCommand(string cmd)
        {
            if (cmd is "Save" or "SaveAll" or "SaveAs")
            {
                #region Save

                this.RemoveEmptyItems();
                AddNewItem(true);
                this.SetDriverKeyProperties();

                // Each item is validated before its tag is counted. A non-empty tag used more than
                // once shows a warning and ends the whole save before the document is written. For
                // example, two items tagged "T1" give a count of 2. Items with an empty tag never
                // count as duplicates.
                foreach (var ti in this.Items)
                {
                    this.ValidateUpdateItem(ti);
                    if (this.Items.Count(item => item.Tag == ti.Tag) > 1 && !string.IsNullOrEmpty(ti.Tag))
                    {
                        Mock.notification.Show(string.Format(StringTable.DriverTagConfigTwice, ti.Tag), StringTable.Warning);
                        return;
                    }
                }

                // If the editor container check fails, nothing is saved and the pending queues are
                // kept.
                if (!CanSaveDocuments(this.Document.Editor.Container))
                {
                    return;
                }

                bool isSaveAs = false;
                if (cmd is "Save" or "SaveAll")
                {
                    this.Document.Save();
                }
                else
                {
                    this.Document.SaveAs();
                    isSaveAs = true;
                }

                // SaveCancel is read after both Save and SaveAs. A cancelled save skips the
                // TagManager saves and keeps all pending queues.
                if (((DriverDocument)this.Document).SaveCancel)
                {
                    return;
                }

                // After a SaveAs, OldTag is cleared on every entry of driverItems.
                if (isSaveAs)
                {
                    foreach (var item in this.driverItems)
                    {
                        item.OldTag = "";
                    }
                }

                #endregion

                #region SaveAll

                // managersToSave may still be null here. It is created so the loop below can run.
                if (this.managersToSave == null)
                {
                    this.managersToSave = new();
                }

                foreach (var removed in this.RemovedDrivers)
                {
                    RemoveComm(removed);
                }

                //update tags
                this.UpdateCommTags();

                foreach (KeyValuePair<string, TagManager> pair in this.managersToSave)
                {
                    TagManager manager = pair.Value;
                    // The lock on each manager instance stops its Save from overlapping with other
                    // code that locks the same manager.
                    lock (manager)
                    {
                        manager.Save();
                    }
                }

                for (int index = 0; index < this.tagsToUpdateView.Count; index++)
                {
                    ITypeString ti = this.tagsToUpdateView[index];
                    ViewUpdater.OnUpdateView(ti, null);

                    string tagName = "";
                    if (ti is ITag tag)
                    {
                        tagName = tag.Name.ValueString;
                    }
                    else if ((object)ti is DynamicVector vector)
                    {
                        tagName = TagManager.GetVectorFullName(vector);
                    }

                    // Only the part after the first slash is kept, and only up to the next slash.
                    // So "Drv/Speed" becomes "Speed" and "A/B/C" becomes "B".
                    if (tagName.Contains('/'))
                    {
                        tagName = tagName.Split('/')[1];
                    }

                    ViewUpdater.OnUpdateOpenedViewGrid(tagName, this.Document.FullNameDocument);
                }

                // The queues are cleared only after every manager and view update is done. The
                // document is then reloaded and the undo history cleared, so undo cannot reach
                // edits from before the save.
                this.managersToSave.Clear();
                this.RemovedDrivers.Clear();
                this.AddedDrivers.Clear();
                this.tagsToUpdateView.Clear();
                LoadDocument(this.Document as DriverDocument);
                this.undoHistory.Clear();
                this.savedHandler?.Invoke(this, null);
                #endregion
            }
            else if (cmd is "InsertDriverItem")
            {
                #region Insert Items

                AddNewItem(true);
                return;

                #endregion
            }
            else if (cmd is "RemoveDriverItem")
            {
                #region RemoveDriverItem

                // Selected cells are reduced to distinct row indexes, so several cells in one row
                // remove that row once. If no grid is found, nothing is removed.
                List<int> lstRows = new();
                DataGridFix grid = GetGridTags();
                if (grid == null)
                {
                    return;
                }

                foreach (DataGridCellInfo item in grid.SelectedCells)
                {
                    int index = SelectedRow(grid, (IDriverItem)item.Item);
                    if (!lstRows.Contains(index))
                    {
                        lstRows.Add(index);
                    }
                }

                this.RemoveItems(lstRows, false);
                lstRows.Clear();

                return;

                #endregion
            }
            else if (cmd is "TagIntegration")
            {
                this.TagIntegration();
            }
            else if (cmd is "Undo")
            {
                this.Undo();
            }
            else if (cmd is "Redo")
            {
                this.Redo();
            }
            else
            {
                return;
            }
        }
    }
}
