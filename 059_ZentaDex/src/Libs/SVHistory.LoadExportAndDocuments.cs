using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using HistoryEditor.Utils;
using Kernel.Helpers;
using Kernel.AppClient;
using Kernel.Tag;
using Kernel.History;
using System.Globalization;
using ConfigSuite.ProjectSettings;
using WPFHelpers.History;
using ConfigSuite.Internationalization;
using Kernel.Messages;

namespace ZentaDex.Libs
{
    [BriteDex]
    public abstract class SVHistory
    {
        //*******History get from LibSVCore*******************

        #region Delegates

        private static event LoadHistoryToTagHandler OnLoadHistoryToTag;

        /// <summary>
        /// Any earlier subscription with the same method is removed before adding, so repeated
        /// registration leaves a single handler and it runs only once per raise.
        /// </summary>
        public static void RegisterOnLoadHistoryToTag(LoadHistoryToTagHandler handler)
        {
            if (SVHistory.OnLoadHistoryToTag != null)
            {
                UnregisterOnLoadHistoryToTag(handler);
            }
            SVHistory.OnLoadHistoryToTag += new LoadHistoryToTagHandler(handler);
        }

        public static void UnregisterOnLoadHistoryToTag(LoadHistoryToTagHandler handler)
        {
            if (SVHistory.OnLoadHistoryToTag == null)
            {
                return;
            }
            Delegate[] invocationList = SVHistory.OnLoadHistoryToTag.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                // Matching is by method only, not by target, so a handler from another instance
                // with the same method counts as a match. The removal itself uses the passed
                // delegate.
                if (invocationList[i].Method == handler.Method)
                {
                    SVHistory.OnLoadHistoryToTag -= handler;
                }
            }
        }

        /// <param name="date">La cadena de caracteres que representa una fecha-hora válida para su conversión</param>
        /// <param name="daysCount">Cantidad de días a importar</param>
        /// <param name="sourceTagName">Nombre de la variable desde la que se obtienen los valores</param>
        /// <param name="numberOfValues">Número de valores máximos a cargar</param>
        private static void BeginLoadHistoryToTag(DateTime date, int daysCount, string sourceTagName, long numberOfValues, object runtimeTag)
        {
            if (SVHistory.OnLoadHistoryToTag != null)
            {
                // The cast needs runtimeTag to implement ITypeString, or to be null, or it throws.
                SVHistory.OnLoadHistoryToTag(date, daysCount, sourceTagName, numberOfValues, (ITypeString)runtimeTag);
            }
        }

        private static event GetHistoryHandler GetHistory;

        /// <summary>
        /// Same replace-then-add registration as RegisterOnLoadHistoryToTag.
        /// </summary>
        public static void RegisterGetHistory(GetHistoryHandler handler)
        {
            if (SVHistory.GetHistory != null)
            {
                UnregisterGetHistory(handler);
            }
            SVHistory.GetHistory += new GetHistoryHandler(handler);
        }

        public static void UnregisterGetHistory(GetHistoryHandler handler)
        {
            if (SVHistory.GetHistory == null)
            {
                return;
            }
            Delegate[] invocationList = SVHistory.GetHistory.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    SVHistory.GetHistory -= handler;
                }
            }
        }

        /// <param name="tagName">The tag's name to obtain history for</param>
        /// <param name="start">The initial DateTime range for those values</param>
        /// <param name="end">The final DateTime range for those values</param>
        public static HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            // Returns null when no provider is registered or the tag name is empty; callers must
            // handle null.
            if (SVHistory.GetHistory != null && !string.IsNullOrEmpty(tagName))
            {
                return SVHistory.GetHistory(tagName, start, end, interval);
            }
            return null;
        }

        private static event GetHistorisHandler GetHistories;

        /// <summary>
        /// Same replace-then-add registration as RegisterOnLoadHistoryToTag.
        /// </summary>
        public static void RegisterGetHistories(GetHistorisHandler handler)
        {
            if (SVHistory.GetHistories != null)
            {
                UnregisterGetHistories(handler);
            }
            SVHistory.GetHistories += new GetHistorisHandler(handler);
        }

        public static void UnregisterGetHistories(GetHistorisHandler handler)
        {
            if (SVHistory.GetHistories == null)
            {
                return;
            }
            Delegate[] invocationList = SVHistory.GetHistories.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    SVHistory.GetHistories -= handler;
                }
            }
        }

        /// <param name="tagsName">Full Qualified Names of the tags</param>
        /// <param name="start">The initial DateTime range for those values</param>
        /// <param name="end">The final DateTime range for those values</param>
        public static HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval)
        {
            // Returns null when no provider is registered or tagsName is null.
            if (SVHistory.GetHistories != null && tagsName != null)
            {
                return SVHistory.GetHistories(tagsName, start, end, interval);
            }
            return null;
        }

        #endregion

        #region RENRIVANFunctions

        /// <param name="startDate">La fecha de comienzo que representa una fecha-hora válida para su conversión</param>
        /// <param name="daysCount">Cantidad de días a cargar</param>
        /// <param name="sourceTagName">Nombre de la variable desde la que se obtienen los valores</param>
        /// <param name="targetTagName">Nombre de la variable a la que se le escriben los valores</param>
        /// <param name="numberOfValues">Número de valores máximos a cargar</param>
        [DrasaLin("void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)", "ZentaDex_RENRIVANHistory_LoadHistoryToTag1")]
        public static void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)
        {
            DateTime? parsedDate;
            string message;
            ITypeString runtimeTag;

            // A connected viewer forwards the whole request to the client helper, which skips all
            // the local checks below.
            if (ViewerTagManager.IsRunning)
            {
                HistoryClientHelper.LoadHistoryToTag(startDate, daysCount, sourceTagName, targetTagName, numberOfValues);
                return;
            }

            // Any '@' in the name is stripped and one is put in front, so names given with or
            // without the prefix resolve alike.
            runtimeTag = TagManager.GetRuntimeTagFromTagName("@" + sourceTagName.Replace("@", ""));

            // The target tag is looked up and checked only when the source resolves to an ITag.
            // Otherwise an error is logged and nothing is loaded.
            if (runtimeTag is ITag)
            {
                runtimeTag = TagManager.GetRuntimeTagFromTagName("@" + targetTagName.Replace("@", ""));

                if (runtimeTag == null)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagError);
                    return;
                }

                //The target tag must be a tag or of type Vector1Dim in order to do the load.
                if (!(runtimeTag is ITag) && !(runtimeTag is Vector1Dim))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagTypeError);

                    return;
                }
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, runtimeTag == null ? StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagError : StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagTypeError);
                return;
            }

            parsedDate = tryParseDate(startDate);

            if (!parsedDate.HasValue)
            {
                message = string.Format(StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_ParamError, "startDate");

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);

                return;
            }

            // daysCount and numberOfValues must both be at least 1; a zero or negative value is
            // logged as a parameter error.
            if (daysCount <= 0)
            {
                message = string.Format(StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_ParamError, "daysCount");

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);

                return;
            }

            if (numberOfValues < 1)
            {
                message = string.Format(StringTable.ZentaDex_RENRIVANHistory_LoadHistoryToTag1_ParamError, "numberOfValues");

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);

                return;
            }

            BeginLoadHistoryToTag(parsedDate.Value, daysCount, sourceTagName, numberOfValues, runtimeTag);
        }

        /// <summary>
        /// Exporta los históricos en un archivo
        /// </summary>
        /// <param name="filePath">Ruta del archivo a exportar</param>
        /// <param name="headers">Cabecera del archivo CSV</param>
        /// <param name="tags">TagNames a importar</param>
        /// <param name="startDate">Fecha mínima de los valores a exportar</param>
        /// <param name="endDate">Fecha máxima de los valores a exportar</param>
        /// <param name="filterTag">(Optional) Tag and value to filter the entries</param>
        /// <param name="tsOffset">(Optional) Interval number* in miliseconds to group the values by. 
        /// Example: Configuring the variable with a value of 1000, the values are grouped by second.</param>
        [DrasaLin("void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset)", "SVFunctionLibrary_SVHistory_ExportTagsByTimestamp1")]
        public static void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags,
                                DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset)
        {
            // Same as the overload below with downloadWeb false.
            ExportTagsByTimestamp(filePath, headers, tags, startDate, endDate, filterTag, filterValue, tsOffset, false);
        }

        /// <summary>
        /// Exporta los históricos en un archivo
        /// </summary>
        /// <param name="filePath">Ruta del archivo a exportar</param>
        /// <param name="headers">Cabecera del archivo CSV</param>
        /// <param name="tags">TagNames a importar</param>
        /// <param name="startDate">Fecha mínima de los valores a exportar</param>
        /// <param name="endDate">Fecha máxima de los valores a exportar</param>
        /// <param name="filterTag">(Optional) Tag and value to filter the entries</param>
        /// <param name="tsOffset">(Optional) Interval number* in miliseconds to group the values by. 
        /// Example: Configuring the variable with a value of 1000, the values are grouped by second.</param>
        /// <param name="downloadWeb">Indicate if download the file on web app. </param>
        [DrasaLin("void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags, DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset, bool downloadWeb)", "SVFunctionLibrary_SVHistory_ExportTagsByTimestamp2")]
        public static void ExportTagsByTimestamp(string filePath, List<string> headers, List<string> tags,
                                DateTime startDate, DateTime endDate, string filterTag, string filterValue, long tsOffset, bool downloadWeb)
        {
            try
            {
                //Se obtiene la lista del historial de las variables
                var items = GetTagsByTimestamp(headers, tags, startDate, endDate,
                                filterTag, filterValue, tsOffset);
                //Si regresa nulo o el la lista está vacía no se hace nada
                if (items == null || items.Count == 0)
                    return;
                //Si el archivo está previamente genarado se borra
                if (File.Exists(filePath))
                    File.Delete(filePath);

                //Se crea el archivo
                using (var sw = File.CreateText(filePath))
                {
                    items.ForEach(line => sw.WriteLine(line));
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.ExportTagsByTimestamp_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
            }
        }

        /// <summary>
        /// Builds CSV-style lines, one per timestamp, with a column for each requested tag. Values
        /// are carried forward and rows are thinned to at least interval milliseconds apart. The
        /// header line comes first when headers are given.
        /// </summary>
        public static List<string> GetTagsByTimestamp(List<string> headers, List<string> tags,
                                DateTime startDate, DateTime endDate, string filterTag, string filterValue, long interval)
        {
            var items = new List<string>();
            try
            {
                #region full import
                if (headers != null && headers.Count > 0)
                {
                    //Se obtiene la cabecera del archivo
                    var header = string.Join(ProjectSettingsHandler.ExportSeparator, headers);
                    items.Add(header);
                }

                DataTable dt = new DataTable();
                var ts = dt.Columns.Add("ts", typeof(DateTime));
                // The ts primary key lets Rows.Find locate an existing timestamp, so samples of
                // different tags at the same instant merge into one row instead of duplicating it.
                dt.PrimaryKey = new DataColumn[1] { ts };//--> Se utiliza primaryKey como si fuera un indice para busquedas rapidas en la tabla

                //Se traen todos los datos entre las fechas espeficicadas
                var hist = getTagsHistoric(tags, startDate, endDate, (int)interval);
                // With no history the result holds only the header line, if headers were given.
                if (hist == null)
                    return items;

                var nHeaders = new List<string>();
                for (int i = 0; i < tags.Count; i++)
                {
                    //Aseguramos que los tags de la tabla no se traslapen
                    var tagNormalice = tags[i];
                    // Appending the list index keeps column names unique when the same tag appears
                    // twice in tags, which DataTable column names require.
                    var header = tagNormalice + "_" + i;
                    // The filter has to name the suffixed column, so a filterTag matching a tag is
                    // rewritten to that tag's column name. With duplicate tags the first match
                    // wins, since later comparisons see the rewritten value.
                    if (tagNormalice == filterTag)
                        filterTag = header;

                    nHeaders.Add(header);

                    // Tag names from history are matched to the requested names without regard to
                    // case.
                    var histPerTag = hist.Where(h => h.TagName.ToUpper() == tagNormalice.ToUpper()).ToArray();
                    // A tag with no samples gets no column, but its header still goes into
                    // nHeaders and its index suffix is still used, so later columns keep their
                    // positions in the name scheme.
                    if (histPerTag == null || histPerTag.Length == 0)
                        continue;

                    // The value column is untyped, so values are stored as strings and an absent
                    // value prints as empty, which the fill step below relies on.
                    dt.Columns.Add(header);

                    foreach (var item in histPerTag)
                    {
                        var dateTimestamp = item.Timestamp;

                        var row = dt.Rows.Find(dateTimestamp);//Usa la primaryKey como indice para hacer una búsqueda rápida
                        if (row != null)
                        {
                            row[header] = item.Value;
                        }
                        else
                        {
                            row = dt.NewRow();
                            row["ts"] = dateTimestamp;
                            row[header] = item.Value;
                            dt.Rows.Add(row);
                        }
                    }

                }

                // Returns the header-only list when no tag had samples in range.
                if(dt.Rows.Count == 0)
                    return items;
                
                // The view is sorted so the carry-forward and interval logic see rows in time
                // order; the ToTable copy below keeps that order.
                dt.DefaultView.Sort = "ts asc";
                //Is filtering by field?
                if ((!string.IsNullOrEmpty(filterTag)) && (!string.IsNullOrEmpty(filterValue)))
                {
                    // Makes the row filter comparison ignore case for the filter value.
                    dt.CaseSensitive = false;
                    // Single quotes in the value are doubled so they stay inside the filter's
                    // string literal.
                    dt.DefaultView.RowFilter = "[" + filterTag.Replace("\\", "\\\\").Replace("]", "\\]") + "] = '" + filterValue.Replace("'", "''") + "'";
                }

                #endregion
                var dtFilter = dt.DefaultView.ToTable();
                // Seed for carry-forward filling; an empty filtered view yields an empty array,
                // but the loop below then never runs, so the index lookup is never reached.
                var rowZero = dtFilter.Rows.Count > 0 ? dtFilter.Rows[0].ItemArray.Select(f => f is DateTime ? ((DateTime)f).ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator) : f.ToString()).ToArray() : new string[0];
                // MinValue makes the first row's difference at least its own ticks, so the first
                // filtered row is always emitted unless interval exceeds that.
                var previousDateTime = DateTime.MinValue;
                // DataTable stores ts as DateTime, whose Ticks are 100 ns units, so the
                // millisecond interval is scaled by 10,000 to compare with tick differences.
                // Example: interval 1000 becomes 10,000,000 ticks, one second.
                interval = interval * 10000;
                for (int i = 0; i < dtFilter.Rows.Count; i++)
                {
                    var fila = dtFilter.Rows[i];
                    var actDateTime = (DateTime)fila.ItemArray[0];

                    var diferenceInTime = (actDateTime.Ticks - previousDateTime.Ticks);

                    var values = fila.ItemArray.Select((field, index) =>
                    {
                        if (field is DateTime)
                        {
                            DateTime tag = (DateTime)field;
                            return tag.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
                        }
                        else
                        {
                            var value = field.ToString();
                            if (string.IsNullOrEmpty(value))
                                return rowZero[index];
                            else
                                return value;
                        }

                    }).ToArray();

                    var line = string.Join(ProjectSettingsHandler.ExportSeparator, values);
                    // Each output row becomes the source of fill values for the next one, carrying
                    // a tag's last known value forward over timestamps where only other tags
                    // changed.
                    rowZero = values;

                    // A row is written only when it lies at least interval past the last written
                    // row; skipped rows still update rowZero, so later fills come from the latest
                    // row seen, not the last one written. With interval 0 every row is written.
                    if (diferenceInTime >= interval)
                    {
                        previousDateTime = actDateTime;
                        items.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.ExportTagsByTimestamp_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
            }
            return items;
        }

        /// <summary>
        /// Crea un diccionario con notacion [ts,{tag,value}] con los valores de una serie de variables.
        /// Si el caption indicado no existe, retorna null.
        /// </summary>
        /// <param name="tags">Lista de nombres fully qualified name, separados por dos puntos ':' o el nombre del caption</param>
        /// <param name="startDate">Inicio del rango de valores</param>
        /// <param name="endDate">Fin del rango de valores</param>
        /// <param name="tsOffset">Offset del timestamp en segundos.</param>
        /// <returns>Diccionario con notacion [ts,{tag,value}]</returns>
        public static Dictionary<DateTime, Dictionary<string, string>> createDicHistByTs(List<string> tags, DateTime startDate, DateTime endDate, long tsOffset)
        {
            // Keyed by timestamp; each inner dictionary maps a member tag name to its value at
            // that time.
            Dictionary<DateTime, Dictionary<string, string>> dictioTagsHistory = new Dictionary<DateTime, Dictionary<string, string>>();

            if (tags != null)
            {
                //se itera por cada tag en el listado de tags recibido
                foreach (string tagX in tags)
                {
                    //se realiza una operación en cada tag resultante de la función anterior
                    foreach (string tagName in ViewerTagManager.IsRunning ? ViewerTagManager.GetTagAllMembers(tagX) : TagManager.GetTagAllMembers(tagX))
                    {
                        updateDicHistByTag(dictioTagsHistory, tagName, startDate, endDate, tsOffset);
                    }
                }
            }
            else
            {
                string message = string.Format(StringTable.ExportTagsByTimestamp_WrongParameter, "tags");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);

                return null;
            }

            return dictioTagsHistory;
        }

        private static void updateDicHistByTag(Dictionary<DateTime, Dictionary<string, string>> dictioTagsHistory, string tagName, DateTime startDate, DateTime endDate, long tsOffset)
        {
            //se obtienen los tags del historico del tag en el rango establecido y se almacenan en el diccionario
            var res = getTagHistoric(tagName, startDate, endDate);
            WPFHelpers.History.HistoryHelper.UpdateDicHistByTs(dictioTagsHistory, tagName, res, tsOffset);
        }

        /// <summary>
        /// Tries the project date format first, then the date-time format with separator. Returns
        /// null when both fail, including for a null string.
        /// </summary>
        public static DateTime? tryParseDate(string date)
        {
            DateTime? parsedDate = null;
            string dateFormat;

            dateFormat = ProjectSettingsHandler.DateFormat;

            try
            {
                parsedDate = DateTime.ParseExact(date, dateFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                dateFormat = ProjectSettingsHandler.DateTimeFormatWithSeparator;

                try
                {
                    parsedDate = DateTime.ParseExact(date, dateFormat, CultureInfo.InvariantCulture);
                }
                catch (Exception) { }
            }

            return parsedDate;
        }

        /// <summary>
        /// Exporta los históricos en un archivo
        /// </summary>
        /// <param name="tagName">Tag a al que se le exportará el históriaco</param>
        /// <param name="filePath">Ruta del archivo</param>
        [DrasaLin("bool ExportTagHistoric(string tagName, string filePath)", "SVFunctionLibrary_SVHistory_ExportTagHistoric")]
        public static bool ExportTagHistoric(string tagName, string filePath)
        {
            // Only the empty string is rejected here; a null name or path gets past these checks.
            if (tagName == "")
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Blank_Fields_Error), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            if (filePath == "")
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Blank_Fields_Error), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            // Only the file name part of the path is checked against the path pattern.
            if (!RegularExpressions.ValidPathSintax.IsMatch(Paths.GetNameFromPath(filePath)))
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "file path"), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            // Dots and brackets are removed before the character check, so member and array-index
            // syntax is accepted in tag names.
            if (tagName.Replace(".", "").Replace("[", "").Replace("]", "").Any(c => !TagManager.IsValidTagChar(c)))
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "tag name"), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            try
            {
                if (ViewerTagManager.IsRunning)
                {
                    DateTime initialDate;

                    DateTime endDate;

                    bool exportResult;

                    // With a viewer connected, the first date comes from the client; otherwise it
                    // comes from local history file names. Either way the export runs up to now.
                    initialDate = HistoryClientHelper.GetFirstHistoricDate(tagName);
                    endDate = DateTime.Now;

                    exportResult = ExportTagHistoric(tagName, filePath, initialDate, endDate);

                    return exportResult;
                }

                //Start date 
                DateTime minDate;
                minDate = getFirstHistoricDate(tagName);

                return ExportTagHistoric(tagName, filePath, minDate, DateTime.Now);
            }
            catch (Exception ex)
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Error, ex.Message), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }
        }

        /// <summary>
        /// Exporta los históricos en un archivo
        /// </summary>
        /// <param name="tagName">Tag a al que se le exportará el históriaco</param>
        /// <param name="filePath">Ruta del archivo</param>
        /// <param name="startDate">Fecha inicial</param>
        /// <param name="endDate">Fecha final</param>
        [DrasaLin("bool ExportTagHistoric(string tagName, string filePath,  DateTime startDate, DateTime endDate)", "SVFunctionLibrary_SVHistory_ExportTagHistoric1")]
        public static bool ExportTagHistoric(string tagName, string filePath, DateTime startDate, DateTime endDate)
        {
            if (tagName == "")
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Blank_Fields_Error), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            if (filePath == "")
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Blank_Fields_Error), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            if (!RegularExpressions.ValidPathSintax.IsMatch(Paths.GetNameFromPath(filePath)))
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "file path"), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            if (tagName.Replace(".", "").Replace("[", "").Replace("]", "").Any(c => !TagManager.IsValidTagChar(c)))
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "tag name"), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }

            try
            {
                HistoryItem[] items = getTagHistoric(tagName, startDate, endDate);

                // The file is recreated even when no items fall in range, leaving an empty file,
                // and true is still returned.
                if (File.Exists(filePath))
                    File.Delete(filePath);

                using (StreamWriter sw = File.CreateText(filePath))
                {
                    foreach (HistoryItem htItem in items)
                    {
                        var curHistoryDate = htItem.Timestamp;
                        long curHistoryDateTicks = curHistoryDate.Ticks;

                        // A sample whose timestamp equals startDate is skipped, so the range is
                        // open at the start and closed at the end.
                        if (curHistoryDateTicks <= startDate.Ticks) continue;

                        // Stops at the first sample after endDate, which assumes items are in
                        // ascending time order.
                        if (curHistoryDateTicks > endDate.Ticks) break;

                        sw.WriteLine(htItem.getTxtFormat());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                var messageData = new MessageData(string.Format(StringTable.SVHistory_ExportTagHistoric_Error, ex.Message), $"{nameof(SVHistory)}.{nameof(ExportTagHistoric)}");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, messageData);
                return false;
            }
        }

        public static DateTime getFirstHistoricDate(string tagName)
        {
            // Starts at now, so when no files match, or no name ends in a date, the result is the
            // current time.
            DateTime minDate = DateTime.Now;

            if (tagName != null)
            {
                string historyPath = Paths.HistoryPath;
                List<string> historyDocs = new List<string>();
                // Matches history files named tag name in upper case, then an underscore, then a
                // suffix ending in HF.
                Paths.GetDocuments(historyPath, historyDocs, tagName.ToUpper() + "_*" + "HF");

                foreach (var docName in historyDocs)
                {
                    var lastIndex = docName.LastIndexOf('_');
                    // The text after the last underscore must start with yyyyMMdd; shorter
                    // suffixes are ignored. A non-numeric or out-of-range part throws.
                    var yyyymmdd = docName.Substring(lastIndex + 1);

                    if (yyyymmdd.Length >= 8)
                    {
                        int year = int.Parse(yyyymmdd.Substring(0, 4));
                        int month = int.Parse(yyyymmdd.Substring(4, 2));
                        int day = int.Parse(yyyymmdd.Substring(6, 2));

                        DateTime docMinDate = new DateTime(year, month, day);

                        if (minDate.Ticks.CompareTo(docMinDate.Ticks) > 0)
                            minDate = docMinDate;
                    }
                }
            }
            return minDate;
        }

        /// <summary>
        /// Obtiene los históricos de varias variables
        /// </summary>
        /// <param name="tagsName">Nombre de las variables</param>
        /// <param name="startDate">Fecha mínima de los históricos</param>
        /// <param name="endDate">Fecha máxima de los históricos</param>
        /// <param name="interval">Intérvalo de muestreo. 0 = todos. Por defecto cero.</param>
        /// <returns>HistoricItems de las variables solicitadas</returns>
        public static HistoryItem[] getTagsHistoric(List<string> tagsName, DateTime startDate, DateTime endDate, int interval = 0)
        {
            if (ViewerTagManager.IsRunning)
                return HistoryClientHelper.getTagsHistory(tagsName, startDate, endDate, interval);

            // Calls the registered multi-tag provider; returns null if it returned null.
            return getTagsHistory(tagsName, startDate, endDate, interval)?.ToArray();
        }

        /// <summary>
        /// Obtiene los históricos de una variable
        /// </summary>
        /// <param name="tagName">Nombre de la variable</param>
        /// <param name="startDate">Fecha mínima de los históricos</param>
        /// <param name="endDate">Fecha máxima de los históricos</param>
        /// <param name="interval">Intérvalo de muestreo. 0 = todos. Por defecto cero.</param>
        /// <returns>HistoricItems de las variables solicitadas</returns>
        public static HistoryItem[] getTagHistoric(string tagName,DateTime startDate, DateTime endDate, int interval = 0)
        {
            if (!ViewerTagManager.IsRunning)
            {
                // Keeps only samples whose name matches tagName exactly with case, and ToArray
                // throws if the provider returned null.
                return getTagHistory(tagName, startDate, endDate, interval).Where(i => i.TagName == tagName).ToArray();
            }

            return HistoryClientHelper.getTagHistory(tagName, startDate, endDate, interval);
        }
        #endregion


        /// <summary>
        /// Returns the header of a history file.
        /// </summary>
        /// <param name="historyName"></param>
        /// <returns></returns>
        [DrasaLin("List<string> GetHistoryHeader(string historyName)", "ZentaDex_GetHistoryHeader")]
        public static List<string> GetHistoryHeader(string historyName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.GetHistoryHeader(historyName);
            }

            return HistoryUtil.GetHistoryHeader(historyName);
        }

        /// <summary>
        /// List all the tags in an history.
        /// </summary>
        /// <param name="historyName"></param>
        /// <returns>Tags name with FQN</returns>
        [DrasaLin("List<string> GetHistoryTagsList(string historyName)", "ZentaDex_GetHistoryTagsList")]
        public static List<string> GetHistoryTagsList(string historyName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.GetHistoryTagsList(historyName);
            }

            return HistoryUtil.GetHistoryTagsList(historyName);
        }

        [DrasaLin("bool Create(string historyName, List<string> tags)", "ZentaDex_RENRIVANHistory_Create")]
        public static bool Create(string historyName, List<string> tags)
        {
            if (ViewerTagManager.IsRunning)
            {
                // An empty connectionItem is passed when none is given.
                return HistoryClientHelper.Create(historyName, "", tags);
            }

            return HistoryUtil.Create(historyName, "", tags);
        }

        [DrasaLin("bool Create(string historyName, string connectionItem, List<string> tags)", "ZentaDex_RENRIVANHistory_Create1")]
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.Create(historyName, connectionItem, tags);
            }

            return HistoryUtil.Create(historyName, connectionItem, tags);
        }

        [DrasaLin("bool Delete(string historyName)", "ZentaDex_RENRIVANHistory_Delete")]
        public static bool Delete(string historyName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.Delete(historyName);
            }

            return HistoryUtil.Delete(historyName);
        }

        [DrasaLin("bool AppendTags(string historyName, string tagName)", "ZentaDex_RENRIVANHistory_AppendTags")]
        public static bool AppendTags(string historyName, string tagName)
        {
            // Wraps the single name in a list so both paths share the list overload.
            var tagNames = new List<string>() { tagName };
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.AppendTags(historyName, tagNames);
            }

            return HistoryUtil.AppendTags(historyName, tagNames);
        }

        [DrasaLin("bool AppendTags(string historyName, List<string> tagNames)", "ZentaDex_RENRIVANHistory_AppendTags1")]
        public static bool AppendTags(string historyName, List<string> tagNames)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.AppendTags(historyName, tagNames);
            }

            return HistoryUtil.AppendTags(historyName, tagNames);
        }

        [DrasaLin("bool RemoveTags(string historyName, string tagName)", "ZentaDex_RENRIVANHistory_RemoveTags")]
        public static bool RemoveTags(string historyName, string tagName)
        {
            // Wraps the single name in a list so both paths share the list overload.
            var tagNames = new List<string>() { tagName };
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.RemoveTags(historyName, tagNames);
            }

            return HistoryUtil.RemoveTags(historyName, tagNames);
        }

        [DrasaLin("bool RemoveTags(string historyName, List<string> tagNames)", "ZentaDex_RENRIVANHistory_RemoveTags1")]
        public static bool RemoveTags(string historyName, List<string> tagNames)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.RemoveTags(historyName, tagNames);
            }

            return HistoryUtil.RemoveTags(historyName, tagNames);
        }

        [DrasaLin("bool UpdateTagsDeadband(string historyName, string tag, double deadband)", "ZentaDex_RENRIVANHistory_UpdateTagsDeadband")]
        public static bool UpdateTagsDeadband(string historyName, string tag, double deadBand)
        {
            var tags = new Dictionary<string, double>();
            // Add throws when the dictionary already holds the key, which cannot happen on this
            // fresh dictionary; a null tag throws.
            tags.Add(tag, deadBand);

            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.UpdateTagsDeadband(historyName, tags);
            }

            return HistoryUtil.UpdateTagsDeadband(historyName, tags);
        }

        [DrasaLin("bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)", "ZentaDex_RENRIVANHistory_UpdateTagsDeadband1")]
        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.UpdateTagsDeadband(historyName, tags);
            }

            return HistoryUtil.UpdateTagsDeadband(historyName, tags);
        }

        [DrasaLin("bool ChangeType(string historyName, bool isProperty, string connectionItem)", "ZentaDex_RENRIVANHistory_ChangeType")]
        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.ChangeType(historyName, isProperty, connectionItem);
            }

            return HistoryUtil.ChangeType(historyName, isProperty, connectionItem);
        }

        [DrasaLin("bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)", "ZentaDex_RENRIVANHistory_ChangeSettings")]
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.ChangeSettings(historyName, neverDelete, daysToKeep);
            }

            return HistoryUtil.ChangeSettings(historyName, neverDelete, daysToKeep);
        }

        [DrasaLin("bool AddSaveMode(string historyName, int type, string param)", "ZentaDex_RENRIVANHistory_AddSaveMode")]
        public static bool AddSaveMode(string historyName,int type, string param)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.AddSaveMode(historyName, type, param);
            }

            return HistoryUtil.AddSaveMode(historyName, type, param);
        }

        [DrasaLin("bool RemoveSaveMode(string historyName, int type)", "ZentaDex_RENRIVANHistory_RemoveSaveMode")]
        public static bool RemoveSaveMode(string historyName, int type)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.RemoveSaveMode(historyName, type);
            }

            return HistoryUtil.RemoveSaveMode(historyName, type);
        }

        /// <summary>
        /// Cambia el tipo de consulta del historico de variables, para intercambiar entre
        /// la tabla rápida y la estándar.
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tableType">0 = tabla principal(High Performance Database), 1 = tabla rápida Compression Database.</param>
        /// <returns></returns>
        [DrasaLin("bool ChangeTableType(string docName, int tableType)", "SVFunctionLibrary_SVHistory_ChangeTableType")]
        public static bool ChangeTableType(string docName, int tableType)
        {
            if (ViewerTagManager.IsRunning)
            {
                // The viewer path passes an empty table name and false for quality, while the
                // local path passes null for both.
                return HistoryClientHelper.ChangeTableType(docName, tableType, "", false);
            }
            return HistoryUtil.ChangeTableType(docName, tableType, null, null);
        }

        /// <summary>
        /// Cambia el tipo de consulta del historico de variables, para intercambiar entre
        /// la tabla rápida y la estándar.
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tableType">0 = tabla principal(High Performance Database), 1 = tabla rápida Compression Database.</param>
        /// <param name="tableName">Name of storage section.</param>
        /// <param name="storeQuality">Indicates if store quality.</param>
        /// <returns></returns>
        [DrasaLin("bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)", "SVFunctionLibrary_SVHistory_ChangeTableType1")]
        public static bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)
        {
            if (ViewerTagManager.IsRunning)
            {
                return HistoryClientHelper.ChangeTableType(docName, tableType, tableName, storeQuality);
            }
            return HistoryUtil.ChangeTableType(docName, tableType, tableName, storeQuality);
        }
    }
}
