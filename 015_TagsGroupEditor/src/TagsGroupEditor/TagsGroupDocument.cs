/*
 * Holds a group of tag items plus alarm-notification settings as a serializable editor document.
 * The persisted list Tags is lazily wrapped in an observable collection for the UI. Save copies
 * that collection back, gives the document a GUID Id on its first save and passes the Id to
 * TagManager. GetTagReferences searches tag names, optionally renames the matches and saves again
 * when anything changed. The logical-object methods expose the named items for browsing.
 */
using Editors;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Runtime.Serialization;
using System.Windows;
using WPFHelpers;
using System.Windows.Media.Imaging;

namespace TagsGroupEditor
{
    [DataContract(Name = "TagsGroupDocument", Namespace = "TagsGroupEditor")]
    public class TagsGroupDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Persisted under the contract name RecipeItems rather than the field name, so renaming
        /// that contract name would stop existing files from loading their items.
        /// </summary>
        [DataMember(Name = "RecipeItems")]
        List<TagsGroupItem> m_Tags = new List<TagsGroupItem>();
        [DataMember(Name = "AlarmNotification")]
        AlarmNotification m_AlarmNotification = new AlarmNotification();

        [DataMember(Name = "Id")]
        private string m_Id;

        public List<TagsGroupItem> Tags { get => m_Tags; set => m_Tags = value; }
        public AlarmNotification AlarmNotification { get => m_AlarmNotification; set => m_AlarmNotification = value; }
        public string Id => m_Id;

        WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TagsGroupItem> m_TagsVM;

        public WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TagsGroupItem> ViewTags
        {
            get
            {
                // Created on first read and kept afterwards; assigning Tags later does not rebuild
                // this view.
                if (m_TagsVM == null)
                    m_TagsVM = new WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TagsGroupItem>(Tags);
                return m_TagsVM;
            }
        }


        public override void Save()
        {
            // Only when the view exists are its items copied into a new list, so edits made
            // through ViewTags are what gets saved; otherwise Tags is saved as it is.
            if (m_TagsVM != null)
            {
                Tags = new List<TagsGroupItem>(ViewTags);
            }

            // Assigned before base.Save so the new GUID is part of what is written, and left
            // unchanged on every later save.
            if (String.IsNullOrEmpty(m_Id))
                m_Id = Guid.NewGuid().ToString();

            base.Save();

            // Runs after saving, passing the stable Id and the document's full name to TagManager.
            TagManager.UpdateTagsGroupDic(m_Id, this.FullNameDocument);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            // DataContractSerializer does not run field initializers, so a document stored without
            // an AlarmNotification member would otherwise leave this field null.
            if (m_AlarmNotification == null)
            {
                m_AlarmNotification = new AlarmNotification();
            }
        }

        public override List<Kernel.Messages.MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<Kernel.Messages.MessageData> messages = new List<Kernel.Messages.MessageData>();

            bool somethingToUpdate = false;
            int oldCount = 0;
            oldCount = messages.Count;
            foreach (TagsGroupItem tgi in Tags)
            {
                // Reset for each item, so a rise in the message count shows that this item's
                // TagName matched.
                oldCount = messages.Count;
                SearchTags(searchEntry, tgi.TagName, messages, new TagsGroupEditorReference(this.Name, tgi.TagName), isCaseSensitive, isMatchWholeWord);
                if (messages.Count > oldCount)
                {
                    if (replace)
                    {
                        somethingToUpdate = true;
                        tgi.TagName = newName;
                        oldCount = messages.Count;
                    }
                    ((TagsGroupEditorReference)messages[messages.Count - 1].m_Reference).Line = Tags.IndexOf(tgi);
                }
            }

            if (somethingToUpdate)
            {
                // A single Save after the loop persists all renames at once, invoked through the
                // current thread's dispatcher.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() => { Save(); });
            }
            return messages;
        }

        public override IList<object> getLogicalObjects()
        {
            List<object> logicalObjects = new List<object>();
            foreach (TagsGroupItem tgi in Tags)
            {
                // Items with a null or empty tag name are left out of the logical objects.
                if (!string.IsNullOrEmpty(tgi.TagName))
                    logicalObjects.Add(tgi);
            }
            return logicalObjects;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            TagsGroupItem tgi = logicalObject as TagsGroupItem;
            if (tgi != null)
                return tgi.TagName;
            // Anything that is not a TagsGroupItem, including null, gets an empty description.
            return "";
        }

        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same editor icon, because the argument is not used.
            return WPFHelpers.Res.LoadBmpPackedImage("/Icons/Editor.ico", "TagsEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return WPFHelpers.Res.GetBmpPackedImageUri("/Icons/Editor.ico", "TagsEditor");
        }

        public override EditorReference GetEditorReference()
        {
            return new TagsGroupEditorReference(this.Name);
        }
    }
}
