/*
 * Saving and deleting rows of this tags grid, kept in sync with the tag managers that own each
 * tag. SaveGrid first commits any cell still being edited. It then reloads every live row and
 * handles deleted and replaced entries from the given list. Rows marked deleted are passed to
 * MakeTagList only after those passes. Collected errors are then shown for approval, the document
 * is saved, rows are re-ordered and views are refreshed for the collected type strings. The
 * members share oTagErrors, oTagTypeStrings, hashApplication and oTagsList, and
 * DeleteTGCommunication empties the last three sets of entries once it has saved every manager.
 */
using Kernel.Tag;
using Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using System.Windows.Documents;
using System.Runtime.CompilerServices;

namespace Editors.Controls
{
    public partial class TagsGrid
    {
        /// <summary>
        /// Wraps the TGridCellChanged field; SaveGrid sets it to true through TGrid after it forces
        /// open edits closed.
        /// </summary>
        public bool TGCellChanged
        {
            get
            {
                return TGridCellChanged;
            }

            set
            {
                TGridCellChanged = value;
            }
        }

        /// <summary>
        /// Shows the errors modally, centred on the main window, and returns its dialog result;
        /// SaveGrid applies the pending changes only when this is true.
        /// </summary>
        private bool ShowErrorsDialog(List<TagsListErrorItem> errors)
        {
            TagsGridErrors tgerrs = new TagsGridErrors(errors)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            return tgerrs.ShowDialog().Value;
        }

        /// <summary>
        /// Each element is cast to TagsListItem by the foreach, so any other element type throws
        /// InvalidCastException. Deleted items are removed from oTagsList with a fresh row offered
        /// by TryAddNewItem; all others are reloaded unconditionally and reported to the logical
        /// tree.
        /// </summary>
        private void ApplyErrorChanges(List<object> changes)
        {
            foreach (TagsListItem item2 in changes)
            {
                if (item2.Action == TGAction.Deleted)
                {
                    MakeTagList(item2, null);
                    oTagsList.Remove(item2);
                    TryAddNewItem();
                    continue;
                }
                ReloadTag(item2, checkChanges: false);
                UpdateLogicalTreeEvent(HostName, item2.Tag);
            }
        }

        public void SaveGrid()
        {
            // Saves using the grid's UpdatedItems list.
            SaveGrid(UpdatedItems);
        }

        public void SaveGrid(List<TagsListItem> aux)
        {
            IsPasting = false;
            List<TagsListItem> deletedItems;
            // A pending edit is committed by calling the edit-ending handler directly with Commit,
            // so the typed value reaches the item before the reload passes read it.
            if (isEditingCell)
            {
                if (base.CurrentItem != null)
                {
                    DataGridCell cell2 = DataGridHelper.GetCell(this, base.Items.IndexOf(base.CurrentItem as TagsListItem), base.CurrentColumn.DisplayIndex);
                    if (cell2 != null)
                    {
                        cell2.IsSelected = true;
                        cell2.IsEditing = false;
                        ContentPresenter contentPresenter = cell2.Content as ContentPresenter;
                        // Generates and lays out the presenter's content before the handler runs
                        // on this cell.
                        contentPresenter.ApplyTemplate();
                        contentPresenter.UpdateLayout();
                        TagsGrid_CellEditEnding(this, new DataGridCellEditEndingEventArgs(base.CurrentColumn, DataGridHelper.GetRow(this, base.Items.IndexOf(base.CurrentItem as TagsListItem)), cell2, DataGridEditAction.Commit));
                    }
                }
                // Turns editing off in column 0 of every row; rows whose cell GetCell cannot
                // return are skipped.
                for (int i = 0; i < base.Items.Count; i++)
                {
                    DataGridCell cell = DataGridHelper.GetCell(this, i, 0);
                    if (cell != null)
                    {
                        cell.IsEditing = false;
                    }
                    isEditingCell = false;
                }
                TGrid.TGCellChanged = true;
            }
            // Deleted rows are only collected here, and MakeTagList runs on them after the aux
            // pass.
            deletedItems = new List<TagsListItem>();

            foreach (TagsListItem item2 in TGrid.Items)
            {
                if (item2.Action == TGAction.Deleted)
                {
                    deletedItems.Add(item2);
                    continue;
                }
                // With checkChanges true, UpdateManagers runs only when SearchTag returns false
                // for this row.
                ReloadTag(item2, checkChanges: true);
            }
            foreach (TagsListItem item in aux)
            {
                if (item.Action == TGAction.Deleted)
                {
                    MakeTagList(item, null);
                }
                // Replaced items always reach UpdateManagers, because checkChanges is false.
                if (item.Action == TGAction.Replaced)
                {
                    ReloadTag(item, checkChanges: false);
                }
            }


            foreach (TagsListItem item in deletedItems)
            {
                MakeTagList(item, null);
            }
            // The dialog appears only when errors were collected, and the errors are cleared
            // whether or not the user accepts.
            if (oTagErrors.Count > 0 && ShowErrorsDialog(oTagErrors))
            {
                ApplyErrorChanges(Mock.notification.updateCommItems);
            }
            oTagErrors.Clear();
            OnSaveDocument();
            // Ordering is enabled before OrderCollection runs.
            TGrid.CanOrderCollection = true;
            OrderCollection();
            if (oTagTypeStrings != null)
            {
                // Entries that are not ITag are skipped here; the list is cleared after every
                // entry is visited.
                for (int i = 0; i < oTagTypeStrings.Count; i++)
                {
                    if (oTagTypeStrings[i] is ITag a)
                    {
                        OnUpdateView(a, null);
                    }
                }
                oTagTypeStrings.Clear();
            }
        }

        public void DeleteTGCommunication()
        {
            // With no rows nothing is saved, and hashApplication and oTagTypeStrings keep their
            // entries.
            if (oTagsList.Count == 0)
            {
                return;
            }
            // Rows are sorted into two lists first, because removing from oTagsList inside the
            // loop over it would invalidate that enumeration.
            List<TagsListItem> unnamedItems = new List<TagsListItem>();
            List<TagsListItem> namedItems = new List<TagsListItem>();
            foreach (TagsListItem tgItem in oTagsList)
            {
                // Rows without a tag name are removed from the list, and only named rows go
                // through MakeTagList.
                if (string.IsNullOrEmpty(tgItem.Tag))
                {
                    unnamedItems.Add(tgItem);
                }
                else
                {
                    namedItems.Add(tgItem);
                }
            }
            foreach (TagsListItem namedItem in namedItems)
            {
                MakeTagList(namedItem, null);
            }
            foreach (TagsListItem item in unnamedItems)
            {
                oTagsList.Remove(item);
            }
            foreach (KeyValuePair<string, TagManager> managerEntry in hashApplication)
            {
                // Each manager is saved while holding a lock on the manager object itself.
                lock (managerEntry.Value)
                {
                    managerEntry.Value.Save();
                }
            }
            // Every entry is cast to ITag here, so a non-ITag entry throws InvalidCastException.
            for (int i = 0; i < oTagTypeStrings.Count; i++)
            {
                ITypeString obj = oTagTypeStrings[i];
                OnUpdateView((ITag)obj, null);
            }
            hashApplication.Clear();
            oTagTypeStrings.Clear();
        }

        private bool HasTagManager(TagsListItem item)
        {
            if (!string.IsNullOrEmpty(item.Tag))
            {
                GeneralTagEnumerator generalTagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                if (!generalTagEnumerator.MoveNext())
                {
                    generalTagEnumerator.Dispose();
                    return false;
                }
                TagManager managerFromTagName = TagManager.GetManagerFromTagName(generalTagEnumerator.Current.MainTag);
                generalTagEnumerator.Dispose();
                return managerFromTagName != null;
            }
            return false;
        }

        /// <summary>
        /// Work is serialized through a named system mutex, so it also excludes other processes
        /// using the same name. If the enumerator finds nothing, tag stays null and SearchTag
        /// receives null.
        /// </summary>
        private void ReloadTag(TagsListItem item, bool checkChanges)
        {
            GeneralTagEnumerator generalTagEnumerator = null;
            ITag tag = null;
            Mutex m = null;
            try
            {
                m = new Mutex(initiallyOwned: true, "ReloadPersistentTagManager", out var createdNew);
                // When the mutex already existed, initial ownership was not granted, so WaitOne
                // blocks until the current holder releases it.
                if (!createdNew)
                {
                    m.WaitOne();
                }
                generalTagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                if (generalTagEnumerator.MoveNext())
                {
                    TagManager tm = TagManager.GetManagerFromTagName(generalTagEnumerator.Current.MainTag);
                    if (tm == null)
                    {
                        // Returning here still runs the finally block, so the mutex is released.
                        return;
                    }
                    tag = tm.GetTag(item.Tag, false);
                }
                if (!checkChanges || !SearchTag(item, tag))
                {
                    UpdateManagers(item);
                }
            }
            finally
            {
                // Release and dispose happen on every exit path, including exceptions, so later
                // callers are not left waiting.
                m.ReleaseMutex();
                m.Dispose();
                m = null;
                if (generalTagEnumerator != null)
                {
                    generalTagEnumerator.Dispose();
                    generalTagEnumerator = null;
                }
            }
        }

        public bool IsTagInUse(TagsListItem tagItem)
        {
            // Counts rows whose Tag equals this one, including the item itself. Two rows named
            // "T1" give a count of 2, so the result is true, while an empty name gives false.
            if (!string.IsNullOrEmpty(tagItem.Tag))
            {
                List<TagsListItem> list;
                list = oTagsList.Cast<TagsListItem>().Where((TagsListItem d) => d.Tag == tagItem.Tag).ToList();
                return list.Count > 1;
            }
            return false;
        }
    }
}
