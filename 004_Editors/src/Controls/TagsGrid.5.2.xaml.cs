/*
 * Saves, deletes and checks the rows of a tag-editing data grid against their tag managers.
 * SaveGrid first ends any pending cell edit, then saves each non-deleted row through SaveTagItem
 * and processes deleted and replaced items from the list it is given. Errors collected in
 * oYT96QUg36G are then shown in a dialog, and the grid is reordered. SaveTagItem and HasTagManager
 * both resolve a TagManager by enumerating "@" plus the row's tag and looking up its main tag.
 * DeleteTGCommunication clears the rows, saves each manager in Gka96RrmBwe under a lock, and then
 * clears Gka96RrmBwe and IaH96AlaIWE.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Editors.Controls;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Controls;

#endregion

namespace Editors.Controls
{
    /// <summary>
    ///     Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : DataGridFix
    {
        /// <summary>
        /// Reads and writes TGridCellChanged directly; SaveGrid sets it on TGrid once pending edits
        /// are closed.
        /// </summary>
        public bool TGCellChanged
        {
            get { return TGridCellChanged; }
            set { TGridCellChanged = value; }
        }

        /// <summary>
        /// Opens TagsGridErrors as a modal dialog centred on the main window and returns its dialog
        /// result.
        /// </summary>
        private bool ShowErrors(List<TagsListErrorItem> errors)
        {
            return new TagsGridErrors(errors)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            }.ShowDialog().Value;
        }

        /// <summary>
        /// Each element is cast to TagsListItem by the foreach. Deleted items go through
        /// VT2964kO6tD, leave oTagsList, and then L2T96K8An6s runs. Other items are saved without a
        /// change check and passed to x5u963djS1R with HostName.
        /// </summary>
        private void ApplyErrorItems(List<object> items)
        {
            foreach (TagsListItem item in items)
            {
                if (item.Action == TGAction.Deleted)
                {
                    VT2964kO6tD(item, null);
                    oTagsList.Remove(item);
                    L2T96K8An6s();
                }
                else
                {
                    SaveTagItem(item, false);
                    x5u963djS1R.Invoke(HostName, item.Tag);
                }
            }
        }

        /// <summary>
        /// Uses UpdatedItems as the list of extra deleted or replaced items.
        /// </summary>
        public void SaveGrid()
        {
            SaveGrid(UpdatedItems);
        }

        public void SaveGrid(List<TagsListItem> aux)
        {
            IsPasting = false;

            // When pJf96V5LMa4 is set, the current cell is committed by raising sj5966aDTW1 with
            // Commit arguments. Then column 0 of every row leaves edit mode.
            if (pJf96V5LMa4)
            {
                if (CurrentItem != null)
                {
                    // GetCell can return null, for example when there is no cell at that row
                    // index, so the commit is skipped in that case.
                    DataGridCell cell = DataGridHelper.GetCell(this, Items.IndexOf(CurrentItem as TagsListItem), CurrentColumn.DisplayIndex);
                    if (cell != null)
                    {
                        cell.IsSelected = true;
                        cell.IsEditing = false;
                        ContentPresenter presenter = cell.Content as ContentPresenter;
                        // Refreshes the presenter's template and layout before the commit handler
                        // reads the cell.
                        presenter.ApplyTemplate();
                        presenter.UpdateLayout();
                        sj5966aDTW1(this, new DataGridCellEditEndingEventArgs(CurrentColumn,
                            DataGridHelper.GetRow(this, Items.IndexOf(CurrentItem as TagsListItem)), cell,
                            DataGridEditAction.Commit));
                    }
                }

                for (int i = 0; i < Items.Count; i++)
                {
                    DataGridCell cell = DataGridHelper.GetCell(this, i, 0);
                    if (cell != null)
                        cell.IsEditing = false;
                    pJf96V5LMa4 = false;
                }

                TGrid.TGCellChanged = true;
            }

            // Deleted grid rows are collected here and handled only after the aux loop. Every
            // other row is saved with checkChanges true.
            List<TagsListItem> deletedItems = new List<TagsListItem>();
            foreach (TagsListItem item in TGrid.Items)
            {
                if (item.Action == TGAction.Deleted)
                    deletedItems.Add(item);
                else
                    SaveTagItem(item, true);
            }

            // Deleted items in aux go to VT2964kO6tD, and replaced ones are saved without a change
            // check.
            foreach (TagsListItem item in aux)
            {
                if (item.Action == TGAction.Deleted)
                    VT2964kO6tD(item, null);
                if (item.Action == TGAction.Replaced)
                    SaveTagItem(item, false);
            }

            foreach (TagsListItem item in deletedItems)
                VT2964kO6tD(item, null);

            // The dialog opens only when errors exist, and the items are applied only if it
            // returns true. Either way the errors are cleared below.
            if (oYT96QUg36G.Count > 0 && ShowErrors(oYT96QUg36G))
                ApplyErrorItems((List<object>)MockHelper.Mock.notification.updateCommItems);

            oYT96QUg36G.Clear();
            OoH96pVWDN0();
            TGrid.CanOrderCollection = true;
            OrderCollection();
            IaH96AlaIWE.Clear();
        }

        public void DeleteTGCommunication()
        {
            // An empty list returns at once, leaving Gka96RrmBwe and IaH96AlaIWE untouched.
            if (oTagsList.Count == 0)
                return;

            // Rows are split into two lists first, so oTagsList is not changed while it is being
            // enumerated.
            List<TagsListItem> taggedItems = new List<TagsListItem>();
            List<TagsListItem> emptyItems = new List<TagsListItem>();
            foreach (TagsListItem item in oTagsList)
            {
                if (string.IsNullOrEmpty(item.Tag))
                    emptyItems.Add(item);
                else
                    taggedItems.Add(item);
            }

            foreach (TagsListItem item in taggedItems)
                VT2964kO6tD(item, null);

            foreach (TagsListItem item in emptyItems)
                oTagsList.Remove(item);

            foreach (KeyValuePair<string, TagManager> pair in Gka96RrmBwe)
            {
                TagManager manager = pair.Value;
                // Each manager is saved while holding a lock on that same manager object.
                lock (manager)
                {
                    pair.Value.Save();
                }
            }

            // Each entry of IaH96AlaIWE must be an ITag, and it is passed to OnUpdateView before
            // the list is cleared.
            for (int i = 0; i < IaH96AlaIWE.Count; i++)
                OnUpdateView((ITag)IaH96AlaIWE[i], null);

            Gka96RrmBwe.Clear();
            IaH96AlaIWE.Clear();
        }

        /// <summary>
        /// Returns false for a null or empty tag, or when the enumerator yields nothing. The
        /// enumerator is disposed on both paths.
        /// </summary>
        private bool HasTagManager(TagsListItem item)
        {
            if (string.IsNullOrEmpty(item.Tag))
                return false;

            TagEnumerator enumerator = new GeneralTagEnumerator("@" + item.Tag, (Dictionary<string, string>)null);
            if (!enumerator.MoveNext())
            {
                enumerator.Dispose();
                return false;
            }

            TagManager manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
            enumerator.Dispose();
            return manager != null;
        }

        private void SaveTagItem(TagsListItem item, bool checkChanges)
        {
            Mutex mutex = null;
            TagEnumerator enumerator = null;
            try
            {
                bool ownsMutex;
                // Whoever creates the named mutex owns it at once. If it already existed, WaitOne
                // blocks until it is released. The finally block releases and disposes it, even on
                // the early returns.
                mutex = new Mutex(true, "ReloadPersistentTagManager", out ownsMutex);
                if (!ownsMutex)
                    mutex.WaitOne();

                enumerator = new GeneralTagEnumerator("@" + item.Tag, (Dictionary<string, string>)null);
                if (!enumerator.MoveNext())
                    return;

                TagManager manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                if (manager == null)
                    return;

                ITag tag = manager.GetTag(item.Tag, false);
                // When checkChanges is false, kqj96btmiRJ always runs. When it is true, it runs
                // only if gps96gQqpQR returns false.
                if (!checkChanges || !gps96gQqpQR(item, tag))
                    kqj96btmiRJ(item);
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }

        /// <summary>
        /// The row counts itself once when it is in oTagsList, so "in use" means a count above one.
        /// For example, tag "A" on two rows gives 2, which returns true.
        /// </summary>
        public bool IsTagInUse(TagsListItem tagItem)
        {
            if (string.IsNullOrEmpty(tagItem.Tag))
                return false;

            List<TagsListItem> matches = oTagsList.Cast<TagsListItem>().Where(item => item.Tag == tagItem.Tag).ToList();
            if (matches != null)
                return matches.Count > 1;
            return false;
        }
    }
}
