/*
 * Stores a tag group as a serializable document: a list of group items, an alarm notification
 * setting and an identifier. Save gives the document its identifier on first save, then saves
 * through the base class and registers the identifier with the document's full name in TagManager.
 * GetTagReferences walks the items to find, and optionally rename, matching tag names, calling
 * Save once if anything changed. getLogicalObjects and getLogicalObjectDescription expose the
 * items that have a tag name.
 */
using Editors;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Kernel.Tag;
using Kernel;

namespace TagsGroupEditor
{
    [DataContract(Name = "TagsGroupDocument", Namespace = "TagsGroupEditor")]
    public class TagsGroupDocument : AbstractDocument, IReferencedObject
    {
        #region 变量
#pragma warning disable 0067
        
        /// <summary>
        /// The stored element name differs from the field name; existing saved documents are read
        /// by this name.
        /// </summary>
        [DataMember(Name = @"RecipeItems")]
        List<TagsGroupItem> tags;
        [DataMember(Name = @"AlarmNotification")]
        AlarmNotification alarmNotification;
        [DataMember(Name = @"Id")]
        string id;
#pragma warning restore 0067
        #endregion
        #region 属性
        public List<TagsGroupItem> Tags
        {
            get
            {
                // Deserialization does not run the constructor, so the list may be missing until
                // first read here.
                if (tags == null)
                {
                    tags = new List<TagsGroupItem>();
                }
                return tags;
            }

            set { tags = value; }
        }

        public AlarmNotification AlarmNotification
        {
            get { return alarmNotification; }
            set { alarmNotification = value; }

        }

        /// <summary>
        /// Read-only: the value is assigned only inside Save.
        /// </summary>
        public string Id
        {
            get { return id; }
        }
        #endregion
        public override void Save()
        {
            // The identifier is created once; later saves keep it, so TagManager always gets the
            // same key for this document.
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
            }
            base.Save();
            TagManager.UpdateTagsGroupDic(id, FullNameDocument);



        }
        #region 序列化创建对象函数

        /// <summary>
        /// Runs after deserialization, when the constructor has not run, so a document saved
        /// without a notification still gets a default one.
        /// </summary>
        [OnDeserialized]
        void SerializableCreate(StreamingContext context)
        {
            if (alarmNotification == null)
            {
                alarmNotification = new AlarmNotification();
            }
        }
        #endregion

        #region 删除标签,重命名标签
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> result = new List<MessageData>();
            bool bReplaced = false;
            int i = 0;
            i = result.Count;
            foreach (TagsGroupItem tgib in Tags)//搜索标签
            {
                // The count before the search shows whether this item added a match.
                i = result.Count;
                SearchTags(searchEntry, tgib.TagName, result,
                    new TagsGroupEditorReference(Name, tgib.TagName),
                    isCaseSensitive, isMatchWholeWord);
                if (result.Count > i)
                {
                    if (replace)
                    {
                        bReplaced = true;
                        // The rename happens after the search, so the recorded entry still names
                        // the old tag.
                        tgib.TagName = newName;
                        i = result.Count;//引用计数更新
                    }
                    //修改引用信息,增加标签列表的行号
                    (result[result.Count - 1].m_Reference as TagsGroupEditorReference).Line = Tags.IndexOf(tgib);
                }
            }
            // One Save covers every rename in the loop, e.g. two renamed items cause a single
            // Save.
            if (bReplaced)
            {
                Save();

            }

            return result;
        }


        #endregion

        #region 获取标签索引定位信息

        public override IList<object> getLogicalObjects()
        {
            List<object> result = new List<object>();
            foreach (TagsGroupItem tgi in Tags)
            {
                // Items with a null or empty tag name are left out.
                if (!string.IsNullOrEmpty(tgi.TagName))
                {
                    result.Add(tgi);
                }
            }
            return result;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            TagsGroupItem tgi = logicalObject as TagsGroupItem;
            if (tgi != null)
            {
                return tgi.TagName;
            }
            // Any object other than a TagsGroupItem, including null, is described as an empty
            // string.
            return "";
        }

        #endregion

        #region 重写引用位置函数
        public override EditorReference GetEditorReference()
        {
            // This reference names only the document, with no tag or line.
            return new TagsGroupEditorReference(Name);
        }
        #endregion

        public TagsGroupDocument()
        {
            // A new document starts with an empty list and a default notification, so neither is
            // null before first use.
            tags = new List<TagsGroupItem>();
            alarmNotification = new AlarmNotification();
        }

    }
}
