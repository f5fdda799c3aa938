/*
 * Pushes live tag values and alarm events to browser pages, each identified by a page GUID and
 * held as a WebViewer. Three static dictionaries are shared. idToViewer maps a GUID to its viewer,
 * indexToId maps a property key of the form "NAME;INDEX" to the GUIDs watching it, and
 * indexToEvent maps the same key to the IEvent used for its subscription. SetEvent formats one
 * changed property and queues a copy on every viewer that watches its key, while alarm events are
 * queued on every viewer. InitWebApiServer must run before viewers are checked: it starts a
 * 30-second sweep that drops silent viewers and releases keys nobody watches, and
 * FinalizeWebApiServer undoes it.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using GrpcService.Services;
using Kernel;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Microsoft.AspNetCore.Http;
using ServiceCommonTypes.Alarm;
using ServiceCommonTypes.Tags;
using System.Globalization;
using System.Net;
using WebAppServerApi.Classes;

namespace WebAppServerApi
{
    /// <summary>
    /// Engine whose SetEvent receives tag changes and whose static members keep the viewer and
    /// subscription tables that web requests and timers share.
    /// </summary>
    public class WebApiServer : AbstractEngine
    {
        /// <summary>
        /// Applies the project's date format, time format and separator to the culture only when
        /// both the culture and the current project setting exist. Empty settings leave the
        /// culture's own pattern in place. Only the constructing thread's culture changes, so timer
        /// and request threads keep theirs.
        /// </summary>
        public WebApiServer()
        {
            CultureInfo culture = InternationalizationHelper.GetCulture();

            if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                {
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
                }
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                {
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
                }
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                {
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
                }

                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        protected override bool EnableReloadOnTagChange => false;

        public override string EngineName => "WebTagsService";

        /// <summary>
        /// Always returns false, including after a successful delivery. The whole body runs under
        /// the idToViewer lock, so viewers cannot be added or removed while the change is routed.
        /// </summary>
        public override bool SetEvent(IEvent ev)
        {
            if (idToViewer is null)
            {
                return false;
            }

            lock (idToViewer)
            {
                StateInfoWithType stateInfoWithType = new StateInfoWithType();

                if (ev == null)
                    return false;

                // A one-element array, because TagsData takes an array of changes.
                ChangedItemWithType[] items = new ChangedItemWithType[1];

                ITagProperty property = ev.Info as ITagProperty;

                items[0] = new ChangedItemWithType();

                // Viewer tags are never forwarded. A regular tag's key is its formatted name plus
                // the property index, upper-cased: formatted name "T" with index 2 becomes "T;2".
                if (property.Tag as ITag is ITag tag)
                {
                    if (tag.IsViewerTag)
                        return false;

                    items[0].Key = string.Format("{0};{1}", TagKey.FormatTagName(tag.Name.ValueString), property.Index).ToUpper();
                }
                else if (property.Tag is DynamicVector)
                {
                    items[0].Key = string.Format("{0};{1}", TagKey.FormatTagName(TagManager.GetVectorFullName((AbstractTypeString)(DynamicVector)property.Tag)), property.Index).ToUpper();
                }
                else
                {
                    // An empty key is matched only if indexToId holds an empty-string key.
                    items[0].Key = "";
                }

                items[0].Type = (int)property.Type;

                bool goodQuality = true;

                // Quality is checked only for index 0 and only when the tag's ValueOnBadQuality is
                // false. Any quality value other than 192 then hides the real value.
                if (property.Index == 0 && property.Tag is ITag qualityTag && !qualityTag.ValueOnBadQuality.ValueBool)
                {
                    ITagProperty tagQuality = qualityTag.Quality;
                    if (tagQuality is not null && tagQuality.ValueInt != 192)
                    {
                        goodQuality = false;
                    }
                }

                if (!goodQuality)
                {
                    // Bad quality is sent as the literal "----" whatever the property type.
                    items[0].Value = "----";
                }
                else if (property.Type == EnumTagType.Float)
                {
                    // A decimal comma becomes a dot, so "3,14" is sent as "3.14".
                    if (property.ValueString.Contains(','))
                    {
                        items[0].Value = property.ValueString.Replace(',', '.');
                    }
                    else
                    {
                        items[0].Value = property.ValueString;
                    }
                }
                else if (property.Type == EnumTagType.String)
                {
                    // String values get a trailing "#", so "abc" is sent as "abc#".
                    items[0].Value = Convert.ToString(property.Value) + "#";
                }
                else if (property.Type == EnumTagType.DateTime)
                {
                    DateTime time = (DateTime)property.Value;
                    // The "tt" AM/PM specifier is looked for in DateTimeFormatWithSeparator, but
                    // the value is formatted with DateFormat + " " + TimeFormat. Without "tt" the
                    // thread's current culture is used; with it, the invariant culture. Either way
                    // the text is wrapped in double quotes.
                    bool noTT = ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) == -1;

                    if (noTT)
                        items[0].Value = $"\"{time.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat)}\"";
                    else
                        items[0].Value = $"\"{time.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture)}\"";

                }
                else
                {
                    // Every other type uses Value.ToString() under the current thread culture.
                    items[0].Value = property.Value.ToString();
                }

                // Backslashes are turned into slashes after upper-casing, so "A\B;0" becomes
                // "A/B;0". The lookup in indexToId must use the same form.
                if (items[0].Key.Contains('\\'))
                {
                    items[0].Key = items[0].Key.Replace('\\', '/');
                }

                stateInfoWithType.TagsData = items;
                stateInfoWithType.Action = 0;

                // With the one-item array built above, this block runs once for the single change.
                if (stateInfoWithType.TagsData is ChangedItemWithType[] tagsData &&
                        tagsData.Count() > 0)
                {
                    items = tagsData;

                    foreach (ChangedItemWithType item in items)
                    {
                        // Keys nobody subscribed to are dropped. GUIDs still listed for a key but
                        // whose viewer is already gone are skipped.
                        if (indexToId.ContainsKey(item.Key))
                        {
                            foreach (string key in indexToId[item.Key])
                            {
                                if (!idToViewer.ContainsKey(key))
                                {
                                    continue;
                                }

                                WebViewer viewer = idToViewer[key];

                                // Each viewer gets its own object from Clone rather than the
                                // shared item, and it is added under that viewer's Items lock.
                                ChangedItemWithType change = item.Clone() as ChangedItemWithType;

                                lock (viewer.Items)
                                {
                                    viewer.AddItemForUpdate(change);
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the license check whether the client's resolved address, as returned by
        /// GetClientIp, may open another viewer.
        /// </summary>
        public static bool CanAddNewViewer(HttpRequest request)
        {
            var ip = GetClientIp(request);
            return LicenseInfo.CanAddNewViewer(ip);
        }
        /// <summary>
        /// Registers a page, or records another screen for an existing page. The screen key is a
        /// plain concatenation, so screenPath "main/" and docName "p1" give "main/p1", stored once.
        /// An existing viewer gets no counter increment and no version entry here. A new one gets
        /// both counters raised and TagManager.SavedVersion recorded under docName.
        /// </summary>
        public static void TryAddViewer(string pageGuid, string docName, string screenPath)
        {
            WebViewer viewer;

            lock (idToViewer)
            {
                if (idToViewer.TryGetValue(pageGuid, out viewer))
                {
                    if (!viewer.Screens.Contains(screenPath + docName))
                    {
                        viewer.Screens.Add(screenPath + docName);
                    }
                    return;
                }

                viewer = new WebViewer();
                viewer.IncrementCount();
                viewer.IncrementCount(docName);
                viewer.Id = pageGuid;
                viewer.TagManagerVersion.Add(docName, TagManager.SavedVersion);
                viewer.Screens.Add(screenPath + docName);

                idToViewer.Add(pageGuid, viewer);
            }
        }
        /// <summary>
        /// Looks the page up without the lock and takes the lock only to insert. With add false, an
        /// unknown GUID returns null. A viewer created here has no screens, documents or versions
        /// recorded.
        /// </summary>
        public static WebViewer GetWebViewer(string pageGuid, bool add)
        {
            WebViewer viewer;
            if (idToViewer.ContainsKey(pageGuid))
            {
                viewer = idToViewer[pageGuid];
            }
            else
            {
                if (!add)
                {
                    return null;
                }
                viewer = new WebViewer();
                viewer.IncrementCount();

                viewer.Id = pageGuid;
                lock (idToViewer)
                {
                    idToViewer.Add(pageGuid, viewer);
                }
            }

            return viewer;
        }
        public const string SUBSCRIBE_LOCK = "SUBSCRIBING_LOCK";
        /// <summary>
        /// Key "NAME;INDEX" to the event used for that property's subscription. An entry is dropped
        /// once its last watching viewer is gone.
        /// </summary>
        private static Dictionary<string, IEvent> indexToEvent = new Dictionary<string, IEvent>();
        public static Dictionary<string, IEvent> IndexToEvent { get => indexToEvent; }
        /// <summary>
        /// Key to the GUIDs of the viewers watching it. A key appears here while at least one
        /// viewer subscribes.
        /// </summary>
        private static Dictionary<string, List<string>> indexToId = new Dictionary<string, List<string>>();
        public static Dictionary<string, List<string>> IndexToId { get => indexToId; }
        /// <summary>
        /// GUID to viewer. This dictionary instance is also the lock object used across the class.
        /// </summary>
        private static Dictionary<string, WebViewer> idToViewer = new Dictionary<string, WebViewer>();
        public static Dictionary<string, WebViewer> IdToViewer { get => idToViewer; }
        /// <summary>
        /// Created in InitWebApiServer and disposed in FinalizeWebApiServer.
        /// </summary>
        private static Timer checkViewersTimer;

        /// <summary>
        /// Очистка сервера веб-тегов
        /// </summary>
        public static void FinalizeWebApiServer()
        {
            // Setting the field to null lets a later InitWebApiServer start cleanly.
            if (checkViewersTimer is not null)
            {
                checkViewersTimer.Dispose();
                checkViewersTimer = null;
            }

            // Removes the two handlers added in InitWebApiServer, so alarms and tag removals stop
            // reaching this class.
            GrpcService.Services.AlarmsService.UnregisterOnSetEvent(SetEventAlarmEventItemSCT);
            TagManager.UnregisterOnTagRemoved(UpdateTagSubscription);
        }
        /// <summary>
        /// Запускает таймер для проверки состояния просмотров и регистрирует обработчики событий
        /// </summary>
        public static void InitWebApiServer()
        {
            // Disposing an earlier timer keeps a repeated init from leaving two sweeps running.
            if (checkViewersTimer is not null)
            {
                checkViewersTimer.Dispose();
            }

            int checkViewersPeriod = 30000;

            // Due time 0 runs the first CheckViewer at once, then every 30000 ms on a thread-pool
            // thread.
            checkViewersTimer = new Timer(new TimerCallback(CheckViewer), null, 0, checkViewersPeriod);

            GrpcService.Services.AlarmsService.RegisterOnSetEvent(SetEventAlarmEventItemSCT);
            TagManager.RegisterOnTagRemoved(UpdateTagSubscription);
        }

        /// <summary>
        /// Проверяет состояние просмотров, обновляет информацию в вебвьюверах,
        /// если вебвьювер не отправляет запросы, то он удаляется из 
        /// словаря IdToViewer и отписывается от тегов IndexToId
        /// </summary>
        /// <param name="param">универсальный параметр, не используется</param>
        public static void CheckViewer(object param)
        {
            // Dead viewers are only collected while the lock is held. Unsubscribe removes entries
            // from idToViewer, which would break the foreach if called inside it.
            List<WebViewer> list = new List<WebViewer>();
            bool locked = false;
            try
            {
                Monitor.Enter((idToViewer), ref locked);
                foreach (WebViewer item in idToViewer.Values)
                {
                    // A live viewer has its request count reset, its closed documents cleaned up,
                    // and only then its per-document counters reset.
                    if (item.IsAlive())
                    {
                        item.ResetCount();

                        CloseOpenedDocs(item);

                        item.ResetViewerDocsCount();
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
            }
            finally
            {
                if (locked)
                    Monitor.Exit((idToViewer));
            }

            foreach (WebViewer viewer in list)
            {
                Unsubscribe(viewer.Id);
            }
        }

        //удаление информации о закрытых экранах и отписка от ненужных тегов
        private static void CloseOpenedDocs(object d)
        {

            // For each document the viewer reports closed, its subscribed tags are narrowed to
            // those no longer used, those are released through UnsubscribeProperties, and the
            // document entry is dropped. A closed document with no recorded tags is skipped.
            if (d is null)
                return;

            {

                foreach (string docName in (d as WebViewer).CheckCloseDocs())
                {
                    HashSet<string> tagsToUnsubscribe;

                    if (!(d as WebViewer).ItemsSubscribeByDoc.TryGetValue(docName, out tagsToUnsubscribe)) { continue; }

                    List<string> notUsedTags = (d as WebViewer).CheckTagsToUnsubscribe(docName, tagsToUnsubscribe);

                    if (notUsedTags.Count > 0)
                    {
                        UnsubscribeProperties((d as WebViewer).Id, notUsedTags.ToArray());
                    }

                    (d as WebViewer).ItemsSubscribeByDoc.Remove(docName);
                }
            }
        }


        //подписка на переменные, для обновления на канале сервиса, после удаления или изменения переменной
        public static void UpdateTagSubscription(string[] removedTags, ActionType action)
        {
            // Delete goes to the removed-tag path. Every other action is treated as a change, even
            // though the parameter is named removedTags.
            if (action == ActionType.Delete)
            {
                UpdateRemovedTagsSubscription(removedTags);
            }
            else
            {
                UpdateChangedTagsSubscription(removedTags);
            }
        }

        /// <summary>
        /// обновление веб-серверного тегменеджера после удаления тега. Переменные, которые были подписаны на удален-
        /// ные теги заново подписываются на своей службе
        /// </summary>
        /// <param name="d">удаленные теги</param>
        private static void UpdateRemovedTagsSubscription(object d)
        {
            // Collects every subscribed key that starts with the formatted, upper-cased removed
            // name. Formatted name "TANK" picks up "TANK;0" and "TANK[1];0".
            string[] removedTags = (string[])d;

            List<string> wasSubscribedTags = new List<string>();

            for (int i = 0; i < removedTags.Length; i++)
            {
                string removedTagName = removedTags[i];
                string removedTagNameInUpperCase = TagKey.FormatTagName(removedTagName);
                foreach (string tagNameSubscribed in indexToEvent.Keys)
                {
                    if (tagNameSubscribed.StartsWith(removedTagNameInUpperCase.ToUpper()))
                    {
                        wasSubscribedTags.Add(tagNameSubscribed);
                    }
                }
            }

            UpdateSubscribesByRemovedTagsNames(wasSubscribedTags);
        }
        /// <summary>
        /// обновление веб-серверного тегменеджера после изменения тега. Переменные элементов
        /// измененных тегов заново подписываются на своей службе
        /// </summary>
        /// <param name="d">измененные теги</param>
        private static void UpdateChangedTagsSubscription(object d)
        {
            string[] changedTags = (string[])d;

            List<string> wasSubscribedTags = new List<string>();

            for (int i = 0; i < changedTags.Length; i++)
            {
                string changedTagName = changedTags[i];
                string formattedTagName = TagKey.FormatTagName(changedTagName);
                foreach (string tagNameSubscribed in indexToEvent.Keys)
                {
                    // Skips keys equal to the formatted name, keys that do not start with it, and
                    // keys with no "[". Only element keys such as "TANK[2];0" go further when
                    // "TANK" changes.
                    if (tagNameSubscribed.Equals(formattedTagName)
                        || !tagNameSubscribed.StartsWith(formattedTagName.ToUpper())
                        || !tagNameSubscribed.Contains("["))
                    {
                        continue;
                    }

                    // The key is kept unless its part before ";" equals the raw changed name and
                    // its index is "0". "TANK[2];0" splits to "TANK[2]", which differs from
                    // "TANK", so it is kept.
                    if (!tagNameSubscribed.Contains(";")
                        || !tagNameSubscribed.Split(';')[0].Equals(changedTagName)
                        || !tagNameSubscribed.Split(';')[1].Equals("0"))
                    {
                        wasSubscribedTags.Add(tagNameSubscribed);
                    }
                }
            }

            UpdateSubscribesByRemovedTagsNames(wasSubscribedTags);
        }
        /// <summary>
        /// переподписка переменных на свою службу и передача имен удаленных свойств всем просмотрам
        /// </summary>
        /// <param name="d">символьные имена тегов, которые они имели до удаления</param>
        private static void UpdateSubscribesByRemovedTagsNames(List<string> d)
        {
            // Each collected key that has a recorded event gets Subscribe called with both flags
            // false and leaves indexToEvent. indexToId is not touched. Keys without an event are
            // skipped here but still reported.
            List<string> wasSubscribedTags = d;

            foreach (string removedTagName in wasSubscribedTags)
            {
                if (!indexToEvent.TryGetValue(removedTagName, out IEvent property))
                    continue;
                ITagProperty prop = property.Info as ITagProperty;

                if (prop is not null)
                {
                    prop.Subscribe(property, false, false);
                    indexToEvent.Remove(removedTagName);
                }
            }

            // The lock covers the whole foreach. Every viewer receives the complete list in
            // RemovedProperties.
            lock (idToViewer)
            foreach (WebViewer viewer in idToViewer.Values)
            {
                viewer.RemovedProperties.AddRange(wasSubscribedTags);
            }
        }
        /// <summary>
        /// Клиент отсоединяется, удаляются подписки на свойства, на которые другие пользователи приложения не подписаны
        /// </summary>
        /// <param name="pageGuid"></param>
        public static void Unsubscribe(string pageGuid)
        {
            // The existence check and lookup run outside the lock. Removing the key from
            // PropertyIndexes before the try lets the loop end even when a key throws.
            if (idToViewer.ContainsKey(pageGuid) == false) return;

            WebViewer viewer = idToViewer[pageGuid];

            string key = "";
            while (viewer.PropertyIndexes.Count > 0)
            {
                key = viewer.PropertyIndexes.ElementAt(0);
                viewer.PropertyIndexes.Remove(key);
                try
                {
                    lock (idToViewer)
                    {
                        // Once no GUID is left for the key, Subscribe is called with both flags
                        // false and the event is dropped. The now-empty list stays in indexToId.
                        indexToId[key].Remove(pageGuid);
                    }
                    if (indexToId[key].Count == 0)
                    {
                        IEvent ev = indexToEvent[key];
                        ITagProperty prop = ev.Info as ITagProperty;
                        if (prop is not null)
                        {
                            prop.Subscribe(ev, false, false);
                            indexToEvent.Remove(key);
                        }
                    }
                }
                catch
                {
                }
            }

            lock (idToViewer)
            {
                idToViewer.Remove(pageGuid);
            }
        }
        /// <summary>
        /// отписка переменной от определенных свойств
        /// </summary>
        /// <param name="pageGuid">идентификатор просмотра</param>
        /// <param name="tags">свойства, которые не используются</param>
        public static void UnsubscribeProperties(string pageGuid, string[] tags)
        {
            // The key is the output of TagManager.FormatName without its first character,
            // upper-cased. Unlike Unsubscribe, no lock is taken, and the viewer's PropertyIndexes
            // are left as they are.
            if (idToViewer.ContainsKey(pageGuid) == false) return;

            foreach (string tag in tags)
            {
                try
                {
                    string indexLocal = TagManager.FormatName(tag).Substring(1).ToUpper();

                    if (!indexToId.ContainsKey(indexLocal))
                    {
                        continue;
                    }

                    indexToId[indexLocal].Remove(pageGuid);

                    // When the last GUID goes, both the event and the indexToId entry are removed,
                    // even if Info is not an ITagProperty.
                    if (indexToId[indexLocal].Count == 0)
                    {
                        IEvent ev = indexToEvent[indexLocal];
                        ITagProperty prop = ev.Info as ITagProperty;
                        if (prop is not null)
                        {
                            prop.Subscribe(ev, false, false);
                        }
                        indexToEvent.Remove(indexLocal);
                        indexToId.Remove(indexLocal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Accepts either an EventItemSCT or an EventItem and copies time, priority, message and
        /// group into a new EventItem. Any other object still broadcasts an item with default
        /// fields.
        /// </summary>
        private static void SetEventAlarmEventItemSCT(object d)
        {
            EventItem eventItem = new EventItem();

            if (d is EventItemSCT tmpSct)
            {
                eventItem.EventTime = tmpSct.OrderTime;
                eventItem.PriorityInt = tmpSct.Priority;
                eventItem.MessageString = tmpSct.Message;
                eventItem.GroupString = tmpSct.Group;
            }
            else if (d is EventItem tmp)
            {
                eventItem.EventTime = tmp.EventTime;
                eventItem.PriorityInt = tmp.PriorityInt;
                eventItem.MessageString = tmp.MessageString;
                eventItem.GroupString = tmp.GroupString;
            }

            if (idToViewer is null)
            {
                return;
            }

            Dictionary<string, WebViewer> allViewers = idToViewer;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(allViewers, ref lockTaken);

                // One item is built and the same instance is added to every viewer's EventItems.
                // The time is quoted and formatted with the invariant culture.
                AlarmEventHistItem histItem = new AlarmEventHistItem()
                {
                    EventTime = "\"" + eventItem.EventTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"",
                    Group = eventItem.GroupString,
                    Message = eventItem.MessageString,
                    Priority = eventItem.PriorityInt
                };

                foreach (KeyValuePair<string, WebViewer> viewer in idToViewer)
                {
                    var eventItems = viewer.Value.EventItems;
                    lock (eventItems)
                    {
                        viewer.Value.EventItems.Add(histItem);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(allViewers);
            }
        }

        /// <summary>
        /// Reads the connection address, converting an IPv4-mapped IPv6 address to IPv4 for the
        /// loopback test. Only a loopback connection makes X-Forwarded-For count, and then its last
        /// comma-separated entry is used if it parses, so for "A, B" the entry B wins.
        /// </summary>
        public static string GetClientIp(HttpRequest request)
        {
            IPAddress remoteIpAddress = request.HttpContext.Connection.RemoteIpAddress;
            IPAddress connectionAddress = remoteIpAddress is not null && remoteIpAddress.IsIPv4MappedToIPv6
                ? remoteIpAddress.MapToIPv4()
                : remoteIpAddress;
            if (connectionAddress is not null && IPAddress.IsLoopback(connectionAddress))
            {
                var headers = request.Headers.ToList();
                if (headers.Exists(kvp => kvp.Key == "X-Forwarded-For"))
                {
                    var xForwardedHeader = headers.First(kvp => kvp.Key == "X-Forwarded-For");
                    string ip = xForwardedHeader.Value.ToString().Split(',').Last().Trim();
                    if (IPAddress.TryParse(ip, out IPAddress forwardedAddress))
                    {
                        remoteIpAddress = forwardedAddress;
                    }
                }
            }
            // Both loopback literals, IPv4 and IPv6, are reported as "localhost". Any other
            // address is returned as its string form.
            if (remoteIpAddress.ToString() == "127.0.0.1")
            {
                return "localhost";
            }
            else if (remoteIpAddress.ToString() == "::1")
            {
                return "localhost";
            }
            return remoteIpAddress.ToString();
        }
        /// <summary>
        /// A null GUID or an unknown page returns null. Unlike GetWebViewer, this never creates a
        /// viewer and takes no lock.
        /// </summary>
        public static WebViewer getCurrentWebViewer(string pageGuid)
        {
            if (pageGuid == null)
            {
                return null;
            }
            if (IdToViewer.ContainsKey(pageGuid))
            {
                if (IdToViewer.ContainsKey(pageGuid))
                {
                    return IdToViewer[pageGuid];
                }
            }
            return null;
        }
    }
}
