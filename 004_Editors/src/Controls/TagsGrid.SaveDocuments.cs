/*
 * Commits edits from the tags grid to their tag managers and refreshes whatever displays them.
 * Each save path first saves an open, dirty tag-manager document for an edited tag, then sends
 * each item to MakeTagList if deleted or to UpdateManagers otherwise. The managers queued in
 * hashApplication and the entries queued in oTagTypeStrings are then drained by flushUpdateTags
 * and updateViews, and ReInitializeTagsGrid runs last. CanSaveDocuments is the pre-check: it
 * gathers conflicts into oTagErrors, refuses while a tag file has unsaved changes, and may apply
 * and flush corrections chosen in the error dialog.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace Editors.Controls
{
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        #region UpdateView region

        /// <summary>
        /// Saves every manager queued in hashApplication, each under a lock on that manager
        /// instance. It then empties the queue, so a later flush does not save the same managers
        /// again.
        /// </summary>
        private void flushUpdateTags()
        {
            foreach (var manager in hashApplication)
            {
                TagManager tmpManager = manager.Value;
                lock (tmpManager)
                    tmpManager.Save();
            }
            hashApplication.Clear();
        }

        /// <summary>
        /// For an ITag entry the name comes from its Name. For a DynamicVector it comes from
        /// TagManager.GetVectorFullName. Any other entry keeps an empty name but is still passed to
        /// ViewUpdater. The list is cleared at the end, so each entry is handled once.
        /// </summary>
        private void updateViews()
        {
            for (int i = 0; i < oTagTypeStrings.Count; i++)
            {
                var tmpTag = oTagTypeStrings[i];
                string tagName = "";
                var currentTag = tmpTag as ITag;

                if (currentTag != null)
                {
                    tagName = currentTag.Name.ValueString;

                    OnUpdateView(currentTag, null);
                }
                else
                {
                    var tmpAry = tmpTag as DynamicVector;
                    if (tmpAry != null)
                    {
                        tagName = TagManager.GetVectorFullName(tmpAry);

                        OnUpdateView(tmpAry as ITag, null);
                    }
                }

                // Keeps only the segment after the first slash: "A/B" gives "B", and "A/B/C" also
                // gives "B", because only index 1 of the split is used.
                if (tagName.Contains('/'))
                    tagName = tagName.Split('/')[1];

                ViewUpdater.OnUpdateOpenedViewGrid(tagName, CurrentDocument);
            }

            oTagTypeStrings.Clear();
        }

        #endregion UpdateView region

        /// <summary>
        /// With saveDocument false, this only runs the CanSaveDocuments check. When deleting, the
        /// items go to getValidTags and an empty list replaces them, so the per-item loop does
        /// nothing and only the flush, view refresh and grid rebuild run. The save branch always
        /// returns true.
        /// </summary>
        public bool SaveDocuments(IViewContainer container, bool saveDocument,
            List<TagsListItem> items, bool deleting)
        {
            if (saveDocument)
            {
                if (deleting)
                {
                    getValidTags(items);
                    items = new List<TagsListItem>();
                }

                SaveDocuments(container, items, deleting);
                return true;
            }

            return CanSaveDocuments(container, items);
        }

        public void SaveDocuments(IViewContainer container, List<TagsListItem> itemsToAdd, bool deleting)
        {
            IsPasting = false;

            // Items with an empty tag are removed from oTagsList and their Item is cleared. The
            // empty-tag warning is suppressed during deletes.
            foreach (var item in itemsToAdd)
            {
                if (string.IsNullOrEmpty(item.Tag))
                {
                    item.Item = "";

                    if (!deleting)
                    {
                        var msgData = new MessageData(StringTable.TagsGrid_TagEmpty, CurrentDocument);
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, msgData);
                    }

                    oTagsList.Remove(item);
                    continue;
                }

                // The trimmed value is written back to the item, so the lookups below and the
                // caller see it.
                item.Tag = TrimLastCharacter(item.Tag);

                // Only the first enumerated tag is used to find the owning manager. If that
                // manager's .tg document is open and dirty, it is saved before this item is
                // applied, so the editor's pending changes are written first.
                var tagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                if (tagEnumerator.MoveNext())
                {
                    var manager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                    if (manager != null)
                    {
                        var view = container.IsViewOpened(Paths.AppendTagsPath(manager.Name + ".tg"));

                        if (view != null && view.Document.IsDirty)
                            view.MenuCommand("Save");
                    }
                }
                tagEnumerator.Dispose();

                // Deleted items go to MakeTagList with no resolved tag; every other action goes
                // through UpdateManagers.
                if (item.Action == TGAction.Deleted)
                    MakeTagList(item, null);
                else
                    UpdateManagers(item);
            }

            // The queues are drained only after every item is processed, and then the grid is
            // rebuilt.
            flushUpdateTags();
            updateViews();

            ReInitializeTagsGrid();
        }

        public bool CanSaveDocuments(IViewContainer container)
        {
            return CanSaveDocuments(container, UpdatedItems);
        }

        /// <summary>
        /// Skips items that are empty, cannot be enumerated, or have no manager, trimming item.Tag
        /// in place for the rest. It returns false as soon as an item's .tg document is open with
        /// unsaved changes, after notifying and discarding the collected errors.
        /// </summary>
        public bool CanSaveDocuments(IViewContainer container, List<TagsListItem> itemsToAdd)
        {
            foreach (var item in itemsToAdd)
            {
                if (string.IsNullOrEmpty(item.Tag))
                    continue;

                item.Tag = TrimLastCharacter(item.Tag);

                var tagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                if (!tagEnumerator.MoveNext())
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                var manager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                if (manager == null)
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                var tag = manager.GetTag(item.Tag, false);

                // When SearchTag matches, an error entry is queued that presents the tag as new,
                // with the configured-on-another-server message. The same item still goes on to
                // the dirty-view check.
                if (SearchTag(item, tag))
                {
                    var msg = new TagsListErrorItem()
                    {
                        Tag = new TagsListItem()
                        {
                            Tag = item.Tag,
                            Action = TGAction.New
                        },
                        Message = string.Format(ConfigSuite.Internationalization.StringTable
                            .TagsGrid_CommConfiguredAnotherServer, item.Tag)
                    };

                    oTagErrors.Add(msg);
                }

                var view = container.IsViewOpened(Paths.AppendTagsPath(manager.Name + ".tg"));

                if (view == null || !view.Document.IsDirty)
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                Mock.notification.Show(string.Format(StringTable.TagsGrid_TagsModifiedError, manager.Name));

                oTagErrors.Clear();
                tagEnumerator.Dispose();
                return false;
            }

            // After the dialog, any items left in updateCommItems are applied, flushed and shown
            // as in a normal save, and UpdatedItems is emptied. The method returns true whether or
            // not errors were found.
            if (oTagErrors.Count > 0)
            {
                ShowErrorsDialog(oTagErrors);

                var commUpdateResponse = Mock.notification.updateCommItems;
                if (commUpdateResponse.Count > 0)
                {
                    ApplyErrorChanges(commUpdateResponse);
                    commUpdateResponse.Clear();

                    flushUpdateTags();
                    updateViews();

                    ReInitializeTagsGrid();
                    UpdatedItems.Clear();
                }

                oTagErrors.Clear();
            }

            return true;
        }

        /// <summary>
        /// Applies every grid row not already in UpdatedItems. Rows whose manager cannot be found
        /// are skipped. Rows whose tag does not enumerate still proceed, with a null tag.
        /// </summary>
        private void saveListedTags()
        {
            foreach (var item in oTagsList)
            {
                item.Tag = TrimLastCharacter(item.Tag);

                ITag currentTag = null;

                // Trimming happens before this check, so even skipped rows are written back
                // trimmed.
                if (UpdatedItems.Contains(item))
                    continue;

                var tagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                if (tagEnumerator.MoveNext())
                {
                    string prefix = '@'.ToString();

                    var manager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                    // Lookups are retried without a leading '@': first for the manager, then for
                    // the tag when GetTag returns a dummy.
                    if (manager == null && tagEnumerator.Current.MainTag.StartsWith(prefix))
                        manager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag.Substring(1));

                    if (manager == null)
                    {
                        tagEnumerator.Dispose();
                        continue;
                    }

                    currentTag = manager.GetTag(item.Tag, false);
                    if (TagManager.IsDummyTag(currentTag) && item.Tag.StartsWith(prefix))
                        currentTag = manager.GetTag(item.Tag.Substring(1), false);
                }
                tagEnumerator.Dispose();

                if (item.Action == TGAction.Deleted)
                    MakeTagList(item, currentTag);
                else
                    UpdateManagers(item);
            }
        }
    }
}
