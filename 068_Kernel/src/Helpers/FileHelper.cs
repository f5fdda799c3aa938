/*
 * Reads, filters, edits and exports CSV data for data grids, trends and alarms, and writes a
 * startup batch file. Reading and single-cell writing go through a FileServiceClients proxy when
 * ViewerTagManager.IsRunning is true, and touch the disk directly otherwise; every remote call
 * closes its client in a finally block. Local reads split each line with SplitCsvLine and, when a
 * filter is given, keep only the rows for which FilterCSV returns true. FilterCSV breaks a
 * SQL-like filter into a first clause and a remainder, and hands each comparison to FilterPartCSV,
 * which finds the column by header name, parses both sides by the column's type and calls
 * CompareOperator. Both export methods catch write exceptions, log them through RuntimeLogger and
 * return false.
 */
using Kernel.Clients;
using Kernel.Tag;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Kernel.Messages;
using System.Text.RegularExpressions;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using System.ServiceModel;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers
{
    /// <summary>
    /// Abstract and holding only static members, so callers use it through the type name and never
    /// create an instance.
    /// </summary>
    public abstract class FileHelper
    {
        //---------------
        //PUBLIC METHODS
        /// <summary>
        /// Parse a CSV Line 
        /// </summary>
        /// <param name="line"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static List<object> SplitCsvLine(string line, char delimiter, char quote)
        {
            // A null line yields an empty list, so the caller gets zero fields rather than an
            // exception.
            if (line == null)
                return new List<object>();
            else
            {
                // Without any quote character the plain String.Split is enough; lines with quotes
                // take the scanning path below, so delimiters between quotes do not split a field.
                if (!line.Contains(quote))
                    return new List<object>(line.Split(delimiter));
            }
            List<object> fields = new List<object>();
            int fieldStart = 0;
            // A field ends at each delimiter outside quotes, and the quotes stay in the field
            // text. For a,"b,c",d with ',' and '"', the quote at index 2 makes i jump to the
            // closing quote at 6, the comma at 7 ends the field "b,c" with its quotes, and the
            // tail d is added after the loop, giving three fields.
            for (int i = 0; i < line.Length; i++)
            {
                #region attend delimiter
                char c = line[i];
                if (c == delimiter)
                {
                    fields.Add(line.Substring(fieldStart, i - fieldStart));
                    fieldStart = i + 1;
                }
                #endregion
                #region attend quote
                else if (c == quote)
                {
                    // The pre-increment starts the search just after the opening quote, so that
                    // quote cannot match itself. With no closing quote the scan stops, and
                    // everything from fieldStart onward, delimiters included, becomes the last
                    // field.
                    int nextQuote = line.IndexOf(quote, ++i);
                    if (nextQuote == -1)
                        break;
                    i = nextQuote; // loop will add 1
                }
                #endregion
            }
            // The text after the last delimiter is always added, so a line that ends in a
            // delimiter yields a trailing empty field, and n unquoted delimiters give n+1 fields.
            fields.Add(line.Substring(fieldStart, line.Length - fieldStart));

            return fields;
        }

        /// <summary>
        /// Get the values from a *.CSV file given by a file stream 
        /// </summary>
        /// <param name="csvStream"></param>
        /// <param name="separator"></param>
        /// <param name="onlyHeaders"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static List<List<object>> GetCsvValues(string path, string separator, bool onlyHeaders, ref string errors, string filter, List<string[]> typeAndDate,String[] headers, Boolean ignoreEmptyHeaders = false)
        {
            var csvFile = new List<List<object>>();
            // Semicolons and double quotes are removed from the filter before it is used anywhere;
            // the filter must not be null at this point.
            filter = filter.Replace(";", "").Replace("\"", "");
            // While the viewer is running, the read is handed to the file service, which receives
            // the filter, headers and column types; onlyHeaders and ignoreEmptyHeaders are not
            // passed to it.
            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients fsc = new FileServiceClients();
                try
                {
                    csvFile = fsc.ReadCsv(path, separator, ref errors, filter, headers, typeAndDate);
                }
                finally
                {
                    // The client is released even when ReadCsv throws. On this path the exception
                    // still reaches the caller, whereas the local path stores it in errors.
                    fsc.Close();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                    errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NoPath;
                else
                {
                    if (!File.Exists(path))
                        errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NotExist;
                    else
                    {
                        try
                        {
                            // Only the first character of separator is used, and a null or empty
                            // separator falls back to ';'.
                            char separadorChar = !string.IsNullOrEmpty(separator) && separator.Length > 0 ? separator[0] : ';';

                            using (var csv = File.OpenText(path))
                            {
                                // The first line is read before the branch. In headers-only mode
                                // it becomes the result; otherwise it is consumed and skipped, so
                                // data rows never include the header.
                                string line = csv.ReadLine();
                                if (onlyHeaders)
                                {
                                    List<object> header = SplitCsvLine(line, separadorChar, '\"');
                                    
                                    if (ignoreEmptyHeaders)
                                    {
                                        // Positions of empty header names are collected first. For
                                        // A,,B, the split gives A, "", B, "", so indexes 1 and 3
                                        // are recorded and the result is A, B.
                                        List<int> cabecerasVacias = new List<int>();
                                        for (int i = 0; i < header.Count; i++)
                                        {
                                            if (header[i] is string heString && string.IsNullOrEmpty(heString))
                                                cabecerasVacias.Add(i);
                                        }
                                        if (cabecerasVacias.Count > 0)
                                        {
                                            // Removing from the highest index down keeps the
                                            // recorded lower indexes valid.
                                            for(int i = cabecerasVacias.Count -1; i >= 0; i--)
                                            {
                                                header.RemoveAt(cabecerasVacias[i]);
                                            }
                                        }
                                    }
                                    // In headers-only mode the result holds one element, the
                                    // header row.
                                    csvFile.Add(header);
                                }
                                else
                                {
                                    // Without a filter every remaining line is returned as split,
                                    // even when its field count differs from the header's.
                                    if (string.IsNullOrEmpty(filter))
                                    {
                                        while ((line = csv.ReadLine()) != null)
                                        {
                                            csvFile.Add(SplitCsvLine(line, separadorChar, '\"'));
                                        }
                                    }
                                    else
                                    {
                                        while ((line = csv.ReadLine()) != null)
                                        {
                                            List<object> items = SplitCsvLine(line, separadorChar, '\"');

                                            // Fields are passed as strings with their quotes
                                            // intact, and the headers supply the column names that
                                            // filter clauses are matched against by position.
                                            if(FilterCSV(items.ConvertAll(obj => obj.ToString()).ToArray(), filter.Trim(), headers, typeAndDate))
                                            {
                                                csvFile.Add(items);
                                            }
                                        }
                                    }                                    
                                }
                            }
                            // Success clears any error text passed in by reference. On an
                            // exception its message replaces that text, and the rows collected so
                            // far are still returned.
                            errors = "";
                        }
                        catch (Exception ex)
                        {
                            errors = ex.Message;
                        }
                    }
                }
            }
            return csvFile;
        }

        /// <summary>
        /// Set the values of a *.CSV file given by a path 
        /// </summary>
        /// <param name="csvStream"></param>
        /// <param name="separator"></param>    
        /// <param name="value"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="errors"></param>
        public static void WriteCsv(string path, string separator, string value, int column, int row, ref string errors)
        {
            // The remote path mirrors GetCsvValues: the file service does the write, and the
            // client is closed even on failure.
            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients fsc = new FileServiceClients();
                try
                {
                    fsc.WriteCsv(path, separator, value, column, row, ref errors);
                }
                finally
                {
                    fsc.Close();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                    errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NoPath;
                else
                {
                    char separadorChar;
                    try
                    {
                        if (!File.Exists(path))
                            errors = ConfigSuite.Internationalization.StringTable.DataGrid_CSV_Error_NotExist;
                        else
                        {
                            // Same separator rule as GetCsvValues.
                            if (string.IsNullOrEmpty(separator) || separator.Length <= 0)
                                separadorChar = ';';
                            else
                                separadorChar = separator[0];

                            String[] lineas = File.ReadAllLines(path);
                            // row counts data rows from zero, so it is shifted by one to skip the
                            // header line; row 0 edits the second line of the file.
                            row++;

                            if (lineas != null)
                                if (lineas.Length > row)
                                {
                                    StringLine csvLine = new StringLine(lineas[row], separadorChar);
                                    // A column beyond the line's element count is ignored, but the
                                    // line is still rebuilt from StringLine.ToString() and the
                                    // file is written back.
                                    if (csvLine.Count > column)
                                        csvLine.SetElement(column, value);

                                    lineas[row] = csvLine.ToString();

                                    // The whole file is rewritten, not only the edited line.
                                    File.WriteAllLines(path, lineas);
                                }

                            errors = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        errors = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Filter the csv lines 
        /// </summary>
        /// <param name="csvConfig"></param>
        /// <param name="filter"></param>
        /// <param name="csvEntries"></param>
        /// <param name="typeColumns"></param>
        /// <returns></returns>
        public static bool FilterCSV(string[] csvConfig, string filter, string[] csvEntries, List<string[]> typeColumns)
        {
            // Text between these joiners and range keywords becomes the clause list. Comparison
            // operators inside each clause are left for FilterPartCSV.
            String[] delimitadores = { "||", "&&", " BETWEEN ", " IN ", "NOT IN", " OR ", " AND " };

            // Uppercasing makes keyword matching case-insensitive, but it also uppercases the
            // literal values in the filter before they are compared.
            filter = filter.ToUpper();
            filter = filter.Replace("WHERE ", "");
            String[] clausulas = filter.Split(delimitadores, StringSplitOptions.RemoveEmptyEntries);

            // A single clause has no joiner and goes straight to FilterPartCSV. With two or more
            // clauses, the first clause's text is removed so that the filter starts with whatever
            // follows it.
            if (clausulas.Length >= 2)
            {
                filter = filter.Replace(clausulas[0], "");
                // For X BETWEEN 1 AND 5 the clauses are X, 1 and 5. Removing X leaves " BETWEEN 1
                // AND 5", and dropping the nine-character keyword leaves "1 AND 5", which splits
                // into 1 and 5. The row passes only if both X>=1 and X<=5 hold.
                if (filter.Replace(clausulas[0].Trim(), "").StartsWith(" BETWEEN ", StringComparison.Ordinal))
                {
                    filter = filter.Replace(clausulas[0].Trim(), "").Remove(0, 9);
                    String[] limites = filter.Split("AND", StringSplitOptions.RemoveEmptyEntries);
                    if (limites.Length < 2)
                        return false;
                    else
                    {
                        String leftFilter = clausulas[0].Replace("WHERE", "").Trim() + ">=" + limites[0];
                        String rightFilter = clausulas[0].Replace("WHERE", "").Trim() + "<=" + limites[1];
                        if (FilterPartCSV(csvConfig, leftFilter, csvEntries, typeColumns) && FilterPartCSV(csvConfig, rightFilter, csvEntries, typeColumns))
                            return true;
                    }
                }
                // NOT IN is tested before IN. This branch always returns, either false on the
                // first listed value that matches or true when none does.
                if (filter.Replace(clausulas[0].Trim(), "").StartsWith("NOT IN ", StringComparison.Ordinal))
                {
                    // "X NOT IN (1,2)" reduces to "1,2"; any item equal to X returns false.
                    filter = filter.Replace(clausulas[0].Trim(), "").Remove(0, 7).Replace("(", "").Replace(")", "");
                    String[] excluidos = filter.Split([","], StringSplitOptions.RemoveEmptyEntries);
                    foreach (string excluido in excluidos)
                    {
                        String comparator = clausulas[0].Trim() + "==" + excluido;
                        if (FilterPartCSV(csvConfig, comparator, csvEntries, typeColumns))
                            return false;
                    }
                    return true;
                }
                if (filter.Replace(clausulas[0].Trim(), "").StartsWith(" IN ", StringComparison.Ordinal))
                {
                    // For X IN (1,2), the remainder " IN (1,2)" loses its keyword and parentheses,
                    // leaving 1 and 2. X==1 and then X==2 are tried, and the first match returns
                    // true.
                    filter = filter.Replace(clausulas[0].Trim(), "").Remove(0, 4).Replace("(", "").Replace(")", "");
                    String[] limites = filter.Split([",", " IN "], StringSplitOptions.RemoveEmptyEntries);
                    foreach (string limite in limites)
                    {
                        String comparator = clausulas[0].Trim() + "==" + limite;
                        if (FilterPartCSV(csvConfig, comparator, csvEntries, typeColumns))
                            return true;
                    }
                }

                // Only the first clause and one remainder are combined. In A==1 && B==2, the
                // remainder " B==2" after the joiner is handed to FilterPartCSV as a single
                // clause.
                bool result = FilterPartCSV(csvConfig, clausulas[0], csvEntries, typeColumns);

                // || and OR accept the row if either side holds, and && and AND need both; any
                // other text after the first clause ends in false.
                if (filter.StartsWith("||", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 2);
                    if (result || FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                        return true;
                }
                else if (filter.StartsWith("&&", StringComparison.Ordinal))
                {
                    filter = filter.Remove(0, 2);
                    if (result && FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                        return true;
                }
                else if (filter.StartsWith(" OR ", StringComparison.OrdinalIgnoreCase))
                {
                    filter = filter.Remove(0, 4);
                    if (result || FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                        return true;
                }
                else if (filter.StartsWith(" AND ", StringComparison.OrdinalIgnoreCase))
                {
                    filter = filter.Remove(0, 5);
                    if (result && FilterPartCSV(csvConfig, filter, csvEntries, typeColumns))
                        return true;
                }
            }
            else
                return FilterPartCSV(csvConfig, filter, csvEntries, typeColumns);
            return false;
        }

        /// <summary>
        /// Filter each clause of the csv lines 
        /// </summary>
        /// <param name="csvConfig"></param>
        /// <param name="filter"></param>
        /// <param name="csvEntries"></param>
        /// <param name="typeColumns"></param>
        /// <returns></returns>
        public static bool FilterPartCSV(string[] csvConfig, string filter, string[] csvEntries, List<string[]> typeColumns)
        {
            try
            {
                // Order matters: two-character operators come before > and <, and NOT LIKE comes
                // before LIKE. A>=5 is therefore split at >= and picks >= as its operator rather
                // than >.
                string[] delimitadores = { ">=", "<=", "==", ">", "<", "!=", " NOT LIKE ", " ILIKE ", " LIKE ", " = " };

                // csvEntries holds the header names. The loop looks for the column whose name
                // equals the clause's left side, so csvConfig and typeColumns must be indexed in
                // the same order as the headers.
                for (int i = 0; i < csvEntries.Count(); i++)
                {
                    String[] clausulas = filter.Split(delimitadores, StringSplitOptions.RemoveEmptyEntries);
                    // typeColumns[i] carries the column type number at index 0 and the date format
                    // at index 1. It is read for every header, so a shorter list ends in the catch
                    // and the row is rejected.
                    String typeDate = typeColumns[i][1];
                    String delimitador = "";
                    // A clause with no comparison operator, or with one side empty such as A==,
                    // passes every row.
                    if (clausulas.Length <= 1)
                        return true;

                    foreach (string linea in delimitadores)
                    {
                        if (filter.Contains(linea))
                        {
                            delimitador = linea;
                            break;
                        }
                    }

                    // Names match case-insensitively. If no header matches, the loop ends and the
                    // row is rejected.
                    if (clausulas[0].Trim().ToUpper() == csvEntries[i].ToUpper())
                    {
                        string tempData = clausulas[1].Trim();

                        //Coje en runtime las propiedades de los tags
                        if (tempData.StartsWith('@') || tempData.StartsWith('#'))
                        {
                            tempData = ((TagProperty)TagManager.GetRuntimeTagFromTagName(clausulas[1].Trim()).Value).ValueString;
                        }
                        // Type numbers outside the listed cases fall to the string comparison
                        // through default.
                        switch (int.Parse(typeColumns[i][0]))
                        {
                            case (int)DataGridColumnType.Default:
                            case (int)DataGridColumnType.String:
                            default:
                                // Both sides are lowercased, so equality and LIKE ignore case for
                                // string columns. Ordering operators compare the lowercased
                                // strings with String.CompareTo, which is culture-sensitive.
                                return CompareOperator(csvConfig[i].ToLower(), tempData.ToLower(), delimitador);

                            case (int)DataGridColumnType.Double:
                                string doubleStr = csvConfig[i];
                                // Cells keep the CSV quotes left by SplitCsvLine, so enclosing
                                // quotes are trimmed before parsing; a parse error rejects the row
                                // through the catch.
                                if (doubleStr.StartsWith('\"') && doubleStr.EndsWith('\"'))
                                    doubleStr = doubleStr.Trim('\"');
                                return CompareOperator(double.Parse(doubleStr), double.Parse(tempData), delimitador);

                            case (int)DataGridColumnType.Int:
                                string intStr = csvConfig[i];
                                if (intStr.StartsWith('\"') && intStr.EndsWith('\"'))
                                    intStr = intStr.Trim('\"');
                                return CompareOperator(int.Parse(intStr), int.Parse(tempData), delimitador);

                            case (int)DataGridColumnType.DateTime:
                                // Both sides are parsed with the column's exact format in the
                                // invariant culture and compared as UTC ticks, so CompareOperator
                                // works on long values.
                                DateTime datatimeConfig = DateTime.ParseExact(csvConfig[i], typeDate, System.Globalization.CultureInfo.InvariantCulture).ToUniversalTime();
                                return CompareOperator(datatimeConfig.Ticks, DateTime.ParseExact(tempData, typeDate, System.Globalization.CultureInfo.InvariantCulture).ToUniversalTime().Ticks, delimitador);

                            case (int)DataGridColumnType.Bool:
                                return CompareOperator(bool.Parse(csvConfig[i]), bool.Parse(tempData), delimitador);
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares through IComparable, except that LIKE, ILIKE and NOT LIKE match the string
        /// forms of both values with DoLike, and ILIKE behaves the same as LIKE. Spaced operators
        /// must be passed exactly as they appear in FilterPartCSV's list, such as " = " and " LIKE
        /// ". Any other operator throws ArgumentException, which FilterPartCSV turns into false.
        /// </summary>
        public static bool CompareOperator<T>(T val1, T val2, string operador) where T : IComparable<T>
        {
            switch (operador.ToUpper())
            {
                case "==": return val1.CompareTo(val2) == 0;
                case " = ": return val1.CompareTo(val2) == 0;
                case " LIKE ": case " ILIKE ": return DoLike(val1.ToString(), val2.ToString());
                case " NOT LIKE ": return !DoLike(val1.ToString(), val2.ToString());
                case "!=": return val1.CompareTo(val2) != 0;
                case ">=": return val1.CompareTo(val2) >= 0;
                case "<=": return val1.CompareTo(val2) <= 0;
                case ">": return val1.CompareTo(val2) > 0;
                case "<": return val1.CompareTo(val2) < 0;
                default: throw new ArgumentException("Invalid operator.");
            }
        }

        /// <summary>
        /// Builds an anchored regex from a LIKE pattern. Surrounding whitespace and single quotes
        /// are removed, the text is regex-escaped so dots and brackets stay literal, and each %
        /// becomes .*. For 'ab%' the regex is ^ab.*$, which matches abc but not xab. Only % acts as
        /// a wildcard, and the match is case-sensitive.
        /// </summary>
        private static Boolean DoLike(String s, String d)
        {
            d = d.Trim().Trim('\'');
            d = Regex.Escape(d);
            d = "^" + d.Replace("%", ".*") + "$";
            Regex R = new Regex(d);
            return R.IsMatch(s);
        }

        /// <summary>
        /// Get the last modified date of the CSV file given by a path 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long CheckCsvLastModified(string path)
        {
            // Always asks the file service, whatever the value of ViewerTagManager.IsRunning, and
            // returns whatever number the service gives back. The client is closed in finally, and
            // any exception from the call reaches the caller.
            long date = 0;
            FileServiceClients fsc = new FileServiceClients();
            try
            {
                date = fsc.CheckCsvLastModified(path);
            }
            finally
            {
                fsc.Close();
            }
            return date;
        }

        public static bool IsFileLocked(FileInfo file)
        {
            try
            {
                // Opening for read with FileShare.None fails with IOException while another handle
                // is open, and that is reported as locked. A missing file raises
                // FileNotFoundException, an IOException subtype, so it also reports true. Other
                // exception types are not caught here.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //file is busy
                return true;
            }

            //file is not locked
            return false;
        }

        #region convertToCsv && Filter CSV DataGrid

        /// <summary>
        /// Convert the list of items to a list of CvsItem filtering the string if it's needed
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<CsvItem> ConvertToCsvItem(List<List<object>> lines)
        {
            // A null list gives an empty result. Each row becomes one CsvItem whose Columns hold
            // the ToString form of every value, in order.
            List<CsvItem> items = new List<CsvItem>();
            if (lines != null)
            {
                foreach (var item in lines)
                {
                    CsvItem itemNew = new CsvItem();
                    foreach (var prop in item)
                    {
                        itemNew.Columns.Add(prop.ToString());
                    }
                    items.Add(itemNew);
                }
            }
            return items;
        }

        /// <summary>
        /// Convert a list of CsvItem to the old List<List<object>> to give the items to the data grid
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<List<object>> ConvertToListOfList(List<CsvItem> lines, string filter, string[] headers, List<string[]> typeAndDate)
        {
            List<List<object>> listItems = new List<List<object>>();

            foreach (CsvItem item in lines)
            {
                List<object> row = new List<object>();
                foreach (var prop in item.Columns)
                {
                    // Every double quote is removed from each value, not only enclosing ones, so
                    // the filter below sees unquoted cells.
                    row.Add(prop.ToString().Replace("\"", ""));
                }

                // Only an exactly empty filter skips FilterCSV and keeps every row.
                if (filter == "")
                {
                    listItems.Add(row);
                    continue;
                }

                if (FilterCSV(row.ConvertAll(obj => obj.ToString()).ToArray(), filter.Trim(), headers, typeAndDate))
                {
                    listItems.Add(row);
                }
            }
            return listItems;
        }

        #endregion

        /// <summary>
        /// Export Trends to CSV
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        public static bool TrendExportToCsv(string path, List<List<object>> data)
        {
            // A null data list is rejected without logging anything.
            if (data == null)
                return false;

            if (!String.IsNullOrEmpty(path))
            {
                // The extension check is case-insensitive, so both .csv and .CSV are accepted.
                if (path.ToUpper().EndsWith(".CSV"))
                {
                    try
                    {
                        String sep = ProjectSettingsHandler.ExportSeparator;

                        //Hacer la transposicion y la escritura directamente del csv
                        if (data.Count > 0)
                        {
                            // Each inner list is written as a column: output line k holds the k-th
                            // value of every list, and shorter lists leave empty cells. For
                            // [[t1,t2,t3],[1,2]] with ';', the lines are t1;1, then t2;2, then t3;
                            // with an empty last cell.
                            int maxColumns = data.Max(list => list.Count);

                            // StreamWriter on a path creates the file or overwrites an existing
                            // one.
                            using (var writer = new StreamWriter(path))
                            {
                                for (int col = 0; col < maxColumns; col++)
                                {
                                    List<string> rowValues = new List<string>();
                                    foreach (var temp in data)
                                    {
                                        if (col < temp.Count)
                                        {
                                            var variableType = temp[col];
                                            // DateTime values use the project's historics format;
                                            // all other values use ToString.
                                            if (variableType is DateTime)
                                            {
                                                DateTime time = (DateTime)variableType;
                                                rowValues.Add(time.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator));
                                            }
                                            else
                                            {
                                                rowValues.Add(variableType.ToString());
                                            }
                                        }
                                        else
                                        {
                                            rowValues.Add(string.Empty);
                                        }
                                    }
                                    writer.WriteLine(string.Join(sep, rowValues));
                                    }
                                }
                        }

                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any IO or formatting failure is logged with the exception message under
                        // the Graphics source and reported as false.
                        String errorMessage = string.Format(ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Exception, ex.Message);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, errorMessage);
                        return false;
                    }
                }
                else
                {
                    String err = ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Extension;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, err);
                }
            }
            else
            {
                String err = ConfigSuite.Internationalization.StringTable.Trend_ExportCsv_Error_Path;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, err);
            }

            return false;
        }

        /// <summary>
        /// Export Alarms to CSV
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="Content"></param>
        /// <param name="alarmName"></param>
        /// <returns></returns>
        public static bool AlarmExportToCsv(String filePath, String Content, String alarmName)
        {
            // Returns true only after Content has been written in full. Every failure is logged
            // rather than thrown.
            bool result = false;
            if (!String.IsNullOrEmpty(filePath))
            {
                if (filePath.ToUpper().EndsWith(".CSV"))
                {
                    try
                    {
                        // An existing file is deleted and then recreated, so its old content is
                        // replaced by Content.
                        if (File.Exists(filePath))
                            File.Delete(filePath);
                        using (StreamWriter sw = File.CreateText(filePath))
                        {
                            sw.Write(Content);
                        }

                        result = true;
                    }
                    catch (Exception exception)
                    {
                        String error = String.Format(StringTable.Alarm_ExportToCsvFile_Error, alarmName, exception.Message);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, error);
                    }
                }
                else
                {
                    // Wrong-extension and empty-path errors name the parameter filePath and the
                    // call <alarmName>.ExportToCsv and are logged under the Graphics source, while
                    // write failures use the Alarm source.
                    String err = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension, "filePath", string.Format("{0}.ExportToCsv", alarmName));
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, err);
                }
            }
            else
            {
                String err = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty, "filePath", string.Format("{0}.ExportToCsv", alarmName));
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, err);
            }
            return result;
        }

        public static bool AddStartup(string projectPath, string batPath)
        {
            // Returns false without writing anything when either path is null or empty.
            if (string.IsNullOrEmpty(projectPath) || string.IsNullOrEmpty(batPath))
                return false;

            string runtimeExePath = Path.Combine(Paths.InstallPath, "Runtime.exe");
            // Double quotes are removed so the path cannot close the quoted argument early, and %
            // is doubled so cmd does not read it as a variable reference when the batch file runs.
            string safeProjectPath = projectPath.Replace("\"", "").Replace("%", "%%");

            try
            {
                // FileMode.Create overwrites any existing file at batPath.
                using (var fs = new FileStream(batPath, FileMode.Create, FileAccess.Write))
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine("@echo off");
                    // The script checks for administrator rights with net session. If that fails,
                    // it starts itself again elevated through PowerShell and exits the current
                    // run. The elevated run then starts Runtime.exe from the install folder with
                    // the project path as its argument, and the empty "" title stops start from
                    // taking the quoted exe path as a window title.
                    sw.WriteLine("Net session >nul 2>&1 || (PowerShell start -verb runas '%~0' &exit /b)");
                    sw.WriteLine($"start \"\" \"{runtimeExePath}\" \"{safeProjectPath}\"");
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged through Logger, not RuntimeLogger, and reported as false.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
                return false;
            }
        }
    }
}
