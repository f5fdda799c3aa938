/*
 * Builds the chart series for a chart configuration from its list of Serie objects. Each data
 * value is read as a literal number, a tag, a screen tag or a dynamically indexed vector tag, or,
 * in historical mode, as a tag history between two dates. GetSeries walks the series once: it
 * gathers a category list and a value list, then turns them into key/value pairs bound to a
 * DataPointSeries whose concrete type follows the selected chart type and subType. Along the way
 * it resets and fills shared fields: the tag and vector registries, m_lVectorIndexItems entries
 * that remember where an index tag feeds a value, category or legend, and ToLog, which collects
 * severity/message pairs. Pie charts differ: every series adds one slice to a single shared
 * PieSeries, and that series becomes the whole result at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Windows.Media;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

using ServiceCommonTypes;
using ServiceCommonTypes.Tags;

using Editors.Controls;

using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;

using DataElementException = Kernel.Tag.ElementException;
using BaseActivationTagHelper = Editors.PropertyObjects.ActivationAndExeConditions.BaseActivationTagHelper;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Windows.Documents;
using Canal = ChartUtils.Canal;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDataErrorInfo, IScreenTagProperty, IDisposable
    {
        /// <summary>
        /// Returns one series per configured Serie for XY charts, or a single PieSeries holding one
        /// slice per Serie for pie charts; an empty Series list gives an empty list. subType picks
        /// the series variant for bar and dispersion charts and sets m_bShowLine, and
        /// numberOfDecimals is handed to every EvaluateTagValue call.
        /// </summary>
        public List<DataPointSeries> GetSeries(int subType, int numberOfDecimals)
        {
            // ToLog is rebuilt on each call, so it holds only the errors of this build, each as an
            // object array of severity and message.
            ToLog = new List<object>();

            // These two lists are shared by all series. The XY branch clears or replaces them per
            // series, but the pie branch never clears them, so in pie mode they grow by one entry
            // per series.
            List<object> categories = new List<object>();
            List<object> values = new List<object>();
            // The subscribed-tag map survives across calls and is only created when missing, while
            // the map of tags still to subscribe starts empty on every call.
            if (m_dSubscribedTags == null)
            {
                m_dSubscribedTags = new Dictionary<string, ITagProperty>();
            }
            m_dTagsToSubscribe = new Dictionary<string, ITagProperty>();

            // Vector tag positions and names start empty on each call; m_lVectorIndexItems is not
            // reset here and only gets appended to further down.
            m_dVectorTagPositions = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
            m_lVectorTagNames = new List<string>();

            // Collects one colour entry per pie series, in series order, to become the pie
            // palette.
            ResourceDictionaryCollection resColl = new ResourceDictionaryCollection();
            List<DataPointSeries> ret = new List<DataPointSeries>();
            DataPointSeries dps = null;
            // Only one of these sources is bound per XY series: DateTime keys for historical data,
            // double keys for numeric categories, string keys otherwise. Pie mode instead keeps
            // adding slices to dataSource across all series.
            ObservableCollection<KeyValuePair<DateTime, double>> dataDateTimeSource = new ObservableCollection<KeyValuePair<DateTime, double>>();
            ObservableCollection<KeyValuePair<string, double>> dataSource = new ObservableCollection<KeyValuePair<string, double>>();
            ObservableCollection<KeyValuePair<double, double>> dataNumericSource = new ObservableCollection<KeyValuePair<double, double>>();

            // Evaluated once, so every series in this call uses the same category type.
            bool IsCategoryNumeric = IsCategoryInteger();

            // In historical mode the categories come from history timestamps, so the configured
            // category values are only loaded for live charts.
            Collection<ChartValue> categoryValues = HistoricalData.Value ? new Collection<ChartValue>() : UpdateCategories();

            // Outside historical mode both dates stay at the default DateTime value and the swap
            // below never happens.
            DateTime startDate = HistoricalData.Value ? HistoricalDataDates.GetRealStartDate(this) : new DateTime();
            DateTime endDate = HistoricalData.Value ? HistoricalDataDates.GetRealEndDate(this) : new DateTime();

            // A reversed range is swapped rather than rejected; for example, start 10:00 and end
            // 08:00 become a query from 08:00 to 10:00.
            if (endDate < startDate)
            {
                DateTime swap = endDate;
                endDate = startDate;
                startDate = swap;
            }

            foreach (Serie serie in Series)
            {
                // Position of the series in Series. It serves as the series coordinate in
                // EvaluateTagValue and ChartVectorIndexItem and, in pie mode, as the index of this
                // series' slice.
                int i = Series.IndexOf(serie);

                if (ChartType.SelectedIndex != (int)ChartCanal.PIE)
                {

                    #region Charts different from Pie
                    // Values are cleared per XY series so that each series plots only its own
                    // points.
                    values.Clear();

                    // Counts the values added for this series. It is passed as the point position
                    // to EvaluateTagValue and ChartVectorIndexItem before being advanced, so the
                    // first point is position 0.
                    int numberOfCategories = 0;

                    // These guards keep the vector registries non-null before any tag is evaluated
                    // below.
                    if (m_dVectorTagPositions == null)
                    {
                        m_dVectorTagPositions = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                    }
                    if (m_lVectorTagNames == null)
                    {
                        m_lVectorTagNames = new List<string>();
                    }

                    if (HistoricalData.Value)
                    {
                        categories = new List<object>();
                    }
                    else
                    {
                        // The shared category values are copied into the series first, because
                        // RegisterCategories builds this series' category list from them.
                        serie.CategoryValues.SetCollection(categoryValues);
                        categories = RegisterCategories(serie);
                    }

                    // Carries the last evaluated value into the next EvaluateTagValue call; it
                    // starts as null for each series.
                    double? initSerieValue = null;
                    foreach (ChartValue ChartSerie in serie.DataValues)
                    {
                        // In historical mode only the first data value's header is used as the tag
                        // to read history for; the break at the end of this block stops after one
                        // pass.
                        if (HistoricalData.Value)
                        {
                            if (serie.DataValues.Count > 0)
                            {
                                string tagName = serie.DataValues[0].Header;

                                if (!string.IsNullOrEmpty(tagName))
                                {
                                    // The tag name is normalised for the history query: a leading
                                    // tag operator is stripped, and a screen tag is resolved to
                                    // its tag name through GetScreenTag.
                                    tagName = tagName.Trim();
                                    if (tagName.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()))
                                    {
                                        tagName = tagName.Substring(1);
                                    }
                                    else if (tagName.StartsWith(AbstractInterpreter.SCREEN_TAG_OPERATOR.ToString()))
                                    {
                                        tagName = GetScreenTag(tagName, false);
                                    }

                                    HistoryItem[] historyItems = null;

                                    // With the viewer running, one history query is made by name.
                                    // Otherwise the name is expanded to all matching tags, dummy
                                    // tags are skipped, and only the last path segment is sent, so
                                    // "Area/Line/Temp" becomes "Temp".
                                    if (ViewerTagManager.IsRunning)
                                    {
                                        historyItems = HistoryClientHelper.getTagHistory(tagName, startDate, endDate);
                                    }
                                    else
                                    {
                                        List<ITag> tags = TagManager.GetAllITags(tagName);
                                        List<string> compoundTagNames = new List<string>();
                                        foreach (ITag tag in tags)
                                        {
                                            if (!TagManager.IsDummyTag(tag))
                                            {
                                                string tagShortName = tag.Name.ValueString;
                                                if (tagShortName.Contains("/"))
                                                {
                                                    tagShortName = tagShortName.Split('/').Last();
                                                }
                                                compoundTagNames.Add(tagShortName);
                                            }
                                        }
                                        historyItems = HistoryClientHelper.getTagsHistory(compoundTagNames, startDate, endDate);
                                    }

                                    // Each history item adds its timestamp as a category and its
                                    // value at the same position, which keeps the two lists
                                    // aligned. A null result leaves both empty, and the series is
                                    // still built later, with no points.
                                    if (historyItems != null)
                                    {
                                        foreach (HistoryItem hitem in historyItems)
                                        {
                                            categories.Add(hitem.Timestamp);
                                            values.Add(hitem.Value);
                                        }
                                    }
                                }
                            }
                            // Ends the data-value loop after the first item, so any further data
                            // values are ignored in historical mode.
                            break;
                        }
                        else
                        {
                            #region Chart with no historical
                            // Live mode reads each data value on its own. A screen tag is turned
                            // into tag form with an "@" prefix; if it resolves to nothing, the
                            // header is left as it was.
                            string cValue = ChartSerie.Header.Trim();
                            if (cValue.StartsWith(AbstractInterpreter.SCREEN_TAG_OPERATOR.ToString()))
                            {
                                cValue = GetScreenTag(cValue, false);
                                if (!string.IsNullOrEmpty(cValue))
                                {
                                    cValue = "@" + cValue;

                                }
                            }
                            // Headers that start with the tag operator are read as tags; anything
                            // else is parsed as a literal number further down.
                            if (cValue.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()))
                            {
                                //Search Array Boundaries
                                ITagProperty vectorTag = ViewerTagManager.IsRunning ? ViewerTagManager.GetDynamicVectorSize(cValue) : TagManager.GetDynamicVectorSize(cValue);
                                // A tag whose vector size is dynamic is registered under its
                                // upper-case header so that its size tag can be tracked.
                                if (vectorTag != null)
                                {
                                    RegisterVectorSizeTag(cValue.ToUpper(), vectorTag);
                                }


                                Dictionary<TagKey, ITagProperty> tags = new Dictionary<TagKey, ITagProperty>();

                                // A dynamic vector is a header with "[" and a tag operator past
                                // position 1, that is, a second tag reference used as an index. In
                                // "@VEC[@IDX]" the last "@" is at index 5, so it qualifies.
                                if (cValue.Contains("[") && cValue.LastIndexOf(AbstractInterpreter.TAG_OPERATOR) > 1) //Dynamic Property Vector - Array[@TAG.Size]
                                {
                                    try
                                    {
                                        // The header is split on dots only to find the parts that
                                        // hold an indexed reference. The parts are joined back
                                        // with dots, so modExpression ends up equal to the header.
                                        string[] expressionValues = cValue.Split('.');
                                        if (expressionValues != null)
                                        {
                                            #region Dynamic Evaluation and Tag Subscription
                                            string modExpression = string.Empty;

                                            Dictionary<string, ITagProperty> vars = new Dictionary<string, ITagProperty>();

                                            foreach (string expPart in expressionValues)
                                            {
                                                if (expPart.Contains(AbstractInterpreter.TAG_OPERATOR.ToString()) && expPart.Contains("["))
                                                {
                                                    // Takes the text between '[' and the next ']'. A part
                                                    // cut by a dot inside the brackets is read on from
                                                    // the full header.
                                                    // For example, "@VEC[@IDX]" yields "@IDX".
                                                    string bracketPart = expPart.Contains("]") ? expPart : cValue.Substring(cValue.IndexOf(expPart));
                                                    string internalParams = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1); //@Vector1.Size

                                                    // Every tag named in the index expression is
                                                    // collected by name; when a name repeats, the first
                                                    // property found is kept.
                                                    foreach (KeyValuePair<TagKey, ITagProperty> pair in ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(internalParams) : TagManager.GetTagsPropertiesFromTagName(internalParams))
                                                    {
                                                        string tagName = pair.Key.Name;
                                                        string tagValueString = pair.Value.ValueString; //Size
                                                        if (!vars.ContainsKey(tagName))
                                                        {
                                                            vars.Add(tagName, pair.Value);
                                                        }
                                                    }
                                                }

                                                modExpression += (string.IsNullOrEmpty(modExpression) ? modExpression : ".") + expPart;
                                            }

                                            // After upper-casing, each index reference is replaced
                                            // by its current value. Where the operator is "@" and
                                            // IDX holds 3, "@VEC[@IDX]" becomes "@VEC[3]". Each
                                            // index tag is also recorded with the full header,
                                            // series i, the current position and the values column
                                            // kind, so the point can be tied back to its index.
                                            modExpression = modExpression.ToUpper();

                                            foreach (KeyValuePair<string, ITagProperty> pair in vars)
                                            {
                                                modExpression = modExpression.Replace(AbstractInterpreter.TAG_OPERATOR + pair.Key, pair.Value.ValueString);
                                                ChartVectorIndexItem item = new ChartVectorIndexItem(pair.Key, cValue, pair.Value, i, numberOfCategories, COLUMN_VECTOR_INDEX_VALUES);
                                                if (m_lVectorIndexItems == null)
                                                {
                                                    m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                                }
                                                m_lVectorIndexItems.Add(item);
                                            }


                                            #endregion

                                            // The rewritten expression now names concrete
                                            // elements, and these are looked up as ordinary tags.
                                            tags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(modExpression) : TagManager.GetTagsPropertiesFromTagName(modExpression);

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any failure while parsing or resolving the expression is
                                        // logged and this data value is skipped: no value is added
                                        // and numberOfCategories does not advance.
                                        RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.CLIENT, ex);
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A plain tag or array name may resolve to several tags, and
                                    // each one becomes its own point.
                                    tags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(cValue) : TagManager.GetTagsPropertiesFromTagName(cValue);
                                }


                                foreach (KeyValuePair<TagKey, ITagProperty> pair in tags)
                                {
                                    // Null properties add no point. The (double) cast unboxes the
                                    // result of EvaluateTagValue, so that result must be a boxed
                                    // double; the cast sits outside any try block.
                                    if (pair.Value != null)
                                    {
                                        initSerieValue = (double)EvaluateTagValue(i, numberOfCategories, initSerieValue, ("@" + pair.Key.Name), pair.Value, COLUMN_VALUES_TYPE, numberOfDecimals);
                                        values.Add(initSerieValue);
                                        numberOfCategories++;
                                    }
                                }
                            }
                            else
                            {
                                // Literal values use TryParse with the current culture, so
                                // unparseable text such as "abc" plots as 0.
                                double valuesDouble = 0.0;
                                double.TryParse(cValue, out valuesDouble);
                                initSerieValue = valuesDouble;
                                values.Add(initSerieValue);
                                numberOfCategories++;
                            }
                            #endregion

                        }

                    }
                    #endregion
                }
                else
                {
                    #region Pie Charts
                    // A pie series gives exactly one number, taken from its first data value; a
                    // series with no data values is treated as the literal "0".
                    double valueResult = 0;
                    ChartValue chartSerie;
                    if (serie.DataValues.Count > 0)
                    {
                        chartSerie = serie.DataValues.First();
                    }
                    else
                    {
                        chartSerie = new ChartValue("0");
                    }
                    // Only the first member returned by ExtractMembers is used as the slice's
                    // value source.
                    List<object> prop = ExtractMembers(chartSerie.Header);
                    if (prop.Count > 0)
                    {
                        string header = prop[0].ToString();


                        if (header.StartsWith(AbstractInterpreter.SCREEN_TAG_OPERATOR.ToString()))
                        {
                            header = AbstractInterpreter.TAG_OPERATOR + GetScreenTag(header, false);
                        }

                        // A bare name that is not a number is treated as a tag name by adding the
                        // tag operator, so "Level" becomes "@Level" where the operator is "@". A
                        // number such as "42" stays as it is, and TryParse has already set
                        // valueResult to 42.
                        if (!header.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()) && !double.TryParse(header, out valueResult))
                        {
                            header = AbstractInterpreter.TAG_OPERATOR + header;
                        }

                        chartSerie = new ChartValue(header);
                        prop.RemoveAt(0);
                    }
                    else
                    {
                        // With no members, the header becomes the text of valueResult, which is
                        // still 0 at this point.
                        chartSerie = new ChartValue(valueResult.ToString());
                    }

                    // A palette colour is added for every pie series, before its value is known,
                    // so palette order follows series order.
                    resColl.Add(GenerateDataPointColor(serie.Color));

                    if (chartSerie.Header.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()))
                    {
                        if (m_dVectorTagPositions == null)
                        {
                            m_dVectorTagPositions = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                        }
                        if (m_lVectorTagNames == null)
                        {
                            m_lVectorTagNames = new List<string>();
                        }

                        // This is the same dynamic-vector rewrite as for XY values, but index
                        // items are recorded with the category column kind and coordinates 0 and
                        // i.
                        if (chartSerie.Header.Contains("[") && chartSerie.Header.LastIndexOf(AbstractInterpreter.TAG_OPERATOR) > 1) //Dynamic Property Vector - Array[@TAG.Size]
                        {
                            try
                            {
                                string[] expressionValues = chartSerie.Header.Split('.');
                                if (expressionValues != null)
                                {
                                    #region Dynamic Evaluation and Tag Subscription
                                    string modExpression = string.Empty;

                                    Dictionary<string, ITagProperty> vars = new Dictionary<string, ITagProperty>();

                                    foreach (string expPart in expressionValues)
                                    {

                                        if (expPart.Contains(AbstractInterpreter.TAG_OPERATOR.ToString()) && expPart.Contains("["))
                                        {
                                            string bracketPart = expPart.Contains("]") ? expPart : chartSerie.Header.Substring(chartSerie.Header.IndexOf(expPart));
                                            string internalParams = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1); //@Vector1.Size

                                            Dictionary<TagKey, ITagProperty> indexTags;
                                            if (!ViewerTagManager.IsRunning)
                                            {
                                                indexTags = TagManager.GetTagsPropertiesFromTagName(internalParams);

                                            }
                                            else
                                            {
                                                indexTags = ViewerTagManager.GetTagsPropertiesFromTagName(internalParams);
                                            }
                                            foreach (KeyValuePair<TagKey, ITagProperty> indexPair in indexTags)
                                            {
                                                if (!vars.ContainsKey(indexPair.Key.Name))
                                                {
                                                    vars.Add(indexPair.Key.Name, indexPair.Value);
                                                }
                                            }
                                        }

                                        modExpression += (string.IsNullOrEmpty(modExpression) ? modExpression : ".") + expPart;
                                    }

                                    modExpression = modExpression.ToUpper();

                                    foreach (KeyValuePair<string, ITagProperty> pair in vars)
                                    {
                                        modExpression = modExpression.Replace(AbstractInterpreter.TAG_OPERATOR + pair.Key, pair.Value.ValueString);
                                        ChartVectorIndexItem item = new ChartVectorIndexItem(pair.Key, chartSerie.Header, pair.Value, 0, i, COLUMN_VECTOR_INDEX_CATEGORY);
                                        if (m_lVectorIndexItems == null)
                                        {
                                            m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                        }
                                        m_lVectorIndexItems.Add(item);
                                    }

                                    #endregion

                                    Dictionary<TagKey, ITagProperty> tags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(modExpression) : TagManager.GetTagsPropertiesFromTagName(modExpression);
                                    // Each resolved element overwrites valueResult, so the last
                                    // one wins. A null evaluation keeps the previous value, and
                                    // text that does not parse sets it to 0.
                                    foreach (KeyValuePair<TagKey, ITagProperty> pair in tags)
                                    {
                                        if (pair.Value != null)
                                        {
                                            double tmpValueHeader = 0.0;
                                            object evaluationResult = EvaluateTagValue(0, i, valueResult, "@" + pair.Key.Name, pair.Value, COLUMN_CATEGORY_TYPE, numberOfDecimals);
                                            if (evaluationResult != null)
                                            {
                                                double.TryParse(evaluationResult.ToString(), out tmpValueHeader);
                                                valueResult = tmpValueHeader;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // After a failure, valueResult keeps whatever it held before,
                                // which is usually 0.
                                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.CLIENT, ex);
                            }
                        }
                        else
                        {
                            // A plain tag is looked up directly. When that fails but the name has
                            // a non-negative tag size, the first element "[0]" is used instead.
                            ITagProperty tag = GetTagProperty(chartSerie.Header, out string header, out string beforeArray);

                            if (tag == null)
                            {
                                int tmpSize = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagSize(chartSerie.Header) : TagManager.GetTagSize(chartSerie.Header);
                                if (tmpSize >= 0)
                                {
                                    tag = GetTagProperty(chartSerie.Header + "[0]", out header, out beforeArray);
                                }
                            }

                            if (tag != null)
                            {
                                double tmpValueHeader = 0.0;

                                // The evaluation result is converted through its text, so a
                                // non-numeric result gives 0.
                                double.TryParse(EvaluateTagValue(0, i, valueResult, header, tag, COLUMN_CATEGORY_TYPE, numberOfDecimals).ToString(), out tmpValueHeader);
                                valueResult = tmpValueHeader;
                            }
                        }
                    }
                    else
                    {
                        double.TryParse(chartSerie.Header, out valueResult);
                    }

                    // The series name becomes the category. Because the pie lists are never
                    // cleared, the entry for series i sits at index i of both lists.
                    categories.Add(serie.NameSerie);
                    values.Add(valueResult);
                    #endregion
                }

                // Numeric categories go through IntegerCategorySort; other categories keep their
                // registration order.
                object[] categoryArray = IsCategoryNumeric ? IntegerCategorySort(categories) : categories.ToArray();
                // A live series with no categories or no values is skipped entirely, so no chart
                // series is built for it. Historical series are never skipped here, even when
                // history came back empty.
                if (!HistoricalData.Value && (categoryArray == null || categoryArray.Length == 0))
                    continue;

                object[] valueArray = values.ToArray();
                if (!HistoricalData.Value && (valueArray == null || valueArray.Length == 0))
                    continue;

                string serieLegend = string.Empty;
                // Holds one category/value pair per value.
                object[][] arrayValues = new object[valueArray.Length][];

                if (ChartType.SelectedIndex != (int)ChartCanal.PIE)
                {
                    #region XY Based Series

                    if (HistoricalData.Value)
                    {
                        // A fresh collection per series keeps each series' points separate.
                        dataDateTimeSource = new ObservableCollection<KeyValuePair<DateTime, double>>();
                    }
                    else if (IsCategoryNumeric)
                    {
                        dataNumericSource = new ObservableCollection<KeyValuePair<double, double>>();
                    }
                    else
                    {
                        dataSource = new ObservableCollection<KeyValuePair<string, double>>();
                    }

                    for (int j = 0; j < valueArray.Length; j++)
                    {
                        // The number of points is the smallest of the value count, the category
                        // count and m_iInitialPointsCount, unless that count is -1. For example,
                        // 10 values, 8 categories and a limit of 5 give 5 points; with a limit of
                        // -1 they give 8.
                        if ((m_iInitialPointsCount.Value != -1) && (j >= m_iInitialPointsCount.Value))
                            break;
                        if (categoryArray.Length <= j)
                        {
                            break;
                        }

                        arrayValues[j] = new object[2];
                        arrayValues[j][0] = categoryArray[j];
                        arrayValues[j][1] = valueArray[j];

                        try
                        {
                            // Null values add no point; the loop still moves on to the next
                            // position.
                            if (arrayValues[j][1] != null)
                            {
                                if (HistoricalData.Value)
                                {
                                    object categoryValue = arrayValues[j][0];
                                    // Only DateTime categories are plotted from history; any other
                                    // category type drops the point.
                                    if (categoryValue is DateTime)
                                    {
                                        DateTime c = (DateTime)categoryValue;
                                        KeyValuePair<DateTime, double> kv = new KeyValuePair<DateTime, double>(c, Convert.ToDouble(arrayValues[j][1]));
                                        dataDateTimeSource.Add(kv);
                                    }
                                }
                                else
                                {
                                    if (IsCategoryNumeric)
                                    {
                                        // The (double) cast unboxes the category, so it must be a
                                        // boxed double. Any failed cast or conversion lands in the
                                        // catch below, which logs it and drops only this point.
                                        InsertNumericValue(dataNumericSource, (double)arrayValues[j][0], Convert.ToDouble(arrayValues[j][1]));
                                    }
                                    else
                                    {
                                        KeyValuePair<string, double> kv = new KeyValuePair<string, double>(arrayValues[j][0].ToString(), Convert.ToDouble(arrayValues[j][1]));
                                        dataSource.Add(kv);
                                    }
                                }
                            }
                        }
                        catch (Exception ex1)
                        {
                            // The logged message is built from the Chart_FloatToInt text filled
                            // with the Int32 minimum and maximum.
                            String msgDialog = String.Format(StringTable.Chart_FloatToInt, Int32.MinValue, Int32.MaxValue);

                            RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.CLIENT, msgDialog, ex1);
                        }
                    }

                    // The legend starts from the series name, and a screen tag is rewritten into
                    // tag form.
                    if (serie.NameSerie.StartsWith(AbstractInterpreter.SCREEN_TAG_OPERATOR.ToString()))
                    {
                        serieLegend = AbstractInterpreter.TAG_OPERATOR + GetScreenTag(serie.NameSerie, false);
                    }
                    else
                    {
                        serieLegend = serie.NameSerie;
                    }

                    string localLegend = serieLegend.ToString();
                    // A legend that starts with the tag operator is replaced by the evaluated text
                    // of its tag; otherwise the series name is shown as written.
                    if (localLegend.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()))
                    {
                        Dictionary<TagKey, ITagProperty> tags = new Dictionary<TagKey, ITagProperty>();

                        // This is the same dynamic-vector rewrite, recorded with the legend column
                        // kind. Unlike the value and category paths it has no local catch, so an
                        // exception here leaves GetSeries.
                        if (localLegend.Contains("[") && localLegend.LastIndexOf(AbstractInterpreter.TAG_OPERATOR) > 1) //Dynamic Property Vector - Array[@TAG.Size]
                        {
                            string[] expressionValues = localLegend.Split('.');
                            if (expressionValues != null)
                            {
                                #region Dynamic Evaluation and Tag Subscription
                                string modExpression = string.Empty;

                                Dictionary<string, ITagProperty> vars = new Dictionary<string, ITagProperty>();

                                foreach (string expPart in expressionValues)
                                {

                                    if (expPart.Contains(AbstractInterpreter.TAG_OPERATOR.ToString()) && expPart.Contains("["))
                                    {
                                        string bracketPart = expPart.Contains("]") ? expPart : localLegend.Substring(localLegend.IndexOf(expPart));
                                        string internalParams = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1); //@Vector1.Size

                                        List<string> tagValues = ViewerTagManager.GetTagValues(internalParams).ToList();

                                        Dictionary<TagKey, ITagProperty> indexTags;
                                        if (!ViewerTagManager.IsRunning)
                                        {
                                            indexTags = TagManager.GetTagsPropertiesFromTagName(internalParams);

                                        }
                                        else
                                        {
                                            indexTags = ViewerTagManager.GetTagsPropertiesFromTagName(internalParams);
                                        }
                                        foreach (KeyValuePair<TagKey, ITagProperty> indexPair in indexTags)
                                        {
                                            if (!vars.ContainsKey(indexPair.Key.Name))
                                            {
                                                vars.Add(indexPair.Key.Name, indexPair.Value);
                                            }
                                        }
                                    }

                                    modExpression += (string.IsNullOrEmpty(modExpression) ? modExpression : ".") + expPart;
                                }

                                modExpression = modExpression.ToUpper();
                                foreach (KeyValuePair<string, ITagProperty> pair in vars)
                                {
                                    modExpression = modExpression.Replace(AbstractInterpreter.TAG_OPERATOR + pair.Key, pair.Value.ValueString);
                                    ChartVectorIndexItem item = new ChartVectorIndexItem(pair.Key, localLegend, pair.Value, 0, i, COLUMN_VECTOR_INDEX_LEGEND);
                                    if (m_lVectorIndexItems == null)
                                    {
                                        m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                    }
                                    m_lVectorIndexItems.Add(item);
                                }

                                #endregion
                                tags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(modExpression) : TagManager.GetTagsPropertiesFromTagName(modExpression);
                                foreach (KeyValuePair<TagKey, ITagProperty> pair in tags)
                                {
                                    if (pair.Value != null)
                                    {
                                        // When several elements resolve, the last evaluated one
                                        // becomes the legend.
                                        serieLegend = EvaluateTagValue(0, i, pair.Value.Value, "@" + pair.Key.Name, pair.Value, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The legend text is parsed to give EvaluateTagValue a prior value; a
                            // tag name does not parse, so this is 0.
                            double valueResult = 0.0;
                            double.TryParse(serieLegend.ToString(), out valueResult);

                            #region Fix
                            if (m_dVectorTagPositions == null)
                            {
                                m_dVectorTagPositions = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                            }
                            if (m_lVectorTagNames == null)
                            {
                                m_lVectorTagNames = new List<string>();
                            }
                            #endregion
                            // If no tag is found, the legend keeps the raw series name.
                            ITagProperty tag = GetTagProperty(serieLegend, out string header, out string beforeArray);

                            if (tag != null)
                            {
                                serieLegend = EvaluateTagValue(0, i, valueResult, header, tag, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    #region Pie Series
                    // Both arrays hold one entry per pie series processed so far. A slice is built
                    // only when their lengths match, and index i picks this series' entry.
                    if (categoryArray.Length == valueArray.Length)
                    {
                        arrayValues[i] = new object[2];
                        arrayValues[i][0] = new object();
                        arrayValues[i][1] = new object();

                        // categoryArray is rebuilt from the raw names on each pass, so the
                        // category is resolved here again for the current slice only.
                        string currentCategory = categoryArray[i].ToString();
                        if (ChartType.SelectedIndex == (int)ChartCanal.PIE)
                        {
                            if (currentCategory.StartsWith(AbstractInterpreter.SCREEN_TAG_OPERATOR.ToString()))
                            {
                                string tag = GetScreenTag(currentCategory, false);

                                // A screen tag that does not resolve is shown as "????" rather
                                // than as its raw text.
                                currentCategory = string.IsNullOrEmpty(tag) ? "????" : AbstractInterpreter.TAG_OPERATOR + tag;
                                categoryArray[i] = currentCategory;
                            }
                            else if (currentCategory.StartsWith(AbstractInterpreter.TAG_OPERATOR.ToString()))
                            {
                                // A dynamic vector category is rewritten and evaluated as above,
                                // with index items recorded under the legend column kind at
                                // coordinates 0 and i.
                                if (currentCategory.Contains("[") && currentCategory.LastIndexOf(AbstractInterpreter.TAG_OPERATOR) > 1) //Dynamic Property Vector - Array[@TAG.Size]
                                {
                                    string[] expressionValues = currentCategory.Split('.');
                                    if (expressionValues != null)
                                    {
                                        #region Dynamic Evaluation and Tag Subscription
                                        string modExpression = string.Empty;

                                        Dictionary<string, ITagProperty> vars = new Dictionary<string, ITagProperty>();

                                        foreach (string expPart in expressionValues)
                                        {

                                            if (expPart.Contains(AbstractInterpreter.TAG_OPERATOR.ToString()) && expPart.Contains("["))
                                            {
                                                string bracketPart = expPart.Contains("]") ? expPart : currentCategory.Substring(currentCategory.IndexOf(expPart));
                                                string internalParams = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1);
                                                Dictionary<TagKey, ITagProperty> indexTags;
                                                if (!ViewerTagManager.IsRunning)
                                                {
                                                    indexTags = TagManager.GetTagsPropertiesFromTagName(internalParams);

                                                }
                                                else
                                                {
                                                    indexTags = ViewerTagManager.GetTagsPropertiesFromTagName(internalParams);
                                                }
                                                foreach (KeyValuePair<TagKey, ITagProperty> indexPair in indexTags)
                                                {
                                                    if (!vars.ContainsKey(indexPair.Key.Name))
                                                    {
                                                        vars.Add(indexPair.Key.Name, indexPair.Value);
                                                    }
                                                }
                                            }

                                            modExpression += (string.IsNullOrEmpty(modExpression) ? modExpression : ".") + expPart;
                                        }

                                        modExpression = modExpression.ToUpper();

                                        foreach (KeyValuePair<string, ITagProperty> pair in vars)
                                        {
                                            modExpression = modExpression.Replace(AbstractInterpreter.TAG_OPERATOR + pair.Key, pair.Value.ValueString);
                                            ChartVectorIndexItem item = new ChartVectorIndexItem(pair.Key, currentCategory, pair.Value, 0, i, COLUMN_VECTOR_INDEX_LEGEND);
                                            if (m_lVectorIndexItems == null)
                                            {
                                                m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                            }
                                            m_lVectorIndexItems.Add(item);
                                        }

                                        #endregion
                                        Dictionary<TagKey, ITagProperty> tags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(modExpression) : TagManager.GetTagsPropertiesFromTagName(modExpression);
                                        foreach (KeyValuePair<TagKey, ITagProperty> pair in tags)
                                        {
                                            if (pair.Value != null)
                                            {
                                                categoryArray[i] = EvaluateTagValue(0, i, pair.Value.Value, "@" + pair.Key.Name, pair.Value, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // For a plain tag category, the category text is parsed to
                                    // give a prior value for the evaluation; a tag name parses to
                                    // 0.
                                    double valueResult = 0.0;
                                    double.TryParse(categoryArray[i].ToString(), out valueResult);
                                    #region Fix
                                    if (m_dVectorTagPositions == null)
                                    {
                                        m_dVectorTagPositions = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                                    }
                                    if (m_lVectorTagNames == null)
                                    {
                                        m_lVectorTagNames = new List<string>();
                                    }
                                    #endregion
                                    ITagProperty tag = GetTagProperty(categoryArray[i].ToString(), out string header, out string beforeArray);
                                    if (tag != null)
                                    {
                                        categoryArray[i] = EvaluateTagValue(0, i, valueResult, header, tag, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                    }
                                }
                            }
                            else if (LanguageHelper.IsLanguageEnabled)
                            {
                                // Only plain names are translated; tag and screen-tag categories
                                // keep their evaluated text.
                                categoryArray[i] = LanguageHelper.GetLanguageValue(categoryArray[i].ToString());
                            }
                        }

                        // The length checks fall back to an empty name and a zero value if i is
                        // past the end of either array.
                        arrayValues[i][0] = categoryArray.Length > i ? categoryArray[i].ToString() : "";
                        arrayValues[i][1] = valueArray.Length > i ? valueArray[i] : 0;
                        try
                        {
                            if (IsCategoryNumeric && ChartType.SelectedIndex != (int)ChartCanal.PIE)
                            {
                                InsertNumericValue(dataNumericSource, (double)arrayValues[i][0], Convert.ToDouble(arrayValues[i][1]));

                            }
                            else
                            {
                                // The slice goes into the shared dataSource, which keeps every
                                // slice added so far for the final PieSeries.
                                KeyValuePair<string, double> kv = new KeyValuePair<string, double>(arrayValues[i][0].ToString(), Convert.ToDouble(arrayValues[i][1]));
                                dataSource.Add(kv);
                            }
                        }
                        catch (Exception ex1)
                        {
                            String msgDialog = String.Format(StringTable.Chart_FloatToInt, Int32.MinValue, Int32.MaxValue);

                            RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.CLIENT, msgDialog, ex1);
                        }

                    }
                    else
                    {
                        // On a length mismatch no slice is added; a placeholder row replaces
                        // arrayValues and the error is queued in ToLog with the series name.
                        arrayValues = new object[1][];
                        arrayValues[0] = new object[2];
                        arrayValues[0][0] = "Invalid Tag";
                        arrayValues[0][1] = 0;
                        string error = String.Format(StringTable.Graphics_Chart_AxisLengthDoesntMatch, serie.NameSerie);
                        ToLog.Add(new object[] { MessageSeverity.ERROR, error });
                    }
                    #endregion
                }

                // Set on every pass, to the same value each time: true only for subType 1.
                m_bShowLine.Value = (subType == 1);
                // Maps the chart type and subType to a series class: bar uses BarSeries for
                // subType 0 and ColumnSeries otherwise; dispersion uses scatter for 0, a line
                // without markers for 1 and area otherwise; area and line follow ShowMarkers.
                switch (ChartType.SelectedIndex)
                {
                    case (int)ChartCanal.AREA:
                        {
                            if (ShowMarkers.Value)
                            {
                                dps = new AreaSeries();
                            }
                            else
                            {
                                dps = new AreaSeriesWithoutMarkers();
                            }
                        }
                        break;
                    case (int)ChartCanal.BAR:
                        {
                            if (subType == 0)
                            {
                                dps = new BarSeries();
                            }
                            else
                            {
                                dps = new ColumnSeries();
                            }
                        }
                        break;
                    case (int)ChartCanal.COLUMN:
                        {
                            dps = new ColumnSeries();
                        }
                        break;
                    case (int)ChartCanal.DISPERSION:
                        {
                            if (subType == 0)
                            {
                                dps = new ScatterSeries();
                            }
                            else if (subType == 1)
                            {
                                dps = new LineSeriesWithoutMarker();
                            }
                            else
                            {
                                dps = new AreaSeries();
                            }
                        }
                        break;
                    case (int)ChartCanal.PIE:
                        {
                            dps = new PieSeries();
                        }
                        break;

                    case (int)ChartCanal.LINE:
                        {
                            if (ShowMarkers.Value)
                            {
                                dps = new LineSeries();
                            }
                            else
                            {
                                dps = new LineSeriesWithoutMarker();
                            }
                        }
                        break;

                    // An index outside the listed types yields a PieSeries. That series skips the
                    // per-series binding below and is left to the pie block after the loop.
                    default:
                        {
                            dps = new PieSeries();
                        }
                        break;
                }

                // Each XY series is bound to the source chosen for this mode and added to the
                // result.
                if (!(dps is PieSeries))
                {
                    if (HistoricalData.Value)
                    {
                        dps.ItemsSource = dataDateTimeSource;
                    }
                    else if (IsCategoryNumeric)
                    {
                        dps.ItemsSource = dataNumericSource;
                    }
                    else
                    {
                        dps.ItemsSource = dataSource;
                    }
                    // These paths name the KeyValuePair properties: Key is the category or time
                    // axis and Value is the plotted number.
                    dps.DependentValuePath = "Value";
                    dps.IndependentValuePath = "Key";

                    if (ShowMarkers.Value)
                    {
                        // The marker style is told whether categories are plain strings, which is
                        // true only outside historical and numeric mode.
                        dps.DataPointStyle = GetDataPointStyleWithMarker(dps, serie.Color, !HistoricalData.Value && !IsCategoryNumeric, numberOfDecimals);
                    }
                    else if (serie.Color != null)
                    {
                        // Without markers, only the series colour is applied, as the data point
                        // background.
                        Style s = new Style();
                        s.Setters.Add(new Setter(System.Windows.Controls.Control.BackgroundProperty, serie.Color));
                        dps.DataPointStyle = s;
                    }

                    dps.Title = serieLegend;
                    ret.Add(dps);
                }
                i++;
            }

            // dps is the last series built. For pie it receives every accumulated slice and the
            // palette, and the result list is replaced by this single series. With no series at
            // all, dps is null, the test fails and an empty list is returned.
            if (dps is PieSeries)
            {
                dps.ItemsSource = dataSource;
                dps.DependentValuePath = "Value";
                dps.IndependentValuePath = "Key";
                if (resColl.Count > 0)
                {
                    (dps as PieSeries).Palette = resColl;
                }

                ret = new List<DataPointSeries>();
                ret.Add(dps);
            }

            return ret;
        }
    }
}
