/*
 * Exposes HTTP endpoints that let web viewers subscribe to runtime tags, poll for changed values
 * and events, read and write tag values, resolve tag names, properties and indices, and query
 * alarm, event and tag history. Each page is identified by a pageGuid, which WebApiServer maps to
 * a WebViewer. Subscribing fills the viewer's per-document key sets, and the CheckData and
 * checkEvents polls drain what the viewer has queued. Writes go to a tag event registered in
 * WebApiServer.IndexToEvent when one exists, and otherwise to the viewer's own item list. History
 * queries run through static events that other components must register first; without a handler
 * the endpoints return empty, null or current-time results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using ConfigSuite.ProjectSettings;
using Editors;
using Graphics;
using GrpcService.Services;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Classes;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;
using WPFHelpers.Converters;
using TagsGroupEditor.Util;
using AlarmsEditor.Util;
using ServiceCommonTypes.Tags;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// The "[controller]" route token makes every endpoint path start with "Tag". ASP.NET creates a
    /// new controller per request, so only the static members below carry state between requests.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class TagController : ControllerBase
    {
        /// <summary>
        /// Created lazily on the first root-level write in WriteTag and then reused by every
        /// request. Its Info is overwritten with the document name of each write that supplies one,
        /// so a write without docName carries the previous write's value.
        /// </summary>
        private static EngineInfo _engineInfo;
        /// <summary>
        /// Signature of the single-tag history provider. GetTagHistory passes it the resolved tag
        /// name, the converted start and end dates, and the interval and bucket count exactly as
        /// the client sent them.
        /// </summary>
        public delegate string[] GetTagHistoryHandler(string tagName, DateTime startDate, DateTime endDate, long interval, double bucketsNumber);
        /// <summary>
        /// Signature of the multi-tag history provider. It receives the resolved names in request
        /// order and returns a dictionary that GetTagsHistory serialises unchanged.
        /// </summary>
        public delegate Dictionary<string, List<string>> GetTagsHistoryHandler(List<string> tagsName, DateTime startDate, DateTime endDate, long interval, double bucketsNumber);
        /// <summary>
        /// Alarm history provider used by QueryAlarmHistory. These static events are invoked like
        /// delegates, so when several handlers are attached, the value returned is the one from the
        /// last handler in the invocation list.
        /// </summary>
        private static event GetAlarmHistoryHandlerItems waitForGetAlarmHistoryHandlerItems;
        /// <summary>
        /// Supplies the start time for GetEventHistoryItems; when nothing is registered, that
        /// endpoint queries an empty range that starts and ends at the current time.
        /// </summary>
        private static event GetOldestEventHandler _getOldestEventHandler;
        /// <summary>
        /// Event provider used by GetEventItems for both the event-only and the combined
        /// alarm-and-event endpoints.
        /// </summary>
        private static event GetEventsHandler _getEventsHandler;
        private static event GetTagHistoryHandler _getTagHistoryHandler;
        private static event GetTagsHistoryHandler _getTagsHistoryHandler;


        [HttpPost("subscribeWithType")]
        public string SubscribeWithType([FromBody] SubscribeModel model)
        {
            // Tag names and property indices arrive as JSON strings and are paired by position, so
            // the i-th name goes with the i-th property.
            String[] names = JsonHelper.ConvertToStringArray(model.tags);
            int[] properties = JsonHelper.ConvertToIntArray(model.properties);

            ServiceCommonTypes.Tags.ChangedItemWithType[] changedTags = null;

            // Serialises subscriptions so that two requests cannot modify the same viewer's
            // ItemsSubscribeByDoc at once. The lock object is an interned string literal, so any
            // code that locks the same literal shares this lock.
            lock ("SUBSCRIBING_LOCK")
            {
                // The second argument is true here and false in the polling paths; whatever it
                // changes inside GetWebViewer is decided there. When no viewer is returned,
                // changedTags stays null and the response is the JSON form of null.
                WebViewer viewer = WebApiServer.GetWebViewer(model.pageGuid, true);

                if (viewer != null)
                {
                    // Rejects an empty request and mismatched arrays before anything is
                    // subscribed; the method then returns null itself rather than serialised JSON.
                    if (names.Length < 1 || names.Length != properties.Length)
                    {
                        return null;
                    }

                    // The returned current values are what this endpoint sends back, which lets
                    // the page draw its first frame without waiting for a CheckData poll.
                    changedTags = TagHelper.SubscribeTags(names, properties, model.pageGuid, ref viewer);      // Retorna os valores atuais e adiciona as tags subscritas no webViewer atual     

                    // Per-document tracking is done only when a document name is given; without
                    // one, the tags are subscribed but not recorded under any document.
                    if (!String.IsNullOrEmpty(model.DocumentName))        // dentro do criterio {document_name}/{variable}
                    {
                        for (int i_ = 0; i_ < names.Length; i_++)
                        {
                            string tag = names[i_];
                            int property = properties[i_];

                            // Builds the same "NAME;property" key shape that WriteTag later splits
                            // on ';'.
                            String tag_ = tag + ";" + property.ToString();

                            // Keeps only the text after the last '/', which drops the graphic
                            // prefix. For example, "Screen1/Tank.Level" with property 0 gives
                            // "Tank.Level;0", and after upper-casing this becomes "TANK.LEVEL;0".
                            if (tag_.Contains('/'))   // pesquisado via graphicName e tagName
                            {
                                tag_ = tag_.Substring(tag_.LastIndexOf('/') + 1);
                            }

                            tag_ = tag_.ToUpper();

                            // The per-document entries are HashSets, so subscribing the same tag
                            // and property twice adds only one key.
                            if (viewer.ItemsSubscribeByDoc.ContainsKey(model.DocumentName))
                            {
                                if (viewer.ItemsSubscribeByDoc[model.DocumentName].Contains(tag_).Equals(false))
                                {
                                    viewer.ItemsSubscribeByDoc[model.DocumentName].Add(tag_);
                                }
                            }
                            else
                            {
                                // First tag seen for this document, so the set is created together
                                // with the dictionary entry.
                                HashSet<String> tags_ = new HashSet<string>() { tag_ };
                                viewer.ItemsSubscribeByDoc.Add(model.DocumentName, tags_);
                            }
                        }
                    }
                }
            }
            
            return JsonHelper.ConvertToJsonString(changedTags);
        }




        [HttpPost("unsubscribe")]
        public void Unsubscribe([FromBody] SubscribeModel model)
        {
            // Drops every subscription that belongs to the page; the removal itself is carried out
            // by WebApiServer.
            WebApiServer.Unsubscribe(model.pageGuid);
        }



        [HttpPost("UnsubscribeProperties")]
        public void UnsubscribeProperties([FromBody] SubscribeModel model)
        {
            // Removes only the listed keys for the page, leaving its other subscriptions in place.
            var tags = JsonHelper.ConvertToStringArray(model.tags);
            WebApiServer.UnsubscribeProperties(model.pageGuid, tags);
        }

        [HttpGet("CheckData")]
        public string CheckDataController(string pageGuid, string graphicName)
        {
            return checkData(pageGuid, graphicName);
        }

        [HttpPost("CheckData")]
        public string CheckDataController([FromBody] SubscribeModel model)
        {
            return checkData(model.pageGuid, model.DocumentName, model.screenPath);
        }

        /// <summary>
        /// Builds one poll response with three parts: tags removed since the last poll, changed
        /// items with their types, and whether the graphic needs to reload. An unknown pageGuid
        /// yields an empty CheckDataWebItem instead of an error.
        /// </summary>
        private string checkData(string pageGuid, string graphicName, string screenPath = "/")
        {
            CheckDataWebItem checkDataWeb = new CheckDataWebItem();
            WebViewer viewer = WebApiServer.GetWebViewer(pageGuid, false);
            if (viewer != null)
            {
                checkDataWeb.RemovedTags = TagHelper.CheckRemovedTags(viewer);
                checkDataWeb.ChangedItems = TagHelper.CheckDataWithType(viewer, graphicName, screenPath);
                checkDataWeb.NeedsReload = TagHelper.CheckNeedsReload(viewer, graphicName);
            }
            return JsonHelper.ConvertToJsonString(checkDataWeb);
        }


        /// <summary>
        /// Retorna os itens de evento pendentes do viewer em ordem decrescente e limpa a lista do viewer
        /// </summary>
        /// <param name="pageGuid"></param>
        /// <returns>json com a lista de itens; <see cref="AlarmEventHistItem"/></returns>
        [HttpGet("checkEvents/{pageGuid}")]
        public string CheckEvents(string pageGuid)
        {
            // Starts empty, so an unknown page, an empty queue or any exception all produce the
            // serialised empty list.
            List<AlarmEventHistItem> changedEventBox = new List<AlarmEventHistItem>();
            try
            {
                WebViewer viewer = WebApiServer.GetWebViewer(pageGuid, false);
                if (viewer != null)
                {
                    // The count is read before locking only to skip the lock when nothing is
                    // queued. The copy and the clear then happen under the same lock, so an event
                    // added between them cannot be lost.
                    if (viewer.EventItems.Count > 0)
                    {
                        lock(viewer.EventItems)
                        {
                            // Newest first. Clearing afterwards means each queued event is
                            // delivered to the page once only.
                            changedEventBox = viewer.EventItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList(); // order by decrescente

                            viewer.EventItems.Clear();
                        }
                    }
                }
            }
            catch
            {
            }
           
            return JsonHelper.ConvertToJsonString(changedEventBox);
       
        }


        [HttpGet("getTagType/{tagName}")]
        public string GetTagType(string tagName)
        {
            // The lookup and the meaning of the true flag are handled by TagManager; the string it
            // returns is passed through unchanged.
            return TagManager.GetTagType(tagName, true);
        }

        /// <summary>
        /// Retorna as propriedades relevantes de uma tag 
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns> string no formato <code>nome;propriedade;indice</code></returns>
        [HttpGet("getTagPropertyInfo/{tagName}")]
        public string GetTagPropertyInfo(string tagName)
        {

            try
            {
                // The result has the form "name;property;index". The defaults set below give
                // "name;VALUE;0" for a plain tag, and a name that cannot be resolved gives
                // ";VALUE;0".
                string tagFormatName = TagManager.FormatName(tagName);
                string value;
                int index;
                ITypeString tag;
                ITag propTag = null;
                string prop = "";
                string propName;

                // A leading '@' marks a tag reference; it is stripped so that the lookup uses the
                // bare name.
                if (tagFormatName.StartsWith('@'))
                {
                    tagFormatName = tagFormatName.Substring(1);
                }

                value = "";
                propName = "VALUE";
                index = 0;
                tag = TagManager.GetRuntimeTagFromTagName(tagFormatName);

                // When the full name does not resolve to a real tag, the text after the last '.'
                // is treated as a property and the owner is looked up instead. A name without any
                // '.' makes Substring(0, -1) throw, and the outer catch then returns an empty
                // string.
                if (tag is null || TagManager.IsDummyTag(tag))
                {
                    tag = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.')).ToUpper());
                }

                if (tag is not null && !TagManager.IsDummyTag(tag))
                {
                    // The property is the upper-cased last segment; when it contains '_', its
                    // first character is removed. For "Tank._HI" this gives "_HI" and then "HI".
                    prop = tagName.Substring(tagName.LastIndexOf('.') + 1).ToUpper();
                    if (prop.Contains('_'))
                    {
                        prop = prop.Substring(1);
                    }

                    if (tag is ITag)
                    {
                        value = (tag as ITag).Name.ValueString;

                        // A name ending in ".Value" refers to the value itself, so that suffix is
                        // cut from the tag's name and the property stays VALUE with index 0.
                        if (tagFormatName.EndsWith(".Value"))
                        {
                            value = value.Substring(0, value.LastIndexOf(".Value"));
                        }
                        else if (tagName.Contains('.')) // tag propriedades
                        {
                            // Walks the PropArrayNames values as byte indices until the tag
                            // reports the same property name. The first match stops the search,
                            // and that index is used only when the owner name resolves to a real,
                            // non-dummy tag.
                            foreach (byte item in Enum.GetValues(typeof(PropArrayNames)))
                            {
                                if ((tag as ITag).GetPropertyName(item) == prop)
                                {
                                    propTag = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.'))) as ITag;
                                    // Both operands of the single '&' are evaluated, so IsDummyTag
                                    // runs even when propTag is null.
                                    if (propTag != null & !TagManager.IsDummyTag((ITypeString)propTag))
                                    {
                                        propName = prop;
                                        index = item;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Vector and group nodes are not ITag: their upper-cased full name is
                        // used, and the property is reported with index 1 instead of a
                        // PropArrayNames value.
                        if (tag is DynamicVector)
                        {
                            value = TagManager.GetVectorFullName((tag as DynamicVector)).ToUpper();
                        }
                        else if (tag is TagManager)
                        {
                            value = (tag as TagManager).Name.ToUpper();
                        }

                        propName = prop;
                        index = 1;
                    }
                }


                // Keeps the second '/'-separated segment, not the last one; for example "A/B/C"
                // becomes "B".
                if (value.Contains('/'))
                {
                    value = value.Split('/')[1];
                }


                var line = $"{value};{propName};{index}";

                return line;
            }
            catch
            {
                return "";
            };
        }

        /// <summary>
        /// Retorna o nome da propriedade de uma tag a partir do índice
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com o nome da propriedade</returns>
        [HttpPost("getTagPropertyName")]
        public string GetTagPropertyName([FromBody] TagModel model)
        {
            // FormatName's result is assumed to start with '@'; Substring(1) removes that first
            // character whatever it is.
            string tagName = TagManager.FormatName(model.tagName).Substring(1);  // removendo @

            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);

            if (tag is not null)
            {
                if (tag is ITag)
                {
                    // Only ITag can turn an index into a property name; any other kind of tag, or
                    // an unknown name, returns an empty string.
                    return (tag as ITag).GetPropertyName(model.PropertyIndex);
                }
            }

            return "";
        }

        /// <summary>
        /// Retorna todas tags relevates a variável/tag
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com os nomes das tags</returns>
        [HttpPost("getTagNames")]
        public string GetTagNames([FromBody] TagModel model)
        {
            return getTagNames(model.tagName);
        }

        /// <summary>
        /// Shared by several endpoints and by the history queries, which feed its result back into
        /// the history providers as the tag name. The resolved tag, which may be null, goes to
        /// TagHelper, and how the names are built is decided there.
        /// </summary>
        private string getTagNames(string tagName)
        {
            string tagFormatName = TagManager.FormatName(tagName).Substring(1);  // removendo @

            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagFormatName);

            return TagHelper.GetTagNames(tag);
        }

        /// <summary>
        /// Retorna todas tags de uma tag
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com tags relevantes e seus respectivos indices separados por " "</returns>
        [HttpPost("getTagValues")]
        public string GetTagValues([FromBody] TagModel model)
        {
            string tagName = model.tagName;
            // Checked before FormatName so that a missing name returns an empty string instead of
            // throwing on Substring.
            if (String.IsNullOrEmpty(tagName))
            {
                return "";
            }

            string tagFormatName = TagManager.FormatName(tagName).Substring(1);  // removendo @
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagFormatName);

            if (tag is not null)
            {
                // The member argument selects which values TagHelper returns for this tag.
                return TagHelper.GetValuesFromTag(tag, model.member);
            }
            return "";
        }

        /// <summary>
        /// Retorna o nome de uma tag, sem o caminho, a partir da tag passada por parametro
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com o nome da tag</returns>
        [HttpPost("getTagFullName")]
        public string GetTagFullName([FromBody] TagModel model)
        {
            string tagFormatName = model.tagName;
            tagFormatName = TagManager.FormatName(tagFormatName).Substring(1);  // removendo @

            ITypeString tag = default;
            VectorGeneralTagEnumerator enumerator = default;
            string fullName = default;

            tag = TagManager.GetRuntimeTagFromTagName(tagFormatName);

            // An unknown tag returns an empty string before the enumerator is created.
            if (tag is null)
            {
                return "";
            }

            // The enumerator is given the '@' form again, because the lookup above removed it.
            enumerator = new VectorGeneralTagEnumerator("@" + tagFormatName, null);

            // Only the first enumerated item is examined. A missing item or any error code other
            // than NoError gives an empty string.
            if (enumerator.MoveNext())
            {
                var error = enumerator.Current.ErrorCode;
                if (error.Key == EnumTagStringErrors.NoError)
                {
                    // Parent paths may use backslashes, so they are normalised to '/' before
                    // joining. The joined string always contains '/', so the last segment is
                    // taken: parent "Area\\Line" with TagName "Motor" gives "Area/Line/Motor", and
                    // the result is "Motor".
                    string parent = enumerator.Current.Parent.Replace("\\", "/");
                    fullName = parent + "/" + enumerator.Current.TagName;
                    if (fullName.Contains('/'))
                    {
                        fullName = fullName.Split('/')[fullName.Split('/').Length - 1];
                    }

                    // The enumerator is disposed on both exit paths, the success path here and the
                    // fall-through below.
                    enumerator.Dispose();
                    enumerator = null;
                    return fullName;
                }
            }

            enumerator.Dispose();
            enumerator = null;
            return "";
        }

        /// <summary>
        /// Retorna todas tags relevantes a variável / em que a tag passada por parâmetro esta contida 
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com tags relevantes a variável</returns>
        [HttpPost("getTagNamesFromMember1")]
        public string GetTagNamesFromMember1([FromBody] TagModel model)
        {
            string tagName = model.tagName;
            if (!String.IsNullOrEmpty(tagName))
            {
                // An empty name returns early, because FormatName(...).Substring(1) needs at least
                // one character to remove.
                tagName = TagManager.FormatName(tagName).Substring(1);
            }
            else
            {
                return "";
            }

            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);
            if (tag is not null)
            {
                // The member argument tells TagHelper which name to derive from the tag.
                return TagHelper.GetNameFromTag(tag, model.member);
            }
            return "";
        }

        [HttpPost("getTagNamesFromMember")]
        public string[] GetTagPropertiesIndexes([FromBody] TagModel model)
        {
            // The route is named getTagNamesFromMember, but the result is one "name;index" string
            // per requested property.
            return GetTagPropertiesIndexes(model.tagName, model.properties);
        }

        /// <summary>
        /// The properties argument is a JSON array of property names. For a tag named T and
        /// properties ["hi"], this returns ["T;n"], where n is what GetPropertyIndex("HI") reports.
        /// Returns null when the name does not resolve to an ITag.
        /// </summary>
        private string[] GetTagPropertiesIndexes(string tagName, string propertiesString)
        {
            string[] properties = JsonHelper.ConvertToStringArray(propertiesString);
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(TagManager.FormatName(tagName).Substring(1));
            string[] names = new string[properties.Length];
            if (tag is ITag)
            {
                string str = (tag as ITag).Name.ValueString;
                int i = 0;
                foreach (var item in properties)
                {
                    // Property names are upper-cased before lookup, so "hi" and "HI" give the same
                    // index.
                    var index = (tag as ITag).GetPropertyIndex(item.ToUpper());
                    names[i] = str + ";" + index;
                    i++;
                }
                return names;
            }

            return null;
        }

        [HttpPost("getTagsNamesFromMember")]
        public string GetTagsNamesFromMember([FromBody] TagModel model)
        {
            string[] tagNames;
            string[] propertiesArray;
            string[] keys;
            Dictionary<string, List<string>> listOfTags;

            tagNames = model.tagsName;
            propertiesArray = model.propertiesArray;
            keys = model.keys;
            listOfTags = new Dictionary<string, List<string>>();
            // The three arrays are parallel: tag, properties JSON and output key. If their lengths
            // differ, nothing is processed and the response is an empty JSON object.
            if (tagNames.Length == propertiesArray.Length && tagNames.Length == keys.Length)
            {
                string key;
                string tagName;
                string[] tags;
                for (int i = 0; i < tagNames.Length; i++)
                {
                    key = keys[i];
                    tagName = tagNames[i];

                    tags = GetTagPropertiesIndexes(tagName, propertiesArray[i]);

                    // Tags that are not ITag return null and are skipped, so their key may be
                    // missing from the response.
                    if (tags is not null)
                    {
                        // Requests that reuse a key have their name lists appended under that key
                        // in request order, not replaced.
                        if (!listOfTags.ContainsKey(key))
                        {
                            listOfTags.Add(key, tags.ToList());
                        }
                        else
                        {
                            listOfTags[key].AddRange(tags.ToList());
                        }
                    }
                }
            }

            return JsonHelper.ConvertToJsonString(listOfTags);
        }


        /// <summary>
        /// Retorna o nome da primeira tag de tela do documento (screen) informado
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com o nome da tag ou null</returns>
        [HttpPost("getScrenTagDefault")]
        public string GetScrenTagDefault([FromBody] TagModel model)
        {
            string docName = model.docName;

            if (String.IsNullOrEmpty(docName))
            {
                return null;
            }

            String name = null;
            // The document name comes from the client, so the combined path is checked to stay
            // under the graphics folder before any file is opened. A name such as "../x" leaves
            // that folder and returns null.
            string documentPath = System.IO.Path.Combine(Paths.GraphicsPath, docName);

            if (!IsInsideFolder(Paths.GraphicsPath, documentPath))
            {
                return null;
            }

            GEditor editor = new GEditor();
            // Loads the screen document from disk through the editor; a file that cannot be loaded
            // as a GDocument returns null.
            GDocument document = ((AbstractEditor)editor).CreateDocument(documentPath) as GDocument;

            if (document is null)
            {
                return null;
            }

            String scrName;
            // A name containing '/' is compared with the document's full name after backslashes
            // are turned into '/'; a bare name is compared with the document's short name.
            if (docName.Contains('/'))
            {
                scrName = document.FullNameDocument.Replace(@"\", "/");
            }
            else
            {
                scrName = document.Name;
            }


            // Only an exact, case-sensitive match returns a tag. ElementAtOrDefault on an empty
            // dictionary yields a default pair whose Key is null, so a screen without tags also
            // returns null.
            if (scrName == docName)
            {
                var tagDefault = document.ScreenTags.Dic.ElementAtOrDefault(0);
                name = tagDefault.Key;
            }

            return name;
        }

        /// <summary>
        /// Both paths are made absolute, which resolves ".." segments and treats an empty base as
        /// the current directory. A separator is appended so that base "C:\Graphics" does not match
        /// "C:\Graphics2\x". The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = System.IO.Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            string fullPath = System.IO.Path.GetFullPath(path);

            if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !fullBase.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
            {
                fullBase += System.IO.Path.DirectorySeparatorChar;
            }

            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Escreve o valor em uma variável/tag passada por parâmetro
        /// </summary>
        /// <param name="model"></param>
        [HttpPost("writeTag")]
        public void WriteTag([FromBody] TagModel model)
        {
            // The formatted key decides between two paths: a tag registered in
            // WebApiServer.IndexToEvent, or a value kept only in the page's viewer.
            String key = TagKey.FormatTagName(model.property);
            string value = model.value;

            if (WebApiServer.IndexToEvent.ContainsKey(key))
            {
                var @event = WebApiServer.IndexToEvent[key];
                ITagProperty tagWithIndex = @event.Info as ITagProperty;

                // Events whose Info is not an ITagProperty cannot be written, so the request ends
                // silently.
                if (tagWithIndex is null)
                {
                    return;
                }

                // Flags the write as coming from the server while it runs, and the flag is reset
                // after the lock. The locker is created lazily, so two first writes at the same
                // moment could each create one.
                PermissionHandler.IsServerUpdate = true;

                if (PermissionHandler.ServerUpdateLocker is null)
                {
                    PermissionHandler.ServerUpdateLocker = new object();
                }

                lock (PermissionHandler.ServerUpdateLocker)
                {
                    // Integer tags accept plain integers, TRUE and FALSE as 1 and 0, or a number
                    // that ExponentialToDoubleConverter can read, truncated toward zero; if the
                    // converter returns 12.9, the value becomes "12". Any failure is swallowed and
                    // leaves the text as sent.
                    if (tagWithIndex.Type == EnumTagType.TAG_TYPE_INTEGER)
                    {
                        if (int.TryParse(value, out int intValue))
                        {
                            value = intValue.ToString();
                        }
                        else
                        {
                            try
                            {
                                if (value.ToUpper().Equals("TRUE"))
                                {
                                    value = "1";
                                }
                                else if (value.ToUpper().Equals("FALSE"))
                                {
                                    value = "0";
                                }
                                else
                                {
                                    var convert_value = new ExponentialToDoubleConverter();
                                    double number_with_zero = (double)convert_value.ConvertBack(value, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture);
                                    value = Math.Truncate(number_with_zero).ToString();  // caso seja qualquer número que tenha a letra E -> 1E.
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else if (tagWithIndex.Type == EnumTagType.TAG_TYPE_DOUBLE)
                    {
                        // Double tags map TRUE and FALSE to 1 and 0. NAN ends the request without
                        // writing and clears the server-update flag on the way out; any other text
                        // is passed through the exponential converter.
                        if (value.ToUpper().Equals("TRUE"))
                        {
                            value = "1";
                        }
                        else if (value.ToUpper().Equals("FALSE"))
                        {
                            value = "0";
                        }
                        else if (value.ToUpper().Equals("NAN"))
                        {
                            PermissionHandler.IsServerUpdate = false;
                            return;
                        }
                        else
                        {
                            var convert_value = new ExponentialToDoubleConverter();
                            // The converted double is turned back into text with the current
                            // culture, which is what the tag receives below.
                            value = convert_value.ConvertBack(value, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture).ToString();
                        }
                    }

                    // Index 0 is the root of a vector tree and is written through the tag with
                    // engine info attached. Any other index is assigned directly through the
                    // property wrapper.
                    if (tagWithIndex.Index == 0)       // vetor que é raiz da arvore (index 0)
                    {
                        ITag tag = tagWithIndex.Tag as ITag;

                        if (tag is not null)
                        {
                            if (_engineInfo is null)
                            {
                                _engineInfo = new EngineInfo(TagHelper.engine);
                            }

                            if (!String.IsNullOrEmpty(model.docName))
                            {
                                _engineInfo.Info = model.docName;
                            }

                            // Date-time values are converted from their protobuf text form; a
                            // conversion or write failure is swallowed and nothing is written.
                            if (tagWithIndex.Type == EnumTagType.TAG_TYPE_DATETIME)
                            {
                                try
                                {
                                    var convertValue = Kernel.Helpers.ProtobufConverter.ConvertToDatetime(value);
                                    tag.SetValueWithEngineInfo(convertValue, _engineInfo);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // comando de escrita de valor de tag única
                                tag.SetValueWithEngineInfo(value, _engineInfo);
                            }
                        }
                        else
                        {
                            tagWithIndex.Value = value;
                        }
                    }
                    else
                    {
                        tagWithIndex.Value = value;
                    }
                }

                PermissionHandler.IsServerUpdate = false;

                // When the tag now compares equal to the written text, the method returns without
                // signalling the event; otherwise @event.Set() notifies whatever waits on this
                // key.
                if (((IComparable)tagWithIndex).CompareTo(value) == 0)
                {
                    return;
                }

                @event.Set();
            }
            else
            {
                // Keys without a registered event belong to values held only by the page's viewer.
                WebViewer viewer = WebApiServer.getCurrentWebViewer(model.pageGuid);

                if (viewer is null)
                {
                    return;
                }

                string itemKey = key;
                // Viewer items are stored by name alone, so the ";property" suffix that
                // SubscribeWithType adds is cut off. For example, "TANK;0" becomes "TANK".
                if (itemKey.Contains(";"))
                {
                    itemKey = itemKey.Substring(0, itemKey.IndexOf(";"));
                }

                ViewerTagItem viewerItem = viewer.GetViewerTagValue(itemKey);

                if (viewerItem is null)
                {
                    return;
                }

                // Writing the value the item already holds is ignored, so no update is queued.
                if (viewerItem.Value != null && viewerItem.Value.ToString() == value)
                {
                    return;
                }

                viewerItem.Value = value;

                // The change keeps the full key with its property suffix and the item's existing
                // type, so the page receives it in the same form as CheckData's changed items.
                ChangedItemWithType tagValue = new ChangedItemWithType();
                tagValue.Key = key;
                tagValue.Value = value;
                tagValue.Type = viewerItem.Type;

                // Locked on viewer.Items so that adding this update cannot interleave with other
                // code that locks the same list.
                lock (viewer.Items)
                {
                    viewer.AddItemForUpdate(tagValue);
                }
            }
        }

        /// <summary>
        /// Lê o valor de uma variável/tag registrada em evento
        /// </summary>
        /// <param name="model"></param>
        /// <returns> string com o valor da tag ou null caso não seja encontrada</returns>
        [HttpPost("ReadTag")]
        public string ReadTag([FromBody] TagModel model)
        {
            String key;
            // Uses the same key formatting as WriteTag. Only registered ITagProperty events can be
            // read, and anything else returns null.
            if (WebApiServer.IndexToEvent.ContainsKey(key = TagKey.FormatTagName(model.property)))
            {
                var @event = WebApiServer.IndexToEvent[key];
                if (@event.Info is ITagProperty tagWithIndex)
                    return tagWithIndex.ValueString;
            }

            return null;
        }

        /// <summary>
        /// Devolve label para o viewer com dados do mesmo
        /// </summary>
        /// <param name="pageGuid"></param>
        /// <returns>string[] com 4 posições com respectivamente: nome do usuário na tela ativa, nome do perfil do usuário,
        ///  timestamp hora/data (server) que foi ativado
        /// e tempo em segundos desde a ativação</returns>
        [HttpGet("getSystemTagsViewer/{pageGuid}")]
        public string[] GetSystemTagsViewer(string pageGuid)
        {
            // All four slots stay empty strings when the page or its user is unknown, so the
            // client always receives an array of four.
            string[] tagText = { "", "", "", "" };
            WebViewer viewer = WebApiServer.getCurrentWebViewer(pageGuid);

            if (viewer != null && viewer.CurrentUser != null)
            {
                tagText[0] = viewer.CurrentUser.Name;

                tagText[1] = viewer.CurrentUser.UserProfile.Name;

                // Activation time is formatted with the project's date format in the invariant
                // culture, so the text does not depend on the server's locale.
                tagText[2] = viewer.ActivatedTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);

                TimeSpan timeTaken = DateTime.Now - viewer.ActivatedTime;
                // Seconds are cast to int, which truncates; for example, 90.9 seconds since
                // activation becomes "90".
                tagText[3] = ((int)timeTaken.TotalSeconds).ToString();
            }

            return tagText;
        }

        /// <summary>
        /// Devolve o ip do viewer
        /// </summary>
        /// <returns>string com ip do viewer</returns>
        [HttpPost("GetViewerIP")]
        public string GetViewerIP()
        {
            string ip = WebApiServer.GetClientIp(Request);

            // A client on the same machine reports "localhost", so the value of the runtime tag
            // "MachineIP" is returned in its place when that tag exists.
            if (ip.ToLower().Contains("localhost"))
            {
                var tagIPHMI = (TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag);
                if (tagIPHMI is not null)
                {
                    ip = tagIPHMI.Value.ValueString;
                }
            }

            return ip;
        }

        /// <summary>
        /// Devolve o hostname do viewer visto do server
        /// </summary>
        /// <returns>string com o host name do computador do viewer</returns>

        [HttpPost("GetHostName")]
        public string GetHostName()
        {
            string ipAddress = WebApiServer.GetClientIp(Request);

            // Same localhost substitution as GetViewerIP, so the DNS lookup is done on a usable
            // address.
            if (ipAddress.ToLower().Contains("localhost"))
            {
                var tagIPHMI = (TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag);
                if (tagIPHMI is not null)
                {
                    ipAddress = tagIPHMI.Value.ValueString;
                }
            }

            string hostName;
            System.Net.IPHostEntry ent;

            try
            {
                // Given an IP address, GetHostEntry does a reverse DNS lookup. Only a
                // SocketException is caught and turned into an empty result.
                ent = System.Net.Dns.GetHostEntry(ipAddress.ToString());
            }
            catch (System.Net.Sockets.SocketException)
            {
                ent = null;
            }

            if (ent is null)
            {
                return "";
            }

            hostName = ent.HostName;

            // Keeps only the text before the first '.'; for example "pc01.plant.local" becomes
            // "pc01".
            if (hostName.Contains("."))
            {
                hostName = hostName.Substring(0, hostName.IndexOf("."));
            }

            return hostName;
        }


        /// <summary>
        /// Devolve os grupos de tags do runtime 
        /// </summary>
        /// <returns>lista com os nomes das tags</returns>
        [HttpPost("GetITagsNames")]
        public List<string> GetITagsNames(TagModel model)
        {
            // The text in tagName is handed to TagManager as is; it decides which names belong to
            // it.
            return TagManager.GetITagsNames(model.tagName);
        }

        /// <summary>
        /// Devolve informações de Min e Max das tags
        /// </summary>
        /// <param name="model"></param>
        [HttpPost("GetTagsMinMax")]
        public List<string> GetTagsMinMax(TagModel model)
        {
            var result = new List<string>();
            foreach(var tagName in model.tagsName)
            {
                // Only numeric tags have limits; unknown or non-numeric names are skipped, so the
                // list can be shorter than the request and is not aligned with it by index.
                var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITagNumeric;
                if (tag is not null)
                {
                    // Each entry is a separate JSON string. Commas in the limits are replaced with
                    // dots so that decimal-comma text such as "12,5" reaches the client as "12.5".
                    var obj = new JsonObject
                            {
                                { "name", tagName },
                                { "min", tag.MinValue.ValueString.Replace(",", ".") },
                                { "max", tag.MaxValue.ValueString.Replace(",", ".") }
                            };
                    result.Add(obj.ToJsonString());
                }
               
            }
            return result;
        }        

        #region Alarms

        /// <summary>
        /// Removes any existing subscription with the same method and target before adding one, so
        /// repeated registration leaves one copy of the handler.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {
            if (waitForGetAlarmHistoryHandlerItems is not null)
            {
                UnregisterOnGetAlarmHistoryEventItems(handler);
            }

            waitForGetAlarmHistoryHandlerItems += handler;
        }

        /// <summary>
        /// Walks a snapshot of the invocation list and subtracts the handler once for each entry
        /// with the same method and target, which removes every duplicate. The same pattern is used
        /// for the other handler events below.
        /// </summary>
        public static void UnregisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {
            if (waitForGetAlarmHistoryHandlerItems is null)
            {
                return;
            }

            var ds = waitForGetAlarmHistoryHandlerItems.GetInvocationList();
            for (var i = 0; i < ds.Length; i++)
            {
                var del = ds[i];
                if (!del.Method.Equals(handler.Method))
                {
                    continue;
                }

                if (del.Target != handler.Target)
                {
                    continue;
                }

                waitForGetAlarmHistoryHandlerItems -= handler;
            }
        }

        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler is not null)
            {
                UnregisterOnGetOldestEvent(handler);
            }

            _getOldestEventHandler += handler;
        }

        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler is null)
            {
                return;
            }

            var ds = _getOldestEventHandler.GetInvocationList();
            for (var i = 0; i < ds.Length; i++)
            {
                var del = ds[i];
                if (!del.Method.Equals(handler.Method))
                {
                    continue;
                }

                if (del.Target != handler.Target)
                {
                    continue;
                }

                _getOldestEventHandler -= handler;
            }
        }

        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler is not null)
            {
                UnregisterOnGetEvents(handler);
            }

            _getEventsHandler += handler;
        }

        public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler is null)
            {
                return;
            }

            var ds = _getEventsHandler.GetInvocationList();
            for (var i = 0; i < ds.Length; i++)
            {
                var del = ds[i];
                if (!del.Method.Equals(handler.Method))
                {
                    continue;
                }

                if (del.Target != handler.Target)
                {
                    continue;
                }

                _getEventsHandler -= handler;
            }
        }

        /// <summary>
        /// Dispara evento de obtenção de lista de itens de alarmes do passado
        /// </summary>
        /// <param name="model"></param>
        [HttpPost("GetAlarmHistoryBatch")]
        public string GetAlarmHistoryBatch([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] changedAlarmHist;

            // Returns alarm items for each tag paired with its own list of fields, sorted newest
            // first.
            changedAlarmHist = GetMergedAlarmHistoryItems(model.tagNames, model.fieldsList, model.descriptions, model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            if(model.GroupHistItems)
            {
                // When grouping is requested, the list is reversed to oldest-first and then handed
                // to AlarmHelper.MergeHistItems, which combines the items.
                changedAlarmHist = AlarmHelper.MergeHistItems(changedAlarmHist.Reverse().ToList()).ToArray();
            }

            return JsonHelper.ConvertToJsonString(changedAlarmHist);
        }

        /// <summary>
        /// Dispara evento de obtenção de lista de itens de alarmes do passado
        /// </summary>
        /// <param name="model"></param>
        [HttpPost("getAlarmHistory")]
        public string GetAlarmHistory([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] changedAlarmHist;

            // This endpoint takes a single tag, whose name is resolved through getTagNames, with a
            // JSON field list. Unlike the batch endpoint, it returns the JSON form of null when
            // there is nothing to query.
            string[] fields = JsonHelper.ConvertToStringArray(model.fields);
            changedAlarmHist = GetAlarmHistoryItems(getTagNames(model.tagName), fields, model.description, model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            
            return JsonHelper.ConvertToJsonString(changedAlarmHist);
        }

        /// <summary>
        /// Retorna os eventos desde o evento mais antigo até agora
        /// </summary>
        [HttpPost("getEventHistoryItems")]
        public string GetEventHistoryItems()
        {
            // Both ends default to now, so without an oldest-event provider the query covers an
            // empty range.
            DateTime startDateTime = DateTime.Now;
            if (_getOldestEventHandler is not null)
            {
                startDateTime = _getOldestEventHandler.Invoke();
            }
            DateTime endDateTime = DateTime.Now;

            AlarmEventHistItem[] changedEventHist = GetEventItems(startDateTime, endDateTime);

            return JsonHelper.ConvertToJsonString(changedEventHist);
        }

        /// <summary>
        /// Retorna alarmes e eventos do período informado
        /// </summary>
        [HttpPost("getAlarmAndEventHistory")]
        public string GetAlarmAndEventHistory([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] changedHist;

            // Alarm items and event items from the same time window are merged into one list,
            // newest first.
            changedHist = GetAlarmAndEventHistoryItems(model.tagNames, model.fieldsList, model.descriptions, model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            if (model.GroupHistItems)
            {
                // Same grouping as GetAlarmHistoryBatch: the list is reversed to oldest-first
                // before merging.
                changedHist = AlarmHelper.MergeHistItems(changedHist.Reverse().ToList()).ToArray();
            }

            return JsonHelper.ConvertToJsonString(changedHist);
        }

        #endregion


        /// <summary>
        /// Busca alarmes de uma tag no período informado
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="fields"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isAbsolut"></param>
        /// <param name="isForward"></param>
        /// <param name="isBackward"></param>
        /// <param name="relative"></param>
        /// <param name="dateFormat"></param>
        /// <returns>lista de itens de alarmes; <see cref="AlarmEventHistItem"/>
        /// caso não haja alarmes a consultar a função retorna null</returns>
        private AlarmEventHistItem[] GetAlarmHistoryItems(string tagName, string[] fields, string description, string startTime, string endTime,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            var alarmsList = new List<Tuple<string, AlarmFields>>();
            // Each field of the single tag becomes one (tag, field) pair. A field containing TRUE
            // or FALSE in any case is mapped to "True" or "False". Enum.Parse is case-sensitive
            // and throws for names that AlarmFields does not define; that exception is not caught
            // here.
            for (int i = 0; i < fields.Length; i++)
            {
                var field = fields[i];
                string alamfield;
                if (field.ToUpper().Contains("TRUE"))
                {
                    alamfield = "True";
                }
                else if (field.ToUpper().Contains("FALSE"))
                {
                    alamfield = "False";
                }
                else
                {
                    alamfield = field;
                }
                var alarmField = (AlarmFields)Enum.Parse(typeof(AlarmFields), alamfield);
                var alarmTag = new Tuple<string, AlarmFields>(tagName, alarmField);
                
                alarmsList.Add(alarmTag);
            }

            return QueryAlarmHistory(alarmsList, startTime, endTime, isAbsolut, isForward, isBackward, relative, dateFormat);
        }

        private AlarmEventHistItem[] GetMergedAlarmHistoryItems(List<string> tagsNames, List<List<string>> fieldsList, List<string> descriptions, string startTime, string endTime,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            var result = new List<AlarmEventHistItem>();

            // Tag names and field lists are paired by index. A length mismatch, no pairs at all,
            // or a null answer from QueryAlarmHistory all give an empty array, never null.
            if (tagsNames.Count == fieldsList.Count)
            {
                var alarmsList = new List<Tuple<string, AlarmFields>>();
                for (int i = 0; i < tagsNames.Count; i++)
                {
                    string tagName = tagsNames[i];
                    List<string> fields = fieldsList[i];
                    foreach (string field in fields)
                    {
                        AlarmFields alarmField = GetAlarmField(field);
                        var alarmTag = new Tuple<string, AlarmFields>(tagName, alarmField);
                        alarmsList.Add(alarmTag);
                    }
                }

                var hist = QueryAlarmHistory(alarmsList, startTime, endTime, isAbsolut, isForward, isBackward, relative, dateFormat);
                if (hist != null)
                {
                    result.AddRange(hist.ToList());
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Performs the same TRUE/FALSE mapping as GetAlarmHistoryItems. Any other text must match
        /// an AlarmFields name exactly, or Enum.Parse throws.
        /// </summary>
        private AlarmFields GetAlarmField(string field)
        {
            string alamfield;
            if (field.ToUpper().Contains("TRUE"))
            {
                alamfield = "True";
            }
            else if (field.ToUpper().Contains("FALSE"))
            {
                alamfield = "False";
            }
            else
            {
                alamfield = field;
            }
            return (AlarmFields)Enum.Parse(typeof(AlarmFields), alamfield);
        }

        private AlarmEventHistItem[] QueryAlarmHistory(List<Tuple<string, AlarmFields>> alarmsList, string startTime, string endTime,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            // Returns null, not an empty array, when there is nothing to ask for or no provider is
            // registered; callers tell these cases apart.
            if (alarmsList == null || alarmsList.Count == 0 || waitForGetAlarmHistoryHandlerItems is null)
            {
                return null;
            }

            try
            {
                DateTime startDateTime;
                DateTime endDateTime;

                var startEndDate = GetDateTimesStartEnd(startTime, endTime, isAbsolut, isForward, isBackward, relative, dateFormat);
                // GetDateTimesStartEnd returns two dates, so the fallbacks to now apply only if
                // that ever changes.
                startDateTime = startEndDate.Length != 0 ? startEndDate[0] : DateTime.Now;
                endDateTime = startEndDate.Length > 1 ? startEndDate[1] : DateTime.Now;

                var items = new List<AlarmHistItem>();
                var hist = waitForGetAlarmHistoryHandlerItems.Invoke(alarmsList, startDateTime, endDateTime, null);
                if (hist != null)
                {
                    items.AddRange(hist);
                }

                var result = new List<AlarmEventHistItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    result.Add(new AlarmEventHistItem());
                    result[i].Message = items[i].MessageString;
                    result[i].Priority = items[i].PriorityInt;
                    // Times are sent as text already wrapped in double quotes and formatted in the
                    // invariant culture. Return and acknowledge times are empty strings while the
                    // alarm has none.
                    result[i].StartTime = "\"" + items[i].StartTimeDate.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"";
                    result[i].ReturnTime = items[i].ReturnTimeDate.HasValue ? "\"" + items[i].ReturnTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    result[i].AckTime = items[i].AckTimeDate.HasValue ? "\"" + items[i].AckTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    result[i].AlarmState = (int)items[i].AlarmStateEnum;
                    result[i].LastAlarmState = (int)items[i].LastAlarmStateEnum;
                    result[i].TagName = items[i].TagName;
                    result[i].Group = items[i].GroupString;
                    result[i].Type = items[i].Type;
                    // ObjectType marks where each item came from, so a client reading the merged
                    // alarm-and-event list can tell alarms from events.
                    result[i].ObjectType = "AlarmItem";
                    result[i].TagValue = items[i].TagValue;
                    result[i].Commentary = items[i].Commentary;
                    result[i].Description = items[i].TagDescription;
                }

                // Sorted newest first by OrderTime, which AlarmEventHistItem derives from the
                // fields set above.
                result = result.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();

                return result.ToArray();
            }
            catch (Exception)
            {
                // Any failure in the date handling, the provider or the mapping gives an empty
                // array, so the client sees no alarms instead of an error.
                return new AlarmEventHistItem[0];
            }
        }

        /// <summary>
        /// Builds the query window from the client's fields. "Now" or text that cannot be parsed in
        /// dateFormat gives the current time; an empty dateFormat falls back to the project format.
        /// </summary>
        private DateTime[] GetDateTimesStartEnd(string startTime, string endTime, bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            DateTime startDateTime = DateTime.Now;
            DateTime endDateTime = DateTime.Now;

            if (string.IsNullOrEmpty(dateFormat))
            {
                dateFormat = ProjectSettingsHandler.DateTimeFormatWithSeparator;
            }

            if (!startTime.Equals("Now"))
            {
                if (!DateTime.TryParseExact(startTime, dateFormat,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out startDateTime))
                {
                    startDateTime = DateTime.Now;
                }
            }

            // In absolute mode the end is parsed the same way, and reversed dates are swapped so
            // that start is never later than end.
            if (isAbsolut)
            {
                if (!endTime.Equals("Now"))
                {
                    if (!DateTime.TryParseExact(endTime, dateFormat,
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out endDateTime))
                    {
                        endDateTime = DateTime.Now;
                    }
                }

                if (startDateTime > endDateTime) // se as datas vierem invertidas
                {
                    DateTime auxDateTime = startDateTime;
                    startDateTime = endDateTime;
                    endDateTime = auxDateTime;
                }
            }
            else
            {
                // In relative mode the window is measured from the start. With relative "01:00:00"
                // and start "Now", isBackward gives [now-1h, now], isForward gives [now, now+1h],
                // and both flags give [now-1h, now+1h]. Text that TimeSpan cannot parse leaves a
                // zero span, so start equals end.
                TimeSpan relativeSpan = new TimeSpan();
                TimeSpan.TryParse(relative, out relativeSpan);

                endDateTime = startDateTime;

                if (isBackward)
                {
                    startDateTime = startDateTime.Subtract(relativeSpan);
                }

                if (isForward)
                {
                    endDateTime = endDateTime.Add(relativeSpan);
                }
            }


            DateTime[] dates = new DateTime[2];
            dates[0] = startDateTime;
            dates[1] = endDateTime;

            return dates;
        }

        private AlarmEventHistItem[] GetEventItems(DateTime startDateTime, DateTime endDateTime)
        {
            AlarmEventHistItem[] eventItems;
            try
            {
                var items = new List<EventItem>();

                // Without a registered provider, no events are added and the result is an empty
                // array.
                if (_getEventsHandler is not null)
                {
                    items.AddRange(_getEventsHandler.Invoke(startDateTime, endDateTime, null));
                }

                var result = new List<AlarmEventHistItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    result.Add(new AlarmEventHistItem());
                    result[i].Message = items[i].MessageString;
                    result[i].Priority = items[i].PriorityInt;
                    result[i].Group = items[i].GroupString;
                    // Events carry a single time, quoted and formatted in the same way as the
                    // alarm times.
                    result[i].EventTime = "\"" + items[i].EventTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"";
                    result[i].ObjectType = "EventItem";
                }

                result = result.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
                eventItems = result.ToArray();
            }
            catch
            {
                eventItems = new AlarmEventHistItem[0];
            }

            return eventItems;
        }

        private AlarmEventHistItem[] GetAlarmAndEventHistoryItems(List<string> tagsNames, List<List<string>> fieldsList, List<string> descriptions, string startTime, string endTime,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            DateTime startDateTime;
            DateTime endDateTime;

            // These dates are used for the events only. GetMergedAlarmHistoryItems computes its
            // own window from the same arguments, so with "Now" the two windows can differ by the
            // time between the two calls.
            var startEndDate = GetDateTimesStartEnd(startTime, endTime, isAbsolut, isForward, isBackward, relative, dateFormat);
            startDateTime = startEndDate.Length != 0 ? startEndDate[0] : DateTime.Now;
            endDateTime = startEndDate.Length > 1 ? startEndDate[1] : DateTime.Now;

            List<AlarmEventHistItem> result = new List<AlarmEventHistItem>();
            result.AddRange(GetMergedAlarmHistoryItems(tagsNames, fieldsList, descriptions, startTime, endTime, isAbsolut, isForward, isBackward, relative, dateFormat));  // alarmsHist
            result.AddRange(GetEventItems(startDateTime, endDateTime));  // eventHist

            // Sorted again after merging, so that alarms and events end up interleaved by time
            // instead of one block after the other.
            result = result.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();   // decrescente

            return result.ToArray();
        }

        [HttpPost("ConvertAlarmMessage")]
        public string ConvertAlarmMessage([FromBody] AlarmHistoryModel model)
        {
            string message = model.Message;
            // '#' stands for the alarm's own tag. With tagName "Tank", "Level #Value" becomes
            // "Level @Tank.Value".
            if (message.Contains('#'))
            {
                message = message.Replace('#'.ToString(), "@" + model.tagName + ".");
            }
            // References marked with '@' are then replaced by the current tag values; the
            // replacement is done by TagManager.
            if (message.Contains('@'))
            {
                message = Kernel.Tag.TagManager.ChangeTagsNameToValue(message);
            }


            return message;
        }


        #region getTagsHistory

        /// <summary>
        /// Same single-copy registration as the alarm handlers.
        /// </summary>
        public static void RegisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {
            if (_getTagHistoryHandler is not null)
            {
                UnregisterOnGetTagHistoryEvent(handler);
            }

            _getTagHistoryHandler += handler;
        }

        /// <summary>
        /// Entries are matched by method only, but the removal uses delegate equality, which
        /// compares method and target, so an entry with the same method and another target is not
        /// removed. The tags-history unregister below works the same way.
        /// </summary>
        public static void UnregisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {
            if (_getTagHistoryHandler is null)
            {
                return;
            }

            var ds = _getTagHistoryHandler.GetInvocationList();
            for (var i = 0; i < ds.Length; i++)
            {
                var del = ds[i];
                if (!del.Method.Equals(handler.Method))
                {
                    continue;
                }

                _getTagHistoryHandler -= handler;
            }
        }

        public static void RegisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {
            if (_getTagsHistoryHandler is not null)
            {
                UnregisterOnGetTagsHistoryEvent(handler);
            }

            _getTagsHistoryHandler += handler;
        }

        public static void UnregisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {
            if (_getTagsHistoryHandler is null)
            {
                return;
            }

            var ds = _getTagsHistoryHandler.GetInvocationList();
            for (var i = 0; i < ds.Length; i++)
            {
                var del = ds[i];
                if (!del.Method.Equals(handler.Method))
                {
                    continue;
                }

                _getTagsHistoryHandler -= handler;
            }
        }

        [HttpPost("getTagHistory")]
        public string GetTagHistory([FromBody] TagHistoryModel model)
        {
                // Client dates are milliseconds since 1970-01-01. The local UTC offset at the time
                // of the request is added to the base, so the result is in local time. With an
                // offset of -3h, a startDate of 1000 gives 1969-12-31 21:00:01.
                TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);

                DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dateTime += utcOffset;

                // Starts as an empty array, so without a provider the response is "[]" rather than
                // null.
                string[] result = new string[0];

                var start = dateTime.AddMilliseconds(model.startDate);
                var end = dateTime.AddMilliseconds(model.endDate);

                if (_getTagHistoryHandler is not null)
                {
                    // The tag name is resolved through getTagNames before it is passed to the
                    // provider.
                    string name = getTagNames(model.tagName);
                    result = _getTagHistoryHandler(name, start, end, model.interval, model.bucketsNumber);
                }

                return JsonHelper.ConvertToJsonString(result);
        }




        [HttpPost("getTagsHistory")]
        public string GetTagsHistory([FromBody] TagHistoryModel model)
        {
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);

            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTime += utcOffset;

            // Stays null without a provider, so the response is the JSON form of null, unlike
            // GetTagHistory's empty array.
            Dictionary<string, List<string>> result = null;

            var start = dateTime.AddMilliseconds(model.startDate);
            var end = dateTime.AddMilliseconds(model.endDate);

            if (_getTagsHistoryHandler is not null)
            {

                List<string> names_ = new List<string>();

                // Each name is resolved on its own and kept in request order; a name that does not
                // resolve still adds whatever getTagNames returns for it.
                foreach (string tagName in model.tagsName)
                {
                    string name = getTagNames(tagName);
                    names_.Add(name);
                }

                result = _getTagsHistoryHandler(names_, start, end, model.interval, model.bucketsNumber);
            }

            return JsonHelper.ConvertToJsonString(result);
        }


        #endregion

        #region novos métodos


        /// <summary>
        /// Pega o nome dos campos de alarmes para montar o gráfico
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Lista de strings com os nomes dos campos de alarmes</returns>
        [HttpPost("GetAlarmFields")]
        public List<string> GetAlarmFields([FromBody] SVTagModel model)
        {
            var result = new List<string>();
            var tag = TagManager.GetRuntimeTagFromTagName(model.TagName) as ITag;
            if (tag is not null)
            {
                // Numeric tags offer the limit and state fields and boolean tags offer True and
                // False; these are the strings that GetAlarmField later parses. Any other tag
                // kind, or an unknown name, gives an empty list.
                if (tag is ITagNumeric)
                {
                    result.Add("LoLo");
                    result.Add("Lo");
                    result.Add("Hi");
                    result.Add("HiHi");
                    result.Add("Deviation");
                    result.Add("Freeze");
                    result.Add("WatchDog");
                    result.Add("Enumeration");
                }
                else if ((tag is ITagBool))
                {
                    result.Add("True");
                    result.Add("False");
                }
            }
            return result;
        }

        /// <summary>
        /// Pega a lista de tags de um determinado grupo
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Lista de strings com os nomes das tags</returns>
        [HttpPost("GetTagsFromGroup")]
        public List<string> GetTagsFromGroup([FromBody] TagsGroupModel model)
        {
            // The false flag is passed through to TagsGroupUtil, which decides what it changes.
            return TagsGroupUtil.GetTagsFromGroup(model.GroupName, false);
        }

        /// <summary>
        /// Pega a lista de todos os grupos de tags com as tags que eles contém
        /// </summary>
        /// <returns>Um dicionário que tem como chave o nome do grupo, e como valor um array de strings com os nomes das tags que os compõe</returns>
        [HttpPost("GetAllTagsGroup")]
        public Dictionary<string, List<string>> GetAllTagsGroup()
        {
            // Returns every group keyed by name; the true flag is passed through to TagsGroupUtil.
            return TagsGroupUtil.GetAllTagsGroup(true);
        }

        /// <summary>
        /// Pega o nome legível do valor de um enumerador
        /// </summary>
        [HttpPost("GetAlarmEnumerationType")]
        public string GetAlarmEnumerationType(AlarmEnumeratorModel model)
        {
            // When no readable name is found for the value, the response falls back to
            // "Enumeration(name)", for example "Enumeration(Modes)".
            var result = AlarmsUtil.GetEnumerationType(model.EnumName, model.TagValue);
            if (result == null)
            {
                return string.Format("Enumeration({0})", model.EnumName);
            }
            return result;
        }

        /// <summary>
        /// Seta o valor passado como comentário de uma tag
        /// </summary>
        [HttpPost("SetAckCommentary")]
        public void SetAckCommentary([FromBody] CommentaryModel model)
        {
            // Tag name, type and commentary from the request are passed straight to
            // TagManager.EvleVelentary.
            TagManager.EvleVelentary(model.TagName, model.Type, model.Commentary);
        }

        /// <summary>
        /// Busca o comentário de uma tag que ele tenha a propriedade de comentário
        /// </summary>
        [HttpPost("GetAckCommentary")]
        public string GetAckCommentary([FromBody] CommentaryModel model)
        {
            // Reads back the commentary stored for the tag and type; what is returned when none
            // exists is decided by TagManager.
            return TagManager.GetCommentary(model.TagName, model.Type);
        }
        #endregion
    }
}
