/*
 * Reads, filters, edits and exports CSV data for grids, trends and alarms. Reading rows, writing a
 * cell and checking last-modified time go through a FileServiceClients instance when
 * Tag.ViewerTagManager.IsRunning is true, and the client is closed in a finally block. Otherwise
 * the code works on the local file directly. GetCsvValues splits each line with SplitCsvLine and
 * can pass each row to FilterCSV. FilterCSV breaks a SQL-like filter into a first condition and a
 * remainder, and FilterPartCSV finds the column by header, parses both sides by a type code and
 * calls CompareOperator. Read and write failures come back through the ref errors string, while
 * export failures are logged through RuntimeLogger and return false.
 */
using Kernel.Clients;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Kernel.Helpers
{
    /// <summary>
    /// Holds only static members; being abstract, it cannot be instantiated itself.
    /// </summary>
    public abstract class FileHelper
    {
        #region Methods      

        /// <summary>
        /// Splits on the delimiter, except where the delimiter sits between a pair of quote
        /// characters; the quotes stay inside the field. For `a,"b,c",d` with ',' and '"': the
        /// comma at 1 ends "a", the quote at 2 jumps i to the closing quote at 6, and the comma at
        /// 7 ends `"b,c"`, giving ["a", "\"b,c\"", "d"].
        /// </summary>
        public static List<object> SplitCsvLine(string? line, char delimiter, char quote)
        {
            // A null line yields an empty list rather than one empty field.
            if (line == null)
            {
                return new List<object>((IEnumerable<object>)Array.Empty<string>());
            }

            // With no quote character present a plain Split is enough; an empty line gives one
            // empty field.
            if (!line.Contains(quote))
            {
                return new List<object>(line.Split(delimiter));
            }

            var list = new List<object>();
            var startIndex = 0;

            for (int i = 0; i < line.Length; i++)
            {
                char currentChar = line[i];

                if (currentChar == delimiter)
                {
                    list.Add((object)line.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                }
                else if (currentChar == quote)
                {
                    // Pre-incrementing i starts the search after the opening quote; setting i to
                    // the closing quote lets the loop's i++ step past it.
                    int closingQuoteIndex = line.IndexOf(quote, ++i);
                    // With no closing quote the scan stops, and everything from startIndex,
                    // including the stray quote, becomes the last field.
                    if (closingQuoteIndex == -1)
                    {
                        break; // Aspas desbalanceadas
                    }
                    i = closingQuoteIndex;
                }
            }

            // The last field is always added, so n delimiters outside quotes give n+1 fields, and
            // a trailing delimiter gives a trailing empty field.
            list.Add((object)line.Substring(startIndex, line.Length - startIndex));
            return list;
        }


        /// <summary>
        /// Gets the data of a csv file consides lines and columns, as List<> of list<>
        /// </summary>
        /// <param name="path"></param>
        /// <returns>List<>, as lines, each line have a list<> as columns</returns>
        public static List<List<object>> GetCsvValues(string path, string separator, bool onlyHeaders, ref string errors, string filter, List<string[]> typeAndDate,
            string[] headers, bool ignoreEmptyHeaders = false)
        {
            // Stays empty when the path is missing or the file does not exist, so callers must
            // check errors to tell that apart from an empty file.
            var lines = new List<List<object>>();
            string? line;

            // All semicolons and double quotes are removed from the filter on both paths, so
            // filter values are written without quotes.
            filter = filter.Replace(";", "").Replace("\"", "");

            // In viewer mode the client does the whole read; onlyHeaders and ignoreEmptyHeaders
            // are not passed on, and an exception from ReadCsv is not caught here.
            if (Tag.ViewerTagManager.IsRunning)
            {
                FileServiceClients ch = new FileServiceClients();
                try
                {
                    lines = ch.ReadCsv(path, separator, ref errors, filter, headers, typeAndDate);
                }
                finally
                {
                    ch.Close();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                {
                    errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NoPath;
                    return lines;
                }

                if (!File.Exists(path))
                {
                    errors = string.Format(ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NotExist, path);
                    return lines;
                }

                try
                {
                    // Only the first character of separator is used, and ';' is the default.
                    char sepChar = !string.IsNullOrEmpty(separator) && separator.Length > 0 ? separator[0] : ';';

                    using (TextReader fileStreamIn = File.OpenText(path))
                    {
                        // The first line is the header. In onlyHeaders mode it is the only row
                        // returned; otherwise it is read and dropped, so row 0 of the result is
                        // the first data line. An empty file gives one empty row in onlyHeaders
                        // mode.
                        line = fileStreamIn.ReadLine();

                        if (onlyHeaders)
                        {
                            var temp = SplitCsvLine(line, sepChar, '\"');

                            if (ignoreEmptyHeaders)
                            {
                                // Indexes are removed from highest to lowest so earlier removals
                                // don't shift later ones. For ["A","","B",""] the list is [1,3];
                                // removing 3 and then 1 leaves ["A","B"].
                                var indexesToRemove = new List<int>();
                                for (int i = 0; i < temp.Count; i++)
                                {
                                    if (temp[i] is string str && string.IsNullOrEmpty(str))
                                        indexesToRemove.Add(i);
                                }

                                if (indexesToRemove.Count > 0)
                                {
                                    for (int i = indexesToRemove.Count - 1; i >= 0; i--)
                                    {
                                        temp.RemoveAt(indexesToRemove[i]);
                                    }
                                }
                            }

                            lines.Add(temp);
                        }
                        else
                        {
                            // Without a filter every data line is kept, including blank ones.
                            if (string.IsNullOrEmpty(filter))
                            {
                                while ((line = fileStreamIn.ReadLine()) != null)
                                    lines.Add(SplitCsvLine(line, sepChar, '\"'));
                            }
                            else
                            {
                                while ((line = fileStreamIn.ReadLine()) != null)
                                {
                                    var csvLine = SplitCsvLine(line, sepChar, '\"');

                                    // The row's fields become strings and are checked against the
                                    // headers and the per-column type and date format; rows that
                                    // fail are skipped.
                                    if (FilterCSV(csvLine.ConvertAll<string>(obj => obj.ToString()).ToArray(),
                                        filter.Trim(), headers, typeAndDate))
                                    {
                                        lines.Add(csvLine);
                                        continue;
                                    }
                                }
                            }
                        }

                    }

                    // Cleared only on success. On an exception the message goes into errors, and
                    // rows read before it are still returned.
                    errors = "";
                }
                catch (Exception e)
                {
                    errors = e.Message;
                }
            }

            return lines;
        }

        /// <summary>
        /// Sets one cell and rewrites the whole file. row is zero-based and row 0 is the first line
        /// after the header, as GetCsvValues counts.
        /// </summary>
        public static void WriteCsv(string path, string separator, string value, int column, int row, ref string errors)
        {
            // In viewer mode the client performs the write and fills errors itself.
            if (Tag.ViewerTagManager.IsRunning)
            {
                FileServiceClients ch = new FileServiceClients();
                try
                {
                    ch.WriteCsv(path, separator, value, column, row, ref errors);
                }
                finally
                {
                    ch.Close();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                {
                    errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NoPath;
                    return;
                }

                if (!File.Exists(path))
                {
                    errors = string.Format(ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NotExist, path);
                    return;
                }

                try
                {
                    string[]? lines = null;

                    char sepChar;
                    if (string.IsNullOrEmpty(separator))
                        sepChar = ';';
                    else
                    {
                        if (separator.Length > 0)
                            sepChar = separator[0];
                        else
                            sepChar = ';';
                    }

                    // The whole file is read so one line can be replaced and everything written
                    // back.
                    lines = File.ReadAllLines(path);
                    // Shifts past the header so row matches the numbering of GetCsvValues: row 0
                    // becomes lines[1]. A row of -1 addresses the header itself.
                    row++;

                    if (lines != null)
                    {
                        // A row past the end of the file changes nothing, yet errors is still
                        // cleared below.
                        if (lines.Length > row)
                        {
                            StringLine lin = new StringLine(lines[row], sepChar);
                            // Pads with empty elements until the line has more than column
                            // elements, so a cell beyond the current last column can be set.
                            while (lin.Count <= column)
                                lin.SetElement(column, "");

                            lin.SetElement(column, value);

                            lines[row] = lin.ToString();

                            File.WriteAllLines(path, lines);
                        }
                    }

                    errors = "";
                } catch (Exception e)
                {
                    errors = e.Message;
                }
            }
        }

        /// <summary>
        /// csvConfig holds the row's values and csvEntries the headers, matched by index with
        /// typeColumns. Only two parts are joined: the first condition, and a remainder that
        /// FilterPartCSV evaluates as one comparison. For "a&gt;=1 AND b&lt;5", the uppercased text
        /// splits into ["A&gt;=1","B&lt;5"], removing sub[0] leaves " AND B&lt;5", and the result
        /// is FilterPartCSV("A&gt;=1") &amp;&amp; FilterPartCSV("B&lt;5").
        /// </summary>
        public static bool FilterCSV(string[] csvConfig, string filter, string[] csvEntries, List<string[]> typeColumns)
        {
            string[] ops = new string[] { "||", "&&", " BETWEEN ", " NOT IN ", " IN ", " OR ", " AND " };

            // Uppercasing makes keyword matching case-insensitive, but the values are uppercased
            // as well.
            filter = filter.ToUpper();
            filter = filter.Replace("WHERE ", "");            

            string[] sub = filter.Split(ops, StringSplitOptions.RemoveEmptyEntries);
            // A filter with no connective or keyword is a single comparison.
            if (sub.Length >= 2)
            {
                // Removing the first condition leaves the filter starting with the operator that
                // followed it.
                filter = filter.Replace(sub[0], "");

                // For "X BETWEEN 1 AND 5" the remainder after 9 characters (" BETWEEN ") is "1 AND
                // 5", which splits on AND into the bounds. The row passes only if both X>=1 and
                // X<=5 hold, so the bounds are inclusive.
                if (filter.Replace(sub[0].Trim(), "").StartsWith(" BETWEEN ", StringComparison.Ordinal))
                {
                    filter = filter.Replace(sub[0].Trim(), "").Remove(0, 9);

                    string[] betFilter = filter.Split("AND", StringSplitOptions.RemoveEmptyEntries);
                    // A BETWEEN without both bounds fails the row.
                    if (betFilter.Length < 2)
                        return false;

                    string between1 = sub[0].Replace("WHERE", "").Trim() + ">=" + betFilter[0];
                    string between2 = sub[0].Replace("WHERE", "").Trim() + "<=" + betFilter[1];
                    if (FilterPartCSV(csvConfig, between1, csvEntries, typeColumns) && FilterPartCSV(csvConfig, between2, csvEntries, typeColumns))
                    {
                        return true;
                    }
                }

                if (filter.Replace(sub[0].Trim(), "").StartsWith(" NOT IN ", StringComparison.Ordinal))
                {
                    // 8 is the length of " NOT IN ". Every value must differ from the column.
                    filter = filter.Replace(sub[0].Trim(), "").Remove(0, 8).Replace("(", "").Replace(")", "");

                    // "C NOT IN (1,2)" becomes checks "C!=1" and "C!=2". If no values remain after
                    // removing the parentheses, the loop is skipped and the row passes.
                    foreach (var notInParam in filter.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!FilterPartCSV(csvConfig, sub[0].Trim() + "!=" + notInParam, csvEntries, typeColumns))
                        {
                            return false;
                        }
                    }
                    return true;
                }

                if (filter.Replace(sub[0].Trim(), "").StartsWith(" IN ", StringComparison.Ordinal))
                {
                    // 4 is the length of " IN ". Parentheses are dropped, and each comma-separated
                    // value is tried as "column==value". Any single match is enough.
                    filter = filter.Replace(sub[0].Trim(), "").Remove(0, 4).Replace("(", "").Replace(")", "");

                    foreach (var inParam in filter.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string inFilter = sub[0].Trim() + "==" + inParam;

                        // If no value matches, there is no return here, and control falls through
                        // to the connective checks below.
                        if (FilterPartCSV(csvConfig, inFilter, csvEntries, typeColumns))
                        {
                            return true;
                        }
                    }
                }

                // partBool is computed once for the first condition, then combined according to
                // the connective that the remaining filter starts with.
                bool partBool = FilterPartCSV(csvConfig, sub[0], csvEntries, typeColumns);
                // "||" and "&&" need no surrounding spaces: "A==1||B==2" leaves "||B==2", and then
                // "B==2" after the two characters are removed.
                if (filter.StartsWith("||", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 2);

                    if (partBool || FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                    {
                        return true;
                    }
                }
                else if (filter.StartsWith("&&", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 2);
                    if (partBool && FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                    {
                        return true;
                    }
                }
                else if (filter.ToUpper().StartsWith(" OR ", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 4);

                    if (partBool || FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                    {
                        return true;
                    }
                }
                else if (filter.ToUpper().StartsWith(" AND ", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 5);
                    if (partBool && FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                    {
                        return true;
                    }
                }
            }
            else
            {
                return FilterPartCSV(csvConfig, filter, csvEntries, typeColumns);
            }

            // Reached when the combined condition is false or no known connective follows the
            // first condition.
            return false;
        }

        /// <summary>
        /// Evaluates one "column operator value" comparison. The loop looks for a header equal to
        /// the left-hand word, ignoring case, and compares the same-index value of csvConfig
        /// according to typeColumns. Returns false if no header matches or csvEntries is empty.
        /// </summary>
        public static bool FilterPartCSV(string[] csvConfig, string filter, string[] csvEntries, List<string[]> typeColumns)
        {
            bool filterOk;
            try
            {
                string[] ops = new string[] { ">=", "<=", "==", ">", "<", "!=", " NOT LIKE ", " ILIKE ", " LIKE ", " = " };

                for (int i = 0; i < csvEntries.Count(); i++)
                {
                    var words = filter.Split(ops, StringSplitOptions.RemoveEmptyEntries);
                    // Read on every pass, so typeColumns needs an entry of at least two elements
                    // for each header up to the matched one; otherwise the exception is caught and
                    // the row fails.
                    var dateFormat = typeColumns[i][1];


                    var op = "";

                    // A filter with no recognised operator yields true, so it places no
                    // restriction on the row.
                    if (words.Length <= 1)
                    {
                        return true;
                    }

                    // The first operator in ops that appears anywhere in the filter wins. ">=" is
                    // listed before ">", so "A>=5" picks ">=" rather than ">".
                    foreach (var item in ops)
                    {
                        if (filter.Contains(item))
                        {
                            op = item;
                            break;
                        }
                    }

                    if (words[0].Trim().ToUpper() == csvEntries[i].ToUpper())
                    {
                        var paramStr = words[1].Trim();

                        // Values starting with '@' or '#' are replaced by the runtime tag's value
                        // string. If the tag or its value is missing, paramStr is null, and every
                        // type case below then throws, which the catch turns into false.
                        if (paramStr.StartsWith('@') || paramStr.StartsWith('#'))
                        {
                            paramStr = (Tag.TagManager.GetRuntimeTagFromTagName(words[1].Trim()) as Tag.ITag)?.Value?.ValueString;
                        }

                        // Type codes: 1 is double, 2 is int, 3 is a date in the format from
                        // typeColumns[i][1], and 4 is bool. Code 0 and any other number compare as
                        // lowercase text.
                        switch (int.Parse(typeColumns[i][0]))
                        {
                            case 0:
                            default:
                                // Both sides are lowercased, so text comparisons and LIKE patterns
                                // are case-insensitive here.
                                filterOk = CompareOperator(csvConfig[i].ToLower(), paramStr.ToLower(), op);
                                break;
                            case 1:
                                var firstString = csvConfig[i];

                                // Surrounding quotes are removed only when both ends are quoted.
                                // double.Parse follows the current culture's number format.
                                if (firstString.StartsWith("\"") && firstString.EndsWith("\""))
                                {
                                    firstString = firstString.Trim('"');
                                }
                                filterOk = CompareOperator(double.Parse(firstString), double.Parse(paramStr), op);
                                break;
                            case 2:
                                var firstStringInt = csvConfig[i];

                                if (firstStringInt.StartsWith("\"") && firstStringInt.EndsWith("\""))
                                {
                                    firstStringInt = firstStringInt.Trim('"');
                                }
                                filterOk = CompareOperator(int.Parse(firstStringInt), int.Parse(paramStr), op);
                                break;
                            case 3:
                                // DATE
                                var firstDate = DateTime.ParseExact(csvConfig[i], dateFormat, CultureInfo.InvariantCulture);
                                // Both dates are parsed with the same format and converted the
                                // same way, so comparing ticks orders them correctly.
                                firstDate = firstDate.ToUniversalTime();
                                var firstLong = firstDate.Ticks;

                                var secondDate = DateTime.ParseExact(paramStr, dateFormat, CultureInfo.InvariantCulture);
                                secondDate = secondDate.ToUniversalTime();
                                filterOk = CompareOperator(firstLong, secondDate.Ticks, op);
                                break;
                            case 4:
                                // Booleans order with false before true, so ">" holds only for
                                // true against false.
                                filterOk = CompareOperator(bool.Parse(csvConfig[i]), bool.Parse(paramStr), op);
                                break;
                        }

                        // The first matching header decides the outcome, and later headers are not
                        // checked.
                        return filterOk;
                    }
                }

                return false;

            }
            catch
            {
                // Any failure to parse a value or date, or an unknown operator from
                // CompareOperator, makes the row fail instead of throwing.
                filterOk = false;
            }

            return filterOk;
        }

        /// <summary>
        /// Where you can compare two objects
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <param name="operador"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static bool CompareOperator<T>(T val1, T val2, string operador) where T : IComparable<T>
        {
            // Example: CompareOperator(3.5, 2.0, ">") gets a positive CompareTo and returns true.
            // " = " works like "==", LIKE and ILIKE behave the same here, and any other operator
            // throws ArgumentException.
            switch (operador.ToUpper())
            {
                case "==":
                    return val1.CompareTo(val2) == 0;
                case " = ":
                    return val1.CompareTo(val2) == 0;
                case " LIKE ":
                case " ILIKE ":
                    return LikeSQLToCSharp(val1.ToString(), val2.ToString()); ;
                case " NOT LIKE ":
                    return !LikeSQLToCSharp(val1.ToString(), val2.ToString());
                case "!=":
                    return val1.CompareTo(val2) != 0;
                case ">=":
                    return val1.CompareTo(val2) >= 0;
                case "<=":
                    return val1.CompareTo(val2) <= 0;
                case ">":
                    return val1.CompareTo(val2) > 0;
                case "<":
                    return val1.CompareTo(val2) < 0;
                default:
                    throw new ArgumentException("Invalid operator.");
            }
        }

        /// <summary>
        /// Example: "'ab%'" stays the same after escaping, loses its quotes to give "ab%", and
        /// becomes "^ab.*$", which matches "ab" and "abc". Only '%' is a wildcard; every other
        /// character, '_' included, matches literally, and matching is case-sensitive.
        /// </summary>
        private static bool LikeSQLToCSharp(object valueToCompare, object filterObject)
        {
            // Escape special characters in the pattern
            filterObject = Regex.Escape((string)filterObject);

            // Remove surrounding whitespace and quotes
            filterObject = ((string)filterObject).Trim().Trim('\'');

            // Anchoring on both ends makes the pattern match the whole value and not just part of
            // it.
            filterObject = "^" + ((string)filterObject).Replace("%", ".*") + "$";

            // Perform the pattern match
            return Regex.IsMatch((string)valueToCompare, (string)filterObject);
        }

        /// <summary>
        /// Verify existing CSV LastModified
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long CheckCsvLastModified(string path)
        {
            // Outside viewer mode no check is made and 0 is returned.
            long currModifiedDate = 0;

            if (Tag.ViewerTagManager.IsRunning)
            {
                FileServiceClients ch = new FileServiceClients();
                try
                {
                    currModifiedDate = ch.CheckCsvLastModified(path);
                }
                finally
                {
                    ch.Close();
                }
            }

            return currModifiedDate;
        }

        /// <summary>
        /// Check if the file is locked
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsFileLocked(FileInfo file)
        {
            try
            {
                // Opening with FileShare.None fails if another handle is open.
                // FileNotFoundException is an IOException and also gives true, while
                // UnauthorizedAccessException is not caught here.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None)) { stream.Close(); }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Convert List<List<object>> to List<Item>
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<CsvItem> ConvertToCsvItem(List<List<object>> lines)
        {
            // A null input gives an empty list; each value is stored by its ToString text.
            var temp = new List<CsvItem>();

            if (lines != null)
            {
                foreach (var item in lines)
                {
                    var csvItem = new CsvItem();

                    foreach (var key in item)
                    {
                        csvItem.Columns.Add(key.ToString());
                    }

                    temp.Add(csvItem);
                }
            }

            return temp;
        }

        /// <summary>
        /// Convert List<Item> to List<List<object>>
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<List<object>> ConvertToListOfList(List<CsvItem> lines, string filter, string[] headers, List<string[]> typeAndDate)
        {
            // Unlike GetCsvValues, every double quote is removed from each value before filtering,
            // and the filter itself is used without removing ';' or '"'.
            var listObj = new List<List<object>>();

            foreach (var item in lines)
            {
                var innerListValues = new List<object>();
                foreach (var key in item.Columns)
                {
                    innerListValues.Add(key.ToString().Replace("\"", ""));
                }

                // Rows are filtered only when the filter is not the empty string.
                if (filter != "")
                {
                    if (!FilterCSV(innerListValues.ConvertAll<string>(obj => obj.ToString()).ToArray(),
                                        filter.Trim(), headers, typeAndDate))
                    {
                        continue;
                    }

                }

                listObj.Add(innerListValues);
            }

            return listObj;
        }

        #region Export to CSV

        /// <summary>
        /// Export Trend to Csv
        /// </summary>
        /// <param name="path"> File path (must include file name and extension)</param>
        /// <param name="data"> Trend Data to Export</param>
        /// <returns></returns>
        public static bool TrendExportToCsv(string path, List<List<object>> data)
        {
            // A null data list returns false without logging; the path checks below do log.
            if (data == null)
                return false;

            if (string.IsNullOrEmpty(path))
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Graphics, ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Path);
                return false;
            }
            // The extension check ignores case, so ".csv" and ".CSV" both pass.
            if (!path.ToUpper().EndsWith(".CSV"))
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Graphics, ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Extension);
                return false;
            }

            try
            {
                string delimiter = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ExportSeparator;

                // Empty data returns true without creating or touching the file.
                if (data.Count > 0)
                {
                    // Find the maximum number of columns
                    int maxColumns = data.Max(list => list.Count);

                    // Each inner list is written as a column. Output line k holds the k-th element
                    // of every list, and shorter lists add empty cells. With a ',' delimiter,
                    // [["A","B"],["1","2","3"]] is written as "A,1", "B,2", ",3". An existing file
                    // is overwritten.
                    using (StreamWriter writer = new StreamWriter(path))
                    {
                        // Write data to the CSV file
                        for (int colIndex = 0; colIndex < maxColumns; colIndex++)
                        {
                            List<string> row = new List<string>();

                            foreach (List<object> list in data)
                            {
                                if (colIndex < list.Count)
                                {
                                    object value = list[colIndex];
                                    if (value is DateTime)
                                    {
                                        DateTime dateValue = (DateTime)value;
                                        // DateTime values use the project's historics date format,
                                        // and other values use ToString.
                                        row.Add(dateValue.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator));
                                    }
                                    else
                                    {
                                        row.Add(value.ToString());
                                    }
                                }
                                else
                                {
                                    // Fill missing values with empty strings
                                    row.Add(string.Empty);
                                }
                            }

                            // Write a row to the CSV file
                            writer.WriteLine(string.Join(delimiter, row));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format(ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Exception, ex.Message);
                // Write failures are logged and reported as false, not thrown.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Graphics, exceptionMessage);

                return false;
            }

        }

        /// <summary>
        /// Export list of alarms to csv
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="Content"></param>
        /// <param name="alarmName"></param>
        /// <returns> - true: if the file was created and written successfully.
        ///           - false: if an error occurred during the process.</returns>
        public static bool AlarmExportToCsv(string filePath, string Content, string alarmName)
        {
            // Validation failures below are logged with the Graphics source, and write failures
            // later with the Alarm source.
            bool response = true;

            string errorMsg;
            if (string.IsNullOrEmpty(filePath))
            {
                string warnMsg1 = string.Format(ConfigSuite.Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty, "filePath", $"{alarmName}.ExportToCsv");
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Graphics, warnMsg1);
                return false;
            }
            if (!filePath.ToUpper().EndsWith(".CSV"))
            {
                string warnMsg1 = string.Format(ConfigSuite.Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension, "filePath", $"{alarmName}.ExportToCsv");
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Graphics, warnMsg1);
                return false;
            }

            try
            {
                StreamWriter? s = null;

                #region Manage csv file

                // An existing file is deleted and recreated, so its old content is fully replaced.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                s = File.CreateText(filePath);

                #endregion

                #region Write strings
                try
                {
                    // Content is written as given, with no CSV formatting applied here.
                    s.Write(Content);

                }
                finally
                {
                    // Disposing in finally flushes and releases the file even if the write throws;
                    // the exception then reaches the outer catch.
                    if (s != null) s.Dispose();
                }
                #endregion
            }
            catch (Exception ex)
            {
                errorMsg = string.Format(ConfigSuite.Internationalization.StringTable.Alarm_ExportToCsvFile_Error, alarmName , ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Alarm, errorMsg);
                response = false;
            }
            return response;
        }

        #endregion

        #endregion
    }
}
