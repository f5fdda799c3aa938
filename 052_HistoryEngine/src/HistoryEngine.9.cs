/*
 * Serves tag history to the gRPC history service and keeps tag value and quality subscriptions
 * that feed the history manager. The constructor builds the shared dictionaries and the manager,
 * then attaches handlers to three static HistoryService events, which route requests into
 * ReadHistory, ReadHistoryForTags and the manager's first-date lookup. Each tag is routed by its
 * configured HistoryType: 0 reads daily history files plus unsaved in-memory records, and any
 * other value queries a database through the manager. getHistoryData holds a named mutex around
 * its file reads. Subscriptions walk tags, vectors and tag managers recursively and keep one event
 * per tag property in propertyEventMap.
 */
using ConfigSuite.ProjectSettings;
using GrpcService.Services;
using HistoryEditor;
using HistoryEditor.Loader;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Serializers;
using Kernel.Tag;
using ProtoBuf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using HistoryItem = Kernel.History.HistoryItem;
using Timer = System.Timers.Timer;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        /// <summary>
        /// Returns the HistoryManager created in the constructor, and every history read in this
        /// class goes through it.
        /// </summary>
        public HistoryManager Manager
        {
            get
            {
                return this.historyManager;
            }
        }

        /// <summary>
        /// Returns the engine's own historyItemsByTag dictionary rather than a copy, so a caller
        /// that changes it changes the engine's state.
        /// </summary>
        public Dictionary<string, List<HistoryEngItem>> TagsHistory
        {
            get
            {
                return this.historyItemsByTag;
            }
        }

        /// <summary>
        /// pendingDocuments, isEnabled, backgroundTask and workerThread are not set here and keep
        /// their default values.
        /// </summary>
        public HistoryEngine()
        {
            this.propertyEventMap = new Dictionary<ITagProperty, ITagEvent>();
            this.historyManager = new HistoryManager();
            this.documentEvents = new Dictionary<HistoryDocument, ITagEvent>();
            this.tagDates = new Dictionary<string, List<DateTime>>();
            this.historyItemsByTag = new Dictionary<string, List<HistoryEngItem>>();
            this.tagRemover = new TimedTagRemover();
            // Daily history files live in a "History" subfolder under Paths.HistoryPath.
            this.historyFilePath = System.IO.Path.Combine(Paths.HistoryPath, "History");
            this.lstTimer = new List<Timer>();
            this.tagValuesCache = new Dictionary<string, List<HistoryTagValues>>();
            // The events are static, so any gRPC history request raised through them reaches this
            // instance as soon as it is constructed.
            GrpcService.Services.HistoryService.GetHistory += this.HandleGetHistory;
            HistoryService.GetTagsHistory += this.HandleGetTagsHistory;
            GrpcService.Services.HistoryService.GetFirstHistoricDateEvent += this.HandleGetFirstHistoricDate;
        }

        /// <summary>
        /// Gives the same result as HandleGetHistory, because both forward their arguments
        /// unchanged to ReadHistory.
        /// </summary>
        private HistoryItem[] GetHistoryArray(string tagname, DateTime start, DateTime end, long count)
        {
            return this.ReadHistory(tagname, start, end, count);
        }

        private HistoryItem[] HandleGetHistory(string tagname, DateTime start, DateTime end, long count)
        {
            return this.ReadHistory(tagname, start, end, count);
        }

        private HistoryItem[] HandleGetTagsHistory(List<string> tagnames, DateTime start, DateTime end, long count)
        {
            return this.ReadHistoryForTags(tagnames, start, end, count);
        }

        /// <summary>
        /// Returns null for an empty name or for a tag with no configured history item. count is
        /// used only on the file path, where it becomes the interval for ConvertItems; the database
        /// path ignores it.
        /// </summary>
        private HistoryItem[] ReadHistory(string tagname, DateTime start, DateTime end, long count)
        {
            if (string.IsNullOrEmpty(tagname))
            {
                return null;
            }
            HistoryEditor.HistoryItem historyItem = this.Manager.GetHistoryItem(tagname);
            List<HistoryItem> list;
            if (historyItem == null)
            {
                return null;
            }
            else if (historyItem.HistoryType == 0)
            {
                list = this.GetHistoryFromOwnerFile(tagname, start, end, count);
            }
            else
            {
                list = this.GetHistoryFromDatabase(tagname, historyItem, start, end);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns null when tagnames is null or empty, or when Manager is null. list2 holds the
        /// names already served, compared without regard to case, so "Pump1" and "PUMP1" in one
        /// request are read only once.
        /// </summary>
        private HistoryItem[] ReadHistoryForTags(List<string> tagnames, DateTime start, DateTime end, long count)
        {
            if (tagnames == null || tagnames.Count == 0)
            {
                return null;
            }
            List<HistoryItem> list = new List<HistoryItem>();
            List<string> list2 = new List<string>();
            using (List<string>.Enumerator enumerator = tagnames.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string tn = enumerator.Current;
                    if (!list2.Contains(tn, StringComparer.OrdinalIgnoreCase))
                    {
                        // A null Manager ends the whole request with null, and any items already
                        // gathered in list are dropped.
                        if (this.Manager == null)
                        {
                            return null;
                        }
                        HistoryEditor.HistoryItem historyItem = this.Manager.GetHistoryItem(tn);
                        if (historyItem != null)
                        {
                            if (historyItem.HistoryType == 0)
                            {
                                ICollection<HistoryItem> historyFromOwnerFile = this.GetHistoryFromOwnerFile(tn, start, end, count);
                                list.AddRange(historyFromOwnerFile);
                                list2.Add(tn);
                            }
                            else
                            {
                                // When the tag belongs to a single-table document, one query is
                                // made with the full tagnames list. The rows are then split per
                                // tag by walking the document's items, so other requested tags in
                                // the same table are served from this one result.
                                HistoryDocument singleTableDocument = this.Manager.GetSingleTableDocument(tn);
                                if (singleTableDocument != null)
                                {
                                    List<HistoryItem> historyFromDatabase = this.GetHistoryFromDatabase(tn, tagnames, historyItem, start, end);
                                    using (List<HistoryEditor.HistoryItem>.Enumerator enumerator2 = singleTableDocument.Items.GetEnumerator())
                                    {
                                        while (enumerator2.MoveNext())
                                        {
                                            HistoryEditor.HistoryItem documentItem = enumerator2.Current;
                                            if (!string.IsNullOrEmpty(documentItem.TagName))
                                            {
                                                ITypeString runtimeTagFromTagName = TagManager.GetRuntimeTagFromTagName(documentItem.TagName);
                                                if (runtimeTagFromTagName is ITag)
                                                {
                                                    // Only the text after the first '/' is kept when the
                                                    // name has one. For example "Area/Pump1" becomes
                                                    // "Pump1" and "A/B/C" becomes "B", while a name with
                                                    // no slash stays as it is.
                                                    string trimmedTagname = ((runtimeTagFromTagName as ITag).Name.ValueString.Contains('/') ? (runtimeTagFromTagName as ITag).Name.ValueString.Split('/', StringSplitOptions.None)[1] : (runtimeTagFromTagName as ITag).Name.ValueString);
                                                    if (tagnames.Contains(trimmedTagname, StringComparer.OrdinalIgnoreCase))
                                                    {
                                                        List<HistoryItem> list3 = Enumerable.ToList<HistoryItem>(Enumerable.Where<HistoryItem>(historyFromDatabase, item => item.TagName.Equals(trimmedTagname, StringComparison.OrdinalIgnoreCase)));
                                                        if (list3 != null)
                                                        {
                                                            list.AddRange(list3);
                                                        }
                                                    }
                                                    // The name is marked as served even when it was not
                                                    // requested, so a later entry with that name in
                                                    // tagnames is skipped and does not run a second
                                                    // query.
                                                    list2.Add(trimmedTagname);
                                                }
                                                else if (runtimeTagFromTagName is AbstractVector)
                                                {
                                                    // Each direct ITag element of the vector is matched
                                                    // the same way. Elements that are not ITag are
                                                    // skipped, and nested vectors are not opened.
                                                    using (List<AbstractTypeString>.Enumerator enumerator3 = (runtimeTagFromTagName as AbstractVector).GetTags().GetEnumerator())
                                                    {
                                                        while (enumerator3.MoveNext())
                                                        {
                                                            AbstractTypeString tag = enumerator3.Current;
                                                            if (tag is ITag)
                                                            {
                                                                string trimmedTagname2 = ((tag as ITag).Name.ValueString.Contains('/') ? (tag as ITag).Name.ValueString.Split('/', StringSplitOptions.None)[1] : (tag as ITag).Name.ValueString);
                                                                if (tagnames.Contains(trimmedTagname2, StringComparer.OrdinalIgnoreCase))
                                                                {
                                                                    List<HistoryItem> list4 = Enumerable.ToList<HistoryItem>(Enumerable.Where<HistoryItem>(historyFromDatabase, item => item.TagName.Equals(trimmedTagname2, StringComparison.OrdinalIgnoreCase)));
                                                                    if (list4 != null)
                                                                    {
                                                                        list.AddRange(list4);
                                                                    }
                                                                }
                                                                list2.Add(trimmedTagname2);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With no single-table document, the tag is read on its own
                                    // with no tag list.
                                    list.AddRange(this.GetHistoryFromDatabase(tn, historyItem, start, end));
                                }
                                // tn itself is marked as served as well, even if its trimmed
                                // runtime name differs from the requested spelling.
                                list2.Add(tn);
                            }
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// When end is less than two minutes before now, or in the future, unsaved in-memory
        /// records are added first. Daily files are then read stepping one day from start, keeping
        /// start's time of day, up to endDay. For example, start day1 10:00 and end day2 09:00 give
        /// endDay day3 08:59:59.9999999, so reads run for day1 10:00 and day2 10:00, and day3 10:00
        /// stops the loop.
        /// </summary>
        public List<HistoryItem> GetHistoryFromOwnerFile(string tagName, DateTime start, DateTime end, long interval)
        {
            List<HistoryEngItem> list = new List<HistoryEngItem>();
            if (end.AddMinutes(2.0) > DateTime.Now)
            {
                list.AddRange(this.historyManager.GetUnsavedHistories(tagName));
            }
            DateTime endDay = end.AddDays(1.0).AddTicks(-1L);
            for (DateTime startDay = start; startDay <= endDay; startDay = startDay.AddDays(1.0))
            {
                list.AddRange(this.historyManager.GetHistoryDataFromFile(tagName, startDay));
            }
            // Records outside start..end, both ends inclusive, are dropped, and the rest are
            // sorted by creation time so ConvertItems receives them in ascending order.
            IEnumerable<HistoryEngItem> orderedHistory = from history in list.Cast<HistoryEngItem>()
                                                         where history.DateTimeCreated >= start && history.DateTimeCreated <= end
                                                         orderby history.DateTimeCreated.Ticks
                                                         select history;
            return this.historyManager.ConvertItems(tagName, orderedHistory.ToList(), interval);
        }

        /// <summary>
        /// Passes null for the tag list, so the manager queries for this tag alone.
        /// </summary>
        public List<HistoryItem> GetHistoryFromDatabase(string tagName, HistoryEditor.HistoryItem item, DateTime start, DateTime end)
        {
            return this.Manager.GetHistoryItemFromDatabase(tagName, null, item.DatabaseConnection, start, end);
        }

        /// <summary>
        /// Passes the whole requested tag list so one query can return rows for several tags;
        /// ReadHistoryForTags then splits them by name.
        /// </summary>
        public List<HistoryItem> GetHistoryFromDatabase(string tagName, List<string> allTags, HistoryEditor.HistoryItem item, DateTime start, DateTime end)
        {
            return this.Manager.GetHistoryItemFromDatabase(tagName, allTags, item.DatabaseConnection, start, end);
        }

        private DateTime HandleGetFirstHistoricDate(string name)
        {
            return Manager.GetFirstHistoricDate(name);
        }

        private IEnumerable<DateTime> EnumerateDates(DateTime start, DateTime end)
        {
            // Yields one date for each calendar day from start's day to end's day, each at start's
            // time of day. From day 1 00:00 to day 3 00:00 that is day 1, day 2 and day 3. When start
            // equals end it yields start alone.
            return Enumerable.Select<int, DateTime>(Enumerable.Range(0, 1 + end.Date.Subtract(start.Date).Days), (int offset) => start.AddDays((double)offset));
        }

        /// <summary>
        /// Returns an empty dictionary when start is after end. For each tag, the file records for
        /// every day from EnumerateDates are gathered, and a tag enters the dictionary only if at
        /// least one record was found. Unlike GetHistoryFromOwnerFile, unsaved records are not
        /// included and the results are not sorted.
        /// </summary>
        public Dictionary<string, IEnumerable<HistoryEngItem>> getHistoryData(List<string> tagNames, DateTime start, DateTime end)
        {
            Dictionary<string, IEnumerable<HistoryEngItem>> dictionary = new Dictionary<string, IEnumerable<HistoryEngItem>>();
            if (start > end)
            {
                return dictionary;
            }
            IEnumerable<DateTime> enumerable = this.EnumerateDates(start, end);
            bool flag = false;
            // The name equals MUTEX_KEY_READWRITE_FILE, so every holder of a mutex with that name
            // is excluded. With initiallyOwned true, createdNew true means this thread already
            // owns it. Otherwise another handle exists, and WaitOne blocks until it is released.
            this.readWriteMutex = new Mutex(true, "MUTEX_KEYFILE", out flag);
            if (!flag)
            {
                this.readWriteMutex.WaitOne();
            }
            // The finally block releases and disposes the mutex even when a file read throws, so
            // later readers are not blocked.
            try
            {
            using (IEnumerator<string> enumerator = tagNames.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string tagName = enumerator.Current;
                    List<HistoryEngItem> list = new List<HistoryEngItem>();
                    using (IEnumerator<DateTime> enumerator2 = enumerable.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            DateTime processingDate = enumerator2.Current;
                            IList<HistoryEngItem> historyDataFromFile = new List<HistoryEngItem>();
                            // GetHistoryDataFromFile is called with processingDate, which keeps
                            // start's time of day for every day after the first.
                            historyDataFromFile = this.historyManager.GetHistoryDataFromFile(tagName, processingDate);
                            if (historyDataFromFile.Count > 0)
                            {
                                using (IEnumerator<HistoryEngItem> enumerator3 = historyDataFromFile.GetEnumerator())
                                {
                                    while (enumerator3.MoveNext())
                                    {
                                        HistoryEngItem historyEngItem = enumerator3.Current;
                                        list.Add(historyEngItem);
                                    }
                                }
                            }
                        }
                    }
                    if (list.Count > 0)
                    {
                        // The value is a deferred LINQ query. It filters to start..end only when
                        // the caller enumerates it, which happens after the mutex has been
                        // released.
                        IEnumerable<HistoryEngItem> value = from tag in list
                                                            where tag.DateTimeCreated >= start && tag.DateTimeCreated <= end
                                                            select tag;
                        // A tag name that appears twice in tagNames makes Add throw, and the
                        // finally block still frees the mutex.
                        dictionary.Add(tagName, value);
                    }
                }
            }
            }
            finally
            {
                this.readWriteMutex.ReleaseMutex();
                this.readWriteMutex.Dispose();
            }
            return dictionary;
        }

        /// <summary>
        /// Returns null when start is not before end. Otherwise it steps one day at a time while
        /// the date is below end, so the end is excluded. For example, day1 08:00 to day3 08:00
        /// yields day1 08:00 and day2 08:00. new DateTime(ticks) gives each entry
        /// DateTimeKind.Unspecified.
        /// </summary>
        private List<DateTime> BuildDateList(DateTime start, DateTime end)
        {
            if (start >= end)
            {
                return null;
            }
            List<DateTime> list = new List<DateTime>();
            for (DateTime dateTime = start; dateTime < end; dateTime = dateTime.AddDays(1.0))
            {
                list.Add(new DateTime(dateTime.Ticks));
            }
            return list;
        }

        /// <summary>
        /// A single ITag gets its quality and value handled. A vector or a TagManager is walked and
        /// recursed into. Any other type, and null, matches no branch and is ignored. Passing false
        /// for subscribe removes subscriptions along the same path.
        /// </summary>
        private void SubscribeTagsRecursive(ITypeString tag, bool subscribe)
        {
            if (tag is ITag)
            {
                this.SubscribeTag(tag as ITag, 0, subscribe);
                return;
            }
            if (tag is AbstractVector)
            {
                ((AbstractVector)tag).Reset();
                while (((AbstractVector)tag).MoveNext())
                {
                    this.SubscribeTagsRecursive(((AbstractVector)tag).Current, subscribe);
                }
                return;
            }
            TagManager tagManager = tag as TagManager;
            if (tagManager != null)
            {
                IList<object> tags = tagManager.Tags;
                int i = 0;
                while (i < tags.Count)
                {
                    // An entry that is not an ITypeString becomes null here, and the recursive
                    // call skips it.
                    this.SubscribeTagsRecursive(tags[i] as ITypeString, subscribe);
                    i++;
                }
            }
        }

        /// <summary>
        /// Quality and value go through the same path with the same subID, so each can record its
        /// own initial entry.
        /// </summary>
        private void SubscribeTag(ITag tag, int subID, bool subscribe)
        {
            this.UpdatePropertySubscription(tag.Quality, tag, subID, subscribe);
            this.UpdatePropertySubscription(tag.Value, tag, subID, subscribe);
        }

        /// <summary>
        /// Unsubscribing removes the stored event, and does nothing if the property has none.
        /// Subscribing returns early when the stored event is still subscribed. Otherwise a fresh
        /// event replaces any stale entry. isNew stays true only when the property had no entry at
        /// all.
        /// </summary>
        private void UpdatePropertySubscription(ITagProperty prop, ITag tag, int subID, bool subscribe)
        {
            if (!subscribe)
            {
                if (this.propertyEventMap.ContainsKey(prop))
                {
                    prop.Subscribe(this.propertyEventMap[prop], false, false);
                    this.propertyEventMap.Remove(prop);
                }
                return;
            }
            bool isNew = true;
            if (this.propertyEventMap.ContainsKey(prop))
            {
                if (prop.IsSubscribed(this.propertyEventMap[prop]))
                {
                    return;
                }
                isNew = false;
            }
            // The event carries the property in Info and the owning tag in Tag, so a later
            // notification can be traced back to both.
            ITagEvent tagEvent = (ITagEvent)this.CreateEvent(0, TagEventType.Tag_Complete);
            tagEvent.Id = subID;
            tagEvent.Info = prop;
            tagEvent.Tag = tag;
            prop.Subscribe(tagEvent, true, false);
            this.propertyEventMap[prop] = tagEvent;
            // The initial record is written only on a first-time subscription of a property whose
            // Index is 0. A resubscription after a stale entry records nothing.
            if (!isNew || prop.Index != 0)
            {
                return;
            }
            // In a redundant setup, no initial record is written while either server is
            // synchronizing.
            if (ProjectSettingsHandler.IsAppRedundant && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Primary_Performing_Synchro || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Secondary_Performing_Synchro))
            {
                return;
            }
            // History is keyed by the last segment of the tag path, and the current tag state is
            // handed to the manager through OnTagEvent with false as its flag.
            string tagName = this.GetLastPathSegment(tag.Name.ValueString);
            this.historyManager.OnTagEvent(tagName, new HistoryEngItem(tag), false);
        }

        /// <summary>
        /// Holds one event per subscribed tag property. UpdatePropertySubscription uses it both to
        /// unsubscribe and to skip properties that are already subscribed.
        /// </summary>
        private Dictionary<ITagProperty, ITagEvent> propertyEventMap;

        private HistoryManager historyManager;

        private Dictionary<HistoryDocument, ITagEvent> documentEvents;

        private Dictionary<string, List<DateTime>> tagDates;

        private Dictionary<string, List<HistoryEngItem>> historyItemsByTag;

        private List<HistoryDocument> pendingDocuments;

        private TimedTagRemover tagRemover;

        private bool isEnabled;

        private string historyFilePath;

        protected List<Timer> lstTimer;

        private Dictionary<string, List<HistoryTagValues>> tagValuesCache;

        /// <summary>
        /// getHistoryData replaces this field with a new mutex on every call and disposes it in its
        /// finally block.
        /// </summary>
        private Mutex readWriteMutex;

        /// <summary>
        /// Equals the literal name that getHistoryData passes when it creates its mutex.
        /// </summary>
        public const string MUTEX_KEY_READWRITE_FILE = "MUTEX_KEYFILE";

        private Task backgroundTask;

        private Thread workerThread;
    }
}
