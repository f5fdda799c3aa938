/*
 * Builds the tag list shown for one document. InitializeTagsGrid normalizes the document path,
 * collects every tag whose group and server match it, applies the pending edits in UpdatedItems,
 * and sorts the result into the _allItems buffer. LoadNextItemsChunk then moves that buffer into
 * the bound oTagsList in blocks of 200, shrinking _allItems on each call, and calls
 * OnAllItemsLoaded once the last block is moved. The BeginningEdit handler records the row being
 * edited plus a clone of its values from before the edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using System.Collections.ObjectModel;
using LibUA;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel;
using Kernel.ConfigUpdater;
using Kernel.ResourcesManagement;

namespace Editors.Controls
{
    public partial class TagsGrid
    {
        private void TagsGrid_BeginningEdit(object sender, EventArgs e)
        {
            
            var dg = sender as DataGrid;
            if (_isLoaded) return;
            var cell = dg.CurrentCell;
            if(cell.Item is TagsListItem)
            {
                EditingItem = (TagsListItem)cell.Item;
                // The clone is a separate copy of the row as it was before editing, while
                // EditingItem keeps pointing at the live row.
                cloneItem = (TagsListItem)((TagsListItem)cell.Item).Clone();
                RefreshEditingState();
            }            
        }
        public void InitializeTagsGrid(string docFullName, string docServer)
        {
            if (oTagsList == null) oTagsList = new System.Collections.ObjectModel.ObservableCollection<TagsListItem>();
            oTagsList.Clear();

            if (_allItems != null)
            {
                _allItems.Clear();
            }
            else
            {
                _allItems = new List<TagsListItem>();
            }

            this.docFullName = docFullName;

            // A server prefix is dropped only when the first '/' is past position 0, e.g.
            // "Srv/Folder/Doc" becomes "Folder/Doc" and then "Folder\Doc".
            int indexOfServer = docFullName.IndexOf("/");
            if (indexOfServer > 0)
                this.docFullName = docFullName.Substring(indexOfServer + 1);
            this.docFullName = this.docFullName.Replace("/", "\\");
            this.docServer = docServer;
            var allTags = TagManager.RetrieveAllTagsBeforeSerializing();
            foreach (var tempVar in allTags)
            {
                // docFullName now uses backslashes, so the group is compared both as stored and
                // with its slashes converted.
                if (this.docFullName == tempVar.CommUri.Group || this.docFullName == tempVar.CommUri.Group.Replace("/", "\\"))
                {
                    if (this.docServer == tempVar.CommUri.Server)
                    {
                        // Takes the second '/'-separated segment of the tag name, so the name is
                        // expected to contain at least one '/'.
                        string tempTagName = tempVar.Name.ValueString.Split('/')[1];
                        var tempTagData = new TagsListItem();
                        var tagEnumerator = new GeneralTagEnumerator("@" + tempTagName, null);
                        // A tag is added only if the enumerator resolves the "@"-prefixed name;
                        // unresolved tags are skipped.
                        if (tagEnumerator.MoveNext())
                        {
                            tempTagData.Tag = tagEnumerator.Current.TagName;
                            string tempShortServer = tempVar.CommUri.Server;
                            if (tempShortServer == ServerType.TagFactory.ToString())
                            {
                                // For TagFactory tags, only the text before the first '¨' is kept
                                // as the item.
                                if (tempVar.CommUri.Item.Contains("¨"))
                                {
                                    tempTagData.Item = tempVar.CommUri.Item.Split('¨')[0];
                                }
                                else
                                {
                                    tempTagData.Item = tempVar.CommUri.Item;
                                }
                            }
                            else
                            {
                                tempTagData.Item = tempVar.CommUri.Item;
                            }

                            _allItems.Add(tempTagData);
                        }
                        tagEnumerator.Dispose();
                    }
                }
            }
            allTags.Clear();

            foreach (var updatedItem in UpdatedItems)
            {
                // Keys ignore spaces and case, so "My Tag" matches "MYTAG".
                string tagKey = updatedItem.Tag.Replace(" ", "").ToUpper();
                var lastIndex = _allItems.FindIndex(x => x.Tag != null && x.Tag.Replace(" ", "").ToUpper() == tagKey);
                // A deleted tag is removed, and its references cleared, only when it is in the
                // list. An existing tag is replaced. A new tag is added only if it belongs to this
                // document.
                if (updatedItem.Action == TGAction.Deleted)
                {
                    if (lastIndex != -1)
                    {
                        _allItems.RemoveAt(lastIndex);
                        RemoveTagReferences(updatedItem, null);
                    }
                }
                else if (lastIndex != -1)
                {
                    _allItems[lastIndex] = updatedItem;
                }
                else if (IsItemOfCurrentDocument(updatedItem))
                {
                    _allItems.Add(updatedItem);
                }
            }

            OrderCollection();

            if (_allItems.Count > 0)
            {
                LoadNextItemsChunk();
            }
            else
            {
                // With no tags, a single blank row is shown.
                oTagsList.Add(new TagsListItem());
            }
            
        }
        private void LoadNextItemsChunk()
        {
            if (_allItems == null) return;
            lock (_allItems)
            {
                if (_allItems.Count > 0)
                {
                    // With 450 items, the first call moves 200 and leaves 250, the second leaves
                    // 50, and the third moves those 50, clears the buffer and raises
                    // OnAllItemsLoaded.
                    if (_allItems.Count > 200)
                    {
                        for (int i = 0; i < 200; i++)
                        {
                            oTagsList.Add(_allItems[i]);
                        }
                        _allItems.RemoveRange(0, 200);
                    }
                    else
                    {
                        for (int i = 0; i < _allItems.Count; i++)
                        {
                            oTagsList.Add(_allItems[i]);
                        }
                        _allItems.Clear();
                        OnAllItemsLoaded();
                    }
                }
            }
        }
        public void ReInitializeTagsGrid()
        {
            // Reloads from scratch using the path and server already normalized by the last
            // initialization.
            InitializeTagsGrid(docFullName, docServer);
        }
        public bool SaveDocuments(IViewContainer container, bool saveDocument)
        {
            // Saves the pending UpdatedItems, passing false for the final flag.
            return SaveDocuments(container, saveDocument, UpdatedItems, false);
        }
        private string RefineValue(string value)
        {
            // Removes only one trailing '.' or '[', e.g. "Obj." becomes "Obj" and "A[[" becomes
            // "A[".
            if (value.EndsWith('.') || value.EndsWith('[')) return value.Remove(value.Length - 1);
            else return value;
        }
    }
}
