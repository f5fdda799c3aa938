using Kernel.Tag;
using ServiceCommonTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using static Kernel.Tag.TagManager;
using static Kernel.Tag.ViewerTagManager;
using System.Runtime.CompilerServices;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;

namespace Editors.Controls
{
    /// <summary>
    /// Singleton list of picker items. Items of one document are expected to sit next to each
    /// other, because the rename, delete and update methods rely on that block.
    /// </summary>
    public class TagPickerFeeder
    {

        private static TagPickerFeeder instance;
        List<TagPickerFeederItem> picker;

        private TagPickerFeeder()
        {

            picker = new List<TagPickerFeederItem>();


        }

        /// <summary>
        /// Update the data of the TagPicker Feeder
        /// </summary>
        /// <param name="name">Name of the Variable/Command</param>
        /// <param name="type">Type of the Variable/Command</param>
        /// <param name="document">Document of the Tag</param>
        private void UpdateTagsPickerFeeder(string name, string type, string document)
        {
            // Callback from TagManager. The new item goes right after the document's block, or at the end of the list.
            int last = picker.FindLastIndex(oItem => oItem.Document == document);
            if (last >= 0)
            {
                picker.Insert(last + 1, new TagPickerFeederItem(name, type, document));
                return;
            }
            UpdateTagsPickerAddTag(name, type, document);
        }

        /// <summary>
        /// Get the unique instance of the Tags Picker Feeder
        /// </summary>
        public static TagPickerFeeder Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TagPickerFeeder();
                    // Registering here, inside the null check, means the callback is added once
                    // per instance. Dispose unregisters it, so the next access builds a fresh
                    // instance and registers again.
                    instance.InitializeUpdater();
                }
                return instance;
            }
        }

        private void InitializeUpdater()
        {
            TagManager.RegisterOnUpdateTagPickerFeeder(UpdateTagsPickerFeeder);
        }

        private void RemoveUpdater()
        {
            TagManager.UnregisterOnUpdateTagPickerFeeder(UpdateTagsPickerFeeder);
        }

        /// <summary>
        /// Propriety to Get the Tags Picker Feeder
        /// </summary>
        public List<TagPickerFeederItem> Feeder
        {
            get { return picker; }
        }



        /// <summary>
        /// Populate the Tags Picker Feeder's variable
        /// <param name="managers">All the TagManagers (i.e the documents)</param>
        /// <param name="filters">Should the variables be filtered on any kind of filter (ex: if a variable is not a Dword, it should not be displayed)</param>
        /// </summary>
        public void AddTagsToTagsPickerFeeder(Dictionary<string, TagManager> managers, HashSet<string> filters = null, List<string> blockedTagDocuments = null)
        {

            picker.Clear();

            // While the viewer runs, the items come from it and the managers argument is not read.
            if (ViewerTagManager.IsRunning)
            {
                List<TagPickerFeederItem> tagspicker = ViewerTagManager.RetrieveFeederItems();
                List<TagPickerFeederItem> tagspickercpy = new List<TagPickerFeederItem>();
                if (filters != null || blockedTagDocuments != null)
                {
                    for (int i = 0; i < tagspicker.Count; i++)
                    {
                        // A type listed in filters is left out, not kept.
                        if (filters != null && filters.Contains(tagspicker[i].Type))
                        {
                            continue;
                        }
                        // Document paths are compared with "/" turned into "\" and upper-cased, so
                        // blockedTagDocuments must hold paths in that form.
                        if (blockedTagDocuments != null && blockedTagDocuments.Contains(tagspicker[i].Document.Replace("/", "\\").ToUpper()))
                        {
                            continue;
                        }
                        tagspickercpy.Add(tagspicker[i]);
                    }
                    // The field is replaced by a new list, so a list taken earlier from Feeder no
                    // longer follows later changes.
                    picker = tagspickercpy;
                    return;
                }

                picker = tagspicker;
                return;
            }

            foreach (TagManager manager in managers.Values)
            {
                if (blockedTagDocuments != null && blockedTagDocuments.Contains(manager.Name.Replace("/", "\\").ToUpper()))
                {
                    continue;
                }
                System.Collections.Generic.IList<object> tags = manager.Tags;


                // An empty filter set counts the same as no filter.
                if (filters == null || filters.Count == 0)
                {
                    foreach (ITypeString item in tags)
                    {
                        picker.Add(new TagPickerFeederItem(item.AtomicName, item.StringType, manager.Name));
                    }
                }
                else
                {
                    foreach (ITypeString item in tags)
                    {


                        // With a filter set, TagManager items are always kept. Items that are
                        // neither ITag, TagManager nor AbstractVector are dropped.
                        if ((item is ITag && !filters.Contains(((ITypeString)item).StringType)) || item is TagManager || (item is AbstractVector && !filters.Contains(((ITypeString)item).StringType)))
                        {
                            picker.Add(new TagPickerFeederItem(item.AtomicName, item.StringType, manager.Name));

                        }
                    }

                }



            }


        }

        /// <summary>
        /// Transfert the TagManager feeder items retrieved through the TagManager into the TagPickerFeeder
        /// </summary>
        public void RetrieveTagsToTagsPickerFeeder()
        {
            // Clearing first also empties the old list object for anyone still holding it.
            picker.Clear();
            picker = ViewerTagManager.RetrieveFeederItems();
        }

        /// <summary>
        /// Update the Tags picker feeder
        /// </summary>
        /// <param name="manager">The manager containing the new/ changed Tags</param>
        public void UpdateTagsPickerFeeder(TagManager manager)
        {
            if (manager == null) return;

            ITypeString iTypeStringItem;
            ITypeString iTypeStringItem2;

            // tagIndex walks manager.Tags in step with the document's block in picker, matching
            // items by position. For example, with 3 items in the block and 5 tags, the 3 are
            // updated in place and 2 are added. With 1 tag, the first is updated and 2 are
            // removed.
            var inc = 0;
            var tagIndex = 0;
            var newDocument = true;
            var sameDocFound = false;

            var currentItems = manager.Tags;

            while (inc < picker.Count)
            {
                if (picker[inc].Document == manager.Name)
                {
                    // inc is not advanced after RemoveAt, so the next item is checked at the same
                    // index.
                    if (tagIndex >= currentItems.Count)
                    {
                        //the document holds fewer tags than before
                        picker.RemoveAt(inc);
                        newDocument = false;
                        continue;
                    }

                    iTypeStringItem = (ITypeString)currentItems[tagIndex];

                    if (iTypeStringItem.AtomicName != picker[inc].Name)
                    {
                        picker[inc].Name = iTypeStringItem.AtomicName;
                    }

                    if (iTypeStringItem.StringType != picker[inc].Type)
                    {
                        picker[inc].Type = iTypeStringItem.StringType;
                    }

                    sameDocFound = true;
                    newDocument = false;
                    tagIndex++;
                }
                else if (sameDocFound && tagIndex < currentItems.Count)
                {
                    //insert the new tags right after the ones of the document
                    iTypeStringItem = (ITypeString)currentItems[tagIndex];

                    picker.Insert(inc, new TagPickerFeederItem(iTypeStringItem.AtomicName,
                                    iTypeStringItem.StringType,
                                    manager.Name));
                    tagIndex++;
                }

                inc++;
            }

            // newDocument stays true only when no item of this document was in picker. Tags left
            // over after a block that ends the list are appended, which keeps them next to the
            // block.
            if (newDocument)
            {
                //the document was not in the feeder yet
                for (int h = 0; h < currentItems.Count; h++)
                {
                    iTypeStringItem = currentItems[h] as ITypeString;

                    picker.Add(new TagPickerFeederItem(iTypeStringItem.AtomicName,
                            iTypeStringItem.StringType,
                            manager.Name));
                }
                return;
            }

            //add the remaining tags at the end of the feeder
            for (int p = tagIndex; p < currentItems.Count; p++)
            {
                iTypeStringItem2 = currentItems[p] as ITypeString;

                picker.Add(new TagPickerFeederItem(iTypeStringItem2.AtomicName,
                        iTypeStringItem2.StringType,
                        manager.Name));
            }
        }

        public void UpdateTagsPickerFeederOnRenameDocument(TagManager manager, string oldName)
        {
            bool found = false;
            // Stops at the first item after the block, so only the first block named oldName is
            // renamed.
            foreach (var tagPickerFeederItem in Feeder)
            {
                if (tagPickerFeederItem.Document == oldName)
                {
                    found = true;
                    tagPickerFeederItem.Document = manager.Name;
                }
                else if (found)
                {
                    return;
                }
            }
        }

        public void UpdateTagsPickerFeederOnDeleteDocument(string document)
        {
            bool found = false;
            // Iterates over a copy because removing from the list being enumerated throws.
            foreach (var item in Feeder.ToList())
            {
                if (item.Document == document)
                {
                    Feeder.Remove(item);
                    found = true;
                }
                else if (found)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// To manually update the TagpickerFeeder when inserting a new item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="document"></param>
        public void UpdateTagsPickerAddTag(string name, string type, string document)
        {
            picker.Add(new TagPickerFeederItem(name, type, document));
        }

        /// <summary>
        /// To manually update the TagpickerFeeder when removing an item
        /// </summary>
        /// <param name="name"></param>
        public void UpdateTagsPickerRemoveTag(string name)
        {
            // Removes only the first item with this name, whatever its document.
            int index = picker.FindIndex(oItem => oItem.Name == name);
            if (index >= 0)
            {
                picker.RemoveAt(index);
            }
        }

        public static void Dispose()
        {
            if (instance != null)
            {
                instance.RemoveUpdater();
                instance = null;
            }
        }


    }
}
