/*
 * Bridges the engine's tag and alarm events to browser viewers identified by page GUIDs. It keeps
 * three shared static maps: index key to engine event, index key to subscribed viewer ids, and
 * viewer id to WebViewer. SetEvent turns each tag change into a keyed, text-formatted item and
 * queues a copy on each registered viewer listed for that key, while OnAlarmEventSet appends each
 * alarm entry to every viewer. InitWebApiServer hooks the tag-removed and alarm callbacks and
 * starts a 30-second sweep that drops dead viewers and closed documents; FinalizeWebApiServer
 * undoes this. The unsubscribe paths release an engine event once its last viewer is gone, and
 * mIdToViewer is also the object locked around viewer registration, event delivery and the sweep.
 */
#region Using Directives

using Kernel;
using Kernel.Alarm;
using Kernel.ProjectInfo;
using Kernel.Tag;
using WebAppServerApi.Classes;
using GrpcService.Services;
using ServiceCommonTypes;
using ServiceCommonTypes.Alarm;
using ServiceCommonTypes.Tags;
using System.Globalization;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Microsoft.AspNetCore.Http;
using System.Net;

#endregion

namespace WebAppServerApi
{
    /// <summary>
    /// Engine that receives tag events through SetEvent; all subscription state is static, so every
    /// instance shares the same maps.
    /// </summary>
    public class WebApiServer : Kernel.Engine.AbstractEngine
    {
        public const string SUBSCRIBE_LOCK = "SUBSCRIBING_LOCK";
        /// <summary>
        /// Index key to the engine event held for that property; Unsubscribe and
        /// UnsubscribeProperties use the same keys here as in mIndexToId.
        /// </summary>
        private static Dictionary<string, IEvent> mIndexToEvent = new Dictionary<string, IEvent>();
        /// <summary>
        /// Index key to the page GUIDs that want it; SetEvent looks up its computed key here, so
        /// entries must use that form: upper case, NAME;INDEX, with backslashes turned into '/'.
        /// </summary>
        private static Dictionary<string, List<string>> mIndexToId = new Dictionary<string, List<string>>();
        /// <summary>
        /// Page GUID to viewer; this dictionary is also the lock object for registration, fan-out
        /// and the sweep.
        /// </summary>
        private static Dictionary<string, WebViewer> mIdToViewer = new Dictionary<string, WebViewer>();
        /// <summary>
        /// Sweep timer created by InitWebApiServer and disposed and cleared by
        /// FinalizeWebApiServer.
        /// </summary>
        static Timer _checkViewer;

        /// <summary>
        /// These accessors return the live dictionaries themselves, so callers see and change the
        /// same state this class locks.
        /// </summary>
        public static Dictionary<string, IEvent> IndexToEvent => mIndexToEvent;

        public static Dictionary<string, List<string>> IndexToId => mIndexToId;

        public static Dictionary<string, WebViewer> IdToViewer => mIdToViewer;

        /// <summary>
        /// Applies the project's date separator, short-date pattern and long-time pattern to the
        /// configured culture and makes it the current and UI culture of the constructing thread
        /// only. Nothing changes when either the culture or the current project setting is null,
        /// and each empty setting leaves that part of the culture as it was.
        /// </summary>
        public WebApiServer()
        {
            CultureInfo culture = InternationalizationHelper.GetCulture();

            if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator) == false)
                {
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
                }

                if (string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat) == false)
                {
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
                }

                if (string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat) == false)
                {
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
                }

                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        /// <summary>
        /// Disposes any earlier timer before creating a new one, so repeated calls leave one sweep
        /// timer; the tag-removed and alarm callbacks are registered on each call.
        /// </summary>
        public static void InitWebApiServer()
        {
            if (_checkViewer != null)
            {
                _checkViewer.Dispose();
            }

            TagManager.RegisterOnTagRemoved(UpdateTagSubscription);

            const int period = 30 * 1000;
            // Due time 0 runs the first sweep at once, then every 30 000 ms.
            _checkViewer = new Timer(CheckViewer, null, 0, period);

            AlarmsService.RegisterOnSetEvent(OnAlarmEventSet);
        }

        /// <summary>
        /// Reverses InitWebApiServer: stops alarm delivery, disposes the timer and unhooks the
        /// tag-removed callback; the viewer and subscription maps keep their contents.
        /// </summary>
        public static void FinalizeWebApiServer()
        {
            AlarmsService.UnregisterOnSetEvent(OnAlarmEventSet);

            if (_checkViewer != null)
            {
                _checkViewer.Dispose();
                _checkViewer = null;
            }

            TagManager.UnregisterOnTagRemoved(UpdateTagSubscription);
        }

        /// <summary>
        /// Timer callback. Viewers whose IsAlive returns false are only collected while the lock is
        /// held and are unsubscribed afterwards, because Unsubscribe removes entries from
        /// mIdToViewer and changing a Dictionary while enumerating it throws. Live viewers have
        /// their closed documents pruned between the two counter resets.
        /// </summary>
        public static void CheckViewer(object param)
        {
            List<WebViewer> viewerList = new List<WebViewer>();

            lock (mIdToViewer)
            {
                foreach (var item in mIdToViewer.Values)
                {
                    if (item.IsAlive() == false)
                    {
                        viewerList.Add(item);
                        continue;
                    }

                    item.ResetCount();
                    RemoveClosedDocs(item);
                    item.ResetViewerDocsCount();
                }
            }

            foreach (var viewer in viewerList)
            {
                // Unsubscribe takes the lock itself and removes the viewer from mIdToViewer.
                Unsubscribe(viewer.Id);
            }
        }

        /// <summary>
        /// For each document key from CheckCloseDocs that has an ItemsSubscribeByDoc entry,
        /// releases the tags CheckTagsToUnsubscribe picks through UnsubscribeProperties, then drops
        /// the document entry even when no tags were picked; keys without an entry are skipped.
        /// CheckViewer calls this while holding the mIdToViewer lock.
        /// </summary>
        private static void RemoveClosedDocs(object d)
        {
            if (d == null)
                return;

            var docsToRemove = ((WebViewer)d).CheckCloseDocs();

            foreach (var key in docsToRemove)
            {
                if (((WebViewer)d).ItemsSubscribeByDoc.TryGetValue(key, out var docTags) == false)
                {
                    continue;
                }

                var tagsToRemove = ((WebViewer)d).CheckTagsToUnsubscribe(key, docTags);

                if (tagsToRemove.Count > 0)
                {
                    UnsubscribeProperties(((WebViewer)d).Id, tagsToRemove.ToArray());
                }

                ((WebViewer)d).ItemsSubscribeByDoc.Remove(key);
            }
        }

        /// <summary>
        /// Copies an EventItemSCT (OrderTime, Group, Message, Priority) or an EventItem into a
        /// fresh EventItem; any other argument leaves a default-constructed EventItem, which is
        /// still broadcast.
        /// </summary>
        private static void OnAlarmEventSet(object d)
        {
            EventItem eventItem = new EventItem();

            if (d is EventItemSCT eventItemSCT)
            {
                eventItem = new EventItem()
                {
                    EventTime = eventItemSCT.OrderTime,
                    GroupString = eventItemSCT.Group,
                    MessageString = eventItemSCT.Message,
                    PriorityInt = eventItemSCT.Priority,
                };
            }
            else if (d is EventItem)
            {
                eventItem = new EventItem()
                {
                    EventTime = ((EventItem)d).EventTime,
                    GroupString = ((EventItem)d).GroupString,
                    MessageString = ((EventItem)d).MessageString,
                    PriorityInt = ((EventItem)d).PriorityInt,
                };
            }

            if (mIdToViewer != null)
            {
                lock (mIdToViewer)
                {
                    // One AlarmEventHistItem instance is built and that same object is appended to
                    // every viewer's list, so a change made through one list is visible in all.
                    AlarmEventHistItem item = new AlarmEventHistItem();

                    // Formatted with the project date-time pattern in the invariant culture, so
                    // the output does not follow the thread culture, then wrapped in double
                    // quotes.
                    string EventTime = "\"" + eventItem.EventTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture) + "\"";

                    item.EventTime = EventTime;
                    item.Message = eventItem.MessageString;
                    item.Priority = eventItem.PriorityInt;
                    item.Group = eventItem.GroupString;

                    foreach (KeyValuePair<string, WebViewer> viewerItem in mIdToViewer)
                    {
                        List<AlarmEventHistItem> eventItems = viewerItem.Value.EventItems;

                        lock (eventItems)
                        {
                            viewerItem.Value.EventItems.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// TagManager callback: an Add action removes every subscription whose key starts with one
        /// of the given names; any other action removes only the bracketed sub-keys below each name
        /// (see RemoveTagsSubscription).
        /// </summary>
        public static void UpdateTagSubscription(string[] removedTags, ActionType action)
        {
            if (action == ActionType.Add)
            {
                RemoveTagsByPrefix(removedTags);
                return;
            }

            RemoveTagsSubscription(removedTags);
        }

        /// <summary>
        /// Prefix match on the upper-cased formatted name, so every key beginning with that text is
        /// collected, e.g. MOTOR1 collects both MOTOR1;0 and MOTOR1;3.
        /// </summary>
        private static void RemoveTagsByPrefix(object d)
        {
            List<string> removedProperties = new List<string>();
            var keys = (string[])d;

            foreach (var key in keys)
            {
                string indexKey = TagKey.FormatTagName(key);

                foreach (var xKey in mIndexToEvent.Keys)
                {
                    if (xKey.StartsWith(indexKey.ToUpper()))
                    {
                        removedProperties.Add(xKey);
                    }
                }
            }

            Remove(removedProperties);
        }

        /// <summary>
        /// A key is collected only if it differs from the formatted name, starts with its
        /// upper-cased form, contains '[', and is not the raw name followed by ;0. Example with an
        /// upper-case name A[1] that formatting leaves unchanged: A[1];0 splits into A[1] and 0, so
        /// it stays subscribed, while A[1];2 is collected.
        /// </summary>
        private static void RemoveTagsSubscription(object d)
        {
            List<string> removedProperties = new List<string>();
            var keys = (string[])d;

            foreach (var key in keys)
            {
                string indexKey = TagKey.FormatTagName(key);

                foreach (var xKey in mIndexToEvent.Keys)
                {
                    if (xKey.Equals(indexKey))
                    {
                        continue;
                    }

                    if (xKey.StartsWith(indexKey.ToUpper()) == false)
                    {
                        continue;
                    }

                    if (xKey.Contains("[") == false)
                    {
                        continue;
                    }

                    if (xKey.Contains(";"))
                    {
                        if (xKey.Split(';')[0].Equals(key) && xKey.Split(';')[1].Equals("0"))
                        {
                            continue;
                        }
                    }

                    removedProperties.Add(xKey);
                }
            }

            Remove(removedProperties);
        }

        /// <summary>
        /// Releases each listed key's engine event when its Info is an ITagProperty and drops that
        /// key from mIndexToEvent; mIndexToId is not touched. Every viewer then receives the whole
        /// list in RemovedProperties, including keys that TryGetValue no longer found.
        /// </summary>
        private static void Remove(List<string> removedProperties)
        {
            foreach (string index in removedProperties)
            {
                if (mIndexToEvent.TryGetValue(index, out IEvent ev) == false)
                    continue;

                if (ev.Info is ITagProperty item)
                {
                    item.Subscribe(ev, false, false);

                    mIndexToEvent.Remove(index);
                }
            }

            lock (mIdToViewer)
            {
                foreach (var item in mIdToViewer.Values)
                {
                    item.RemovedProperties.AddRange(removedProperties);
                }
            }

        }

        protected override bool EnableReloadOnTagChange => false;

        public override string EngineName => "WebTagsService";

        /// <summary>
        /// Converts one tag event into a ChangedItemWithType whose Key matches mIndexToId and whose
        /// Value is display text, then queues a separate clone on every listed viewer that is still
        /// registered. Both return paths give false. A null event, a key absent from mIndexToId, or
        /// a viewer tag (which returns early) queues nothing.
        /// </summary>
        public override bool SetEvent(IEvent ev)
        {
            if (mIdToViewer != null)
            {
                lock (mIdToViewer)
                {
                    StateInfoWithType info = new StateInfoWithType();

                    if (ev != null)
                    {
                        ChangedItemWithType[] keys = new ChangedItemWithType[1];

                        ITagProperty itemProperty = ev.Info as ITagProperty;

                        keys[0] = new ChangedItemWithType();

                        ITag tag = itemProperty.Tag as ITag;

                        // A property whose owner is not an ITag may belong to a DynamicVector,
                        // keyed by the vector's formatted full name; any other owner gets an empty
                        // key.
                        if ((object)tag == null)
                        {
                            if (itemProperty.Tag is DynamicVector)
                            {
                                // Example: a formatted vector name Pumps and index 2 give PUMPS;2.
                                keys[0].Key = string.Format("{0};{1}", TagKey.FormatTagName(TagManager.GetVectorFullName((DynamicVector)itemProperty.Tag)), itemProperty.Index).ToUpper();
                            }
                            else
                            {
                                keys[0].Key = "";
                            }
                        }
                        else
                        {
                            if (tag.IsViewerTag)
                            {
                                return false;
                            }

                            // Same form, e.g. a formatted name Tank1 and index 0 give TANK1;0.
                            keys[0].Key = string.Format("{0};{1}", TagKey.FormatTagName(tag.Name.ValueString), itemProperty.Index).ToUpper();
                        }

                        keys[0].Type = (int)itemProperty.Type;

                        bool goodQuality = true;

                        // Quality gates only index 0 of a real tag whose ValueOnBadQuality is
                        // false; a null Quality counts as good, and any quality value other than
                        // 192 shows ----.
                        if (itemProperty.Index == 0 && (object)tag != null && tag.ValueOnBadQuality.ValueBool == false)
                        {
                            ITagProperty quality = tag.Quality;

                            if (quality != null && quality.ValueInt != 192)
                            {
                                goodQuality = false;
                            }
                        }

                        DateTime dateTimeValue;
                        bool shortDateFormat;
                        CultureInfo culture;

                        if (goodQuality == false)
                        {
                            keys[0].Value = "----";
                        }
                        else if (itemProperty.Type == EnumTagType.TAGTYPE_REAL)
                        {
                            // Decimal commas become points, e.g. 3,5 is sent as 3.5.
                            if (itemProperty.ValueString.Contains(','))
                            {
                                keys[0].Value = itemProperty.ValueString.Replace(',', '.');
                            }
                            else
                            {
                                keys[0].Value = itemProperty.ValueString;
                            }
                        }
                        else if (itemProperty.Type == EnumTagType.TAGTYPE_STRING)
                        {
                            // String values get a trailing '#', e.g. abc is sent as abc#.
                            keys[0].Value = string.Concat(Convert.ToString(itemProperty.Value), "#");
                        }
                        else if (itemProperty.Type == EnumTagType.TAGTYPE_DATETIME)
                        {
                            dateTimeValue = (DateTime)itemProperty.Value;
                            // A date-time pattern without the tt AM/PM specifier formats with the
                            // thread culture, one with tt uses the invariant culture; either way
                            // the value is written as DateFormat, a space and TimeFormat, in
                            // double quotes.
                            shortDateFormat = ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) == -1;

                            culture = shortDateFormat ? System.Threading.Thread.CurrentThread.CurrentCulture : CultureInfo.InvariantCulture;

                            keys[0].Value = "\"" + dateTimeValue.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, culture) + "\"";
                        }
                        else
                        {
                            keys[0].Value = itemProperty.Value.ToString();
                        }

                        // Backslashes become '/' only after the value is built, so the lookup
                        // below uses the '/' form of the key.
                        if (keys[0].Key.Contains("\\"))
                        {
                            keys[0].Key = keys[0].Key.Replace("\\", "/");
                        }

                        info.TagsData = keys;
                    }

                    info.Action = 0;

                    if (info.TagsData != null && info.TagsData.Length > 0)
                    {
                        foreach (ChangedItemWithType changedItem in info.TagsData)
                        {
                            // Keys no viewer subscribed to are dropped here.
                            if (mIndexToId.ContainsKey(changedItem.Key) == false)
                            {
                                continue;
                            }

                            foreach (string docName in mIndexToId[changedItem.Key])
                            {
                                // Ids still listed in mIndexToId but no longer registered as
                                // viewers are skipped.
                                if (mIdToViewer.ContainsKey(docName) == false)
                                {
                                    continue;
                                }

                                WebViewer webViewer = mIdToViewer[docName];
                                // Each viewer receives its own object, so queued items are not
                                // shared between viewers.
                                ChangedItemWithType changedItemWithType = changedItem.Clone() as ChangedItemWithType;

                                lock (webViewer.Items)
                                {
                                    webViewer.AddItemForUpdate(changedItemWithType);
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool CanAddNewViewer(HttpRequest request)
        {
            string clientIp = GetClientIp(request);

            return LicenseInfo.CanAddNewViewer(clientIp);
        }

        /// <summary>
        /// Registers a page GUID or records another screen for it while holding the lock. The
        /// screen key is screenPath and docName joined with no separator, e.g. screens/ and main
        /// give screens/main; repeating a pair changes nothing. Only a new viewer has its counters
        /// incremented and the current TagManager.SavedVersion stored for docName.
        /// </summary>
        public static void TryAddViewer(string pageGuid, string docName, string screenPath)
        {
            WebViewer item;
            lock (mIdToViewer)
            {
                if (mIdToViewer.TryGetValue(pageGuid, out item))
                {
                    if (item.Screens.Contains(screenPath + docName))
                        return;

                    item.Screens.Add(screenPath + docName);
                }
                else
                {
                    item = new WebViewer();
                    item.IncrementCount();
                    item.IncrementCount(docName);
                    item.Id = pageGuid;
                    item.TagManagerVersion.Add(docName, Kernel.Tag.TagManager.SavedVersion);
                    item.Screens.Add(screenPath + docName);

                    mIdToViewer.Add(pageGuid, item);
                }
            }
        }

        /// <summary>
        /// Returns the registered viewer; with add set it creates one that has only its general
        /// counter incremented, with no screen or TagManager version recorded, unlike TryAddViewer.
        /// Without add, an unknown GUID gives null. The lookup runs outside the lock and only the
        /// insert is locked.
        /// </summary>
        public static WebViewer GetWebViewer(string pageGuid, bool add)
        {
            WebViewer item;

            if (mIdToViewer.ContainsKey(pageGuid))
            {
                item = mIdToViewer[pageGuid];
                return item;
            }

            if (add == false)
                return null;

            item = new WebViewer();
            item.IncrementCount();
            item.Id = pageGuid;

            lock (mIdToViewer)
            {
                mIdToViewer.Add(pageGuid, item);
            }

            return item;
        }

        /// <summary>
        /// Drains the viewer's PropertyIndexes one key at a time: removes the GUID from that key's
        /// id list and, once the list is empty, releases the engine event and drops it from
        /// mIndexToEvent; the emptied list stays in mIndexToId. An unknown GUID does nothing.
        /// </summary>
        public static void Unsubscribe(string pageGuid)
        {
            if (mIdToViewer.ContainsKey(pageGuid))
            {
                WebViewer item = mIdToViewer[pageGuid];

                while (item.PropertyIndexes.Count > 0)
                {
                    string key = item.PropertyIndexes.ElementAt(0);

                    // The key is removed before the try, so a key that throws (e.g.
                    // KeyNotFoundException when it is absent from mIndexToId) is still consumed
                    // and the loop ends.
                    item.PropertyIndexes.Remove(key);

                    try
                    {
                        lock (mIdToViewer)
                        {
                            mIndexToId[key].Remove(pageGuid);
                        }

                        if (mIndexToId[key].Count == 0)
                        {
                            IEvent ev = mIndexToEvent[key];
                            var itemProperty = ev.Info as ITagProperty;

                            // mIndexToEvent keeps the entry when Info is not an ITagProperty.
                            if (itemProperty != null)
                            {
                                itemProperty.Subscribe(ev, false, false);
                                mIndexToEvent.Remove(key);
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                // Runs after the drain, so the viewer is always removed.
                lock (mIdToViewer)
                {
                    mIdToViewer.Remove(pageGuid);
                }
            }
        }

        /// <summary>
        /// When the last viewer of a key leaves, this removes both the mIndexToEvent and the
        /// mIndexToId entries, and drops the event entry even if Info is not an ITagProperty. The
        /// viewer's own PropertyIndexes and registration stay as they are, and an unknown GUID does
        /// nothing. Each tag has its own try, so a failure skips only that tag.
        /// </summary>
        public static void UnsubscribeProperties(string pageGuid, string[] tags)
        {
            if (mIdToViewer.ContainsKey(pageGuid))
            {
                string[] array = tags;
                for (int i = 0; i < array.Length; i++)
                {
                    try
                    {
                        string tag = array[i];
                        // Substring(1) drops the first character of the formatted name; the rest,
                        // upper-cased, is the index key. An empty formatted name throws and the
                        // catch skips that tag.
                        string tagName = Kernel.Tag.TagManager.FormatName(tag).Substring(1).ToUpper();

                        if (mIndexToId.ContainsKey(tagName))
                        {
                            mIndexToId[tagName].Remove(pageGuid);
                            if (mIndexToId[tagName].Count == 0)
                            {
                                IEvent ev = mIndexToEvent[tagName];
                                var itemProperty = ev.Info as ITagProperty;

                                if (itemProperty != null)
                                {
                                    itemProperty.Subscribe(ev, false, false);
                                }

                                mIndexToEvent.Remove(tagName);
                                mIndexToId.Remove(tagName);
                            }
                        }
                    }
                    catch {

                    }
                }
            }
        }

        /// <summary>
        /// Uses the connection's remote address unless it is a loopback address, as seen behind a
        /// local reverse proxy; then the last X-Forwarded-For entry replaces it if it parses as an
        /// address. For a header A, B only B is parsed; if B does not parse, the loopback address
        /// is kept.
        /// </summary>
        public static string GetClientIp(HttpRequest request)
        {
            List<KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>> usersIP = request.Headers.ToList();

            IPAddress ip = request.HttpContext.Connection.RemoteIpAddress;

            // The header name is compared exactly, with case, against each header key.
            if (IsLocalProxy(ip) && usersIP.Exists(kvp => kvp.Key == "X-Forwarded-For"))
            {
                var header = usersIP.First(kvp => kvp.Key == "X-Forwarded-For").Value;
                string[] entries = header.ToString().Split(',');

                if (IPAddress.TryParse(entries[entries.Length - 1].Trim(), out IPAddress forwardedIp))
                {
                    ip = forwardedIp;
                }
            }

            if (ip.ToString() == "127.0.0.1")
                return "localhost";

            if (ip.ToString() == "::1")
                return "localhost";

            return ip.ToString();
        }

        private static bool IsLocalProxy(IPAddress address)
        {
            if (address == null)
                return false;

            if (address.IsIPv4MappedToIPv6)
                address = address.MapToIPv4();

            return IPAddress.IsLoopback(address);
        }
        /// <summary>
        /// A null GUID returns early because Dictionary.ContainsKey throws on a null key; an
        /// unregistered GUID also gives null.
        /// </summary>
        public static WebViewer getCurrentWebViewer(string pageGuid)
        {
            if (pageGuid == null)
                return null;

            if (IdToViewer.ContainsKey(pageGuid) == false)
                return null;

            return IdToViewer[pageGuid];
        }
    }
}
