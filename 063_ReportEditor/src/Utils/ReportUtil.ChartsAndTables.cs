/*
 * Provides static helpers that gather charts, images and tables from WPF flow documents, turn a
 * chart's configuration into chart series, and post-process RTF text for table alignment.
 * GetInnerImages walks paragraphs and descends into spans, figures and table cells by calling
 * itself, adding every match to one dictionary that the caller owns. GetRChartSeries builds one
 * series per configured serie, or a single pie series, from the chart's category and data values.
 * GetTables scans top-level paragraphs for tables held in figures. ApplyTableAlignment cuts RTF
 * text into table and non-table pieces and rewrites each table's row justification from the
 * report's alignment list.
 */
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using System.Linq;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        #region Public Methods
        /// <summary>
        /// Collects images into oImageList, keyed by the Image with its inline's start position as
        /// the value, and returns that same dictionary. Nested calls fill the dictionary in place,
        /// so their return values are not needed. With isChart true, only images whose names start
        /// with "Chart" are taken; otherwise only names starting with "Image".
        /// </summary>
        public static Dictionary<Image, TextPointer> GetInnerImages(Paragraph paragraph, ref RichTextBox rtb, bool isChart, Dictionary<Image, TextPointer> oImageList)
        {
            int compare = default(int);
            var begin = rtb.Document.ContentStart;
            var end = rtb.Document.ContentEnd;
            try
            {
                // The comparison is made once, before the walk, so it only decides whether the
                // walk starts at all. CompareTo throws when the two positions belong to different
                // documents; the catch logs the error and returns the dictionary unchanged.
                compare = paragraph.ContentStart.CompareTo(rtb.Selection.End);
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
                return oImageList;
            }

            // Moves through sibling blocks and stops at the first one that is not a Paragraph.
            while (paragraph != null && compare < 0)
            {
                foreach (var inline in paragraph.Inlines)
                {
                    if (inline is InlineUIContainer && (inline as InlineUIContainer).Child is Image)
                    {
                        // An image is taken only when it lies between the document's content start
                        // and end and is not already a key. The key check matters because nested
                        // calls can walk the same paragraphs again, and Dictionary.Add would throw
                        // on a repeated key.
                        if (begin.CompareTo((inline as InlineUIContainer).ContentStart) <= 0 && end.CompareTo((inline as InlineUIContainer).ContentEnd) >= 0 && !oImageList.ContainsKey((inline as InlineUIContainer).Child as Image))
                        {
                            var img = (inline as InlineUIContainer).Child as Image;
                            if (isChart)
                            {
                                if (img.Name.StartsWith("Chart"))
                                {
                                    oImageList.Add((inline as InlineUIContainer).Child as Image, inline.ContentStart);
                                }
                            }
                            else if (img.Name.StartsWith("Image"))
                            {
                                oImageList.Add((inline as InlineUIContainer).Child as Image, inline.ContentStart);
                            }
                        }
                    }
                    else if (inline is Span)
                    {
                        // Only one level of Span is searched; images inside a span nested within
                        // this span are not visited.
                        for (var i = (inline as Span).Inlines.FirstInline; i != null; i = i.NextInline)
                        {
                            if (i is InlineUIContainer && (i as InlineUIContainer).Child is Image)
                            {
                                if (begin.CompareTo((i as InlineUIContainer).ContentStart) <= 0 && end.CompareTo((i as InlineUIContainer).ContentEnd) >= 0 && !oImageList.ContainsKey((i as InlineUIContainer).Child as Image))
                                {
                                    var img = (i as InlineUIContainer).Child as Image;
                                    if (isChart)
                                    {
                                        if (img.Name.StartsWith("Chart"))
                                        {
                                            oImageList.Add((i as InlineUIContainer).Child as Image, i.ContentStart);
                                        }
                                    }
                                    else if (img.Name.StartsWith("Image"))
                                    {
                                        oImageList.Add((i as InlineUIContainer).Child as Image, i.ContentStart);
                                    }
                                }
                            }
                            else if (i is Figure)
                            {
                                var isValid = false;
                                // Both the normal path and the catch set isValid to true, so the
                                // body runs exactly once. An exception logs the error and skips
                                // the rest of this figure without stopping the outer walk.
                                while (!isValid)
                                {
                                    try
                                    {
                                        foreach (var block in (i as Figure).Blocks)
                                        {
                                            if (block is Table)
                                            {
                                                foreach (var rowGroup in (block as Table).RowGroups)
                                                {
                                                    foreach (var row in rowGroup.Rows)
                                                    {
                                                        foreach (var cell in row.Cells)
                                                        {
                                                            foreach (Block blockChild in cell.Blocks)
                                                            {
                                                                if(blockChild is Paragraph)
                                                                {
                                                                    // Each cell paragraph starts its own sibling walk,
                                                                    // so later paragraphs in the same cell may be
                                                                    // visited more than once; the ContainsKey check
                                                                    // keeps the result free of repeats.
                                                                    GetInnerImages(blockChild as Paragraph, ref rtb, isChart, oImageList);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (block is Paragraph)
                                            {
                                                GetInnerImages(block as Paragraph, ref rtb, isChart, oImageList);
                                            }
                                        }
                                        isValid = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
                                        isValid = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (inline is Figure)
                    {
                        // A Figure placed directly in the paragraph is searched the same way as
                        // one inside a Span: table cell paragraphs and plain paragraphs are handed
                        // back to this method.
                        var isValid = false;
                        while (!isValid)
                        {
                            try
                            {
                                foreach (var block in (inline as Figure).Blocks)
                                {
                                    if (block is Table)
                                    {
                                        foreach (var rowGroup in (block as Table).RowGroups)
                                        {
                                            foreach (var row in rowGroup.Rows)
                                            {
                                                foreach (var cell in row.Cells)
                                                {
                                                    foreach (Block blockChild in cell.Blocks)
                                                    {
                                                        if(blockChild is Paragraph)
                                                        {
                                                            GetInnerImages(blockChild as Paragraph, ref rtb, isChart, oImageList);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (block is Paragraph)
                                    {
                                        GetInnerImages(block as Paragraph, ref rtb, isChart, oImageList);
                                    }
                                }
                                isValid = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
                                isValid = true;
                            }
                        }
                    }
                }
                paragraph = paragraph.NextBlock as Paragraph;
            }
            return oImageList;
        }

        /// <summary>
        /// Builds chart series for the chart's configured type. On any exception the empty catch
        /// hides the error, and the method returns the series added up to that point.
        /// </summary>
        public static List<DataPointSeries> GetRChartSeries(RChart rChart)
        {
            // The capacity is set to the serie count, although the pie branch adds only one
            // series.
            var mSeries = new List<DataPointSeries>(rChart.Config.Series.Count);
            try
            {
                List<KeyValuePair<object, object>> DataParameters = new List<KeyValuePair<object, object>>();
                DataPointSeries oSeries = null;
               
                // Chart type index 1 gives a single pie series in which each serie becomes one
                // slice, keyed by the serie name.
                if (rChart.Config.ChartType.SelectedIndex == 1)
                {
                    oSeries = new PieSeries();
                    System.Windows.Controls.DataVisualization.ResourceDictionaryCollection colorCollection = new System.Windows.Controls.DataVisualization.ResourceDictionaryCollection();
                    foreach (Editors.PropertyObjects.Serie serie in rChart.Config.Series)
                    {
                        // Palette entries are added in serie order, so the slice colours follow
                        // the order of the series.
                        colorCollection.Add(Editors.PropertyObjects.PropChartConfig.GenerateDataPointColor(serie.Color));
                        double value = 0;
                        if (serie.DataValues.Count > 0)
                        {
                            var valuesFromDataSource = new List<object>();
                                // Only the first member of the first data value is used as the
                                // slice size. When it is not a number, TryParse leaves value at 0,
                                // and a serie with no data values also gives 0.
                                var valuesFromCategory = (List<object>)Editors.PropertyObjects.PropChartConfig.ExtractMembers(serie.DataValues.First().Header, true);
                                double.TryParse((valuesFromCategory).First().ToString(), out value);
                        }
                        DataParameters.Add(new KeyValuePair<object, object>(serie.NameSerie, value));
                    }
                    if (colorCollection.Count > 0)
                    {
                        (oSeries as PieSeries).Palette = colorCollection;
                    }
                    
                    oSeries.Title = rChart.Name;
                    oSeries.ItemsSource = DataParameters;
                    // "Value" and "Key" are property names of KeyValuePair, so the chart reads the
                    // number from Value and the label from Key.
                    oSeries.DependentValuePath = "Value";
                    oSeries.IndependentValuePath = "Key";
                    
                    mSeries.Add(oSeries);
                }
                else
                {
                    // Every other type creates a new series object for each serie: index 0 is
                    // column, 2 is area, 3 is bar, 4 is scatter and 5 is line. The area and line
                    // types choose a marker-free control when ShowMarkers is off.
                    foreach (Editors.PropertyObjects.Serie serie in rChart.Config.Series)
                    {
                        switch (rChart.Config.ChartType.SelectedIndex)
                        {
                            case 2:
                                if (rChart.Config.ShowMarkers.Value)
                                    oSeries = new AreaSeries();
                                else
                                    oSeries = new Editors.Controls.AreaSeriesWithoutMarkers();
                                break;
                            case 3:
                                oSeries = new BarSeries();
                                break;
                            case 0:
                                oSeries = new ColumnSeries();
                                break;
                            case 4:
                                oSeries = new ScatterSeries();
                                break;
                            case 5:
                                if (rChart.Config.ShowMarkers.Value)
                                    oSeries = new LineSeries();
                                else
                                    oSeries = new Editors.Controls.LineSeriesWithoutMarker();
                                break;
                        }
                        DataParameters = new List<KeyValuePair<object, object>>();
                        // A serie with a colour gets a data point style that sets Background to
                        // that colour; without one, the chart's default styling applies.
                        if (serie.Color != null)
                        {
                            Style style = new Style();
                            style.Setters.Add(new Setter(Control.BackgroundProperty, serie.Color));
                            oSeries.DataPointStyle = style;
                        }
                        var categoryEnumerator = serie.CategoryValues.GetEnumerator();
                        var dataSourceEnumerator = serie.DataValues.GetEnumerator();
                        List<object> sourceDataValues = new List<object>();
                        // Starts as true so that the first category pulls the first data value. It
                        // becomes true again whenever the current data value's members have all
                        // been used.
                        bool categoryIsOver = true;

                        // Categories decide how many points there are, and data value members are
                        // used one per category. Example: categories A, B, C, D with data values
                        // whose members are [1, 2] and [5] give A=1, B=2 and C=5. D finds no
                        // further data value, so its list stays empty and D gets 0.
                        while (categoryEnumerator.MoveNext())
                        {
                            double y = 0;
                            if (categoryIsOver)
                            {
                                if (dataSourceEnumerator.MoveNext())
                                {
                                    sourceDataValues = Editors.PropertyObjects.PropChartConfig.ExtractMembers(dataSourceEnumerator.Current.Header, true);
                                }
                                
                            }
                            Editors.PropertyObjects.ChartValue YValue;
                            if (sourceDataValues.Count > 0)
                            {
                                categoryIsOver = false;
                                var strValue = sourceDataValues[0].ToString();
                                if (!double.TryParse(strValue, out y))
                                {
                                    // A value that is not numeric is prefixed with "@" before the
                                    // ChartValue is built from it.
                                    strValue = "@" + strValue;
                                }
                                YValue = new Editors.PropertyObjects.ChartValue(strValue);
                                sourceDataValues.RemoveAt(0);
                            }
                            else
                            {
                                YValue = new Editors.PropertyObjects.ChartValue(y.ToString());

                            }


                            // Once the list is empty, the next category fetches the next data
                            // value. If none is left, every remaining category falls to the 0
                            // branch.
                            if (sourceDataValues.Count == 0)
                            {
                                categoryIsOver = true;
                            }
                            // The plotted number comes from the ChartValue's Header. When that
                            // header is not numeric, TryParse sets y to 0.
                            double.TryParse(YValue.Header, out y);

                            DataParameters.Add(new KeyValuePair<object, object>(categoryEnumerator.Current.Header, y));
                        }
                        oSeries.Title = serie.NameSerie;
                        oSeries.ItemsSource = DataParameters;
                        oSeries.DependentValuePath = "Value";
                        oSeries.IndependentValuePath = "Key";
                        mSeries.Add(oSeries);
                    }
                }
            }
            catch
            {
            }
            return mSeries;
        }

        /// <summary>
        /// Returns every Table that sits directly in a Figure, whether the Figure is in a top-level
        /// paragraph or one Span level down. Tables inside table cells are not collected. Returns
        /// null when either document end pointer is null.
        /// </summary>
        public static List<Table> GetTables(FlowDocument fDoc)
        {
            var tables = new List<Table>();

            TextPointer begin = fDoc.ContentStart;
            TextPointer end = fDoc.ContentEnd;
            if (begin == null || end == null)
                return null;

            // Starts at the paragraph holding the document start, or at the first block if that is
            // a paragraph. The walk stops at the first non-Paragraph block, or once a paragraph
            // starts at or past the document end.
            for (var p = begin.Paragraph ?? fDoc.Blocks.FirstBlock as Paragraph; p != null && p.ContentStart.CompareTo(end) < 0; p = p.NextBlock as Paragraph)
            {
                foreach (var inline in p.Inlines)
                {
                    if (inline is Figure)
                    {
                        foreach (var block in (inline as Figure).Blocks)
                        {
                            if (block is Table)
                            {
                                tables.Add(block as Table);
                            }
                        }
                    }
                    else if (inline is Span)
                    {
                        for (var i = (inline as Span).Inlines.FirstInline; i != null; i = i.NextInline)
                        {
                            if (i is Figure)
                            {
                                foreach (var block in (i as Figure).Blocks)
                                {
                                    if (block is Table)
                                    {
                                        tables.Add(block as Table);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return tables;
        }

        #endregion

        /// <summary>
        /// Writes an informational runtime log entry under the Reports source, built from the
        /// localized invalid-path message with the path filled in.
        /// </summary>
        private static void LogInvalidSavePath(object path)
        {
            var message = string.Format(StringTable.SVReport_SaveFile_InvalidPath, path);
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Reports, message);
        }

        /// <summary>
        /// Returns the RTF unchanged when it has no "\trowd". Otherwise it sets each table's row
        /// justification from info.tablesInfo.Aligns, taken in document order, and adds positioning
        /// keywords to every row.
        /// </summary>
        private static string ApplyTableAlignment(object rtf, ReportInfo info)
        {
            // This row ending is 8 characters long. The length is used to cut each table segment
            // just after its row end, leaving the following brace in the next piece.
            var rowEnd = "\\row}}\r\n";
            var start = ((string)rtf).IndexOf("\\trowd");
            if (start == -1)
            {
                return (string)rtf;
            }

            var result = "";
            var parts = new List<string>();
            var isTable = new List<bool>();
            var rest = (string)rtf;

            // Splits the text into alternating pieces with a parallel isTable list. Example:
            // "A\trowd...\row}}\r\n{B" gives the pieces "A", "\trowd...\row}}\r\n" and "{B",
            // flagged false, true and false.
            while (start != -1)
            {
                // A table segment runs from the first "\trowd" to the first row end that is
                // followed by an opening brace. If no such ending exists, the row end followed by
                // the closing brace of the document is used.
                var stop = rest.IndexOf("\\row}}\r\n{");
                if (stop == -1)
                {
                    stop = rest.IndexOf("\\row}}\r\n}");
                }
                var table = rest.Substring(start, stop + rowEnd.Length - start);
                parts.Add(rest.Substring(0, start));
                isTable.Add(false);
                parts.Add(table);
                isTable.Add(true);
                rest = rest.Substring(stop + rowEnd.Length);
                start = rest.IndexOf("\\trowd");
            }
            parts.Add(rest);
            isTable.Add(false);

            var align = "";
            var tableIndex = 0;
            // Alignment is rewritten only when there is at least one entry. Extra tables beyond
            // the list keep their original justification.
            if (info.tablesInfo != null && info.tablesInfo.Aligns.Count > 0)
            {
                for (var index = 0; index < parts.Count; index++)
                {
                    if (!isTable[index])
                    {
                        continue;
                    }
                    // tableIndex advances once for each table piece, so the nth table in the text
                    // uses the nth alignment. "Left" entries leave the piece unchanged.
                    if (info.tablesInfo.Aligns.Count > tableIndex && info.tablesInfo.Aligns[tableIndex] != "Left")
                    {
                        var alignment = info.tablesInfo.Aligns[tableIndex];
                        if (alignment == "Center")
                        {
                            align = "\\trqc";
                        }
                        else if (alignment == "Right")
                        {
                            align = "\\trqr";
                        }
                        // Swaps the left-justified row keyword for the centred ("\trqc") or
                        // right-justified ("\trqr") one throughout this table piece.
                        parts[index] = parts[index].Replace("\\trql", align);
                    }
                    tableIndex++;
                }
            }

            // The pieces are joined in their original order, so non-table text comes back
            // unchanged.
            foreach (var part in parts)
            {
                result += part;
            }
            // Applied to every row of every table, whatever its alignment. Each row is positioned
            // vertically relative to the paragraph with a zero offset, and is kept 180 twips from
            // the text on its left and right.
            return result.Replace("\\trowd", "\\trowd\\tpvpara\\tposy0\\tdfrmtxtLeft180\\tdfrmtxtRight180");
        }
    }
}
