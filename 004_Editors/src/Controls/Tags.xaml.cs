using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.Windows;
using Kernel;
using System.Security;
using Kernel.Messages;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace Editors.Controls
{
    /// <summary>
    /// Tags grid, used to save and create tags.
    /// Has methods to detect what to edit in user selection.
    /// </summary>
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix
    {
        /// <summary>
        /// Saves the cached tag managers and clears the cache
        /// </summary>
        private void CancelChanges()
        {
            foreach (var kvp in Gka96RrmBwe)
            {
                Kernel.Tag.TagManager manager = kvp.Value;
                // Locking the manager serializes Save with other code that locks the same manager
                // instance.
                lock (manager)
                {
                    kvp.Value.Save();
                }
            }

            // The cache is cleared after saving so the same managers are not saved again on the
            // next call.
            Gka96RrmBwe.Clear();
        }

        /// <summary>
        /// Updates the opened tags grids with selected tags (or vectors)
        /// </summary>
        private void UpdateSelectedTags()
        {
            foreach (var item in IaH96AlaIWE)
            {
                var tag = item as Kernel.Tag.ITag;
                string name = "";
                if (tag != null)
                {
                    name = tag.Name.ValueString;
                    OnUpdateView(tag, null);
                }
                else
                {
                    var vector = item as Kernel.Tag.DynamicVector;
                    if (vector != null)
                    {
                        name = Kernel.Tag.TagManager.GetVectorFullName(vector);
                        OnUpdateView(vector as Kernel.Tag.ITag, null);
                    }
                }

                // Only the second segment of a slashed name is kept, so "Area/Tag1" becomes "Tag1"
                // and "A/B/C" becomes "B".
                if (name.Contains('/'))
                    name = name.Split('/')[1];
                ViewUpdater.OnUpdateOpenedViewGrid(name, tpt96loJTAD);
            }

            // The list is cleared once every entry has been refreshed.
            IaH96AlaIWE.Clear();
        }
        
        /// <summary>
        /// Saves the tag manager with unsaved tags if "saveDocument" is true, or show confirmation if needed.
        /// </summary>
        /// <param name="container">The tab container where the view is</param>
        /// <param name="saveDocument">True if must save document</param>
        /// <param name="items">Tag list items to add</param>
        /// <param name="deleting">Variable to inform if is deleting tags</param>
        public bool SaveDocuments(IViewContainer container, bool saveDocument, List<TagsListItem> items, bool deleting)
        {
            if (saveDocument)
            {
                if (deleting)
                {
                    // Communications are updated first. The list is then replaced by an empty one,
                    // so the overload below skips its loop and only saves, refreshes and rebuilds
                    // the grid.
                    UpdateCommunications(items);
                    items = new List<TagsListItem>();
                }

                SaveDocuments(container, items, deleting);
                return true;
            }

            // Nothing is saved here. This only validates, and it may show the communications
            // dialog.
            return CanSaveDocuments(container, items);
        }

        /// <summary>
        /// Save active manager.
        /// </summary>
        /// <param name="container">The tab container where the view is</param>
        /// <param name="itemsToAdd">Tag list items to add</param>
        /// <param name="deleting">Variable to inform if is deleting tags</param>
        public void SaveDocuments(IViewContainer container, List<TagsListItem> itemsToAdd, bool deleting)
        {
            IsPasting = false;
            foreach (TagsListItem tagListItem in itemsToAdd)
            {
                // An item with no tag name is blanked and removed from oTagsList. The warning is
                // logged only when not deleting.
                if (String.IsNullOrEmpty(tagListItem.Tag))
                {
                    tagListItem.Item = "";
                    if (!deleting)
                    {
                        Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning, new MessageData(StringTable.TagsGrid_TagEmpty, tpt96loJTAD));
                    }

                    oTagsList.Remove(tagListItem);
                }
                else
                {
                    // The normalized name is written back to the item before it is used for
                    // lookup.
                    tagListItem.Tag = DetectElement(tagListItem.Tag);

                    //Save the manager before deleting for update opened views
                    var tagEnumerator = new Kernel.Tag.GeneralTagEnumerator("@" + tagListItem.Tag);
                    if (tagEnumerator.MoveNext())
                    {
                        var manager = Kernel.Tag.TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                        if (manager != null)
                        {
                            //update the modified opened view
                            var view = container.IsViewOpened(Kernel.Helpers.Paths.AppendTagsPath(manager.Name + ".tg"));
                            if (view != null && view.Document.IsDirty)
                                view.MenuCommand("Save");
                        }
                    }

                    tagEnumerator.Dispose();

                    if (tagListItem.Action == TGAction.Deleted)
                    {
                        VerifyComTags(tagListItem, null);
                    }
                    else
                        AddTagToCollection(tagListItem);
                }
            }
            
            // The order matters: cached managers are saved first, then views showing the selected
            // tags are refreshed, then the grid is rebuilt.
            CancelChanges();
            UpdateSelectedTags();
            ReInitializeTagsGrid();
        }

        /// <summary>
        /// Verify if can save the document and return the result.
        /// </summary>
        /// <param name="container">The tab container where the view is</param>
        /// <returns>True if the document can be saved</returns>
        public bool CanSaveDocuments(IViewContainer container)
        {
            return CanSaveDocuments(container, UpdatedItems);
        }

        /// <summary>
        /// Verify if can save the document and return the result.
        /// </summary>
        /// <param name="container">The tab container where the view is</param>
        /// <param name="itemsToAdd">Tag list items to add</param>
        /// <returns>True if the document can be saved</returns>
        public bool CanSaveDocuments(IViewContainer container, List<TagsListItem> itemsToAdd)
        {
            foreach (TagsListItem tagListItem in itemsToAdd)
            {
                // Rows with no name, and names that resolve to no tag or manager, are skipped
                // rather than treated as errors.
                if (String.IsNullOrEmpty(tagListItem.Tag)) 
                    continue;

                tagListItem.Tag = DetectElement(tagListItem.Tag);

                Kernel.Tag.GeneralTagEnumerator tagEnumerator = new Kernel.Tag.GeneralTagEnumerator("@" + tagListItem.Tag);
                if (!tagEnumerator.MoveNext())
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                var manager = Kernel.Tag.TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                if (manager == null)
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                var tag = manager.GetTag(tagListItem.Tag, false);
                // A tag already configured on another server is collected as an error item marked
                // New. This does not stop the check.
                if (ItemAlreadyExists(tagListItem, tag))
                {
                    var errorItem = new TagsListErrorItem();
                    errorItem.Tag = new TagsListItem { Tag = tagListItem.Tag, Action = TGAction.New };
                    errorItem.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, tagListItem.Tag);
                    oYT96QUg36G.Add(errorItem);
                }

                var view = container.IsViewOpened(Kernel.Helpers.Paths.AppendTagsPath(manager.Name + ".tg"));
                if (view == null || !view.Document.IsDirty)
                {
                    tagEnumerator.Dispose();
                    continue;
                }

                WPFHelpers.MockHelper.Mock.notification.Show(String.Format(StringTable.TagsGrid_TagsModifiedError, manager.Name));
                // The first dirty open view stops the whole check. Any error items collected so
                // far are discarded, and the caller gets false.
                oYT96QUg36G.Clear();
                tagEnumerator.Dispose();
                return false;
            }

            //Open a dialog to update or not the communication tags
            if (oYT96QUg36G.Count > 0)
            {
                DialogUpdateCommTags(oYT96QUg36G);
                var updateComItems = WPFHelpers.MockHelper.Mock.notification.updateCommItems;
                // This list is only non-empty if the dialog returned items to update. In that case
                // the same save-and-refresh sequence as SaveDocuments runs, and UpdatedItems is
                // emptied.
                if (updateComItems.Count > 0)
                {
                    //update or remove communications items of tags
                    DetectCommunicationType(updateComItems);
                    updateComItems.Clear();
                    CancelChanges();
                    UpdateSelectedTags();
                    ReInitializeTagsGrid();
                    UpdatedItems.Clear();
                }

                oYT96QUg36G.Clear();
            }
            // This returns true even when the dialog was shown or communication items were
            // changed.
            return true;
        }

        /// <summary>
        /// Tag list items.
        /// Applies the pending insert or delete action of each item that was not updated.
        /// </summary>
        private void SaveTagsList()
        {
            foreach (TagsListItem tagsListItem in oTagsList)
            {
                tagsListItem.Tag = DetectElement(tagsListItem.Tag);
                Kernel.Tag.ITag t = null;
                // DetectElement has already rewritten the name at this point, so skipped items are
                // normalized too.
                if (UpdatedItems.Contains(tagsListItem))
                    continue;

                var tagEnumerator = new Kernel.Tag.GeneralTagEnumerator(@"@" + tagsListItem.Tag);
                if (tagEnumerator.MoveNext())
                {
                    var manager = Kernel.Tag.TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                    // If no manager matches a main tag that starts with '@', the lookup is retried
                    // with that character removed.
                    if (manager == null && tagEnumerator.Current.MainTag.StartsWith("@"))
                        manager = Kernel.Tag.TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag.Substring(1));

                    if (manager != null)
                    {
                        t = manager.GetTag(tagsListItem.Tag, false);
                        // A dummy tag stands for "not found". The lookup is retried without a
                        // leading '@', the same way as the manager lookup.
                        if (Kernel.Tag.TagManager.IsDummyTag(t) && tagsListItem.Tag.StartsWith("@"))
                            t = manager.GetTag(tagsListItem.Tag.Substring(1), false);
                    }
                }
                tagEnumerator.Dispose();

                // t stays null when the name did not resolve to a manager, and VerifyComTags
                // receives that null.
                if (tagsListItem.Action == TGAction.Deleted)
                    VerifyComTags(tagsListItem, t);
                else
                    AddTagToCollection(tagsListItem);
            }
        }
    }
}
