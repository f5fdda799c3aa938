/*
 * Exposes tag-history operations as static functions: reading history for one or many tags,
 * exporting it to text files, pushing past values into a tag, and editing history definitions.
 * Local reads and loads go through three static events that another component fills by calling the
 * Register methods. With no handler registered, the local read paths return null and loading does
 * nothing. Many operations, and every function in the PhiFunctions region, first check
 * ViewerTagManager.IsRunning and, when it is true, forward to HistoryClientHelper instead of the
 * local path. GetTagsByTimestamp merges several tags' histories into one time-sorted table, fills
 * gaps from earlier rows and thins rows by a minimum interval. ExportTagsByTimestamp writes those
 * lines to a file.
 */
using Kernel;
using Kernel.History;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ConfigSuite;
using static ConfigSuite.ProjectSettings.ProjectSettingsHandler;
using static ConfigSuite.Internationalization.StringTable;
using ConfigSuite.ProjectSettings;
using WPFHelpers.History;
using Kernel.Helpers;
using System.Data;
using Kernel.Messages;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Abstract and holding only static members, so callers use it through the type name.
    /// </summary>
    [BriteDex]
    public abstract class SVHistory
    {

        /// <summary>
        /// Handlers that copy history into a target tag. LoadHistoryToTag validates its arguments
        /// and then raises this event with the parsed start date and the resolved target tag.
        /// </summary>
        private static event LoadHistoryToTagHandler loadHistoryToTagHandler;

        /// <summary>
        /// When the event already has handlers, Unregister runs first, so registering the same
        /// handler again leaves one copy rather than two calls per raise.
        /// </summary>
        public static void RegisterOnLoadHistoryToTag(LoadHistoryToTagHandler handler)
        {
            if (loadHistoryToTagHandler == null)
            {
                loadHistoryToTagHandler += handler;
                return;
            }

            UnregisterOnLoadHistoryToTag(handler);
            loadHistoryToTagHandler += handler;
        }
        /// <summary>
        /// Walks the invocation list and subtracts handler once for each entry whose method equals
        /// handler's method. Delegate subtraction removes only an entry equal to handler (same
        /// method and same target), and a subtraction that finds nothing leaves the event
        /// unchanged. The loop works on the snapshot taken before any removal.
        /// </summary>
        public static void UnregisterOnLoadHistoryToTag(LoadHistoryToTagHandler handler)
        {
            if (loadHistoryToTagHandler == null)
                return;

            var delegates = loadHistoryToTagHandler.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                if (delegates[i].Method == handler.Method)
                    loadHistoryToTagHandler -= handler;
            }
        }
        /// <summary>
        /// Raises the load event only when a handler exists; with several handlers, each is called
        /// in registration order with the same arguments.
        /// </summary>
        private static void callOnLoadHistoryToTag(DateTime startDate, int daysCount, string sourceTagName, long numberOfValues, Kernel.Tag.ITypeString targetTag)
        {

            if (loadHistoryToTagHandler != null)
                loadHistoryToTagHandler(startDate, daysCount, sourceTagName, numberOfValues, targetTag);

        }

        /// <summary>
        /// Source for single-tag history reads. Because the delegate returns a value, when several
        /// handlers are registered the event call yields only the last handler's result.
        /// </summary>
        private static event GetHistoryHandler getHistoryHandler;

        /// <summary>
        /// Same re-registration rule as RegisterOnLoadHistoryToTag: remove an existing equal
        /// handler, then add it once.
        /// </summary>
        public static void RegisterGetHistory(GetHistoryHandler handler)
        {
            if (getHistoryHandler == null)
            {
                getHistoryHandler += handler;
                return;
            }

            UnregisterGetHistory(handler);
            getHistoryHandler += handler;
        }
        public static void UnregisterGetHistory(GetHistoryHandler handler)
        {
            if (getHistoryHandler == null)
                return;

            var delegates = getHistoryHandler.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                if (delegates[i].Method == handler.Method)
                    getHistoryHandler -= handler;
            }
        }

        /// <summary>
        /// Local read of one tag's history through the registered handler. Returns null for a null
        /// or empty name or when no handler is registered. interval and bucketsNumber are passed
        /// through unchanged, so the handler defines their meaning.
        /// </summary>
        public static HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval, double bucketsNumber)
        {
            if (string.IsNullOrEmpty(tagName) || getHistoryHandler == null)
                return null;

            return getHistoryHandler(tagName, start, end, interval, bucketsNumber);
        }

        /// <summary>
        /// Source for multi-tag history reads, used by getTagsHistory; the same last-handler-wins
        /// rule applies to its return value.
        /// </summary>
        private static event GetHistorisHandler getHistoriesHandler;
        public static void RegisterGetHistories(GetHistorisHandler handler)
        {
            if (getHistoriesHandler == null)
            {
                getHistoriesHandler += handler;
                return;
            }

            UnregisterGetHistories(handler);
            getHistoriesHandler += handler;
        }
        public static void UnregisterGetHistories(GetHistorisHandler handler)
        {
            if (getHistoriesHandler == null)
                return;

            var delegates = getHistoriesHandler.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                if (delegates[i].Method == handler.Method)
                    getHistoriesHandler -= handler;
            }
        }

        /// <summary>
        /// Reads several tags in one call through the registered handler and always passes 0 as the
        /// final argument. Returns null when no handler is registered or the list is null; an empty
        /// list is still passed to the handler.
        /// </summary>
        public static HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval)
        {
            if (getHistoriesHandler == null || tagsName == null)
                return null;

            return getHistoriesHandler(tagsName, start, end, interval, 0);
        }

        /// <summary>
        /// Copies past values of a source tag into a target tag. In a viewer it forwards the raw
        /// strings to HistoryClientHelper and does no local checks. Locally, the source must
        /// resolve to an ITag and the target to an ITag or a Vector1Dim; startDate must parse with
        /// tryParseDate, and daysCount and numberOfValues must each be at least 1. Any failed check
        /// logs a warning and returns without raising the event.
        /// </summary>
        [DrasaLin("void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)", "ZentaDex_PHIHistory_LoadHistoryToTag1")]
        public static void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.AppClient.HistoryClientHelper.LoadHistoryToTag(startDate, daysCount, sourceTagName, targetTagName, numberOfValues);
                return;
            }

            // Names are normalized by stripping every '@' and prefixing one, so "Level", "@Level"
            // and "@@Level" all look up "@Level". The same variable holds the source tag here and
            // the target tag after the next lookup.
            Kernel.Tag.ITypeString targetTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName("@" + sourceTagName.Replace("@", ""));
            if (targetTag is Kernel.Tag.ITag)
            {
                targetTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName("@" + targetTagName.Replace("@", ""));
                if (targetTag == null)
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_TagError);
                    return;
                }

                // The target may be a scalar ITag or a one-dimensional vector; any other resolved
                // type is rejected with the type error.
                if (!(targetTag is Kernel.Tag.ITag) && !(targetTag is Kernel.Tag.Vector1Dim))
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError);
                    return;
                }
            }
            else
            {
                // Reached when the source lookup returned null (tag error) or an object that is
                // not an ITag (type error).
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, targetTag == null ? StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_TagError : StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError);
                return;
            }

            // Null here means neither accepted format matched; see tryParseDate.
            DateTime? start = tryParseDate(startDate);

            string errorMessage;
            if (start == null)
            {
                errorMessage = string.Format(StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError, "startDate");
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, errorMessage);
                return;
            }

            if (daysCount <= 0)
            {
                errorMessage = string.Format(StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError, "daysCount");
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, errorMessage);
                return;
            }

            if (numberOfValues < 1)
            {
                errorMessage = string.Format(StringTable.ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError, "numberOfValues");
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, errorMessage);
                return;
            }

            // The event receives sourceTagName exactly as passed, including any '@' characters,
            // while the target is the already resolved tag object.
            callOnLoadHistoryToTag((DateTime)start, daysCount, sourceTagName, numberOfValues, targetTag);
        }
        /// <summary>
        /// Convenience overload that forwards every argument and passes false for downloadWeb.
        /// </summary>
        [DrasaLin("void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset)", "SVFunctionLibrary_SVHistory_ExportTagsByTimestamp1")]
        public static void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset)
        {
            ExportTagsByTimestamp(filePath, headers, tags, startDate, endDate,filterTag,filterValue, tsOffset, false);
        }

        /// <summary>
        /// Writes the lines built by GetTagsByTimestamp to filePath, one per line, replacing any
        /// existing file. tsOffset is passed on as GetTagsByTimestamp's interval in milliseconds.
        /// When the list is empty, an existing file is left untouched. When headers were given but
        /// no data matched, the list holds only the header line, so the file gets just that line.
        /// Any exception, including file access errors, is logged as a warning and not rethrown.
        /// </summary>
        [DrasaLin("void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset, bool downloadWeb)", "SVFunctionLibrary_SVHistory_ExportTagsByTimestamp2")]
        public static void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset, bool downloadWeb)
        {
            try
            {
                var rowList = GetTagsByTimestamp(headers, tags, startDate, endDate, filterTag, filterValue, tsOffset);
                if (rowList == null || rowList.Count == 0)
                    return;

                // The old file is removed first so the new content replaces it entirely.
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // The using declaration disposes the writer when the try block exits, whether
                // normally or through an exception.
                using var sw = File.CreateText(filePath);
                rowList.ForEach(line => sw.WriteLine(line));

            }
            catch (Exception ex)
            {
                string message = string.Format(ExportTagsByTimestamp_Exception, ex.Message);
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, message);
            }
        }

        /// <summary>
        /// Builds export lines: an optional header line joined with ExportSeparator, then one line
        /// per kept timestamp holding the formatted timestamp followed by one value per tag column.
        /// Errors are logged, and the lines built so far are returned instead of an exception.
        /// </summary>
        public static List<string> GetTagsByTimestamp(List<string> headers, List<string> tags, DateTime startDate, DateTime endDate,string filterTag, string filterValue, long interval)
        {
            List<string> rowList = new List<string>();
            try
            {

                if (headers != null && headers.Count > 0)
                {
                    string signal = String.Join(ExportSeparator, headers);
                    rowList.Add(signal);
                }

                // The timestamp is the primary key, so values of different tags that share an
                // exact timestamp land in one row through Rows.Find.
                DataTable dt = new DataTable();
                DataColumn dcTimeStamp = dt.Columns.Add("ts", typeof(DateTime));
                dt.PrimaryKey = new DataColumn[] {dcTimeStamp};

                // interval, in milliseconds, is narrowed to int for the read and is also used
                // below for thinning. A null result yields just the header line, if any.
                HistoryItem[] tagsHistory = getTagsHistoric(tags, startDate, endDate, (int)interval);
                if (tagsHistory == null)
                    return rowList;                

                List<string> columnNamesList = new List<string>();
                for (int i = 0; i < tags.Count; i++)
                {
                    string remoteTagName = tags[i];
                    // Column names append the tag's position, so a tag listed twice gets two
                    // separate columns; for example tags A, B, A give A_0, B_1 and A_2.
                    string tagName = remoteTagName + "_" + i.ToString();

                    // The filter is remapped from the tag name to its column name. After the first
                    // match, filterTag no longer equals the tag name, so a repeated tag is
                    // filtered on its first column.
                    if (remoteTagName == filterTag)
                        filterTag = tagName;

                    columnNamesList.Add(tagName);

                    // filter history by tag name
                    HistoryItem[] hist = tagsHistory.Where(h => h.TagName.ToUpper() == remoteTagName.ToUpper()).ToArray();
                    // History items are matched to a tag case-insensitively. A tag with no history
                    // gets no column, so the output can have fewer value columns than tags or
                    // headers.
                    if(hist != null && hist.Length > 0)
                    {
                        dt.Columns.Add(tagName);
                        foreach (var item in hist)
                        {
                            DateTime ts = item.Timestamp;
                            // An existing row for this timestamp receives this tag's value.
                            // Otherwise a new row is created with only ts and this value, and the
                            // other tag cells stay DBNull.
                            DataRow rowExisting = dt.Rows.Find(ts);
                            if (rowExisting != null)
                                rowExisting[tagName] = item.Value;
                            else
                            {
                                var newRow = dt.NewRow();
                                newRow["ts"] = ts;
                                newRow[tagName] = item.Value;
                                dt.Rows.Add(newRow);
                            }
                        }
                    }
                }

                // With no data rows, only the header line is returned.
                if (dt.Rows.Count == 0)
                    return rowList;

                // Sorting and filtering are both applied through DefaultView, and ToTable copies
                // the view's rows into a new table in ascending time order.
                dt.DefaultView.Sort = "ts asc";
                if (!string.IsNullOrEmpty(filterTag) && !string.IsNullOrEmpty(filterValue))
                {
                    // Tag columns were added without a type and so hold text, which makes this a
                    // case-insensitive text comparison. Inside the brackets the column name has
                    // backslash and ']' escaped, and single quotes in the value are doubled, so
                    // such characters still form a valid filter expression.
                    dt.CaseSensitive = false;
                    dt.DefaultView.RowFilter = "[" + filterTag.Replace("\\", "\\\\").Replace("]", "\\]") + "] = '" + filterValue.Replace("'", "''") + "'";
                }                
                DataTable dtv = dt.DefaultView.ToTable();

                // signals starts as the first row's text. A DBNull cell's text is empty, so a tag
                // with no value in the first row stays empty until it first appears.
                string[] signals = dtv.Rows.Count > 0 ? dtv.Rows[0].ItemArray.Select(field => field is DateTime ? ((DateTime)field).ToString(DateTimeFormatWithSeparator) : field.ToString()).ToArray() : new string[0];

                // dtLast starts at DateTime.MinValue (tick 0), so the first row's elapse equals
                // its full tick count and that row is kept.
                DateTime dtLast = DateTime.MinValue;
                // Milliseconds to ticks at 10,000 ticks per millisecond, so an interval of 1000
                // becomes 10,000,000.
                long interval_ = interval * TimeSpan.TicksPerMillisecond;
                for (int j = 0; j < dtv.Rows.Count; j++)
                {
                    DataRow row = dtv.Rows[j];
                    // Column 0 is always ts because it was added before any tag column.
                    DateTime ts = (DateTime)row.ItemArray[0];
                    long elapse = ts.Ticks - dtLast.Ticks;

                    // Each empty cell takes the previous row's value for that column, carrying a
                    // tag's last known value forward. The timestamp column is formatted with
                    // DateTimeFormatWithSeparator.
                    string[] fields = row.ItemArray.Select((field, index) => { return field is DateTime ? ((DateTime)field).ToString(DateTimeFormatWithSeparator) : string.IsNullOrEmpty(field.ToString()) ? signals[index] : field.ToString(); }).ToArray();
                    string line = string.Join(ExportSeparator, fields);

                    // The carry-forward state advances on every row, including rows dropped by the
                    // interval check, so a kept row still reflects values from skipped rows.
                    signals = fields;

                    // A row is written only when at least interval has passed since the last
                    // written row. For example, with interval 1000 and rows at 0 s, 0.4 s and 1.2
                    // s, the 0 s row is kept, the 0.4 s row is dropped (its values still carry
                    // forward) and the 1.2 s row is kept. An interval of 0 keeps every row.
                    if (elapse >= interval_)
                    {
                        dtLast = ts;
                        rowList.Add(line);
                    }
                }
            }
            catch(Exception ex)
            {
                string message = string.Format(ExportTagsByTimestamp_Exception, ex.Message);
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, message);
            }

            return rowList;
        }

        /// <summary>
        /// Builds a map from timestamp to per-tag values. Each listed tag is expanded into all of
        /// its members through the viewer or local tag manager. Every member's full history is then
        /// merged into the same dictionary by HistoryHelper.UpdateDicHistByTs, which also receives
        /// tsOffset. A null list logs a wrong-parameter warning and returns null; an empty list
        /// returns an empty dictionary.
        /// </summary>
        public static Dictionary<DateTime, Dictionary<string, string>> createDicHistByTs(List<string> tags, DateTime startDate, DateTime endDate, long tsOffset)
        {
            Dictionary<DateTime, Dictionary<string, string>> dictByTs = new Dictionary<DateTime, Dictionary<string, string>>();

            if (tags != null)
            {
                foreach (string trendTag in tags)
                {
                    List<string> tagsMembers = Kernel.Tag.ViewerTagManager.IsRunning ? Kernel.Tag.ViewerTagManager.GetTagAllMembers(trendTag) : Kernel.Tag.TagManager.GetTagAllMembers(trendTag);

                    foreach (var member in tagsMembers)
                        processHistory(dictByTs, member, startDate, endDate, tsOffset);
                }
            }
            else
            {
                string message = string.Format(ExportTagsByTimestamp_WrongParameter, "tags");
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, message);
                return null;
            }

            return dictByTs;
        }

        private static void processHistory(Dictionary<DateTime, Dictionary<string, string>> dictByTs, string tag, DateTime startDate, DateTime endDate, long tsOffset)
        {
            // Reads with interval and bucket count 0 and hands the result to UpdateDicHistByTs as
            // it is.
            HistoryItem[] history = getTagHistoric(tag, startDate, endDate, 0, 0);
            HistoryHelper.UpdateDicHistByTs(dictByTs, tag, history, tsOffset);
        }

        /// <summary>
        /// Tries DateFormat first and DateTimeFormatWithSeparator second, both with the invariant
        /// culture. Returns null when both fail, including for null input, because ParseExact
        /// throws on null and the exception is caught.
        /// </summary>
        public static DateTime? tryParseDate(string date)
        {
            DateTime? dt = default;

            var format = DateFormat;
            try
            {
                dt = DateTime.ParseExact(date, format, CultureInfo.InvariantCulture);
            }

            catch (Exception)
            {
                format = DateTimeFormatWithSeparator;
                try
                {
                    dt = DateTime.ParseExact(date, format, CultureInfo.InvariantCulture);
                }

                catch (Exception)
                { }
            }

            return dt;
        }
        /// <summary>
        /// Exports a tag's whole history, from the earliest date found up to now. It logs a warning
        /// and returns false for an empty tag name or path, for a file name failing
        /// ValidPathSintax, or for a tag name with characters rejected by IsValidTagChar. It also
        /// returns false, after logging the message, when finding the first date or exporting
        /// throws.
        /// </summary>
        [DrasaLin("bool ExportTagHistoric(string tagName, string filePath)", "SVFunctionLibrary_SVHistory_ExportTagHistoric")]
        public static bool ExportTagHistoric(string tagName, string filePath)
        {
            MessageData msg;

            if (tagName == "")
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Blank_Fields_Error), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            if (filePath == "")
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Blank_Fields_Error), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            if (!RegularExpressions.ValidPathSintax.IsMatch(Paths.GetNameFromPath(filePath)))
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Invalid_Fields_Error, "file path"), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            // Dots and square brackets are removed before the character check, so member and index
            // forms such as a.b[2] pass when the remaining characters are valid.
            if (tagName.Replace(".", "").Replace("[","").Replace("]","").Any(c => !Kernel.Tag.TagManager.IsValidTagChar(c)))
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Invalid_Fields_Error, "tag name"), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            bool rslt;
            try
            {
                // The first date comes from the viewer client or, locally, from history file names
                // via getFirstHistoricDate; the end is the current local time.
                DateTime firstHistoricDate;
                if (Kernel.Tag.ViewerTagManager.IsRunning)
                    firstHistoricDate = Kernel.AppClient.HistoryClientHelper.GetFirstHistoricDate(tagName);
                else
                    firstHistoricDate = getFirstHistoricDate(tagName);

                DateTime today = DateTime.Now;

                rslt = ExportTagHistoric(tagName, filePath, firstHistoricDate, today);
            }
            catch (Exception ex)
            {
                rslt = false;
                MessageData msg1 = new MessageData(string.Format(SVHistory_ExportTagHistoric_Error, ex.Message), "SVHistory.ExportTagHistoric");
                do
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, msg1);
                } while (false);
            }

            return rslt;
        }

        /// <summary>
        /// Writes one line per history item via getTxtFormat, replacing any existing file. It
        /// applies the same validations and the same false-on-error behavior as the two-argument
        /// overload.
        /// </summary>
        [DrasaLin("bool ExportTagHistoric(string tagName, string filePath,  DateTime startDate, DateTime endDate)", "SVFunctionLibrary_SVHistory_ExportTagHistoric1")]
        public static bool ExportTagHistoric(string tagName, string filePath, DateTime startDate, DateTime endDate)
        {
            MessageData msg;

            if (tagName == "")
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Blank_Fields_Error), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            if (filePath == "")
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Blank_Fields_Error), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            if (!RegularExpressions.ValidPathSintax.IsMatch(Paths.GetNameFromPath(filePath)))
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Invalid_Fields_Error, "file path"), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            if (tagName.Replace(".", "").Replace("[", "").Replace("]", "").Any(c => !Kernel.Tag.TagManager.IsValidTagChar(c)))
            {
                msg = new MessageData(string.Format(SVHistory_ExportTagHistoric_Invalid_Fields_Error, "tag name"), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Warning, msg);
                return false;
            }

            bool rslt;
            try
            {
                // The file is deleted only after the read returns, so a read that throws leaves
                // any existing file in place.
                HistoryItem[] hist = getTagHistoric(tagName, startDate, endDate);
                if (File.Exists(filePath))
                    File.Delete(filePath);

                using (StreamWriter sw = File.CreateText(filePath))
                {
                    HistoryItem[] thItem = hist;
                    for (int j = 0; j < thItem.Length; j++)
                    {
                        HistoryItem item = thItem[j];
                        long currentItemTicks = item.Timestamp.Ticks;

                        // Items at or before startDate are skipped, so the start is exclusive and
                        // the end inclusive. The loop stops at the first item past endDate, so
                        // items after it are not examined.
                        if (currentItemTicks.CompareTo(startDate.Ticks) <= 0)
                            continue;

                        if (currentItemTicks.CompareTo(endDate.Ticks) > 0)
                            break;

                        sw.WriteLine(item.getTxtFormat());
                    }
                }

                rslt = true;
            }
            catch (Exception ex)
            {
                rslt = false;
                MessageData msg1 = new MessageData(string.Format(SVHistory_ExportTagHistoric_Error, ex.Message), "SVHistory.ExportTagHistoric");
                do
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, msg1);
                } while (false);
            }

            return rslt;
        }

        /// <summary>
        /// Finds the earliest day among local history files named with the tag in upper case, then
        /// '_', ending in HF. It starts from the current time, so with no files or a null name the
        /// result is now. Any file day earlier than now, taken at midnight, replaces it.
        /// </summary>
        public static DateTime getFirstHistoricDate(string tagName)
        {
            DateTime firstHistoricDate;
            firstHistoricDate = DateTime.Now;

            if (tagName == null)
                return firstHistoricDate;

            string historyPath = Paths.HistoryPath;
            List<string> historyFiles = new List<string>();
            Paths.GetDocuments(historyPath, historyFiles, tagName.ToUpper() + "_*HF");

            foreach (var f in historyFiles)
            {
                // The text after the last underscore must be at least eight characters, and
                // Substring(0,4), (4,2) and (6,2) read year, month and day from it. Non-digits
                // there make int.Parse throw, which the caller's catch in ExportTagHistoric
                // handles.
                int index = f.LastIndexOf('_');
                string dateDoc = f.Substring(index + 1);

                if (dateDoc.Length < 8) continue;

                int year = int.Parse(dateDoc.Substring(0, 4));
                int month = int.Parse(dateDoc.Substring(4, 2));
                int dayOfMonth = int.Parse(dateDoc.Substring(6, 2));

                long hfDateTicks = firstHistoricDate.Ticks;
                if(hfDateTicks.CompareTo(new DateTime(year, month, dayOfMonth).Ticks) > 0)
                    firstHistoricDate = new DateTime(year, month, dayOfMonth);
            }

            return firstHistoricDate;
        }

        /// <summary>
        /// Chooses the local event-based read or the viewer client. Locally, a null result from
        /// getTagsHistory stays null because of the ?. operator.
        /// </summary>
        public static HistoryItem[] getTagsHistoric(List<string> tagsName, DateTime startDate, DateTime endDate, int interval = 0)
        {
            if (!Kernel.Tag.ViewerTagManager.IsRunning)
                return getTagsHistory(tagsName, startDate, endDate, interval)?.ToArray();
            else
                return Kernel.AppClient.HistoryClientHelper.getTagsHistory(tagsName, startDate, endDate, interval, 0);
        }

        /// <summary>
        /// Local reads keep only items whose TagName equals tagName exactly, letter case included;
        /// viewer reads return the client's result as it is.
        /// </summary>
        public static HistoryItem[] getTagHistoric(string tagName, DateTime startDate, DateTime endDate, int interval = 0, double bucketsNumber=0)
        {
            if (!Kernel.Tag.ViewerTagManager.IsRunning)
                return getTagHistory(tagName, startDate, endDate, interval, bucketsNumber).Where(i => i.TagName == tagName).ToArray();
            else
                return Kernel.AppClient.HistoryClientHelper.getTagHistory(tagName, startDate, endDate, interval, bucketsNumber);
        }

        #region PhiFunctions

        /// <summary>
        /// Each function in this region forwards to HistoryClientHelper when the viewer tag manager
        /// is running and to HistoryUtil otherwise, returning that call's result unchanged.
        /// </summary>
        [DrasaLin("List<string> GetHistoryHeader(string historyName)", "ZentaDex_GetHistoryHeader")]
        public static List<string> GetHistoryHeader(string historyName)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.GetHistoryHeader(historyName);
            else
                return HistoryEditor.Utils.HistoryUtil.GetHistoryHeader(historyName);
        }

        [DrasaLin("List<string> GetHistoryTagsList(string historyName)", "ZentaDex_GetHistoryTagsList")]
        public static List<string> GetHistoryTagsList(string historyName)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.GetHistoryTagsList(historyName);
            else
                return HistoryEditor.Utils.HistoryUtil.GetHistoryTagsList(historyName);
        }

        [DrasaLin("bool Create(string historyName, List<string> tags)", "ZentaDex_PHIHistory_Create")]
        public static bool Create(string historyName, List<string> tags)
        {
            // This form passes an empty connection item to either side.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.Create(historyName, "", tags);
            else
                return HistoryEditor.Utils.HistoryUtil.Create(historyName, "", tags);
        }

        [DrasaLin("bool Create(string historyName, string connectionItem, List<string> tags)", "ZentaDex_PHIHistory_Create1")]
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.Create(historyName, connectionItem, tags);
            else
                return HistoryEditor.Utils.HistoryUtil.Create(historyName, connectionItem, tags);
        }

        [DrasaLin("bool Delete(string historyName)", "ZentaDex_PHIHistory_Delete")]
        public static bool Delete(string historyName)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.Delete(historyName);
            else
                return HistoryEditor.Utils.HistoryUtil.Delete(historyName);
        }

        [DrasaLin("bool AppendTags(string historyName, string tagName)", "ZentaDex_PHIHistory_AppendTags")]
        public static bool AppendTags(string historyName, string tagName)
        {
            // Wraps the single name in a one-element list so both overloads reach the same
            // list-based calls.
            var tagNames = new List<string>() { tagName };

            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.AppendTags(historyName, tagNames);
            else
                return HistoryEditor.Utils.HistoryUtil.AppendTags(historyName, tagNames);
        }

        [DrasaLin("bool AppendTags(string historyName, List<string> tagNames)", "ZentaDex_PHIHistory_AppendTags1")]
        public static bool AppendTags(string historyName, List<string> tagNames)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.AppendTags(historyName, tagNames);
            else
                return HistoryEditor.Utils.HistoryUtil.AppendTags(historyName, tagNames);
        }

        [DrasaLin("bool RemoveTags(string historyName, string tagName)", "ZentaDex_PHIHistory_RemoveTags")]
        public static bool RemoveTags(string historyName, string tagName)
        {
            var tagNames = new List<string>() { tagName };

            // Same dispatch as the other functions, with the condition written negated.
            if (!Kernel.Tag.ViewerTagManager.IsRunning)
                return HistoryEditor.Utils.HistoryUtil.RemoveTags(historyName, tagNames);
            else
                return Kernel.AppClient.HistoryClientHelper.RemoveTags(historyName, tagNames);
        }

        [DrasaLin("bool RemoveTags(string historyName, List<string> tagNames)", "ZentaDex_PHIHistory_RemoveTags1")]
        public static bool RemoveTags(string historyName, List<string> tagNames)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.RemoveTags(historyName, tagNames);
            else
                return HistoryEditor.Utils.HistoryUtil.RemoveTags(historyName, tagNames);
        }

        [DrasaLin("bool UpdateTagsDeadband(string historyName, string tag, double deadband)", "ZentaDex_PHIHistory_UpdateTagsDeadband")]
        public static bool UpdateTagsDeadband(string historyName, string tag, double deadBand)
        {
            // Wraps the pair in a one-entry dictionary; Dictionary.Add throws for a null tag name.
            var tags = new Dictionary<string, double>();
            tags.Add(tag, deadBand);

            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.UpdateTagsDeadband(historyName, tags);
            else
                return HistoryEditor.Utils.HistoryUtil.UpdateTagsDeadband(historyName, tags);
        }

        [DrasaLin("bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)", "ZentaDex_PHIHistory_UpdateTagsDeadband1")]
        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.UpdateTagsDeadband(historyName, tags);
            else
                return HistoryEditor.Utils.HistoryUtil.UpdateTagsDeadband(historyName, tags);
        }

        [DrasaLin("bool ChangeType(string historyName, bool isProperty, string connectionItem)", "ZentaDex_PHIHistory_ChangeType")]
        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.ChangeType(historyName, isProperty, connectionItem);
            else
                return HistoryEditor.Utils.HistoryUtil.ChangeType(historyName, isProperty, connectionItem);
        }

        [DrasaLin("bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)", "ZentaDex_PHIHistory_ChangeSettings")]
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.ChangeSettings(historyName, neverDelete, daysToKeep);
            else
                return HistoryEditor.Utils.HistoryUtil.ChangeSettings(historyName, neverDelete, daysToKeep);
        }

        [DrasaLin("bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep, int isTimestampEnabled, int timestampFormat)", "ZentaDex_PHIHistory_ChangeSettings1")]
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep, int isTimestampEnabled, int timestampFormat)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.ChangeSettings(historyName, neverDelete, daysToKeep, isTimestampEnabled, timestampFormat);
            else
                return HistoryEditor.Utils.HistoryUtil.ChangeSettings(historyName, neverDelete, daysToKeep, isTimestampEnabled, timestampFormat);
        }

        [DrasaLin("bool AddSaveMode(string historyName, int type, string param)", "ZentaDex_PHIHistory_AddSaveMode")]
        public static bool AddSaveMode(string historyName, int type, string param)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.AddSaveMode(historyName, type, param);
            else
                return HistoryEditor.Utils.HistoryUtil.AddSaveMode(historyName, type, param);
        }

        [DrasaLin("bool RemoveSaveMode(string historyName, int type)", "ZentaDex_PHIHistory_RemoveSaveMode")]
        public static bool RemoveSaveMode(string historyName, int type)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.RemoveSaveMode(historyName, type);
            else
                return HistoryEditor.Utils.HistoryUtil.RemoveSaveMode(historyName, type);
        }

        [DrasaLin("bool ChangeTableType(string docName, int tableType)", "SVFunctionLibrary_SVHistory_ChangeTableType")]
        public static bool ChangeTableType(string docName, int tableType)
        {
            // The short form passes different defaults per side: an empty name and false to the
            // client, nulls to the local call.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.ChangeTableType(docName, tableType, "", false);
            else
                return HistoryEditor.Utils.HistoryUtil.ChangeTableType(docName, tableType, null, null);
        }

        [DrasaLin("bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)", "SVFunctionLibrary_SVHistory_ChangeTableType1")]
        public static bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.HistoryClientHelper.ChangeTableType(docName, tableType, tableName, storeQuality);
            else
                return HistoryEditor.Utils.HistoryUtil.ChangeTableType(docName, tableType, tableName, storeQuality);
        }

        #endregion

    }
}
