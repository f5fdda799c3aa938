/*
 * Keeps a driver's status tags in three groups: a general list whose tags all receive the same
 * value, and read and write maps keyed by device document. Tags are registered either by resolving
 * names through TagManager (a given name plus the document's StatusRead and StatusWrite names) or
 * by passing an ITag with a type code, and are removed by type code. The integer type picks the
 * group: 0 is the general list and 1 the read map. The name-based update sends any other type to
 * the write map, while the other methods act on 2 only. Updates write the new status into each
 * chosen tag's Value.Value.
 */
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers
{
    public class DriverStatus
    {
        private List<ITag> _status;
        private Dictionary<IDriverAsDeviceDocument, ITag> _statusReadDic;
        private Dictionary<IDriverAsDeviceDocument, ITag> _statusWriteDic;

        /// <summary>
        /// Starts with empty collections, so adds and updates can be called right after
        /// construction.
        /// </summary>
        public DriverStatus()
        {
            Status = new List<ITag>();
            StatusReadDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
            StatusWriteDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
        }
        
        public List<ITag> Status { get => _status; set => _status = value; }
        public Dictionary<IDriverAsDeviceDocument, ITag> StatusReadDic { get => _statusReadDic; set => _statusReadDic = value; }
        public Dictionary<IDriverAsDeviceDocument, ITag> StatusWriteDic { get => _statusWriteDic; set => _statusWriteDic = value; }

        /// <summary>
        /// Finds the document by FullNameDocument with a linear search over the map's keys. The
        /// first match wins, so if two documents share a name only one is updated. When nothing
        /// matches, no tag changes.
        /// </summary>
        public void UpdateStatusTagByDocFullNameDocument(int newStatus, int type, string fullNameDocument)
        {
            if (type == 0)
            {
                UpdateStatusTag(newStatus, type, null);
                return;
            }

            if (type == 1)
            {
                var kpReadTag_DriverAsDeviceDocument = StatusReadDic.FirstOrDefault(d =>
                    d.Key != null && d.Key.FullNameDocument == fullNameDocument);
                // FirstOrDefault on a dictionary returns a default KeyValuePair whose Key is null
                // when no entry matches, which is what this test detects.
                if (kpReadTag_DriverAsDeviceDocument.Key == null) return;
                UpdateStatusTag(newStatus, type, kpReadTag_DriverAsDeviceDocument.Key);
                return;
            }

            var kpWriteTag_DriverAsDeviceDocument = StatusWriteDic.FirstOrDefault(d =>
                d.Key != null && d.Key.FullNameDocument == fullNameDocument);
            if (kpWriteTag_DriverAsDeviceDocument.Key == null) return;
            UpdateStatusTag(newStatus, type, kpWriteTag_DriverAsDeviceDocument.Key);
        }

        /// <summary>
        /// Type 0 ignores doc and sets every tag in Status. Types 1 and 2 set only the tag stored
        /// for doc. Any other type, a null doc, or a doc with no entry leaves all tags unchanged.
        /// </summary>
        public void UpdateStatusTag(int newStatus, int type, IDriverAsDeviceDocument doc)
        {
            if (type == 0)
            {
                if (Status == null) return;
                foreach (var t in Status) t.Value.Value = newStatus;
                return;
            }

            // Checked before the lookup because TryGetValue throws on a null key.
            if (doc == null) return;

            ITag tag = null;
            if (type == 1)
            {
                StatusReadDic.TryGetValue(doc, out tag);
            }
            else if (type == 2)
            {
                StatusWriteDic.TryGetValue(doc, out tag);
            }

            if (tag != null) tag.Value.Value = newStatus;
        }
        /// <summary>
        /// The three names are resolved independently. Null or empty names, and names that do not
        /// resolve to an ITag, are skipped, so a document can get a read tag without a write tag.
        /// The general tag is added once, while read and write tags replace any tag already held
        /// for doc. A null collection is recreated before adding. doc is dereferenced first, so it
        /// must not be null.
        /// </summary>
        public void AddStatusTag(string status, IDriverAsDeviceDocument doc)
        {
            string sR = doc.StatusRead;
            string sW = doc.StatusWrite;
            ITag tag;
            if (!string.IsNullOrEmpty(status))
            {
                tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(status) as ITag;
            }
            else
            {
                tag = null;
            }
            ITag tR;
            if (!string.IsNullOrEmpty(sR))
            {
                tR = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(sR) as ITag;
            }
            else
            {
                tR = null;
            }
            ITag tW;
            if (!string.IsNullOrEmpty(sW))
            {
                tW = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(sW) as ITag;
            }
            else
            {
                tW = null;
            }
            if (tag != null)
            {
                if (Status != null)
                {
                    if (!Status.Contains(tag))
                    {
                        Status.Add(tag);
                    }
                }
                else
                {
                    Status = new List<ITag>();
                    Status.Add(tag);
                }
            }
            if (tR != null)
            {
                if (StatusReadDic != null)
                {
                    if (!StatusReadDic.ContainsKey(doc))
                    {
                        StatusReadDic.Add(doc, tR);
                    }
                    else
                    {
                        StatusReadDic[doc] = tR;
                    }
                }
                else
                {
                    StatusReadDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
                    StatusReadDic.Add(doc, tR);
                }
            }
            if (tW != null)
            {
                if (StatusWriteDic != null)
                {
                    if (!StatusWriteDic.ContainsKey(doc))
                    {
                        StatusWriteDic.Add(doc, tW);
                    }
                    else
                    {
                        StatusWriteDic[doc] = tW;
                    }
                }
                else
                {
                    StatusWriteDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
                    StatusWriteDic.Add(doc, tW);
                }
            }
        }
        /// <summary>
        /// Locks on the collection object itself while changing it. For type 0 an existing tag is
        /// not added again, and for types 1 and 2 the tag replaces any entry for doc. Types other
        /// than 0, 1 and 2 do nothing.
        /// </summary>
        public void AddStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            if (type == 0)
            {
                // The Contains check is repeated inside the lock, so two concurrent adds of the
                // same tag add it once.
                if (!Status.Contains(tag))
                {
                    lock (Status)
                    {
                        if (!Status.Contains(tag))
                            Status.Add(tag);
                    }
                }
            }
            else if (type == 1)
            {
                lock (StatusReadDic)
                {
                    if (!StatusReadDic.ContainsKey(doc))
                    {
                        StatusReadDic.Add(doc, tag);
                    }
                    else
                    {
                        StatusReadDic[doc] = tag;
                    }
                }
            }
            else if (type == 2)
            {
                lock (StatusWriteDic)
                {
                    if (!StatusWriteDic.ContainsKey(doc))
                    {
                        StatusWriteDic.Add(doc, tag);
                    }
                    else
                    {
                        StatusWriteDic[doc] = tag;
                    }
                }
            }
        }
        /// <summary>
        /// For types 1 and 2 only doc is used: its entry is removed whatever tag it holds, and the
        /// tag argument is ignored. Removing a tag or document that is not present changes nothing.
        /// </summary>
        public void RemoveStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            if (type == 0)
            {
                lock (Status)
                {
                    Status.Remove(tag);
                }
            }
            else if (type == 1)
            {
                lock (StatusReadDic)
                {
                    if (StatusReadDic.ContainsKey(doc))
                    {
                        StatusReadDic.Remove(doc);
                    }
                }
            }
            else if (type == 2)
            {
                lock (StatusWriteDic)
                {
                    if (StatusWriteDic.ContainsKey(doc))
                    {
                        StatusWriteDic.Remove(doc);
                    }
                }
            }
        }
        /// <summary>
        /// The copy gets new collections, so adding or removing in one instance does not affect the
        /// other. The tag objects themselves are shared, so updating a status through either
        /// instance changes the same tags.
        /// </summary>
        public DriverStatus Copy()
        {
            return new DriverStatus{Status=new List<ITag>(Status),StatusReadDic=new Dictionary<IDriverAsDeviceDocument, ITag>(StatusReadDic),StatusWriteDic=new Dictionary<IDriverAsDeviceDocument, ITag>(StatusWriteDic)};
        }
    }
}
