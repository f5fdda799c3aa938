/*
 * Serves HTTP endpoints that let web viewer pages subscribe to runtime tags, poll for changed
 * values and queued events, resolve tag and property names, read and write tag values, and query
 * alarm, event and tag history. Per-page state lives in a WebViewer that WebApiServer looks up by
 * page GUID, so a page subscribes once and later polls with the same GUID. History data does not
 * come from this class: other code registers delegates through the static Register methods, and
 * the endpoints call whatever handler is present, returning empty or null results when none is.
 * Alarm and event records are mapped to AlarmEventHistItem, sorted descending by OrderTime and
 * serialized to JSON strings. The registered handlers and the cached EngineInfo are static, so
 * every controller instance and request shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using GrpcService.Services;
using Kernel;
using Kernel.Helpers;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Security;
using Kernel.Tag;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using WebAppServerApi.Classes;
using ServiceCommonTypes.Tags;

using WebAppServerApi.Helpers;
using WebAppServerApi.Models;



namespace WebAppServerApi.Controllers
{
    [ApiController]
    [Route("[controller]")]

    public class TagController : ControllerBase
    {
        /// <summary>
        /// Signature of the single-tag history source. GetTagHistory calls it with a name resolved
        /// through GetTagNamesHelper, local start and end times built from epoch milliseconds, and
        /// the request interval, then serializes the returned array unchanged.
        /// </summary>
        public delegate string[] GetTagHistoryHandler(string tagName, DateTime startDate, DateTime endDate, long interval);

        /// <summary>
        /// Multi-tag history source. GetTagsHistory passes the resolved names in request order and
        /// serializes the returned dictionary directly, so its keys and lists reach the client as
        /// the handler built them.
        /// </summary>
        public delegate Dictionary<string, List<string>> GetTagsHistoryHandler(List<string> tagsName, DateTime startDate, DateTime endDate, long interval);

        /// <summary>
        /// Created by the first WriteTag that sets a value through SetValueWithEngineInfo, from
        /// TagHelper.engine, and reused afterwards. It is static, so its Info holds the docName of
        /// whichever write last supplied a non-empty one.
        /// </summary>
        static EngineInfo engine = null;
        /// <summary>
        /// Alarm history source used by MakeAlarmHistoryRequestDataHelper, which returns null when
        /// nothing is registered. The Register methods remove an existing equal handler before
        /// adding, so registering the same handler twice leaves one subscription.
        /// </summary>
        private static event GetAlarmHistoryHandlerItems getAlarmHistoryHandlerItems;
        /// <summary>
        /// Supplies the start of the window in GetEventHistoryItems; with no handler the window
        /// starts at the moment of the request and ends a moment later.
        /// </summary>
        private static event GetOldestEventHandler getOldestEventHandler;
        /// <summary>
        /// Event source read by GetEventHistoryDataHelper; with no handler, event queries produce
        /// an empty array.
        /// </summary>
        private static event GetEventsHandler getEventHandler;

        /// <summary>
        /// Invoked only by GetTagHistory; when null that endpoint serializes an empty string array.
        /// </summary>
        private static event GetTagHistoryHandler getTagHistoryHandler;

        /// <summary>
        /// Invoked only by GetTagsHistory; when null that endpoint serializes null.
        /// </summary>
        private static event GetTagsHistoryHandler getTagsHistoryHandler;

        

        /// <summary>
        /// Subscribes one page to a list of tags and returns their initial values as JSON. tags and
        /// properties are parallel arrays: the tag at position i is paired with the property index
        /// at position i. The viewer is fetched with true as the second argument, unlike the
        /// polling endpoints, which pass false.
        /// </summary>
        [HttpPost("subscribeWithType")]
        public string SubscribeWithType([FromBody] SubscribeModel model)
        {
            
                // Parsed before the lock is taken; the tag list is parsed inside it.
                int[] properties = JsonHelper.ConvertToIntArray(model.properties);


                ChangedItemWithType[] changedItems = null;


                // Every call locks the same literal string, so subscriptions from all pages run
                // one at a time. String literals are interned, so any other code that locks on the
                // same text shares this lock.
                var lockingString = "SUBSCRIBING_LOCK";
                bool entered = false;

                try
                {
                    // Monitor.Enter with a ref flag sets entered only once the lock is held, so
                    // the finally block releases it only when it was acquired.
                    System.Threading.Monitor.Enter(lockingString, ref entered);

                    string[] tags = JsonHelper.ConvertToStringArray(model.tags);


                    WebViewer webViewer = WebApiServer.GetWebViewer(model.pageGuid, true);
                    // When no viewer is found nothing is subscribed; changedItems stays null and
                    // the method ends by serializing null.
                    if (webViewer != null)
                    {
                        // An empty tag list returns null directly, bypassing serialization; the
                        // finally block still releases the lock.
                        if (tags.Length >= 1)
                        {
                            // Lengths must match exactly, because the loop below indexes
                            // properties with each tag position. A mismatch returns null without
                            // subscribing anything.
                            if (tags.Length == properties.Length)
                            {
                                // The viewer is passed by ref, so SubscribeTags can replace the
                                // reference that the bookkeeping loop below uses.
                                changedItems = TagHelper.SubscribeTags(tags, properties, model.pageGuid, ref webViewer);


                                for (int i = 0; i < tags.Length; i++)
                                {
                                    int property = properties[i];
                                    // Builds the per-document key as tag, semicolon, property
                                    // index. For example tag "Area/Pump1.Speed" with property 2
                                    // gives "Area/Pump1.Speed;2". If a document name is present,
                                    // the folder prefix is cut and the key is upper-cased, giving
                                    // "PUMP1.SPEED;2".
                                    string finalTag = tags[i] + ";" + property;

                                    // Per-document bookkeeping only runs when the request names a
                                    // document; otherwise the tags are subscribed but not recorded
                                    // against any document.
                                    if (!string.IsNullOrEmpty(model.DocumentName))
                                    {
                                        if (finalTag.Contains('/'))
                                        {

                                            // Keeps only the text after the last slash. The
                                            // property suffix is an integer, so it never contains
                                            // a slash and always survives.
                                            finalTag = finalTag.Substring((finalTag.LastIndexOf('/') + 1));

                                        }
                                        finalTag = finalTag.ToUpper();
                                        // The value stored for each document is a set, created on
                                        // first use below, so subscribing the same key again for a
                                        // document records it once.
                                        if (webViewer.ItemsSubscribeByDoc.ContainsKey(model.DocumentName))
                                        {
                                            if (!webViewer.ItemsSubscribeByDoc[model.DocumentName].Contains(finalTag))
                                            {
                                                webViewer.ItemsSubscribeByDoc[model.DocumentName].Add(finalTag);
                                            }
                                        }
                                        else
                                        {
                                            var hashSet = new HashSet<string>() { finalTag };
                                            webViewer.ItemsSubscribeByDoc.Add(model.DocumentName, hashSet);
                                        }
                                    }



                                }

                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }

                }
                finally
                {
                    if (entered)
                    {
                        System.Threading.Monitor.Exit(lockingString);
                    }

                }
                // Runs after the lock is released; when no viewer matched, changedItems is still
                // null.
                return JsonHelper.ConvertToJsonString(changedItems);
            
        }




        /// <summary>
        /// Only pageGuid is read from the body; WebApiServer drops that page's subscriptions.
        /// </summary>
        [HttpPost("unsubscribe")]
        public void Unsubscribe([FromBody] SubscribeModel model)
        {
            
                WebApiServer.Unsubscribe(model.pageGuid);
            
        }


        /// <summary>
        /// Here the tags field of the model carries the list of keys to remove. It is parsed as a
        /// JSON string array and passed with the page GUID.
        /// </summary>
        [HttpPost("UnsubscribeProperties")]
        public void UnsubscribeProperties([FromBody] SubscribeModel model)
        {
            
                string[] Properties = JsonHelper.ConvertToStringArray(model.tags);

                WebApiServer.UnsubscribeProperties(model.pageGuid, Properties);
            
        }


        /// <summary>
        /// GET form for clients that send query parameters. graphicName is used as the document
        /// name and screenPath falls back to "/".
        /// </summary>
        [HttpGet("CheckData")]
        public string CheckDataController(string pageGuid, string graphicName)
        {
            return CheckDataHelper(pageGuid, graphicName);
        }
        [HttpPost("CheckData")]
        public string CheckDataController([FromBody] SubscribeModel model)
        {
            return CheckDataHelper(model.pageGuid, model.DocumentName, model.screenPath);
        }
        /// <summary>
        /// Builds one poll response with removed tags, changed values for the document and screen,
        /// and a reload flag, all computed by TagHelper from the viewer's state. For an unknown
        /// page GUID the item stays null and null is serialized.
        /// </summary>
        private string CheckDataHelper(string pageGuid, string docName, string screenPath = "/")
        {
            WebViewer webViewer = WebApiServer.GetWebViewer(pageGuid, false);
            CheckDataWebItem item = null;
            if (webViewer != null)
            {
                item = new CheckDataWebItem();
                item.RemovedTags = TagHelper.CheckRemovedTags(webViewer);
                item.ChangedItems = TagHelper.CheckDataWithType(webViewer, docName, screenPath);
                item.NeedsReload = TagHelper.CheckNeedsReload(webViewer, docName);

            }
            return JsonHelper.ConvertToJsonString(item);
        }
        /// <summary>
        /// Drains the page's pending events: returns them sorted descending by OrderTime and
        /// empties the queue, so each event is delivered to one poll.
        /// </summary>
        [HttpGet("checkEvents/{pageGuid}")]
        public string CheckEvents(string pageGuid)
        {
            List<AlarmEventHistItem> sortedEvents = new List<AlarmEventHistItem>();


            try
            {
                WebViewer webViewer = WebApiServer.GetWebViewer(pageGuid, false);
                if (webViewer != null)
                {
                    // This count check happens outside the lock and only avoids locking when the
                    // queue is already empty.
                    if (webViewer.EventItems.Count > 0)
                    {
                        // Copy and clear happen under one lock on the collection, so code that
                        // adds events under the same lock cannot slip an item in between reading
                        // and clearing.
                        lock (webViewer.EventItems)
                        {
                            // Cast throws if any queued item is not an AlarmEventHistItem. The
                            // catch below swallows every exception, so the caller then receives
                            // the empty list created at the start.
                            sortedEvents = webViewer.EventItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
                            webViewer.EventItems.Clear();

                        }
                    }


                }
            }
            catch (Exception e)
            {
                
            }
            return JsonHelper.ConvertToJsonString(sortedEvents);
        }

        /// <summary>
        /// Returns whatever TagManager.GetTagType gives for the raw name, passing true as its
        /// second argument.
        /// </summary>
        [HttpGet("getTagType/{tagName}")]
        public string GetTagType(string tagName)
        {
            return TagManager.GetTagType(tagName, true);
        }

        /// <summary>
        /// Resolves a tag reference into "name;property;index", with property defaulting to VALUE
        /// and index to 0. Returns null when no runtime tag matches and an empty string when any
        /// step throws.
        /// </summary>
        [HttpGet("getTagPropertyInfo/{tagName}")]
        public string GetTagPropertyInfo(string tagName)
        {

            string value = null;
            try
            {

                // FormatName output may carry a leading '@'; it is removed only when present
                // before the lookup.
                string tempTagName = TagManager.FormatName(tagName);
                if (tempTagName.StartsWith('@'))
                    tempTagName = tempTagName.Substring(1);
                string name = "";
                string propertyName = "VALUE";
                int propertyIndex = 0;

                // If the full formatted name does not resolve, it retries with the text before the
                // last dot, upper-cased, treating the last segment as a member. A name with no dot
                // makes LastIndexOf return -1, Substring throws, and the catch returns an empty
                // string.
                var typeVar = TagManager.GetRuntimeTagFromTagName(tempTagName) ?? TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.')).ToUpper());
                if (typeVar != null)
                {
                    // A dummy tag is replaced by the lookup of the text before the last dot; if
                    // that is null or also a dummy, the name stays empty and the result is
                    // ";VALUE;0".
                    if (TagManager.IsDummyTag(typeVar))
                    {
                        typeVar = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.')).ToUpper());
                    }

                    if (typeVar != null && !TagManager.IsDummyTag(typeVar))
                    {
                        // The member is the text after the last dot, upper-cased:
                        // "Tank.Level.HiLimit" gives "HILIMIT". When it contains an underscore
                        // anywhere, only the first character is dropped, so "_HI" becomes "HI".
                        string member = tagName.Substring(tagName.LastIndexOf('.') + 1).ToUpper();
                        if (member.Contains('_'))
                            member = member.Substring(1);

                        if (typeVar is ITag)
                        {
                            name = ((ITag)typeVar).Name.ValueString;

                            if (tempTagName.EndsWith(".Value"))
                            {
                                // Removes the trailing ".Value" from the tag's own name so the
                                // result names the tag rather than its value member.
                                name = name.Substring(0, name.LastIndexOf(".Value"));
                            }
                            else if (tagName.Contains('.'))
                            {
                                // Walks the PropArrayNames values in enum order and stops at the
                                // first property whose name equals the member. Property name and
                                // index are only taken when the text before the last dot, this
                                // time not upper-cased, resolves to a non-dummy ITag; otherwise
                                // the defaults remain.
                                foreach (byte item in Enum.GetValues(typeof(PropArrayNames)))
                                {
                                    if (((ITag)typeVar).GetPropertyName(item) == member)
                                    {
                                        ITag parentTag = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.'))) as ITag;
                                        if (parentTag != null & !TagManager.IsDummyTag(parentTag))
                                        {
                                            propertyName = member;
                                            propertyIndex = item;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For vectors and TagManager objects the member is used as the
                            // property name as it stands, and the index is fixed at 1, without any
                            // lookup.
                            if (typeVar is DynamicVector)
                            {
                                name = TagManager.GetVectorFullName(typeVar as DynamicVector).ToUpper();
                            }
                            else if (typeVar is TagManager)
                            {
                                name = ((TagManager)typeVar).Name.ToUpper();
                            }

                            propertyName = member;
                            propertyIndex = 1;
                        }
                    }

                    // Keeps the segment after the first slash: "Folder/Tank" gives "Tank", and
                    // "A/B/C" gives "B".
                    if (name.Contains('/'))
                        name = name.Split('/')[1];

                    // With no matched member the result looks like "TANK1;VALUE;0".
                    value = name + ";" + propertyName + ";" + propertyIndex;

                }


            }
            catch (Exception)
            {
                value = "";
            }
            return value;

        }

        /// <summary>
        /// Returns the property name at PropertyIndex for an ITag; unknown names and non-ITag
        /// objects both give an empty string.
        /// </summary>
        [HttpPost("getTagPropertyName")]
        public string GetTagPropertyName([FromBody] TagModel model)
        {


            // Drops the first character of the formatted name unconditionally, unlike
            // GetTagPropertyInfo, which checks for '@' first. An empty formatted name makes
            // Substring throw.
            string tempTagName = TagManager.FormatName(model.tagName).Substring(1);




            var typeVar = TagManager.GetRuntimeTagFromTagName(tempTagName);
            if (typeVar is ITag)
            {
                return ((ITag)typeVar).GetPropertyName(model.PropertyIndex);
            }
            else if (typeVar != null)
            {
                return string.Empty;
            }

            return string.Empty;
        }

        [HttpPost("getTagNames")]
        public string GetTagNames([FromBody] TagModel model)
        {
            return GetTagNamesHelper(model.tagName);
        }

        /// <summary>
        /// Shared resolver: the alarm and tag history endpoints pass client names through it, so
        /// history handlers receive whatever TagHelper.GetTagNames returns for the runtime object,
        /// including when the lookup found nothing.
        /// </summary>
        private string GetTagNamesHelper(string tagName)
        {
            string tempTagName = TagManager.FormatName(tagName).Substring(1);

            var typeVar = TagManager.GetRuntimeTagFromTagName(tempTagName);
            return TagHelper.GetTagNames(typeVar);
        }

        /// <summary>
        /// Returns an empty string for an empty name or an unknown tag; otherwise TagHelper builds
        /// the values for the requested member.
        /// </summary>
        [HttpPost("getTagValues")]
        public string GetTagValues([FromBody] TagModel model)
        {
            string tagName = model.tagName;
            if (string.IsNullOrEmpty(tagName))
                return "";

            string tempTagName = TagManager.FormatName(tagName).Substring(1);

            var typeVar = TagManager.GetRuntimeTagFromTagName(tempTagName);
            if (typeVar == null)
                return "";

            return TagHelper.GetValuesFromTag(typeVar, model.member);
        }


        /// <summary>
        /// Returns the last path segment of the tag's full name as reported by the first item of a
        /// VectorGeneralTagEnumerator, or an empty string when the tag is unknown or the enumerator
        /// reports an error.
        /// </summary>
        [HttpPost("getTagFullName")]
        public string GetTagFullName([FromBody] TagModel model)
        {
            string tempTagName = model.tagName;
            VectorGeneralTagEnumerator eta = null;

            tempTagName = TagManager.FormatName(tempTagName).Substring(1);

            var typeVar = TagManager.GetRuntimeTagFromTagName(tempTagName);
            if (typeVar == null)
                return "";

            // The enumerator is given the name with '@' restored, because the stripped form is
            // only used for the runtime lookup.
            eta = new VectorGeneralTagEnumerator("@" + tempTagName, null);
            if (eta.MoveNext() && eta.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
            {
                // Parent uses backslashes, which become slashes before the tag name is appended.
                // Parent "Plant\Area" and TagName "Pump" give "Plant/Area/Pump".
                tempTagName = eta.Current.Parent.Replace("\\", "/") + "/" + eta.Current.TagName;


                // A slash is always present after the join above, so this always keeps the text
                // after the last slash: "Plant/Area/Pump" gives "Pump".
                if (tempTagName.Contains('/'))
                    tempTagName = tempTagName.Split('/')[tempTagName.Split('/').Length - 1];

                eta.Dispose();
                eta = null;
                return tempTagName;
            }

            eta.Dispose();
            eta = null;

            return "";
        }



        /// <summary>
        /// Looks up the runtime tag and lets TagHelper build the name for the requested member;
        /// empty or unknown names give an empty string.
        /// </summary>
        [HttpPost("getTagNamesFromMember1")]
        public string GetTagNamesFromMember1([FromBody] TagModel model)
        {
            string tagName = model.tagName;

            if (string.IsNullOrEmpty(tagName))
                return "";

            tagName = TagManager.FormatName(tagName).Substring(1);

            var tag = TagManager.GetRuntimeTagFromTagName(tagName);
            if (tag != null)
            {
                return TagHelper.GetNameFromTag(tag, model.member);
            }
            return "";
        }

        /// <summary>
        /// The route says getTagNamesFromMember but the method returns property indexes: one
        /// "fullName;index" string per requested property, or null when the tag is not an ITag,
        /// including when it does not exist.
        /// </summary>
        [HttpPost("getTagNamesFromMember")]
        public string[] GetTagPropertiesIndexes([FromBody] TagModel model)
        {
            return TagTagPropertiesIndexHelper(model.tagName, model.properties);
        }

        private string[] TagTagPropertiesIndexHelper(string name, string properties)
        {
            string tagName = name;

            // properties arrives as a JSON array string; its length fixes the length of the
            // result.
            string[] propertiesName = JsonHelper.ConvertToStringArray(properties);


            tagName = TagManager.FormatName(tagName).Substring(1);

            var tag = TagManager.GetRuntimeTagFromTagName(tagName);
            string[] values = new string[propertiesName.Length];

            if (tag is ITag)
            {
                string tagFullName = ((ITag)tag).Name.ValueString;
                var props = propertiesName;
                for (int i = 0; i < props.Length; i++)
                {
                    string p = props[i];
                    // Property names are upper-cased before lookup, so the match does not depend
                    // on the case the client sends. What comes back for an unknown name is decided
                    // by GetPropertyIndex.
                    int index = ((ITag)tag).GetPropertyIndex(p.ToUpper());
                    values[i] = tagFullName + ";" + index;
                }

                return values;
            }

            return null;
        }

        /// <summary>
        /// Batch form of getTagNamesFromMember. tagsName, propertiesArray and keys are parallel
        /// arrays, and each propertiesArray entry is itself a JSON array string. Results are
        /// grouped by key into a dictionary and serialized.
        /// </summary>
        [HttpPost("getTagsNamesFromMember")]
        public string GetTagsNamesFromMember([FromBody] TagModel model)
        {



            string[] propertiesName = model.propertiesArray;

            string[] tagsName = model.tagsName;
            string[] keys = model.keys;

            Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

            // If the three arrays differ in length, the empty dictionary is serialized and no tag
            // is looked up.
            if (tagsName.Length != propertiesName.Length || tagsName.Length != keys.Length)
                return JsonHelper.ConvertToJsonString(values);


            for (int i = 0; i < tagsName.Length; i++)
            {
                string key = keys[i];
                string tag = tagsName[i];

                var list = TagTagPropertiesIndexHelper(tag, propertiesName[i]);

                // Tags that do not resolve to an ITag return null and are skipped, so their key
                // may be missing from the output.
                if (list != null)
                {
                    // Entries that share a key are concatenated in request order. Keys "a","a"
                    // with one property each give a → [first, second].
                    if (values.ContainsKey(key))
                    {
                        values[key].AddRange(list.ToList());

                    }
                    else
                    {
                        values.Add(key, list.ToList());

                    }


                }
            }


            return JsonHelper.ConvertToJsonString(values);
        }


        /// <summary>
        /// Reads the graphic file for docName and returns the Name text of the first item under
        /// ScreenTags/Items, or null when the document name is empty, the file is outside the
        /// graphics folder, or any element in that chain is missing.
        /// </summary>
        [HttpPost("getScrenTagDefault")]
        public string GetScrenTagDefault([FromBody] TagModel model)
        {
            string screenTag = null;
            string fileName = null;
            string docName = model.docName;
            if (string.IsNullOrEmpty(docName))
            {
                return null;
            }
            fileName = Path.Combine(Paths.GraphicsPath, docName);
            // Builds the file path with forward slashes and a ".gra" extension: docName "Main"
            // becomes "<GraphicsPath>/Main.gra".
            fileName = fileName.Replace('\\', '/') + ".gra";
            // Returns null when the resolved path lies outside Paths.GraphicsPath, for example
            // when docName contains ".." segments that climb out of it.
            if (!IsInsideFolder(Paths.GraphicsPath, fileName))
            {
                return null;
            }

            // XDocument.Load throws for a missing or malformed file, and nothing in this method
            // catches it.
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(fileName);
            if (doc != null)
            {
                // SingleOrDefault returns null when there is no ScreenTags element among the
                // root's children and throws when there are two or more.
                var element = doc.Root.Elements().Where(element => element.Name.LocalName == "ScreenTags").SingleOrDefault();
                if (element == null)
                {
                    return null;
                }
                var element2 = element.Descendants().Where(element => element.Name.LocalName == "Items").SingleOrDefault();
                if (element2 == null)
                {
                    return null;
                }
                // The first descendant in document order, which is the first child element of
                // Items.
                var element3 = element2.Descendants().ElementAtOrDefault(0);
                if (element3 == null)
                {
                    return null;
                }
                // Searches all descendants of that item, so a Name element nested deeper also
                // counts; two or more Name elements make SingleOrDefault throw.
                var element4 = element3.Descendants().Where(element => element.Name.LocalName == "Name").SingleOrDefault();
                string result = element4 != null ? element4.Value : null;
                screenTag = result;
            }
            else
            {
                return null;
            }

            return screenTag;
        }

        /// <summary>
        /// Checks that path resolves inside folder after both are turned into full paths. The
        /// trailing separator keeps a sibling such as "GraphicsOld" from matching the prefix
        /// "Graphics". The comparison is ordinal and case-sensitive, and an empty folder means the
        /// current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder.Replace('\\', '/'));
            if (!root.EndsWith(Path.DirectorySeparatorChar))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// Writes a value coming from a page. Keys found in WebApiServer.IndexToEvent go to the
        /// runtime tag property; any other key only changes the page's own viewer item and queues
        /// that change for the page.
        /// </summary>
        [HttpPost("writeTag")]
        public void WriteTag([FromBody] TagModel model)
        {

            // The key is normalized by TagKey.FormatTagName, and both IndexToEvent and the viewer
            // fallback use this normalized form.
            string tagNameToSave = TagKey.FormatTagName(model.property);
            string tempValue = model.value;

            if (WebApiServer.IndexToEvent.ContainsKey(tagNameToSave))
            {
                var eventItem = WebApiServer.IndexToEvent[tagNameToSave];

                ITagProperty prop = eventItem.Info as ITagProperty;

                if (prop == null)
                    return;

                // Marks the write as a server update for the duration of the locked block; the
                // flag is static and cleared after the lock.
                Kernel.Security.PermissionHandler.IsServerUpdate = true;

                // The shared lock object is created here when no other code has set it yet.
                if (Kernel.Security.PermissionHandler.ServerUpdateLocker == null)
                    Kernel.Security.PermissionHandler.ServerUpdateLocker = new Object();

                lock (Kernel.Security.PermissionHandler.ServerUpdateLocker)
                {
                    int i;
                    double d;
                    bool setPropertyDirectly = false;

                    // Normalizes the text for the tag type before writing. Integer tags take
                    // parsable integers as they are; "TRUE" and "FALSE" in any case become "1" and
                    // "0".
                    switch (prop.Type)
                    {
                        case EnumTagType.Integer:
                            if (int.TryParse(tempValue, out i))
                            {
                                tempValue = i.ToString();
                            }
                            else
                            {
                                try
                                {
                                    if (tempValue.ToUpper().Equals("TRUE"))
                                        tempValue = "1";
                                    else if (tempValue.ToUpper().Equals("FALSE"))
                                        tempValue = "0";
                                    else
                                    {
                                        WPFHelpers.Converters.ExponentialToDoubleConverter converter = new WPFHelpers.Converters.ExponentialToDoubleConverter();
                                        // Other integer text goes through the exponential
                                        // converter and is truncated toward zero, so a value
                                        // converted to 12.7 becomes "12" and -3.9 becomes "-3". A
                                        // conversion failure is swallowed and the text is written
                                        // unchanged.
                                        d = (double)converter.ConvertBack(tempValue, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture);
                                        d = Math.Truncate(d);
                                        tempValue = d.ToString();
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                            break;
                        // Float tags also map TRUE and FALSE to "1" and "0". "NAN" skips
                        // conversion and forces the property path below. Other text is converted
                        // with no catch, so a failure leaves this method with an exception.
                        case EnumTagType.Float:
                            if (tempValue.ToUpper().Equals("TRUE"))
                                tempValue = "1";
                            else if (tempValue.ToUpper().Equals("FALSE"))
                                tempValue = "0";
                            else if (tempValue.ToUpper().Equals("NAN"))
                                setPropertyDirectly = true;
                            else
                            {
                                WPFHelpers.Converters.ExponentialToDoubleConverter converter = new WPFHelpers.Converters.ExponentialToDoubleConverter();
                                tempValue = converter.ConvertBack(tempValue, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture).ToString();
                            }
                            break;
                        default:
                            break;
                    }

                    ITag value = null;
                    // Only property index 0 on an ITag is written through SetValueWithEngineInfo,
                    // which carries the engine info; other property indexes, NaN floats and owners
                    // that are not ITag get prop.Value assigned.
                    if (!setPropertyDirectly && prop.Index == 0)
                        value = prop.Tag as ITag;

                    if (value != null)
                    {
                        if (engine == null)
                        {
                            engine = new EngineInfo(WebAppServerApi.Helpers.TagHelper.engine);
                        }

                        // The engine info is shared, so the document name is overwritten only when
                        // this request supplies one.
                        if (!string.IsNullOrEmpty(model.docName))
                            engine.Info = model.docName;

                        if (prop.Type == EnumTagType.DateTime)
                        {
                            try
                            {
                                // DateTime tags are converted with ProtobufConverter; if
                                // conversion or the write throws, the value is silently not
                                // written.
                                DateTime date = ProtobufConverter.ConvertToDatetime(tempValue);
                                value.SetValueWithEngineInfo(date, engine);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            value.SetValueWithEngineInfo(tempValue, engine);
                        }
                    }
                    else
                    {
                        prop.Value = tempValue;
                    }
                }

                Kernel.Security.PermissionHandler.IsServerUpdate = false;

                // After the lock, the property is compared with the written text through
                // IComparable, and eventItem.Set() is called when the comparison is non-zero.
                if (((IComparable)prop).CompareTo(tempValue) != 0)
                {
                    eventItem.Set();
                }
            }
            else
            {

                // Fallback for keys the runtime does not know: the value lives only in the page's
                // viewer items.
                var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
                if (webViewer != null)
                {
                    string tagName = tagNameToSave;
                    // Viewer items are keyed without the property suffix: "PUMP1.SPEED;2" is
                    // looked up as "PUMP1.SPEED".
                    if (tagName.Contains(";"))
                        tagName = tagName.Substring(0, tagName.IndexOf(";"));

                    ViewerTagItem viewerItem = webViewer.GetViewerTagValue(tagName);
                    // Only changes are stored. A null current value or different text updates the
                    // item; identical text does nothing and queues nothing.
                    if (viewerItem != null && (viewerItem.Value == null || viewerItem.Value.ToString() != tempValue))
                    {
                        viewerItem.Value = tempValue;

                        ChangedItemWithType item = new ChangedItemWithType();
                        // The queued change keeps the full key including the suffix, while the
                        // viewer item was found by the name before it.
                        item.Key = tagNameToSave;

                        item.Value = tempValue;
                        item.Type = viewerItem.Type;
                        // Queued under a lock on the viewer's item collection so the change is not
                        // mixed with concurrent access by code that takes the same lock.
                        lock (webViewer.Items)
                        {
                            webViewer.AddItemForUpdate(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current ValueString of the property behind a runtime key, or null. Unlike
        /// WriteTag, viewer-only values are never consulted.
        /// </summary>
        [HttpPost("ReadTag")]
        public string ReadTag([FromBody] TagModel model)
        {
            string tagNameToSave = TagKey.FormatTagName(model.property);

            
                if (WebApiServer.IndexToEvent.ContainsKey(tagNameToSave))
                {
                    var eventItem = WebApiServer.IndexToEvent[tagNameToSave];

                    ITagProperty prop = eventItem.Info as ITagProperty;


                    if (prop != null)
                        return prop.ValueString;
                    return null;
                }
                return null;                     
        }

        [HttpGet("getSystemTagsViewer/{pageGuid}")]
        public string[] GetSystemTagsViewer(string pageGuid)
        {
            
                // Fixed four slots: user name, profile name, activation time in the project date
                // format, and whole seconds since activation. Without a viewer or a logged-in
                // user, all four stay empty strings.
                string[] systemTags = { "", "", "", "" };
                var webViewer = WebApiServer.getCurrentWebViewer(pageGuid);
                if (webViewer != null)
                {
                    if (webViewer.CurrentUser != null)
                    {
                        systemTags[0] = webViewer.CurrentUser.Name;
                        systemTags[1] = webViewer.CurrentUser.UserProfile.Name;
                        systemTags[2] = webViewer.ActivatedTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
                        // The cast to int drops the fraction, so 125.9 seconds since activation
                        // gives "125".
                        systemTags[3] = ((int)(DateTime.Now - webViewer.ActivatedTime).TotalSeconds).ToString();
                    }
                }

                return systemTags;
            
        }


        /// <summary>
        /// Returns the client address. When it contains "localhost" in any case, it is replaced by
        /// the value of the runtime tag named "MachineIP", if that tag exists.
        /// </summary>
        [HttpPost("GetViewerIP")]
        public string GetViewerIP()
        {
            

                string value = WebApiServer.GetClientIp(Request);

                if (value.ToLower().Contains("localhost"))
                {

                    var itag = TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag;
                    if (itag != null)
                    {
                        value = itag.Value.ValueString;
                    }
                }
                return value;
            
        }

        /// <summary>
        /// Resolves the client's host name through DNS, applying the same localhost substitution as
        /// GetViewerIP first. A SocketException leaves hostEntry null, so the result is an empty
        /// string.
        /// </summary>
        [HttpPost("GetHostName")]
        public string GetHostName()
        {
            
                string value = WebApiServer.GetClientIp(Request);
                System.Net.IPHostEntry hostEntry = null;
                if (value.ToLower().Contains("localhost"))
                {

                    var itag = TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag;
                    if (itag != null)
                    {
                        value = itag.Value.ValueString;
                    }
                }

                try
                {
                    hostEntry = System.Net.Dns.GetHostEntry(value.ToString());
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
                if (hostEntry != null)
                {
                    value = hostEntry.HostName;

                    // Keeps only the first label: "pc01.plant.local" gives "pc01".
                    if (value.Contains("."))
                    {
                        value = value.Substring(0, value.IndexOf("."));
                    }

                }
                else
                    return "";
                return value;
            
        }

        /// <summary>
        /// No explicit binding attribute; with ApiController a complex parameter such as this model
        /// is bound from the body.
        /// </summary>
        [HttpPost("GetITagsNames")]
        public List<string> GetITagsNames(TagModel model)
        {
            return TagManager.GetITagsNames(model.tagName);
        }

        /// <summary>
        /// For each requested name that resolves to a numeric tag, adds a JSON object with name,
        /// min and max. Other names are skipped, so the result can be shorter than the request.
        /// </summary>
        [HttpPost("GetTagsMinMax")]
        public List<string> GetTagsMinMax(TagModel model)
        {
            var list = new List<string>();
            foreach (var tagName in model.tagsName)
            {
                var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITagNumeric;
                if (tag != null)
                {
                    // Commas in the limits become dots, so a limit written as "0,5" is sent as
                    // "0.5".
                    JsonObject obj = new JsonObject
                    {{ "name", tagName },
                    { "min", tag.MinValue.ValueString.Replace(",", ".") },
                    { "max", tag.MaxValue.ValueString.Replace(",", ".") }};
                    
                    list.Add(obj.ToJsonString());
                }
            }
            return list;
        }

        /// <summary>
        /// Adds the handler once. When the event already has subscribers, any equal handler is
        /// removed first, so repeated registration does not make it run twice.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {
            if (getAlarmHistoryHandlerItems == null)
            {
                getAlarmHistoryHandlerItems += handler;
            }
            else
            {
                UnregisterOnGetAlarmHistoryEventItems(handler);
                getAlarmHistoryHandlerItems += handler;
            }
        }

        /// <summary>
        /// Walks the invocation list and, for each entry with the same method and target, removes
        /// one copy of handler. Two copies registered earlier are therefore both removed.
        /// </summary>
        public static void UnregisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {

            if (TagController.getAlarmHistoryHandlerItems != null)
            {

                Delegate[] dels = getAlarmHistoryHandlerItems.GetInvocationList();

                for (int i = 0; i < dels.Length; i++)
                {

                    Delegate gh = dels[i];

                    if (gh.Method == handler.Method && gh.Target == handler.Target)
                    {
                        TagController.getAlarmHistoryHandlerItems -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Same add-once pattern as RegisterOnGetAlarmHistoryEventItems, applied to the
        /// oldest-event source.
        /// </summary>
        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (getOldestEventHandler == null)
            {
                getOldestEventHandler += handler;
            }
            else
            {
                UnregisterOnGetOldestEvent(handler);
                getOldestEventHandler += handler;
            }
        }

        /// <summary>
        /// Returns early when nothing is registered; otherwise removes one copy per matching method
        /// and target.
        /// </summary>
        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {

            if (TagController.getOldestEventHandler == null) return;

            Delegate[] dels = getOldestEventHandler.GetInvocationList();

            for (int i = 0; i < dels.Length; i++)
            {

                Delegate gh = dels[i];

                if (gh.Method == handler.Method && gh.Target == handler.Target)
                {
                    TagController.getOldestEventHandler -= handler;
                }
            }
        }

        /// <summary>
        /// Same add-once pattern, applied to the event history source.
        /// </summary>
        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {

            if (getEventHandler == null)
            {
                getEventHandler += handler;
            }
            else
            {
                UnregisterOnGetEvents(handler);
                getEventHandler += handler;
            }
        }

        /// <summary>
        /// Same matching on method and target as the other unregister methods.
        /// </summary>
        public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if (TagController.getEventHandler == null)
                return;


            Delegate[] dels = getEventHandler.GetInvocationList();

            for (int i = 0; i < dels.Length; i++)
            {

                Delegate gh = dels[i];

                if (gh.Method == handler.Method && gh.Target == handler.Target)
                {
                    TagController.getEventHandler -= handler;
                }
            }
        }

        /// <summary>
        /// Alarm history for several tags, each with its own field list. Helper results are sorted
        /// descending by OrderTime, so grouping first reverses them into ascending order before
        /// MergeHistItems. The list overload never returns null, so Reverse is safe here.
        /// </summary>
        [HttpPost("GetAlarmHistoryBatch")]
        public string GetAlarmHistoryBatch([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] alarmHist = GetAlarmHistoryDataHelper(model.tagNames, model.fieldsList, model.descriptions, model.start, model.end,
                                                                       model.isAbsolut, model.isForward,
                                                                       model.isBackward, model.relative, model.dateFormat);

            if (model.GroupHistItems)
            {
                alarmHist = AlarmHelper.MergeHistItems(alarmHist.Reverse().ToList()).ToArray();
            }

            return JsonHelper.ConvertToJsonString(alarmHist);
        }

        /// <summary>
        /// Single-tag alarm history. The tag name is resolved through GetTagNamesHelper and fields
        /// arrive as a JSON array string. The string overload returns null when there are no fields
        /// or no alarm handler, and null is then serialized.
        /// </summary>
        [HttpPost("getAlarmHistory")]
        public string GetAlarmHistory([FromBody] AlarmHistoryModel model)
        {
            string tagName = GetTagNamesHelper(model.tagName);

            string[] fields;
            fields = JsonHelper.ConvertToStringArray(model.fields);

                AlarmEventHistItem[] alarmHist = GetAlarmHistoryDataHelper(tagName, fields,
                                                                           model.description, model.start, model.end,
                                                                           model.isAbsolut, model.isForward,
                                                                           model.isBackward, model.relative, model.dateFormat);
                return JsonHelper.ConvertToJsonString(alarmHist);
            

        }


        /// <summary>
        /// Event history from the oldest event reported by the registered handler up to now;
        /// without that handler both ends are close to the current time.
        /// </summary>
        [HttpPost("getEventHistoryItems")]
        public string GetEventHistoryItems()
        {

            DateTime startTime = DateTime.Now;
            DateTime endTime;

            if (getOldestEventHandler != null)
            {
                startTime = getOldestEventHandler();
            }
            endTime = DateTime.Now;

            AlarmEventHistItem[] eventHist = GetEventHistoryDataHelper(startTime, endTime);

            return JsonHelper.ConvertToJsonString(eventHist);
            
        }

        /// <summary>
        /// Alarm and event history merged into one list, optionally grouped. The result is reversed
        /// before grouping because it comes back sorted descending.
        /// </summary>
        [HttpPost("getAlarmAndEventHistory")]
        public string GetAlarmAndEventHistory([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] items = null;
           
                items = GetAlarmAndEventHistoryDataHelper(model.tagNames, model.fieldsList, model.descriptions, model.start, model.end,
                                                                                                   model.isAbsolut, model.isForward,
                                                                                                   model.isBackward, model.relative, model.dateFormat);

                if (model.GroupHistItems)
                {
                    items = AlarmHelper.MergeHistItems(items.Reverse().ToList()).ToArray();
                }

                return JsonHelper.ConvertToJsonString(items);
            
        }

        /// <summary>
        /// Pairs one tag with each field name and queries the alarm source. A field containing TRUE
        /// or FALSE in any case becomes exactly "True" or "False"; other names are parsed with
        /// Enum.Parse, which is case-sensitive and throws for unknown names outside any catch.
        /// </summary>
        private AlarmEventHistItem[] GetAlarmHistoryDataHelper(string tagName, string[] fields, string description, string start, string end, bool isAbsolut,
                                                                    bool isForward, bool isBackward, string relative, string dateFormat)
        {
            List<Tuple<string, AlarmFields>> tagNameFields = new List<Tuple<string, AlarmFields>>();

            for (int i = 0; i < fields.Length; i++)
            {
                string auxField = fields[i];
                AlarmFields field;

                if (auxField.ToUpper().Contains("TRUE"))
                {
                    auxField = "True";
                }
                else if (auxField.ToUpper().Contains("FALSE"))
                {
                    auxField = "False";
                }

                field = (AlarmFields)Enum.Parse(typeof(AlarmFields), auxField);
                Tuple<string, AlarmFields> tuple = new Tuple<string, AlarmFields>(tagName, field);
                tagNameFields.Add(tuple);
            }

            return MakeAlarmHistoryRequestDataHelper(tagNameFields, start, end, isAbsolut, isForward, isBackward, relative, dateFormat);
        }

        /// <summary>
        /// Builds tag and field pairs for all tags. When tagNames and fieldsList differ in length,
        /// nothing is queried and an empty array is returned. A null result from the request helper
        /// also gives an empty array.
        /// </summary>
        private AlarmEventHistItem[] GetAlarmHistoryDataHelper(List<string> tagNames,
                                                           List<List<string>> fieldsList,
                                                           List<string> descriptions,
                                                           string start, string end, bool isAbsolut,
                                                           bool isForward, bool isBackward, string relative, string dateFormat)
        {
            List<AlarmEventHistItem> items = new List<AlarmEventHistItem>();
            if (tagNames.Count == fieldsList.Count)
            {
                List<Tuple<string, AlarmFields>> tagNameFields = new List<Tuple<string, AlarmFields>>();
                for (int i = 0; i < tagNames.Count; i++)
                {
                    string tagName = tagNames[i];
                    List<string> fields = fieldsList[i];
                    foreach (string auxField in fields)
                    {
                        AlarmFields field = GetFieldHelper(auxField);

                        Tuple<string, AlarmFields> tuple = new Tuple<string, AlarmFields>(tagName, field);
                        tagNameFields.Add(tuple);
                    }
                }

                var tempItems = MakeAlarmHistoryRequestDataHelper(tagNameFields, start, end, isAbsolut, isForward, isBackward, relative, dateFormat);
                if (tempItems != null)
                    items.AddRange(tempItems.ToList());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Same mapping as the string overload: "isTRUE" gives True, "alarmFalse" gives False, and
        /// "Hi" is parsed unchanged. Unknown names throw ArgumentException.
        /// </summary>
        private AlarmFields GetFieldHelper(string fieldString)
        {
            string auxField;

            if (fieldString.ToUpper().Contains("TRUE"))
            {
                auxField = "True";
            }
            else if (fieldString.ToUpper().Contains("FALSE"))
            {
                auxField = "False";
            }
            else
            {
                auxField = fieldString;
            }

            return (AlarmFields)Enum.Parse(typeof(AlarmFields), auxField);
        }

        /// <summary>
        /// Runs one alarm query for all tag and field pairs and maps the records to
        /// AlarmEventHistItem. Returns null for no pairs or no handler, and an empty array when
        /// anything inside the try throws.
        /// </summary>
        private AlarmEventHistItem[] MakeAlarmHistoryRequestDataHelper(List<Tuple<string, AlarmFields>> tagNameFields,
                                                                           string start, string end, bool isAbsolut,
                                                                           bool isForward, bool isBackward, string relative, string dateFormat)
        {
            if (tagNameFields == null || tagNameFields.Count == 0 || getAlarmHistoryHandlerItems == null)
                return null;

            try
            {
                DateTime[] auxItems = GetDateHelper(start, end, isAbsolut, isForward, isBackward, relative, dateFormat);

                // GetDateHelper always returns two dates, so both fallbacks to DateTime.Now are
                // never taken.
                DateTime startTimeDate = (auxItems.Length >= 1 ? auxItems[0] : DateTime.Now);
                DateTime endTimeDate = (auxItems.Length > 1 ? auxItems[1] : DateTime.Now);
                List<AlarmHistItem> alarmHistItems = new List<AlarmHistItem>();
                // Invoking a multicast event runs every subscriber but keeps only the last return
                // value.
                var items = getAlarmHistoryHandlerItems(tagNameFields, startTimeDate, endTimeDate, null);
                if (items != null)
                    alarmHistItems.AddRange(items);
                List<AlarmEventHistItem> histItems = new List<AlarmEventHistItem>();
                for (int i = 0; i < alarmHistItems.Count; i++)
                {
                    histItems.Add(new AlarmEventHistItem());
                    histItems[i].Message = alarmHistItems[i].MessageString;
                    histItems[i].Priority = alarmHistItems[i].PriorityInt;
                    // Times are formatted with the project date format and wrapped in literal
                    // double quotes, so the string itself holds the quotes. Missing return or ack
                    // times become empty strings without quotes.
                    histItems[i].StartTime = "\"" + alarmHistItems[i].StartTimeDate.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"";
                    histItems[i].ReturnTime = alarmHistItems[i].ReturnTimeDate.HasValue ? "\"" + alarmHistItems[i].ReturnTimeDate.Value.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    histItems[i].AckTime = alarmHistItems[i].AckTimeDate.HasValue ? "\"" + alarmHistItems[i].AckTimeDate.Value.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    histItems[i].AlarmState = (int)alarmHistItems[i].AlarmStateEnum;
                    histItems[i].LastAlarmState = (int)alarmHistItems[i].LastAlarmStateEnum;
                    histItems[i].TagName = alarmHistItems[i].TagName;
                    histItems[i].Group = alarmHistItems[i].GroupString;
                    histItems[i].Type = alarmHistItems[i].Type;
                    histItems[i].ObjectType = "AlarmItem";
                    histItems[i].TagValue = alarmHistItems[i].TagValue;
                    histItems[i].Commentary = alarmHistItems[i].Commentary;
                    histItems[i].Description = alarmHistItems[i].TagDescription;
                }
                // Sorted descending by OrderTime, a property of AlarmEventHistItem computed from
                // the fields set above.
                histItems = histItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();

                return histItems.ToArray();
            }
            catch (Exception)
            {
                return new AlarmEventHistItem[0];
            }
        }

        /// <summary>
        /// Turns request parameters into a start and end time. "Now" or unparseable text means the
        /// current time. In absolute mode the parsed end is used and reversed bounds are swapped.
        /// Otherwise the window is built around start from the relative TimeSpan.
        /// </summary>
        private DateTime[] GetDateHelper(string start, string end, bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            DateTime startDateTime = DateTime.Now;
            DateTime endDateTime = DateTime.Now;
            DateTime auxDate;
            TimeSpan relativeTime;

            // An empty format falls back to the project's date format, the same format used when
            // sending history times.
            if (string.IsNullOrEmpty(dateFormat))
            {
                dateFormat = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator;
            }

            // On failure TryParseExact sets startDateTime to its default value, so the current
            // time is assigned again explicitly.
            if (!start.Equals("Now") && !DateTime.TryParseExact(start, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out startDateTime))
                startDateTime = DateTime.Now;

            if (isAbsolut)
            {
                if (!end.Equals("Now") && !DateTime.TryParseExact(end, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out endDateTime))
                    endDateTime = DateTime.Now;

                // Reversed absolute bounds are swapped, so 10:00 to 08:00 becomes 08:00 to 10:00.
                if (startDateTime > endDateTime)
                {
                    auxDate = startDateTime;
                    startDateTime = endDateTime;
                    endDateTime = auxDate;
                }
            }
            else
            {
                relativeTime = new TimeSpan(0);
                // An unparseable relative string leaves a zero span. Starting at 10:00 with
                // "01:30:00": backward only gives 08:30–10:00, forward only gives 10:00–11:30,
                // both give 08:30–11:30, and neither gives the zero-length window 10:00–10:00.
                TimeSpan.TryParse(relative, out relativeTime);

                endDateTime = startDateTime;
                if (isBackward)
                {
                    startDateTime = startDateTime.Subtract(relativeTime);
                }
                if (isForward)
                {
                    endDateTime = endDateTime.Add(relativeTime);
                }
            }

            DateTime[] items = new DateTime[2];
            items[0] = startDateTime;
            items[1] = endDateTime;

            return items;
        }

        /// <summary>
        /// Maps event records to AlarmEventHistItem with only message, priority, quoted event time,
        /// group and the "EventItem" type set. With no handler, or on any exception, an empty array
        /// is returned.
        /// </summary>
        private AlarmEventHistItem[] GetEventHistoryDataHelper(DateTime startTimeDate, DateTime endTimeDate)
        {
            try
            {
                List<EventItem> items = new List<EventItem>();

                if (getEventHandler != null)
                {
                    items.AddRange(getEventHandler(startTimeDate, endTimeDate, null));
                }

                List<AlarmEventHistItem> histItems = new List<AlarmEventHistItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    histItems.Add(new AlarmEventHistItem());
                    histItems[i].Message = items[i].MessageString;
                    histItems[i].Priority = items[i].PriorityInt;
                    histItems[i].EventTime = "\"" + items[i].EventTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"";

                    histItems[i].Group = items[i].GroupString;
                    histItems[i].ObjectType = "EventItem";
                }
                histItems = histItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
                return histItems.ToArray();
            }
            catch (Exception)
            {
                return new AlarmEventHistItem[0];
            }
        }

        /// <summary>
        /// Combines alarms and events for the same inputs. The event window is computed here, and
        /// the alarm helper computes its own window from the same parameters, so with "Now" each
        /// part reads the clock separately.
        /// </summary>
        private AlarmEventHistItem[] GetAlarmAndEventHistoryDataHelper(List<string> tagNames,
                                                                           List<List<string>> fieldsList,
                                                                           List<string> descriptions,
                                                                           string start, string end, bool isAbsolut,
                                                                           bool isForward, bool isBackward, string relative, string dateFormat)
        {
            DateTime[] items = GetDateHelper(start, end, isAbsolut, isForward, isBackward, relative, dateFormat);

            DateTime startTimeDate = (items.Length >= 1 ? items[0] : DateTime.Now);
            DateTime endTimeDate = (items.Length > 1 ? items[1] : DateTime.Now);

            List<AlarmEventHistItem> alarmEventItems = new List<AlarmEventHistItem>();
            alarmEventItems.AddRange(GetAlarmHistoryDataHelper(tagNames, fieldsList, descriptions, start, end, isAbsolut, isForward, isBackward, relative, dateFormat));
            alarmEventItems.AddRange(GetEventHistoryDataHelper(startTimeDate, endTimeDate));
            // One descending OrderTime sort over both kinds, so alarms and events are interleaved
            // by time.
            alarmEventItems = alarmEventItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();

            return alarmEventItems.ToArray();
        }

        [HttpPost("ConvertAlarmMessage")]
        public string ConvertAlarmMessage([FromBody] AlarmHistoryModel model)
        {
            string value = model.Message;


            if (value.Contains('#'))
            {
                value = value.Replace('#'.ToString(), "@" + model.tagName + ".");
            }

            if (value.Contains('@'))
            {
                value = TagManager.ChangeTagsNameToValue(value);
            }

            return value;
        }

        /// <summary>
        /// Same add-once pattern for the single-tag history source.
        /// </summary>
        public static void RegisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {
            if (TagController.getTagHistoryHandler == null)
            {
                getTagHistoryHandler += handler;
            }
            else
            {
                UnregisterOnGetTagHistoryEvent(handler);
                getTagHistoryHandler += handler;
            }
        }

        /// <summary>
        /// Matches entries on Method alone. The removal itself uses delegate equality, which also
        /// compares the target, so only a handler equal to the one passed is removed.
        /// </summary>
        public static void UnregisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {
            if (TagController.getTagHistoryHandler != null)
            {
                Delegate[] dels = getTagHistoryHandler.GetInvocationList();




                for (int i = 0; i < dels.Length; i++)
                {
                    Delegate gh = dels[i];


                    if (gh.Method == handler.Method)
                    {
                        TagController.getTagHistoryHandler -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Same add-once pattern for the multi-tag history source.
        /// </summary>
        public static void RegisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {
            if (TagController.getTagsHistoryHandler == null)
            {
                getTagsHistoryHandler += handler;
            }
            else
            {
                UnregisterOnGetTagsHistoryEvent(handler);
                getTagsHistoryHandler += handler;
            }
        }

        /// <summary>
        /// Matches on Method alone, like the single-tag version; removal still needs an equal
        /// delegate.
        /// </summary>
        public static void UnregisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {
            if (TagController.getTagsHistoryHandler != null)
            {
                Delegate[] dels = getTagsHistoryHandler.GetInvocationList();




                for (int i = 0; i < dels.Length; i++)
                {
                    Delegate gh = dels[i];


                    if (gh.Method == handler.Method)
                    {
                        TagController.getTagsHistoryHandler -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// startDate and endDate in the request are milliseconds since the Unix epoch. They are
        /// turned into local times using the UTC offset in effect now, not at the historical
        /// instant. With a +01:00 offset, 0 becomes 1970-01-01 01:00.
        /// </summary>
        [HttpPost("getTagHistory")]
        public string GetTagHistory([FromBody] TagHistoryModel model)
        {
            string[] value = new string[0];

            TimeSpan timezone = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
            DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            startDate += timezone;
            DateTime p = startDate.AddMilliseconds(model.startDate);
            DateTime endDate = startDate.AddMilliseconds(model.endDate);

            if (getTagHistoryHandler != null)
            {
                // The tag name is resolved the same way as for alarm history before being handed
                // to the registered source.
                value = getTagHistoryHandler(GetTagNamesHelper(model.tagName), p, endDate, model.interval);
            }



            return JsonHelper.ConvertToJsonString(value);
        }

        /// <summary>
        /// Multi-tag history with the same epoch-millisecond conversion. Each name is resolved
        /// through GetTagNamesHelper, and null is serialized when no handler is registered.
        /// </summary>
        [HttpPost("getTagsHistory")]
        public string GetTagsHistory([FromBody] TagHistoryModel model)
        {
            

                Dictionary<string, List<string>> value = null;

                TimeSpan timezone = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
                DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);

                startDate += timezone;
                DateTime p = startDate.AddMilliseconds(model.startDate);
                DateTime endDate = startDate.AddMilliseconds(model.endDate);

                if (getTagsHistoryHandler != null)
                {
                    List<string> formatedTagsName = new List<string>();

                    foreach (var tagName in model.tagsName)
                    {
                        formatedTagsName.Add(GetTagNamesHelper(tagName));
                    }

                    value = getTagsHistoryHandler(formatedTagsName, p, endDate, model.interval);
                }

                return JsonHelper.ConvertToJsonString(value);
            
        }

        /// <summary>
        /// Lists the alarm conditions a tag supports: eight limit, deviation and other names for
        /// numeric tags, "True" and "False" for boolean tags, and an empty list for unknown or
        /// other tags. "True" and "False" match the spelling GetFieldHelper produces.
        /// </summary>
        [HttpPost("GetAlarmFields")]
        public List<string> GetAlarmFields([FromBody] SVTagModel model)
        {
            List<string> lista = new List<string>();
            ITag itag = TagManager.GetRuntimeTagFromTagName(model.TagName) as ITag;

            if (itag != null)
            {
                if (itag is ITagNumeric)
                {
                    lista.Add("LoLo");
                    lista.Add("Lo");
                    lista.Add("Hi");
                    lista.Add("HiHi");
                    lista.Add("Deviation");
                    lista.Add("Freeze");
                    lista.Add("WatchDog");
                    lista.Add("Enumeration");
                }
                else if (itag is ITagBool)
                {
                    lista.Add("True");
                    lista.Add("False");
                }
            }

            return lista;

        }


        /// <summary>
        /// Returns the tags of one named group, passing false as the utility's second argument.
        /// </summary>
        [HttpPost("GetTagsFromGroup")]
        public List<string> GetTagsFromGroup([FromBody] TagsGroupModel model)
        {
            return TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroup(model.GroupName, false);
        }

        /// <summary>
        /// Returns every group with its tags, passing true as the utility's argument.
        /// </summary>
        [HttpPost("GetAllTagsGroup")]
        public Dictionary<string, List<string>> GetAllTagsGroup()
        {
            return TagsGroupEditor.Util.TagsGroupUtil.GetAllTagsGroup(true);
        }


        /// <summary>
        /// Falls back to the text "Enumeration(&lt;name&gt;)" when the utility finds no type:
        /// EnumName "States" gives "Enumeration(States)".
        /// </summary>
        [HttpPost("GetAlarmEnumerationType")]
        public string GetAlarmEnumerationType(AlarmEnumeratorModel model)
        {
            var enumType = AlarmsEditor.Util.AlarmsUtil.GetEnumerationType(model.EnumName, model.TagValue);
            if (enumType != null)
                return enumType;
            return String.Format("Enumeration({0})", model.EnumName);
        }

        /// <summary>
        /// Passes tag name, type and commentary unchanged to TagManager.EvleVelentary and returns
        /// nothing to the client.
        /// </summary>
        [HttpPost("SetAckCommentary")]
        public void SetAckCommentary([FromBody] CommentaryModel model)
        {
            

            
                Kernel.Tag.TagManager.EvleVelentary(model.TagName, model.Type, model.Commentary);
          
        }


        /// <summary>
        /// Returns the commentary that TagManager holds for the tag name and type, unchanged.
        /// </summary>
        [HttpPost("GetAckCommentary")]
        public string GetAckCommentary([FromBody] CommentaryModel model)
        {
            return Kernel.Tag.TagManager.GetCommentary(model.TagName, model.Type);
         }
    }
}
