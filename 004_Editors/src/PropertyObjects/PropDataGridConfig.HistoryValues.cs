/*
 * Builds grid rows for a data-grid property object from tag history and CSV files, and rewrites
 * filter text so that dates become tick values. DateMatcher builds a culture-aware regex whose
 * matches ApplyDateFilter turns into exact tick values or tick ranges. GetHistoryValues makes one
 * history query for all column tags, merges the samples into one row per second, and fills gaps by
 * carrying earlier values forward. ReplaceCsvValue reads the configured CSV and, at runtime,
 * reports any read error through UpdateTagError into a tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using LibUA.Core;
using WPFHelpers.Converters;

namespace Editors.PropertyObjects;

public partial class PropDataGridConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, Kernel.Helpers.IScreenTagProperty
{
    /// <summary>
    /// Works on a lowercased, space-free copy of the filter, so the match text is normalised the
    /// same way before each search-and-replace. If parsing any match throws, it logs once and
    /// returns the filter as rewritten so far.
    /// </summary>
    private string ApplyDateFilter(string filter, MatchCollection matches, string dateAuxField)
    {
        string filterResult = filter.ToLower().Replace(" ", "");

        foreach (Match match in matches)
        {
            try
            {
                DateTime date = DateTime.Parse(match.ToString());

                // One .NET tick is 100 ns, so 10,000,000 ticks is one second and 864,000,000,000
                // ticks is one day. A match with a time covers one second, and a bare date covers
                // a whole day.
                long offset;
                if (match.ToString().Contains(":"))
                {
                    date = date.ToUniversalTime();
                    offset = 10000000;
                }
                else
                {
                    date = date.ToUniversalTime();
                    offset = 864000000000;
                }

                // Equality against the aux field becomes a half-open range. For a date-only match
                // with tick value T, "field=date" becomes "(field >= T AND field <
                // T+864000000000)".
                if (filterResult.Contains($"{dateAuxField}={match.Value.ToLower().Replace(" ", "")}"))
                {
                    filterResult = filterResult.Replace(
                        $"{dateAuxField}={match.Value.ToLower().Replace(" ", "")}",
                        $"({dateAuxField} >= {date.Ticks} AND {dateAuxField} < {date.Ticks + offset})");

                    continue;
                }

                // Any other occurrence, such as a date inside a comparison, is replaced by its UTC
                // ticks alone.
                filterResult = filterResult.Replace(match.Value.ToLower().Replace(" ", ""), date.ToUniversalTime().Ticks.ToString());
            }
            catch
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, StringTable.InvalidFilter_DateTime);
                return filterResult;
            }
        }

        return filterResult;
    }

    /// <summary>
    /// The date part of the regex follows the current culture's short date pattern and separator.
    /// Four patterns are recognised by name, and any other pattern is treated as two digits, two
    /// digits, then four digits.
    /// </summary>
    private MatchCollection DateMatcher(string csvString)
    {
        string expression;
        var dateFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
        expression = "";
        if (!string.IsNullOrEmpty(dateFormat.DateSeparator))
        {
            if (!string.IsNullOrEmpty(dateFormat.ShortDatePattern))
            {
                if (dateFormat.ShortDatePattern.ToLower() == "yyyy/mm/dd")
                {
                    expression = $@"\b\d{{4}}{dateFormat.DateSeparator}\d{{2}}{dateFormat.DateSeparator}\d{{2}}";
                }
                else if (dateFormat.ShortDatePattern.ToLower() == "yy/mm/dd")
                {
                    expression = $@"\b\d{{2}}{dateFormat.DateSeparator}\d{{2}}{dateFormat.DateSeparator}\d{{2}}";
                }
                else if (dateFormat.ShortDatePattern.ToLower() == "dd/mm/yy")
                {
                    expression = $@"\b\d{{2}}{dateFormat.DateSeparator}\d{{2}}{dateFormat.DateSeparator}\d{{2}}";
                }
                else if (dateFormat.ShortDatePattern.ToLower() == "mm/dd/yy")
                {
                    expression = $@"\b\d{{2}}{dateFormat.DateSeparator}\d{{2}}{dateFormat.DateSeparator}\d{{2}}";
                }
                else
                {
                    expression = $@"\b\d{{2}}{dateFormat.DateSeparator}\d{{2}}{dateFormat.DateSeparator}\d{{4}}";
                }
            }
            else
            {
                // Without a pattern no date regex can be built, so the matches of an empty pattern
                // are returned instead.
                return Regex.Matches(csvString, "");
            }
        }
        else
        {
            return Regex.Matches(csvString, "");
        }

        // Alternation tries its branches in order, so the longer date-and-time forms come first.
        // Otherwise the date-only branch would match and leave the time text behind.
        if (ConfigSuite.Configuration.Config.GetConfigurationValue("TimeFormat") == "12H")
        {
            expression = $@"{expression} \d{{2}}:\d{{2}}:\d{{2}} (AM|PM)\b|{expression} \d{{2}}:\d{{2}}:\d{{2}}\b|{expression}";
        }
        else 
        {
            // In 24-hour mode the hour must lie between 00 and 24.
            expression = $@"{expression} \b([01][0-9]|2[0-4]):\d{{2}}:\d{{2}}\b|{expression}";
        }
        
        Regex rgx = new Regex(expression);

        return rgx.Matches(csvString);
    }

    /// <summary>
    /// Rewrites each '#' column tag in place through GetScreenTag before the history query, so the
    /// caller's column objects keep the resolved names.
    /// </summary>
    public List<List<object>> GetHistoryValuesScreenTag(DateTime histStartDate, DateTime histEndDate, long offset, List<DataGridColumn> columns)
    {
        foreach (DataGridColumn column in columns)
        {
            if (column.Tag.StartsWith('#'))
            {
                column.Tag = GetScreenTag(column.Tag, false);
            }
        }

        return GetHistoryValues(histStartDate, histEndDate, offset, columns);
    }

    /// <summary>
    /// Any exception inside the method yields an empty list rather than propagating.
    /// </summary>
    public static List<List<object>> GetHistoryValues(DateTime histStartDate, DateTime histEndDate, long offset, List<DataGridColumn> columns)
    {
        try
        {
            string dateTimeFormat = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat + " " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormat;
            ExponentialToDoubleConverter converter = new ExponentialToDoubleConverter();

            var dt = new DataTable();

            // The key is a timestamp in whole seconds. Samples from different tags that fall in
            // the same second share one row.
            var tsField = dt.Columns.Add("ts", typeof(long));
            dt.PrimaryKey = new[] { tsField };

            // Reversed bounds are swapped, so the query always runs from the earlier date to the
            // later one.
            if (histEndDate < histStartDate)
            {
                DateTime tempDate = histEndDate;
                histEndDate = histStartDate;
                histStartDate = tempDate;
            }

            long i = 1;
            if (columns is not null)
            {
                // Distinct tag names, without a leading '@', are gathered so that one history
                // request covers every column.
                List<string> tagList = new();
                foreach (DataGridColumn column in columns)
                {
                    string tagName = column.Tag;
                    if (tagName.StartsWith('@'))
                    {
                        tagName = tagName.Substring(1);
                    }

                    if (!string.IsNullOrEmpty(tagName) && !tagList.Contains(tagName))
                    {
                        tagList.Add(tagName);
                    }
                }

                // The two zero arguments are passed unchanged to the history client.
                var historyItems = Kernel.AppClient.HistoryClientHelper.getTagsHistory(tagList, histStartDate, histEndDate, 0, 0);
                foreach (DataGridColumn column in columns)
                {
                    string tagName = column.Tag;
                    if (tagName.StartsWith('@'))
                    {
                        tagName = tagName.Substring(1);
                    }
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        var items = historyItems.Where(x => x.TagName == tagName).ToArray();
                        if (dt.MinimumCapacity < items.Length)
                        {
                            dt.MinimumCapacity = items.Length;
                        }

                        // Columns are named "1", "2", … in column order, and empty tags still get
                        // a column. This keeps DataTable column j lined up with columns[j-1] in
                        // the fill loop below.
                        string name = (i++).ToString();
                        if (column.IsDateTime)
                        {
                            dt.Columns.Add(name, typeof(string));
                            for (int j = 0; j < items.Length; j++)
                            {
                                HistoryItem item = items[j];
                                // Dividing ticks by 10,000,000 truncates the timestamp to whole
                                // seconds. When one tag has two samples in the same second, the
                                // later one overwrites the cell.
                                long ts = item.Timestamp.Ticks / 10000000;
                                DataRow foundRow = dt.Rows.Find(ts);
                                if (foundRow == null)
                                {
                                    DataRow r1 = dt.NewRow();
                                    r1[tsField] = ts;
                                    // DateTime columns show the sample's own timestamp, formatted
                                    // with the project's date and time format, rather than its
                                    // value.
                                    r1[name] = item.Timestamp.ToString(dateTimeFormat);
                                    dt.Rows.Add(r1);
                                }
                                else
                                {
                                    foundRow[name] = item.Timestamp.ToString(dateTimeFormat);
                                }
                            }
                        }
                        else
                        {
                            dt.Columns.Add(name, typeof(string));

                            for (int j = 0; j < items.Length; j++)
                            {
                                HistoryItem item = items[j];
                                long ts = item.Timestamp.Ticks / 10000000;
                                DataRow r1 = dt.Rows.Find(ts);
                                string value = item.Value;
                                // Values of float tags go through the exponential-to-double
                                // converter using the current culture. Other values are stored as
                                // returned.
                                if (column.HistoryTagType == Kernel.Tag.EnumTagType.Float.ToString())
                                {
                                    value = converter.Convert(value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                                }

                                if (r1 == null)
                                {
                                    DataRow dataRow = dt.NewRow();
                                    dataRow[tsField] = ts;
                                    dataRow[name] = value;
                                    dt.Rows.Add(dataRow);
                                }
                                else
                                {
                                    r1[name] = value;
                                }
                            }
                        }
                    }
                    else
                    {
                        string name = (i++).ToString();
                        dt.Columns.Add(name, typeof(string));
                    }
                }
            }

            // The default view sorts rows by ascending time, and every later index into the view
            // follows that order.
            dt.DefaultView.Sort = "ts asc";

            var result = new List<List<object>>();

            // An empty table, which includes the case of null columns, returns an empty list
            // before columns.Count is read.
            if (dt.DefaultView.Count == 0)
            {
                return result;
            }

            result.Capacity = dt.DefaultView.Count;
            // The carry-forward buffer starts from the first row's cells, skipping the ts column.
            var historyLastValue = new List<object>(ArrayHelper.SubArray(dt.DefaultView[0].Row.ItemArray, 1, columns.Count));

            for (int k = 1; k < historyLastValue.Count; k++)
            {
                historyLastValue[k] = historyLastValue[k].ToString();
            }

            // Index 0 of each row is ts, so cell indexes 1 through columns.Count map to the
            // columns.
            int validColumns = columns.Count + 1;
            for (int x = 0; x < dt.DefaultView.Count; x++)
            {
                DataRowView row = dt.DefaultView[x];
                List<object> rowItems = new List<object>();
                for (int j = 1; j < validColumns; j++)
                {
                    // Empty cells are DBNull, and the cast turns them into null.
                    string cellValue = row[j] as string;
                    if (cellValue == null)
                    {
                        if (columns[j - 1].IsDateTime)
                        {
                            // A missing timestamp cell is rebuilt from the row key, which is
                            // multiplied back to ticks at whole-second precision.
                            DateTime date = new DateTime((long)row[0] * 10000000);
                            cellValue = date.ToString(dateTimeFormat);
                        }
                        else
                        {
                            // Gaps repeat the previous row's value. For example, if tag A has
                            // samples at seconds 10 and 12 and tag B one at 11, the row for second
                            // 11 shows A's value from second 10.
                            if (historyLastValue[j - 1] is string lastValue)
                            {
                                cellValue = lastValue;
                            }
                            else if (historyLastValue[j - 1] is DBNull || historyLastValue[j - 1] == null)
                            {
                                cellValue = "";
                            }
                            else
                            {
                                cellValue = historyLastValue[j - 1].ToString();
                            }
                        }
                    }
                    rowItems.Add(cellValue);
                }

                // The finished row becomes the source for the next row's gaps.
                historyLastValue = rowItems;
                result.Add(rowItems);
            }

            return result;
        }
        catch
        {
            return new List<List<object>>();
        }
    }

    /// <summary>
    /// Counts single quotes by toggling openQuoteIndex. After an odd number of quotes it holds the
    /// index of the last one, which is removed. For example, "a='x'b'" has quotes at 2, 4 and 6, so
    /// the quote at index 6 is deleted. Null or whitespace input is returned unchanged.
    /// </summary>
    private string DateConverterTicks(string csvString)
    {
        if (string.IsNullOrWhiteSpace(csvString))
        {
            return csvString;
        }

        int openQuoteIndex = -1;
        for (int i = 0; i < csvString.Length; i++)
        {
            if (csvString[i] == '\'')
            {
                openQuoteIndex = openQuoteIndex == -1 ? i : -1;
            }
        }

        if (openQuoteIndex != -1)
        {
            csvString = csvString.Remove(openQuoteIndex, 1);
        }

        return csvString;
    }

    /// <summary>
    /// Passes each column's type and date column as a pair, plus its name without double quotes, to
    /// the CSV reader. If no CSV is configured, it returns an empty list.
    /// </summary>
    private List<List<object>> ReplaceCsvValue(bool getW, string varNameW)
    {
        List<string[]> typeColumnByDateColumns = new();
        List<string> columnName = new();

        foreach (DataGridColumn column in Columns)
        {
            typeColumnByDateColumns.Add(new string[] { column.TypeColumn.ToString(), column.DateColumn });
            columnName.Add(column.Name.Replace("\"", ""));
        }

        List<List<object>> objecs = new();

        if (csvConfig != null)
        {
            string errorString = "";

            objecs = FileHelper.GetCsvValues(csvConfig.FullPath, csvConfig.Separator, getW, ref errorString, varNameW, typeColumnByDateColumns, columnName.ToArray(), false);
            // At runtime a successful read records the file's last-modified ticks. The error
            // string is then always passed on to UpdateTagError, even when it is empty.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                if (string.IsNullOrEmpty(errorString))
                {
                    var csvLastTicks = FileHelper.CheckCsvLastModified(csvConfig.Path);
                    csvConfig.CsvLastTicks = csvLastTicks;
                }

                UpdateTagError(errorString);
            }
        }

        return objecs;
    }

    /// <summary>
    /// At runtime the error text is written into the tag named by TagError, without a leading '@',
    /// and nothing happens when TagError is empty. Outside runtime the error is only logged.
    /// </summary>
    public void UpdateTagError(string error)
    {
        if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
        {
            if (string.IsNullOrEmpty(TagError))
            {
                return;
            }
            string tagName;

            if (TagError.StartsWith('@'))
            {
                tagName = TagError.Substring(1);
            }
            else
            {
                tagName = TagError;
            }

            // The viewer's tag manager is used when it is running, and otherwise the runtime tag
            // is looked up by name.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                var tagProp = Kernel.Tag.ViewerTagManager.GetTagProperty(new ServiceCommonTypes.Tags.TagKey(tagName, 0), true);
                if (tagProp != null)
                {
                    tagProp.Value = error;
                }
            }
            else
            {
                if (Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagName) is Kernel.Tag.ITag tag)
                {
                    tag.Value.Value = error;
                }
            }
        }
        else
        {
            Kernel.Helpers.Logger.Log(MessageSeverity.Error, error);
        }
    }

    public override void Subscribe(Kernel.Engine.IEngine e, bool activate) =>
    base.Subscribe(e, activate);

    /// <summary>
    /// In this class this returns null for every input.
    /// </summary>
    public virtual string GetScreenTag(string sTemp, bool needHookEvent) =>
    null;
}
