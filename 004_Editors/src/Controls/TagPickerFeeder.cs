/*
 * Keeps one shared list of tag picker items (name, type, document) that pickers read through
 * Feeder. The list is filled in bulk, either from ViewerTagManager when it is running or from a
 * dictionary of TagManagers, with optional sets of excluded types and blocked documents.
 * Incremental methods then keep it in step with changes: they reconcile one manager's tags, rename
 * or drop a document's items, and add or remove single entries. Additions pushed by TagManager
 * arrive through a handler that is registered when the instance is first built. Dispose
 * unregisters that handler and clears the instance, so the next access builds a fresh one.
 */
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;

namespace Editors.Controls
{
    public class TagPickerFeeder
    {
        #region Private attributes

        /// <summary>
        /// Created lazily by Instance and reset to null by Dispose.
        /// </summary>
        static TagPickerFeeder _instance;

        /// <summary>
        /// Feeder hands out this reference, but the bulk fill methods can assign a new list, so a
        /// list a caller holds from before such a call no longer sees later updates.
        /// </summary>
        List<TagPickerFeederItem> _Feeder;

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        TagPickerFeeder()
        {
            _Feeder = new List<TagPickerFeederItem>();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Registered with TagManager in Init; it appends without sorting or checking for
        /// duplicates.
        /// </summary>
        private void OnUpdateTagPickerFeeder(string name, string type, string document)
        {
            UpdateTagsPickerAddTag(name, type, document);
        }

        #endregion

        #region Properties

        public static TagPickerFeeder Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Init runs once, right after construction, so the TagManager handler is
                    // registered once per instance.
                    _instance = new TagPickerFeeder();
                    _instance.Init();
                }

                return _instance;
            }
        }

        void Init()
        {
            // TagManager-specific events to update tag picker
            TagManager.RegisterOnUpdateTagPickerFeeder(OnUpdateTagPickerFeeder);
        }

        /// <summary>
        /// Called only from Dispose, undoing the registration made in Init.
        /// </summary>
        void Destroy()
        {
            TagManager.UnregisterOnUpdateTagPickerFeeder(OnUpdateTagPickerFeeder);
        }

        public List<TagPickerFeederItem> Feeder
        {
            get
            {
                return _Feeder;
            }
        }

        #endregion

        #region Exposed methods

        /// <summary>
        /// In the viewer branch the managers argument is ignored. Otherwise each manager's tags are
        /// appended in the order the manager lists them, after the list has been cleared.
        /// </summary>
        public void AddTagsToTagsPickerFeeder(Dictionary<string, TagManager> managers, HashSet<string> filters = null, List<string> blockedTagDocuments = null)
        {
            _Feeder.Clear();

            if (ViewerTagManager.IsRunning)
            {
                var items = ViewerTagManager.RetrieveFeederItems();

                List<TagPickerFeederItem> filterItems = new List<TagPickerFeederItem>();
                // filter types if necessary
                if (filters != null || blockedTagDocuments != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        // filters names types to leave out, not types to keep.
                        if (filters == null || !filters.Contains(items[i].Type))
                        {
                            // Document paths are compared after turning forward slashes into
                            // backslashes and upper-casing, so "a/b" matches only a blocked entry
                            // written "A\B".
                            if (blockedTagDocuments == null || !blockedTagDocuments.Contains(items[i].Document.Replace("/","\\").ToUpper()))
                                filterItems.Add(items[i]);
                        }
                    }

                    _Feeder = filterItems;
                    return;
                }

                // With no filters and no blocked list, the viewer's list becomes the feeder as
                // returned.
                _Feeder = items;
                return;
            }

            foreach (var manager in managers.Values)
            {
                // The whole manager is skipped when its normalised name is blocked.
                if (blockedTagDocuments != null && blockedTagDocuments.Contains(manager.Name.Replace("/","\\").ToUpper()))
                    continue;

                var tags = manager.Tags;

                // No filter types
                if (filters == null || filters.Count == 0)
                {
                    // An empty filter set counts as no filter here, while in the viewer branch an
                    // empty set still runs the loop and drops nothing.
                    foreach (var tag in tags)
                    {
                        _Feeder.Add(new TagPickerFeederItem(((ITypeString)tag).AtomicName, ((ITypeString)tag).StringType, manager.Name));
                    }
                }
                else
                {
                    // With filters, ITag and AbstractVector entries are kept unless their type is
                    // excluded, nested TagManagers are always kept, and any other kind of entry is
                    // dropped.
                    foreach (var tag in tags)
                    {
                        // filter tag types
                        if ((tag is ITag && !filters.Contains((tag as ITag).StringType)) ||
                            (tag is TagManager || tag is AbstractVector && !filters.Contains((tag as AbstractVector).StringType)))
                            _Feeder.Add(new TagPickerFeederItem(((ITypeString)tag).AtomicName, ((ITypeString)tag).StringType, manager.Name));
                    }
                }
            }
        }
        /// <summary>
        /// Takes the viewer's list with no filtering.
        /// </summary>
        public void RetrieveTagsToTagsPickerFeeder()
        {
            _Feeder.Clear();

            _Feeder = ViewerTagManager.RetrieveFeederItems();
        }

        /// <summary>
        /// Update the TagPicker feeder after a change in the TagManager
        /// </summary>
        /// <param name="manager"></param>
        public void UpdateTagsPickerFeeder(TagManager manager)
        {
            if (manager == null)
                return;

            var tags = manager.Tags;

            // Delete tags
            for (int i = 0; i < _Feeder.Count; i++)
            {
                // Only items belonging to this manager's document are checked against its tags.
                if (_Feeder[i].Document != manager.Name)
                    continue;

                bool found = false;

                for (int j = 0; j < tags.Count; j++)
                {
                    if (_Feeder[i].Document == manager.Name)
                    {
                        if (((ITypeString)tags[j]).StringType != _Feeder[i].Type)
                            continue;

                        if (((ITypeString)tags[j]).AtomicName != _Feeder[i].Name)
                            continue;

                        found = true;

                        // Update new name
                        _Feeder[i].Name = ((ITypeString)tags[j]).AtomicName;

                        break;
                    }
                }

                // Erase tag from feeder
                if (!found)
                {
                    _Feeder.RemoveAt(i);
                    // Stepping back keeps i on the item that RemoveAt shifted into this slot.
                    i--;
                }
            }

            // Check whether there is any new tag not in the feeder
            for (int j = 0; j < tags.Count; j++)
            {
                int index;

                // Entries that do not implement ITypeString are not added.
                if (tags[j] is ITypeString s)
                {
                    bool found = false;

                    for (index = 0; index < _Feeder.Count; index++)
                    {
                        if (_Feeder[index].Document != manager.Name)
                            continue;

                        if (s.StringType != _Feeder[index].Type)
                            continue;

                        if (s.AtomicName != _Feeder[index].Name)
                            continue;

                        found = true;
                        break;
                    }

                    // New tag
                    if (!found)
                    {
                        // The new item goes before the first item, of any document, whose name is
                        // not less than its own (culture-aware compare). For example, with names
                        // "A" and "C" in the list, "B" is inserted at index 1.
                        index = 0;
                        while (index < _Feeder.Count && string.Compare(s.AtomicName, _Feeder[index].Name) > 0)
                            index++;

                        // Add tag to the feeder if the item has not been found
                        _Feeder.Insert(index, new TagPickerFeederItem(s.AtomicName, s.StringType, manager.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Update the TagPicker feeder after a document has been renamed
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="oldName"></param>
        public void UpdateTagsPickerFeederOnRenameDocument(TagManager manager, string oldName)
        {
            bool found = false;
            foreach (var item in _Feeder)
            {
                // Every item of the old document is relabelled, and the tags are reconciled only
                // if at least one item matched.
                if (item.Document == oldName)
                {
                    item.Document = manager.Name;
                    found = true;
                }
            }

            if (found)
            {
                UpdateTagsPickerFeeder(manager);
            }
        }

        /// <summary>
        /// Update tag picker feeder when a document has been deleted
        /// </summary>
        /// <param name="document"></param>
        public void UpdateTagsPickerFeederOnDeleteDocument(string document)
        {
            int i;
            bool delete;

            // Passes repeat until one removes nothing, because removing while the loop moves
            // forward skips the item that shifts into index i.
            do
            {
                delete = false;

                for (i = 0; i < _Feeder.Count; i++)
                {
                    var item = Feeder[i];

                    if (item.Document == document)
                    {
                        _Feeder.Remove(item);
                        delete = true;
                    }
                }
            } while (delete);
        }

        public void UpdateTagsPickerAddTag(string name, string type, string document)
        {
            // Appends at the end, so the alphabetical position used by UpdateTagsPickerFeeder is
            // not kept.
            _Feeder.Add(new TagPickerFeederItem(name, type, document));
        }

        public void UpdateTagsPickerRemoveTag(string name)
        {
            // Remove tag
            int index = _Feeder.FindIndex(oItem => oItem.Name == name);

            if (index >= 0)
            {
                _Feeder.RemoveAt(index);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// With no instance it only resets the field. The next Instance access builds a new object
        /// and registers the handler again.
        /// </summary>
        public static void Dispose()
        {
            if (_instance != null)
            {
                _instance.Destroy();
            }

            _instance = null;
        }

        #endregion
    }
}
