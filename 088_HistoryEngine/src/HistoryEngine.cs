/*
 * Serves tag history queries that arrive as HistoryService events, and subscribes to or
 * unsubscribes from changes of tag properties. Each query looks up the tag's HistoryItem in the
 * shared HistoryManager. HistoryType 0 is read from per-day history files plus the manager's
 * unsaved buffer, and every other type comes from a database. Tags belonging to a single-table
 * document are answered from one database query for the whole request. getHistoryData reads files
 * while holding a named system mutex. SubscribeTree walks tags, vectors and tag managers, keeps
 * one event per Quality or Value property in propertyEventMap, and on a first subscription pushes
 * the tag's current state into the manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using ConfigSuite.ProjectSettings;
using GrpcService.Services;
using HistoryEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Tag;
using ZentaDex.Libs;

namespace HistoryEngine
{
    public partial class HistoryEngine: AbstractEngine
    {
        #region Fields
        /// <summary>
        /// One event per subscribed property, so SubscribeProperty can detect an existing
        /// subscription and later unsubscribe with the same event object it registered.
        /// </summary>
        private Dictionary<ITagProperty, ITagEvent> propertyEventMap;

        private HistoryManager historyManager;
        private Dictionary<HistoryDocument, ITagEvent> documentEventMap;
        private Dictionary<string, List<DateTime>> dateHistoryByTag;
        private Dictionary<string, List<HistoryEngItem>> historyByTag;
        private List<HistoryDocument> documents;
        private TimedTagRemover tagRemover;
        private bool handlersRegistered;
        private string historyFilePath;
        protected List<System.Timers.Timer> lstTimer;
        private Dictionary<string, List<HistoryTagValues>> _cyclicSavingDataBuffer;
        /// <summary>
        /// Name of a system-wide named mutex. Any code waiting on a mutex with this name, in this
        /// process or another, is serialized with getHistoryData's file reads.
        /// </summary>
        public const string MUTEX_KEY_READWRITE_FILE = "MUTEX_KEYFILE";

        /// <summary>
        /// Reassigned on every getHistoryData call and disposed at its end, so it only holds a
        /// usable mutex during such a call.
        /// </summary>
        private Mutex readWriteMutex;
        private Task backgroundTask;
        private Thread processingThread;
        private static HistoryEngine instance;
        #endregion
        public HistoryManager Manager
        {
            get { return historyManager; }
        }

        public Dictionary<string, List<HistoryEngItem>> TagsHistory
        {
            get { return historyByTag; }
        }


        #region Constructor
        public HistoryEngine()
        {
            propertyEventMap = new Dictionary<ITagProperty, ITagEvent>();
            historyManager = new HistoryManager();
            documentEventMap = new Dictionary<HistoryDocument, ITagEvent>();
            dateHistoryByTag = new Dictionary<string, List<DateTime>>();
            historyByTag = new Dictionary<string, List<HistoryEngItem>>();
            tagRemover = new TimedTagRemover();
            historyFilePath = Path.Combine(Paths.HistoryPath, "History");
            lstTimer = new List<System.Timers.Timer>();
            _cyclicSavingDataBuffer = new Dictionary<string, List<HistoryTagValues>>();
            // The handlers attach to HistoryService events, so queries raised there are answered
            // through this instance's Manager, which was created just above.
            HistoryService.GetHistory += HandleGetHistory;
            HistoryService.GetTagsHistory += HandleGetTagsHistory;
            HistoryService.GetFirstHistoricDateEvent += HandleGetFirstHistoricDate;
        }

        private Kernel.History.HistoryItem[] HandleGetHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            return ResolveHistory(tagName, start, end, interval);
        }
        private Kernel.History.HistoryItem[] GetHistoryForTag(string tagName, DateTime start, DateTime end, long interval)
        {
            return ResolveHistory(tagName, start, end, interval);
        }

        private Kernel.History.HistoryItem[] HandleGetTagsHistory(List<string> tagNames, DateTime start, DateTime end, long interval)
        {
            return ResolveTagsHistory(tagNames, start, end, interval);
        }

        /// <summary>
        /// Returns null rather than an empty array for an empty name or a name with no history
        /// configuration, so callers must check for null. Only the file path uses interval.
        /// </summary>
        private Kernel.History.HistoryItem[] ResolveHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            if (string.IsNullOrEmpty(tagName))
                return null;
            List<Kernel.History.HistoryItem> historyItems;
            HistoryEditor.HistoryItem item = Manager.GetHistoryItem(tagName);
            if (item == null)
                return null;
            //历史大类别的保存在历史文件中，其他类型保存在数据库中
            if (item.HistoryType == 0)
            {
                historyItems = GetHistoryFromOwnerFile(tagName, start, end, interval);
            }
            else
            {
                historyItems = GetHistoryFromDatabase(tagName, item, start, end);
            }
            return historyItems.ToArray();
        }

        /// <summary>
        /// 为历史excel中标记了tag平台处理变长的tag情况
        /// </summary>
        /// <param name="tagNames"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        private Kernel.History.HistoryItem[] ResolveTagsHistory(List<string> tagNames, DateTime start, DateTime end, long interval)
        {
            // Request names are handled once each, compared case-insensitively. Names without
            // configuration are skipped silently, and results from all names are concatenated in
            // request order.
            if (tagNames == null || tagNames.Count == 0)
                return null;
            List<Kernel.History.HistoryItem> historyItems = new List<Kernel.History.HistoryItem>();
            List<string> tagNameDealed = new List<string>();
            foreach (string tagName in tagNames)
            {
                //tag名重复判断
                if (tagNameDealed.Contains(tagName, StringComparer.OrdinalIgnoreCase))
                    continue;
                // Returning here discards any items already gathered for earlier names.
                if (Manager == null)
                    return null;
                HistoryEditor.HistoryItem item = Manager.GetHistoryItem(tagName);
                if (item == null)
                    continue;
                //历史大类别的保存在历史文件中，其他类型保存在数据库中
                if (item.HistoryType == 0)
                {
                    historyItems.AddRange(GetHistoryFromOwnerFile(tagName, start, end, interval));
                    tagNameDealed.Add(tagName);
                    continue;

                }
                var doc = Manager.GetSingleTableDocument(tagName);   //这里如果是表的话，name是excel表里tag名，即非全名，so需要重新判断
                if (doc != null)
                {
                    // A single call with the whole request list fetches rows for every requested
                    // tag stored in the table, and the loop below distributes them.
                    var allHistorys = GetHistoryFromDatabase(tagName, tagNames, item, start, end);
                    foreach (var _item in doc.Items)
                    {
                        // Table items without a tag name cannot be resolved to a runtime tag, so
                        // they are skipped.
                        if (_item.TagName == null || _item.TagName == "")
                            continue;
                        var rtag = TagManager.GetRuntimeTagFromTagName(_item.TagName);
                        if (rtag is ITag)
                        {
                            // Only the segment after the last '/' is kept, as the request lists
                            // short names; "a/b" becomes "b".
                            var name = (rtag as ITag).Name.ValueString.Contains('/') ? (rtag as ITag).Name.ValueString.Split('/').Last() : (rtag as ITag).Name.ValueString;
                            if (tagNames.Contains((name), StringComparer.OrdinalIgnoreCase))
                            {
                                // Rows are picked by exact, case-sensitive equality of TagName
                                // with the short name, although the membership check above ignores
                                // case.
                                var tagHistoryItems = allHistorys.Where(x => x.TagName == name);
                                if (tagHistoryItems != null)
                                    historyItems.AddRange(tagHistoryItems);
                            }
                            // Marking the short name makes a later request entry with that name
                            // skip, since its rows came from this query. The name is marked even
                            // if it was not requested.
                            tagNameDealed.Add(name);
                        }
                        else if (rtag is AbstractVector)
                        {
                            // A vector contributes each member tag in the same way. Members that
                            // are not ITag are ignored.
                            foreach (var _tag in ((AbstractVector)rtag).GetTags())
                            {
                                if (_tag is ITag)
                                {
                                    var name = (_tag as ITag).Name.ValueString.Contains('/') ? (_tag as ITag).Name.ValueString.Split('/').Last() : (_tag as ITag).Name.ValueString;
                                    if (tagNames.Contains((name), StringComparer.OrdinalIgnoreCase))
                                    {
                                        var tagHistoryItems = allHistorys.Where(x => x.TagName == name);
                                        if (tagHistoryItems != null)
                                            historyItems.AddRange(tagHistoryItems);
                                    }
                                    tagNameDealed.Add(name);
                                }
                            }
                        }
                    }
                    tagNameDealed.Add(tagName);
                    continue;
                }
                // A database tag outside any single-table document is queried on its own, without
                // the request list.
                historyItems.AddRange(GetHistoryFromDatabase(tagName, item, start, end));
                tagNameDealed.Add(tagName);
            }
            return historyItems.ToArray();

        }

        public List<Kernel.History.HistoryItem> GetHistoryFromOwnerFile(string tagName, DateTime start, DateTime end, long interval)
        {
            List<HistoryEngItem> histories = new List<HistoryEngItem>();
            // Unsaved buffered items are added when end is less than two minutes before now, or
            // later. For example, with end one minute ago the buffer is included, and the range
            // filter below still applies to it.
            if (end.AddMinutes(2) > DateTime.Now)
            {
                histories.AddRange(historyManager.GetUnsavedHistories(tagName));   //将缓存数据中信息放入 histories
            }
            if (end > DateTime.Now)
            {
                end = DateTime.Now;   //当结束时间超过当前时间，进行时间替换
            }

            // Start is raised to the tag's first historic date, so no day files before any
            // recorded history are read.
            DateTime time = SVHistory.getFirstHistoricDate(tagName);
            if (start < time)
            {
                start = time;
            }

            // Days step from start, keeping start's time of day, while at or before end's day plus
            // one day minus a tick. Start day1 10:00 and end day3 09:00 read day1 to day3. Start
            // day1 08:00 and end day3 09:00 also read day4, whose rows the filter below drops.
            for (var i = start; i <= end.AddDays(1).AddTicks(-1); i = i.AddDays(1))       //根据tag名读取历史数据信息
            {
                histories.AddRange(historyManager.GetHistoryDataFromFile(tagName, i));  //将对应的历史文件内容读取到histories中
            }

            // Both bounds are inclusive in ticks, and items are sorted ascending by Timestamp
            // before ConvertItems applies interval.
            var filteredHistories = histories.Cast<HistoryEngItem>().Where((x) =>
            {
                return x.Timestamp >= start.Ticks && x.Timestamp <= end.Ticks;
            }).OrderBy(x => x.Timestamp);

            return Manager.ConvertItems(tagName, filteredHistories.ToList(), interval);
        }

        /// <summary>
        /// Passes null for the tag list, so only tagName is queried.
        /// </summary>
        public List<Kernel.History.HistoryItem> GetHistoryFromDatabase(string tagName, HistoryEditor.HistoryItem item, DateTime start, DateTime end)
        {
            return Manager.GetHistoryItemFromDatabase(tagName, null, item.DatabaseConnection, start, end);
        }

        /// <summary>
        /// Passes the whole request list along with tagName, which the single-table path in
        /// ResolveTagsHistory relies on.
        /// </summary>
        public List<Kernel.History.HistoryItem> GetHistoryFromDatabase(string tagName, List<string> allTags, HistoryEditor.HistoryItem item, DateTime start, DateTime end)
        {
            return Manager.GetHistoryItemFromDatabase(tagName, allTags, item.DatabaseConnection, start, end);
        }

        #endregion

        private DateTime HandleGetFirstHistoricDate(string tagName)
        {
            return Manager.GetFirstHistoricDate(tagName);
        }

        #region Private Methods

        /// <summary>
        /// 获取从开始到结束时间的所有日期，保存到list中
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private IEnumerable<DateTime> EnumerateDays(DateTime start, DateTime end)
        {
            // Counts calendar days from start's day to end's day; days are start plus 0..n,
            // keeping start's time of day.
            return Enumerable.Range(0, (end.Date.Subtract(start.Date).Days + 1))
                .Select(d => start.AddDays(d));
        }
        /// <summary>
        /// 读取历史数据，读取某个时间范围内的所有日期
        /// </summary>
        /// <param name="tagNames"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public Dictionary<string, IEnumerable<HistoryEngItem>> getHistoryData(List<string> tagNames, DateTime start, DateTime end)
        {
            Dictionary<string, IEnumerable<HistoryEngItem>> items = new Dictionary<string, IEnumerable<HistoryEngItem>>();
            // A reversed range returns an empty dictionary without touching the mutex.
            if (start > end)
                return items;
            //在开始时间和结束时间之间，加开始时间，获得一个日期队列dates
            var dates = EnumerateDays(start, end);

            bool isCreateNew = false;
            // Passing true grants ownership only when this call creates the mutex. When it already
            // exists, isCreateNew is false and WaitOne blocks until the current owner releases it.
            readWriteMutex = new Mutex(true, MUTEX_KEY_READWRITE_FILE, out isCreateNew);
            if (!isCreateNew)
            {
                readWriteMutex.WaitOne();
            }

            try
            {
            foreach (var tagName in tagNames)
            {
                //获取tag所有历史数据，集齐在同一个list里面
                List<HistoryEngItem> lstHistoryEngItem = new List<HistoryEngItem>();
                // dates is a lazy sequence, rebuilt for each tag from the same start and end.
                foreach (var date in dates)     //遍历每天历史数据
                {
                    IList<HistoryEngItem> lstHistory = new List<HistoryEngItem>();
                    // Each date keeps start's time of day, so the file read depends on how
                    // GetHistoryDataFromFile treats that time.
                    lstHistory = historyManager.GetHistoryDataFromFile(tagName, date);  //将文件中历史数据读取到lstHistory中
                    if (lstHistory.Count > 0)
                        foreach (var his in lstHistory)
                        {
                            lstHistoryEngItem.Add(his);
                        }
                }
                // A tag with no items on any day gets no key, so callers must test for the key
                // rather than expect an empty entry.
                if (lstHistoryEngItem.Count > 0)
                {
                    //tag历史数据中的时间需要在开始时间到结束时间之间
                    var lists = lstHistoryEngItem.Where(x => x.Timestamp >= start.Ticks && x.Timestamp <= end.Ticks);
                    // Dictionary.Add throws ArgumentException if tagNames repeats a name that has
                    // data.
                    items.Add(tagName, lists);
                }

            }
            }
            finally
            {
            // Release must match the acquisition above, also when reading files throws.
            readWriteMutex.ReleaseMutex();
            readWriteMutex.Dispose();
            }
            return items;
        }


        private List<DateTime> GetDaysBetween(DateTime startDate, DateTime endDate)
        {
            // Equal or reversed dates give null, not an empty list.
            if (startDate >= endDate)
            {
                //当开始日期大于等于结束日期，返回null
                return null;
            }
            else
            {
                //定义一个实体间隔日期列表
                List<DateTime> dateInfos = new List<DateTime>();
                // The end is exclusive and start's time of day is kept. Jan1 12:00 to Jan3 00:00
                // gives Jan1 12:00 and Jan2 12:00.
                for (DateTime d = startDate; d < endDate; d = d.AddDays(1))
                {
                    //向实体间隔日期列表初始化默认数据
                    dateInfos.Add(new DateTime(d.Ticks));
                }
                return dateInfos;
            }
        }

        /// <summary>
        /// 递归处理vector
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="flag"></param>
        private void SubscribeTree(ITypeString tag, bool flag)
        {
            // Entries of TagManager.Tags that are not ITypeString arrive here as null through the
            // cast and are ignored.
            if (tag == null)
                return;
            if (tag is ITag)  
            {
                // Every tag reached through the tree gets id 0 on its events.
                SubscribeTag(tag as ITag, 0, flag);
            }
            else if (tag is AbstractVector)
            {
                AbstractVector vector = tag as AbstractVector;
                // The walk uses the vector's own cursor, so it is reset first to start at the
                // first element.
                vector.Reset();
                while (vector.MoveNext())
                {
                    SubscribeTree(vector.Current, flag);
                }
            }
            else if (tag is TagManager)
            {
                // flag is passed unchanged through the recursion, so one call subscribes or
                // unsubscribes the whole tree.
                TagManager manager = tag as TagManager;
                IList<object> tags = manager.Tags;
                for (int i = 0; i < tags.Count; i++)
                {
                    SubscribeTree(tags[i] as ITypeString, flag);
                }
            }
        }

        private void SubscribeTag(ITag tag, int i, bool flag)
        {
            // Quality is handled before Value, and both use the same flag.
            SubscribeProperty(tag.Quality, tag, i, flag);
            SubscribeProperty(tag.Value, tag, i, flag);
        }

        /*
         * 注册事件
         * return  无
         */
        private void SubscribeProperty(ITagProperty prop, ITag tag, int i, bool flag)
        {
            // Unsubscribing a property that was never mapped does nothing. A mapped one is
            // unsubscribed with its stored event and then removed from the map.
            if (!flag)
            {
                if (propertyEventMap.ContainsKey(prop))
                {
                    ITagEvent t = propertyEventMap[prop];
                    prop.Subscribe(t, false, false);
                    propertyEventMap.Remove(prop);
                }
                return;
            }
            bool isNew = true;
            // A property that is still subscribed with its stored event is left as is, so repeated
            // calls do not stack events.
            if (propertyEventMap.ContainsKey(prop))
            {
                if (prop.IsSubscribed(propertyEventMap[prop]))
                {
                    return;
                }
                // The property is mapped but no longer subscribed. It gets a fresh event that
                // replaces the map entry below, without recording an initial history item.
                isNew = false;
            }
            // The event carries the tag, the property and the id before being subscribed
            // asynchronously.
            ITagEvent tagEvent = (ITagEvent)CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
            tagEvent.Tag = tag;
            tagEvent.Info = prop;
            tagEvent.Id = i;
            prop.Subscribe(tagEvent, true, false);
            if (!isNew)
            {
                propertyEventMap[prop] = tagEvent;
                return;
            }
            propertyEventMap.Add(prop, tagEvent);  //然后将prop作为key tagEvent作为内容
            // Only newly mapped properties with Index 0 go on to push an initial history item.
            if (prop.Index != 0)
                return;
            // In a redundant setup, a standby or unavailable server subscribes but records
            // nothing.
            if (ProjectSettingsHandler.IsAppRedundant
                && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy
                    || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.NotAvailable))
            {
                return;
            }
            string tagName = GetLastSegment(tag.Name.ValueString);
            // The initial item is built from the tag's current state and sent under the name
            // GetLastSegment returns, with false as the third argument.
            historyManager.OnTagEvent(tagName, new HistoryEngItem(tag), false);
        }
        
        #endregion
    }
}
