/*
 * Keeps a driver's runtime status tags and writes an integer status value into them. General
 * status tags sit in one list. Read and write status tags are kept per device document in two
 * dictionaries, or in two plain lists for callers that pass no document. The AddStatusTag
 * overloads resolve or receive tags and register them. The UpdateStatusTag overloads and
 * UpdateStatusTagByDocFullNameDocument write a value by type (0 general, 1 read, 2 write), and
 * RemoveStatusTag drops tags. Only the ITag-based add and remove methods lock the collection they
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// 驱动状态。
    /// </summary>
    public class DriverStatus
    {
        /// <summary>
        /// General status tags; every tag in it receives the same value when UpdateStatusTag is
        /// called with type 0.
        /// </summary>
        private List<ITag> status;
        /// <summary>
        /// One read status tag per device document; a later registration for the same document
        /// replaces the earlier tag instead of adding a second one.
        /// </summary>
        private Dictionary<IDriverAsDeviceDocument, ITag> statusReadDic;
        /// <summary>
        /// Same shape as the read dictionary, but holding each document's write status tag.
        /// </summary>
        private Dictionary<IDriverAsDeviceDocument, ITag> statusWriteDic;

        public DriverStatus()
        {
            // All three collections start non-null, but the public setters accept null, which is
            // why several methods check for null before use.
            this.Status = new List<ITag>();
            this.StatusReadDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
            this.StatusWriteDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
        }

        #region 成员属性

        /// <summary>
        /// 状态。
        /// </summary>
        public List<ITag> Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public Dictionary<IDriverAsDeviceDocument, ITag> StatusReadDic
        {
            get
            {
                return this.statusReadDic;
            }
            set
            {
                this.statusReadDic = value;
            }
        }

        public Dictionary<IDriverAsDeviceDocument, ITag> StatusWriteDic
        {
            get
            {
                return this.statusWriteDic;
            }
            set
            {
                this.statusWriteDic = value;
            }
        }

        #endregion

        /// <summary>
        /// Finds the device document by its FullNameDocument and updates that document's tag. Type
        /// 0 ignores the name and updates all general tags, and type 1 searches the read
        /// dictionary. Any other type searches the write dictionary and passes the type on
        /// unchanged.
        /// </summary>
        public void UpdateStatusTagByDocFullNameDocument(int newStatus, int type, string fullNameDocument)
        {
            if (type == 0)
            {
                this.UpdateStatusTag(newStatus, type, null);
                return;
            }

            if (type == 1)
            {
                // FirstOrDefault returns a default pair whose Key is null when no document
                // matches, which the check below relies on; if several documents share the full
                // name, only the first one enumerated is updated.
                KeyValuePair<IDriverAsDeviceDocument, ITag> readDocKV = statusReadDic.FirstOrDefault(d => d.Key != null && d.Key.FullNameDocument == fullNameDocument);

                if (readDocKV.Key != null)
                {
                    this.UpdateStatusTag(newStatus, type, readDocKV.Key);
                }

                return;
            }

            // Example: type 3 still searches the write dictionary, but UpdateStatusTag has no case
            // for 3, so nothing changes; only type 2 writes a tag here.
            KeyValuePair<IDriverAsDeviceDocument, ITag> writeDocKV = statusWriteDic.FirstOrDefault(d => d.Key != null && d.Key.FullNameDocument == fullNameDocument);

            if (writeDocKV.Key != null)
            {
                this.UpdateStatusTag(newStatus, type, writeDocKV.Key);
            }
        }

        /// <summary>
        /// 设置状态。 
        /// </summary>
        /// <param name="newStatus">新状态。</param>
        /// <param name="type">状态类型。0=状态，1=设备读取状态，2=设备写入状态。</param>
        public void UpdateStatusTag(int newStatus, int type, IDriverAsDeviceDocument doc)
        {
            // Only types 0, 1 and 2 act; any other value returns without change. No lock is taken
            // here.
            switch (type)
            {
                case 0:
                    if (Status == null)
                    {
                        return;
                    }

                    IEnumerator<ITag> itor = this.Status.GetEnumerator();

                    while (itor.MoveNext())
                    {
                        // Writes through each tag's Value object, so with three general tags and
                        // newStatus 1 all three end up holding 1.
                        itor.Current.Value.Value = newStatus;
                    }

                    return;
                case 1:
                    // Dictionary lookups throw ArgumentNullException on a null key, so a null
                    // document returns early instead.
                    if (doc == null)
                    {
                        return;
                    }

                    ITag readDocTag;

                    // TryGetValue leaves readDocTag null when the document has no entry, which
                    // turns an unknown document into a no-op.
                    this.StatusReadDic.TryGetValue(doc, out readDocTag);

                    if (readDocTag == null)
                    {
                        return;
                    }

                    readDocTag.Value.Value = newStatus;

                    return;
                case 2:
                    if (doc == null)
                    {
                        return;
                    }

                    ITag writeDocTag;

                    this.StatusWriteDic.TryGetValue(doc, out writeDocTag);

                    if (writeDocTag == null)
                    {
                        return;
                    }

                    writeDocTag.Value.Value = newStatus;

                    return;
            }
        }

        /// <summary>
        /// 添加状态标签。
        /// </summary>
        /// <param name="status">状态标签名称。</param>
        /// <param name="doc">设备文档，提供读取与写入状态标签名称。</param>
        public void AddStatusTag(string status, IDriverAsDeviceDocument doc)
        {
            // doc must not be null, because its read and write tag names are read before anything
            // else.
            string readName = doc.StatusRead;
            string writeName = doc.StatusWrite;

            // Empty names are skipped without a lookup; the as ITag cast turns a result that is
            // not an ITag into null, and a null tag is skipped below.
            ITag readTag = string.IsNullOrEmpty(readName) ? null : TagManager.GetRuntimeTagFromTagName(readName) as ITag;
            ITag writeTag = string.IsNullOrEmpty(writeName) ? null : TagManager.GetRuntimeTagFromTagName(writeName) as ITag;
            ITag statusTag = string.IsNullOrEmpty(status) ? null : TagManager.GetRuntimeTagFromTagName(status) as ITag;

            if (statusTag != null)
            {
                if (Status == null)
                {
                    Status = new List<ITag>();
                }

                if (!this.Status.Contains(statusTag))
                {
                    this.Status.Add(statusTag);
                }
            }

            // A read tag replaces any earlier one for the same document; when no read tag is
            // obtained, an existing entry for this document is left in place.
            if (readTag != null)
            {
                if (this.StatusReadDic == null)
                {
                    this.StatusReadDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
                }

                if (!this.StatusReadDic.ContainsKey(doc))
                {
                    this.StatusReadDic.Add(doc, readTag);
                }
                else
                {
                    this.StatusReadDic[doc] = readTag;
                }
            }

            if (writeTag != null)
            {
                if (this.StatusWriteDic == null)
                {
                    this.StatusWriteDic = new Dictionary<IDriverAsDeviceDocument, ITag>();
                }

                if (!this.StatusWriteDic.ContainsKey(doc))
                {
                    this.StatusWriteDic.Add(doc, writeTag);
                }
                else
                {
                    this.StatusWriteDic[doc] = writeTag;
                }
            }
        }

        /// <summary>
        /// 添加状态标签。
        /// </summary>
        /// <param name="tag">状态标签。</param>
        /// <param name="type">标签类型。0=状态类型，1=设备读取状态类型，2=设备写入状态类型。</param>
        public void AddStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            // Unlike the string overload, this one does not recreate null collections, so the
            // collection for the given type must be non-null, and doc must be non-null for types 1
            // and 2.
            switch (type)
            {
                case 0:
                    // Cheap check without the lock; it is repeated under the lock so that two
                    // concurrent calls of this method cannot both add the same tag.
                    if (Status.Contains(tag))
                    {
                        return;
                    }

                    // The lock is taken and released on the list instance captured here, even if
                    // Status is replaced meanwhile; lockTaken makes sure Exit runs only when Enter
                    // succeeded.
                    List<ITag> status = this.Status;
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(status, ref lockTaken);
                        if (!this.Status.Contains(tag))
                        {
                            this.Status.Add(tag);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(status);
                        }
                    }

                    return;
                case 1:
                    Dictionary<IDriverAsDeviceDocument, ITag> dic = this.StatusReadDic;
                    bool lockTaken1 = false;
                    try
                    {
                        System.Threading.Monitor.Enter(dic, ref lockTaken1);

                        // Upsert: a document already present gets the new tag, otherwise a new
                        // entry is added.
                        if (this.StatusReadDic.ContainsKey(doc))
                        {
                            this.StatusReadDic[doc] = tag;
                        }
                        else
                        {
                            this.StatusReadDic.Add(doc, tag);
                        }
                    }
                    finally
                    {
                        if (lockTaken1)
                            System.Threading.Monitor.Exit(dic);
                    }

                    return;
                case 2:
                    Dictionary<IDriverAsDeviceDocument, ITag> dic1 = this.StatusWriteDic;
                    bool lockTaken2 = false;
                    try
                    {
                        System.Threading.Monitor.Enter(dic1, ref lockTaken2);

                        if (!this.StatusWriteDic.ContainsKey(doc))
                        {
                            this.StatusWriteDic.Add(doc, tag);
                        }
                        else
                        {
                            this.StatusWriteDic[doc] = tag;
                        }
                    }
                    finally
                    {
                        if (lockTaken2)
                            System.Threading.Monitor.Exit(dic1);
                    }

                    return;
            }
        }

        /// <summary>
        /// 移除状态标签。
        /// </summary>
        /// <param name="tag">状态标签。</param>
        /// <param name="type">标签类型。0=状态类型，1=设备读取状态类型，2=设备写入状态类型。</param>
        public void RemoveStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            // Type 0 removes by tag; types 1 and 2 remove by document key.
            switch (type)
            {
                case 0:
                    List<ITag> status = this.Status;
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(status, ref lockTaken);
                        // List.Remove drops only the first occurrence and does nothing when the
                        // tag is absent.
                        this.Status.Remove(tag);
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(status);
                    }
                    return;
                case 1:

                    Dictionary<IDriverAsDeviceDocument, ITag> dic = this.StatusReadDic;
                    bool lockTaken1 = false;
                    try
                    {
                        System.Threading.Monitor.Enter(dic, ref lockTaken1);
                        // The loop body runs once: it removes the document's entry if present and
                        // breaks either way, so an absent document changes nothing.
                        while (true)
                        {
                            if (this.StatusReadDic.ContainsKey(doc))
                            {
                                this.StatusReadDic.Remove(doc);
                                break;
                            }
                            break;
                        }
                    }
                    finally
                    {
                        if (lockTaken1)
                            System.Threading.Monitor.Exit(dic);
                    }
                    return;
                case 2:

                    Dictionary<IDriverAsDeviceDocument, ITag> dic1 = this.StatusWriteDic;
                    bool lockTaken2 = false;
                    try
                    {
                        System.Threading.Monitor.Enter(dic1, ref lockTaken2);
                        // After one Remove the key is gone, so this loop runs at most once.
                        while (this.StatusWriteDic.ContainsKey(doc))
                        {
                            this.StatusWriteDic.Remove(doc);
                        }
                    }
                    finally
                    {
                        if (lockTaken2)
                            System.Threading.Monitor.Exit(dic1);
                    }

                    return;
            }
        }

        /// <summary>
        /// Shallow copy: new collections holding the same tag and document objects, so updating the
        /// copy writes the same tags. The name-registered read and write lists are not carried
        /// over, so the copy starts with them empty. Each source collection must be non-null, since
        /// the collection constructors throw on null.
        /// </summary>
        public DriverStatus Copy()
        {
            return new DriverStatus()
            {
                Status = new List<ITag>(Status),
                StatusReadDic = new Dictionary<IDriverAsDeviceDocument, ITag>(StatusReadDic),
                StatusWriteDic = new Dictionary<IDriverAsDeviceDocument, ITag>(StatusWriteDic)
            };
        }

        /// <summary>
        /// Read and write status tags of callers that keep one DriverStatus per document or driver
        /// and pass no document (database documents, the Windows driver engine, the OPC UA client).
        /// </summary>
        private readonly List<ITag> statusReadTags = new List<ITag>();
        /// <summary>
        /// These readonly lists are created by field initializers, which run before the constructor
        /// body, so they are never null.
        /// </summary>
        private readonly List<ITag> statusWriteTags = new List<ITag>();

        /// <summary>
        /// Resolves the general, read and write status tags by name and registers each one that
        /// resolves; empty names are skipped. A tag already registered is not added again.
        /// </summary>
        public void AddStatusTag(string status, string statusRead, string statusWrite)
        {
            ITag statusTag = string.IsNullOrEmpty(status) ? null : TagManager.GetRuntimeTagFromTagName(status) as ITag;
            ITag readTag = string.IsNullOrEmpty(statusRead) ? null : TagManager.GetRuntimeTagFromTagName(statusRead) as ITag;
            ITag writeTag = string.IsNullOrEmpty(statusWrite) ? null : TagManager.GetRuntimeTagFromTagName(statusWrite) as ITag;

            if (statusTag != null)
            {
                if (Status == null)
                    Status = new List<ITag>();
                if (!Status.Contains(statusTag))
                    Status.Add(statusTag);
            }
            // Read and write tags registered here go into the plain lists, not the per-document
            // dictionaries, so only the two-argument UpdateStatusTag reaches them.
            if (readTag != null && !statusReadTags.Contains(readTag))
                statusReadTags.Add(readTag);
            if (writeTag != null && !statusWriteTags.Contains(writeTag))
                statusWriteTags.Add(writeTag);
        }

        /// <summary>
        /// Sets the status: type 0 the general status tags, 1 the read status tags and 2 the write
        /// status tags registered by name. Other types change nothing.
        /// </summary>
        public void UpdateStatusTag(int newStatus, int type)
        {
            switch (type)
            {
                case 0:
                    // The document argument is ignored for type 0, so null is passed.
                    UpdateStatusTag(newStatus, 0, null);
                    return;
                case 1:
                    // Every registered read tag gets the same value; with two read tags and
                    // newStatus 0, both end up holding 0.
                    foreach (ITag tag in statusReadTags)
                        tag.Value.Value = newStatus;
                    return;
                case 2:
                    foreach (ITag tag in statusWriteTags)
                        tag.Value.Value = newStatus;
                    return;
            }
        }
    }
}
