/*
 * Keeps one shared list of tag entries (name, type, owning document) for a tag picker and keeps it
 * in step with tag changes. The instance is created on first access through Instance, which also
 * subscribes it to TagManager's feeder-update callback so that each reported tag is appended.
 * Dispose unsubscribes and drops the instance. The list can be reloaded whole from
 * ViewerTagManager or patched per document, and the patch methods expect each document's entries
 * to sit in one contiguous run.
 */
using System.Collections.Generic;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using Kernel;
using System;
namespace Editors.Controls
{
    public class TagPickerFeeder
    {
        private static TagPickerFeeder instance;
        private List<TagPickerFeederItem> feeder;
        private TagPickerFeeder()
        {
            this.feeder = new List<TagPickerFeederItem>();
        }
        /// <summary>
        /// The first access creates the instance and registers its callback. After Dispose, the
        /// next access builds a fresh, empty instance and registers again.
        /// </summary>
        public static TagPickerFeeder Instance
        {
            get
            {
                if (TagPickerFeeder.instance == null)
                {
                    TagPickerFeeder.instance = new TagPickerFeeder();
                    TagPickerFeeder.instance.RegisterForUpdateTagPickerFeederHandler();
                }
                return TagPickerFeeder.instance;
            }
        }
        private void RegisterForUpdateTagPickerFeederHandler() => 
            TagManager.RegisterOnUpdateTagPickerFeeder(new TagManager.UpdateTagPickerFeederHandler(this.OnUpdateTagPickerFeeder));

        private void UnregisterForUpdateTagPickerFeederHandler()
        {
            TagManager.UnregisterOnUpdateTagPickerFeeder(new TagManager.UpdateTagPickerFeederHandler(this.OnUpdateTagPickerFeeder));
        }

        private void OnUpdateTagPickerFeeder(string NewName, string Type, string Document)
        {
            this.UpdateTagsPickerAddTag(NewName, Type, Document);
        }

        public List<TagPickerFeederItem> Feeder => this.feeder;

        /// <summary>
        /// The old list is cleared before the field is pointed at the new one. Callers still
        /// holding the earlier Feeder list therefore see it empty, not reloaded.
        /// </summary>
        public void RetrieveTagsToTagsPickerFeeder()
        {
            this.feeder.Clear();
            this.feeder = ViewerTagManager.RetrieveFeederItems();
        }

        /// <summary>
        /// Overwrites the manager's run of entries in order with its tags and removes surplus
        /// entries of that document. Tags left over once the run ends are inserted just after it.
        /// Example: with [A(d1), X(d2)] and d1 tags [t1, t2], A becomes t1, then t2 is inserted
        /// before X, giving [t1, t2, X]. If the document has no entries, every tag is appended at
        /// the end.
        /// </summary>
        public void UpdateTagsPickerFeeder(TagManager manager)
        {
            if (manager == null)
                return;
            bool flag = true;
            bool inBlock = false;
            int index1 = 0;
            int index2 = 0;
            IList<object> tags = manager.Tags;
            while (index1 < this.feeder.Count)
            {
                if (this.feeder[index1].Document == manager.Name && index2 < tags.Count)
                {
                    ITypeString tag1 = (ITypeString)tags[index2];
                    if (tag1.AtomicName != this.feeder[index1].Name)
                        this.feeder[index1].Name = tag1.AtomicName;
                    if (tag1.StringType != this.feeder[index1].Type)
                        this.feeder[index1].Type = tag1.StringType;
                    inBlock = true;
                    flag = false;
                    ++index2;
                }
                else if (this.feeder[index1].Document == manager.Name)
                {
                    // The index is not advanced because RemoveAt shifts the next entry into this
                    // slot.
                    this.feeder.RemoveAt(index1);
                    flag = false;
                    continue;
                }
                else if (inBlock && index2 < tags.Count)
                {
                    ITypeString tag2 = (ITypeString)tags[index2];
                    this.feeder.Insert(index1, new TagPickerFeederItem(tag2.AtomicName, tag2.StringType, manager.Name));
                    ++index2;
                }
                ++index1;
            }
            // Appends tags not placed by the walk, whether the document's run was at the end or
            // absent.
            for (int index = index2; index < tags.Count; ++index)
            {
                ITypeString tag = tags[index] as ITypeString;
                this.feeder.Add(new TagPickerFeederItem(tag.AtomicName, tag.StringType, manager.Name));
            }
        }

        /// <summary>
        /// Relabels only the first contiguous run of oldName entries and stops at the first other
        /// entry after it.
        /// </summary>
        public void UpdateTagsPickerFeederOnRenameDocument(TagManager manager, string oldName)
        {
            bool flag = false;
            foreach (TagPickerFeederItem tagPickerFeederItem in this.feeder)
            {
                if (tagPickerFeederItem.Document == oldName)
                {
                    tagPickerFeederItem.Document = manager.Name;
                    flag = true;
                }
                else if (flag)
                    break;
            }
        }

        public void UpdateTagsPickerFeederOnDeleteDocument(string document)
        {
            bool flag = false;
            int index = 0;
            // Same contiguous-run rule as the rename. After a removal the index stays put, since
            // the next entry shifts into it.
            while (index < this.feeder.Count)
            {
                TagPickerFeederItem tagPickerFeederItem = this.Feeder[index];
                if (tagPickerFeederItem.Document == document)
                {
                    this.feeder.Remove(tagPickerFeederItem);
                    flag = true;
                }
                else if (flag)
                    break;
                else
                    ++index;
            }
        }

        public void UpdateTagsPickerAddTag(string name, string type, string document) => 
            this.feeder.Add(new TagPickerFeederItem(name, type, document));

        /// <summary>
        /// Removes only the first entry with this name, whatever its document.
        /// </summary>
        public void UpdateTagsPickerRemoveTag(string name)
        {
            int index = this.feeder.FindIndex(oItem => oItem.Name == name);
            if (index < 0)
                return;
            this.feeder.RemoveAt(index);
        }

        public static void Dispose()
        {
            if (TagPickerFeeder.instance == null)
                return;
            TagPickerFeeder.instance.UnregisterForUpdateTagPickerFeederHandler();
            TagPickerFeeder.instance = null;
        }
    }
}
