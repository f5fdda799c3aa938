/*
 * Builds the chart's DataPointSeries from the configured Series. Each serie's data values are read
 * either as literal numbers or as tag references ('#' screen tags, '@' tags, and alias forms such
 * as "@ARR[@IDX].FIELD"). Tag references are resolved through processChartTag and paired with
 * categories shared by all series or, in historical mode, with history timestamps. Non-pie types
 * get one series per serie, bound to a KeyValuePair collection. Pie collects one slice per serie
 * into shared lists and returns a single PieSeries. Subscription maps are rebuilt per call,
 * m_dSubscribedTags is kept, and alias lookups append ChartVectorIndexItem records to
 * m_lVectorIndexItems.
 */
using Editors.Controls;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.PropertyObjects
{

    #region Classes

    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// Non-pie types produce one DataPointSeries per serie that has data. Pie (ChartType index
        /// 1) turns each serie into one slice and returns a single PieSeries. Any exception
        /// escaping the body is logged and returns an empty list.
        /// </summary>
        public List<DataPointSeries> GetSeries(int subType, int numberOfDecimals)
        {
            // parsedValue sits outside the try and is written only when a non-pie data value takes
            // the numeric-parse path. The pie branch parses into its own local value instead.
            double parsedValue = 0d;
            // Inner catches cover only alias parsing and the conversion of single points. An
            // exception anywhere else leaves the loop at once, and the series already collected in
            // process are discarded with it.
            try
            {
                // Per-call state is rebuilt here. Only the axis-length mismatch message is queued
                // in ToLog; other failures go straight to RuntimeLogger.
                ToLog = new List<object>();
                // XValues holds the independent side of each point (category keys, timestamps, or
                // pie serie names) and YValues the dependent side. They are matched up only by
                // index when dataSeries is built, so their order must line up.
                List<object> XValues = new List<object>();
                List<object> YValues = new List<object>();
                // m_dSubscribedTags survives between calls and is created only once.
                // m_dTagsToSubscribe starts empty on every call.
                if (m_dSubscribedTags == null)
                {
                    m_dSubscribedTags = new Dictionary<string, ITagProperty>();
                }
                m_dTagsToSubscribe = new Dictionary<string, ITagProperty>();
                // Both are recreated on every call, so the null guards repeated inside the loop
                // find them set unless they are replaced while the loop runs.
                m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                m_lVectorIndexTags = new List<string>();
                // Receives one colour per pie serie, in serie order. It is attached as the
                // PieSeries palette only after the loop.
                ResourceDictionaryCollection PieColors = new ResourceDictionaryCollection();
                // process collects non-pie series in the order of Series. In pie mode it stays
                // empty until the end, when it is replaced by a list holding just the pie.
                List<DataPointSeries> process = new List<DataPointSeries>();
                // aux is reassigned only for a serie that passes both emptiness checks. After the
                // loop it therefore refers to the series of the last serie that passed, which is
                // not necessarily the last serie in Series.
                DataPointSeries aux = null;
                // Non-pie points go into one of three collections by axis kind: timestamps here,
                // string categories in PivoteCollection, numeric categories in ordereditems. Each
                // is replaced with a fresh one per serie before it is filled.
                ObservableCollection<KeyValuePair<DateTime, double>> HistoricalCollection = new ObservableCollection<KeyValuePair<DateTime, double>>();
                ObservableCollection<KeyValuePair<string, double>> PivoteCollection = new ObservableCollection<KeyValuePair<string, double>>();
                ObservableCollection<ChartDataPoint> ChartDataPointCollection = null;

                // The slice collection exists only for pie. Every Add to it is guarded by the same
                // index check.
                if (ChartType.SelectedIndex == 1)
                {
                    ChartDataPointCollection = new ObservableCollection<ChartDataPoint>();
                }

                ObservableCollection<KeyValuePair<double, double>> ordereditems = new ObservableCollection<KeyValuePair<double, double>>();
                //ordered numeric category
                bool usenumericCategory = IsCategoryInteger();
                // Categories are computed once and shared by every serie through SetCollection.
                // Historical mode takes its categories from timestamps instead.
                Collection<ChartValue> categoryValues = HistoricalData.Value ? new Collection<ChartValue>() : UpdateCategories();

                // The history range comes from HistoricalDataDates for this configuration. Outside
                // historical mode both dates stay default(DateTime) and no query uses them.
                DateTime MinDate = HistoricalData.Value ? HistoricalDataDates.GetRealStartDate(this) : default;
                DateTime MaxDate = HistoricalData.Value ? HistoricalDataDates.GetRealEndDate(this) : default;
                // History queries need MinDate <= MaxDate, so reversed bounds are swapped. Outside
                // historical mode both dates are default and nothing changes.
                if (MaxDate < MinDate)
                {
                    DateTime swapHelper = MaxDate;
                    MaxDate = MinDate;
                    MinDate = swapHelper;
                }

                // Each serie is processed in turn. Non-pie series build and emit their own points.
                // Pie series each append one name and one value to XValues and YValues, which keep
                // growing across iterations.
                foreach (Serie serie in Series)
                {
                    // _CategoriesValues receives the independent side (from XValues) and
                    // _CategoriesDate the dependent side (from YValues). dataSeries pairs them as
                    // [category, value] rows.
                    object[] _CategoriesValues;
                    // i is the serie's position in Series. It is passed as the serie index to
                    // processChartTag and to ChartVectorIndexItem.
                    int i = Series.IndexOf(serie);
                    object[] _CategoriesDate;
                    object[][] dataSeries;

                    // Every chart type except index 1 builds this serie's points here. The pie
                    // branch in the else part reduces the serie to a single value instead.
                    if (ChartType.SelectedIndex != 1)
                    {
                        // YValues is cleared and XValues replaced for each serie, so non-pie
                        // series never share points.
                        YValues.Clear();
                        // p starts at 0 for every serie and advances only when a Y value is added.
                        // Outside historical mode it therefore always equals this serie's
                        // YValues.Count.
                        int p = 0;
                        // These guards recreate the map and the list only if they are null at this
                        // point; both were already created at the top of the call.
                        if (m_dSubscribedChartValues == null)
                        {
                            m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                        }
                        if (m_lVectorIndexTags == null)
                        {
                            m_lVectorIndexTags = new List<string>();
                        }
                        // Historical series start with an empty X list that the history timestamps
                        // fill. Other series first receive the shared categories through
                        // SetCollection and then take their X values from
                        // RegisterCategories(serie), so that order must stay.
                        if (HistoricalData.Value)
                        {
                            XValues = new List<object>();
                        }
                        else
                        {
                            serie.CategoryValues.SetCollection(categoryValues);
                            XValues = RegisterCategories(serie);
                        }
                        double? TempValue = null;
                        // Outside historical mode, each data value adds zero or more Y values. A
                        // number or an unresolved screen tag adds one. A tag adds one per non-null
                        // property. A lookup or alias resolution that finds nothing adds none.
                        foreach (ChartValue cv in serie.DataValues)
                        {
                            // In historical mode the loop body runs once, because the break leaves
                            // after the first data value. A serie with no data values never enters
                            // the loop, so no history is fetched and X and Y stay empty.
                            if (HistoricalData.Value)
                            {
                                // Only the header of the first data value names the history tag;
                                // cv itself is not read in historical mode.
                                if (serie.DataValues.Count > 0)
                                {
                                    string _CategorieName = serie.DataValues[0].Header;
                                    if (!string.IsNullOrEmpty(_CategorieName))
                                    {
                                        // Trimming first keeps leading spaces from hiding the '@'
                                        // or '#' prefix, so " @TANK" is read as the tag TANK.
                                        _CategorieName = _CategorieName.Trim();
                                        // An '@' prefix marks a raw tag name and is stripped. A
                                        // '#' name is a screen tag resolved by GetScreenTag, and
                                        // an empty result fetches nothing at runtime.
                                        if (_CategorieName.StartsWith('@'))
                                        {
                                            // With the prefix gone, the bare name is what both
                                            // history paths below receive.
                                            _CategorieName = _CategorieName[1..];
                                        }
                                        else if (_CategorieName.StartsWith(('#')))
                                        {
                                            _CategorieName = GetScreenTag(_CategorieName, false);
                                        }

                                        //Get Time Series
                                        HistoryItem[] historyItems = null;

                                        // At runtime a single tag's history is fetched, and an
                                        // empty name yields an empty array without a query. At
                                        // design time every matching tag except dummy tags is
                                        // expanded, and all of them are queried together.
                                        if (ViewerTagManager.IsRunning)
                                        {
                                            // MinDate and MaxDate are the possibly swapped bounds
                                            // from above. The name goes to getTagHistory as it is,
                                            // without the '/' trimming applied at design time.
                                            historyItems = string.IsNullOrEmpty(_CategorieName) ? new HistoryItem[0] : HistoryClientHelper.getTagHistory(_CategorieName, MinDate, MaxDate, 0L, 0d);
                                        }
                                        else
                                        {
                                            // GetAllITags may return several tags for one name. At
                                            // design time an empty name is still passed on here,
                                            // unlike the runtime check above.
                                            List<ITag> allTags = TagManager.GetAllITags(_CategorieName, null);
                                            var list = new List<string>();
                                            foreach (ITag T in allTags)
                                            {
                                                if (!TagManager.IsDummyTag(T))
                                                {
                                                    string TagName = T.Name.ValueString;
                                                    if (TagName.Contains('/'))
                                                    {
                                                        // Only the part after the last '/' is kept; "A/B/C"
                                                        // becomes "C".
                                                        TagName = TagName.Split('/').Last();
                                                    }
                                                    // The list is not deduplicated, so two tags whose
                                                    // names end in the same last segment, such as "A/X"
                                                    // and "B/X", both add "X".
                                                    list.Add(TagName);
                                                }
                                            }
                                            // All names are queried in one call, and every
                                            // returned item is appended to this one serie. A name
                                            // matching several tags therefore mixes their points
                                            // in one series.
                                            historyItems = HistoryClientHelper.getTagsHistory(list,
                                                MinDate, MaxDate, 0L, 0d);
                                        }
                                        // A null history result leaves the serie without points.
                                        // The emptiness check below is skipped in historical mode,
                                        // so the serie is still drawn, empty.
                                        if (historyItems != null)
                                        {
                                            // Each history item gives one point. Its Timestamp
                                            // becomes the X value and its Value the Y value, which
                                            // is converted to double only when the points are
                                            // paired below.
                                            foreach (HistoryItem item in historyItems)
                                            {
                                                XValues.Add(item.Timestamp);
                                                YValues.Add(item.Value);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                            else
                            {
                                // A '#' header that resolves is turned into an '@' tag reference.
                                // One that resolves to empty falls through to the numeric parse of
                                // an empty string.
                                string _category = cv.Header.Trim();
                                if (_category.StartsWith(('#')))
                                {
                                    _category = GetScreenTag(_category, false);
                                    if (!string.IsNullOrEmpty(_category))
                                    {
                                        // The '@' sends the resolved screen tag into the tag
                                        // branch just below; a '#' name resolving to "TANK"
                                        // becomes "@TANK".
                                        _category = "@" + _category;
                                    }
                                }

                                // Any header that now starts with '@', whether typed that way or
                                // produced from a screen tag, is treated as a tag reference. Every
                                // other header is parsed as a number.
                                if (_category.StartsWith('@'))
                                {
                                    // Lookups go to ViewerTagManager while the viewer runs and to
                                    // TagManager at design time. The same split is repeated for
                                    // every tag lookup in this method.
                                    ITagProperty systemtags = ((ViewerTagManager.IsRunning)
                                        ? ViewerTagManager.GetDynamicVectorSize(_category)
                                        : TagManager.GetDynamicVectorSize(_category));
                                    if (systemtags != null)
                                    {
                                        // The upper-cased name is what TimeRangeVectorsValidation
                                        // receives. The call is skipped when no vector size is
                                        // found.
                                        InsertTagIfNotAdded(_category.ToUpper(), systemtags);
                                    }

                                    // Starts empty, so if the alias branch throws or resolves
                                    // nothing, the loop below adds no points for this category and
                                    // p does not advance.
                                    Dictionary<TagKey, ITagProperty> helperTagPropertiesList_MemberValues = new Dictionary<TagKey, ITagProperty>();
                                    // The alias form needs a '[' and a second '@' after the
                                    // leading one, as in "@ARR[@IDX].FIELD" where LastIndexOf('@')
                                    // is 5. A plain "@TAG" or "@ARR[3]" takes the direct lookup
                                    // below.
                                    if (_category.Contains('[') && _category.LastIndexOf('@') > 1)
                                    {
                                        try
                                        {
                                            // Splitting on '.' separates the array part from the
                                            // member part: "@ARR[@IDX].FIELD" gives "@ARR[@IDX]"
                                            // and "FIELD".
                                            string[] fulltag = _category.Split('.');
                                            if (fulltag != null)
                                            {
                                                // qualifiedtag rebuilds the header from its parts,
                                                // so before substitution it equals _category again.
                                                // The aliases are then replaced in that rebuilt
                                                // string.
                                                string qualifiedtag = string.Empty;
                                                // Maps each alias tag name found between brackets to
                                                // its property. That property's ValueString later
                                                // replaces "@" plus the name in qualifiedtag.
                                                Dictionary<string, ITagProperty> aliasTags = new Dictionary<string, ITagProperty>();
                                                foreach (string element in fulltag)
                                                {
                                                    // Only elements containing both '@' and '[' are
                                                    // searched for an alias. Other parts, such as
                                                    // "FIELD", are only appended.
                                                    if (element.Contains("@") && element.Contains('['))
                                                    {
                                                        // Takes the text between '[' and the next ']', so
                                                        // "@ARR[@IDX]" gives "@IDX". An element cut by a dot
                                                        // inside the brackets, as in "@ARR[@TAG.Size]", is
                                                        // read on from the full header. With no ']' the
                                                        // count is negative and Substring throws; the
                                                        // surrounding catch logs it and the category adds
                                                        // no values.
                                                        string bracketPart = element.Contains(']') ? element : _category.Substring(_category.IndexOf(element));
                                                        string helperTag = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1);
                                                        // The bracket content, including its '@', is looked
                                                        // up as a tag name, and every property returned
                                                        // becomes a candidate alias.
                                                        Dictionary<TagKey, ITagProperty> helperValue = (ViewerTagManager.IsRunning) ?
                                                            ViewerTagManager.GetTagsPropertiesFromTagName(helperTag)
                                                            : TagManager.GetTagsPropertiesFromTagName(helperTag);
                                                        foreach (var tag in helperValue)
                                                        {
                                                            string aliasName = tag.Key.Name;
                                                            // When an alias appears in more than one element,
                                                            // the first property found for its name is kept.
                                                            if (!aliasTags.ContainsKey(aliasName))
                                                            {
                                                                aliasTags.Add(aliasName, tag.Value);
                                                            }
                                                        }
                                                    }
                                                    // Joins the parts back with '.': the first element
                                                    // is taken as it is, and each later one gets a '.'
                                                    // in front.
                                                    qualifiedtag = string.Concat(string.IsNullOrEmpty(qualifiedtag) ? qualifiedtag : string.Concat(qualifiedtag, "."), element);
                                                }

                                                // Upper-casing comes before substitution, so the
                                                // inserted alias values keep their own case. With
                                                // IDX holding 3, "@arr[@IDX]" becomes "@ARR[3]".
                                                qualifiedtag = qualifiedtag.ToUpper();
                                                //remove alias from qualifiedtag
                                                foreach (var tag in aliasTags)
                                                {
                                                    // Replace is ordinal and case-sensitive and
                                                    // qualifiedtag is upper case, so an alias is only
                                                    // substituted when its key name is upper case. With
                                                    // IDX holding 3, "@ARR[@IDX]" becomes "@ARR[3]".
                                                    qualifiedtag = qualifiedtag.Replace("@" + tag.Key, tag.Value.ValueString);
                                                    // Each alias is recorded with serie i and point
                                                    // position p under COLUMN_VECTOR_INDEX_VALUES.
                                                    ChartVectorIndexItem item = new ChartVectorIndexItem(tag.Key, _category, tag.Value, i, p, COLUMN_VECTOR_INDEX_VALUES);
                                                    // The item is stored with p as it stands before this
                                                    // category's points are added. It therefore names
                                                    // the position that the first point of this category
                                                    // will take.
                                                    if (m_lVectorIndexItems == null)
                                                    {
                                                        m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                                    }
                                                    m_lVectorIndexItems.Add(item);
                                                }
                                                // The substituted name, such as "@ARR[3].FIELD", is
                                                // resolved in one lookup, and its properties become
                                                // this category's points.
                                                helperTagPropertiesList_MemberValues = (ViewerTagManager.IsRunning) ?
                                                    ViewerTagManager.GetTagsPropertiesFromTagName(qualifiedtag)
                                                    : TagManager.GetTagsPropertiesFromTagName(qualifiedtag);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The failure is logged and processing moves on to the
                                            // next data value of the serie.
                                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Viewer, ex);
                                        }
                                    }
                                    else
                                    {
                                        helperTagPropertiesList_MemberValues = (ViewerTagManager.IsRunning) ?
                                            ViewerTagManager.GetTagsPropertiesFromTagName(_category)
                                            : TagManager.GetTagsPropertiesFromTagName(_category);
                                    }
                                    // A tag array can yield several entries, so one category may
                                    // add several Y values. p counts points within the serie and
                                    // gives each one its position for processChartTag and
                                    // ChartVectorIndexItem.
                                    foreach (var value in helperTagPropertiesList_MemberValues)
                                    {
                                        // Entries whose property is null are skipped without
                                        // adding a point or advancing p.
                                        if (value.Value != null)
                                        {
                                            // The cast unboxes, so processChartTag must
                                            // return a boxed double here. Anything else throws,
                                            // and the outer catch then discards the whole chart.
                                            // TempValue passes in the previous point's value of
                                            // this serie, and it is reset to null for each serie.
                                            TempValue = (double)processChartTag(i, p, TempValue, "@" + value.Key.Name, value.Value, COLUMN_VALUES_TYPE, numberOfDecimals);
                                            YValues.Add(TempValue);
                                            p++;
                                        }
                                    }
                                }
                                else
                                {
                                    // parsedValue is declared once for the whole call and is never
                                    // reset. Whatever the converter leaves in it is what gets
                                    // added.
                                    ParserHelper.TryToConvertStringToDouble(_category, out parsedValue);
                                    TempValue = parsedValue;
                                    YValues.Add(TempValue);
                                    p++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each serie is reduced to one number, value, which starts at 0. A
                        // successful TryParse below sets it, and a failed one resets it to 0.
                        double value = 0;
                        // A pie serie with no data values is treated as the literal "0".
                        ChartValue chartValue = serie.DataValues.Count > 0 ? serie.DataValues.First() : new ChartValue("0");
                        // Only the first member extracted from the header decides the slice. When
                        // nothing is extracted, the slice is the literal 0.
                        List<object> member = ExtractMembers(chartValue.Header, false);
                        if (member.Count > 0)
                        {
                            string memberName = member[0].ToString();
                            // A screen tag always gets '@', even when GetScreenTag returns empty
                            // and leaves just "@", which then takes the tag branch.
                            if (memberName.StartsWith(('#')))
                            {
                                memberName = "@" + GetScreenTag(memberName, false);
                            }
                            // A bare name that is not a number under the current culture gets an
                            // '@' prefix, so it is read as a tag. When it parses, value already
                            // holds the number.
                            if (!memberName.StartsWith('@') && !double.TryParse(memberName, out value))
                            {
                                memberName = "@" + memberName;
                            }
                            chartValue = new ChartValue(memberName);
                            member.RemoveAt(0);
                        }
                        else
                        {
                            // With no members, the slice value stays 0.
                            chartValue = new ChartValue(value.ToString());
                        }
                        PieColors.Add(GenerateDataPointColor(serie.Color));

                        // In the tag branch value is still 0, because a member that parsed as a
                        // number never got an '@' prefix. That 0 is what processChartTag receives
                        // as its previous value.
                        if (chartValue.Header.StartsWith('@'))
                        {
                            if (m_dSubscribedChartValues == null)
                            {
                                m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                            }
                            if (m_lVectorIndexTags == null)
                            {
                                m_lVectorIndexTags = new List<string>();
                            }
                            // This is the alias form of the non-pie branch. Here the records use
                            // COLUMN_VECTOR_INDEX_CATEGORY with 0 as the serie argument and i as
                            // the position argument. Resolved values go into value rather than
                            // YValues.
                            if (chartValue.Header.Contains('[') && chartValue.Header.LastIndexOf('@') > 1)
                            {
                                try
                                {
                                    string[] fulltag = chartValue.Header.Split('.');
                                    if (fulltag != null)
                                    {
                                        string qualifiedtag = string.Empty;
                                        Dictionary<string, ITagProperty> aliasTags = new Dictionary<string, ITagProperty>();
                                        foreach (string element in fulltag)
                                        {
                                            if (element.Contains("@") && element.Contains('['))
                                            {
                                                string bracketPart = element.Contains(']') ? element : chartValue.Header.Substring(chartValue.Header.IndexOf(element));
                                                string helperTag = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1);
                                                Dictionary<TagKey, ITagProperty> aliasValues;
                                                if (!ViewerTagManager.IsRunning)
                                                {
                                                    aliasValues = TagManager.GetTagsPropertiesFromTagName(helperTag);
                                                }
                                                else
                                                {
                                                    aliasValues = ViewerTagManager.GetTagsPropertiesFromTagName(helperTag);
                                                }
                                                // When an alias name repeats, the first property
                                                // found for it is kept, as in the non-pie branch.
                                                foreach (var aliasTag in aliasValues)
                                                {
                                                    if (!aliasTags.ContainsKey(aliasTag.Key.Name))
                                                    {
                                                        aliasTags.Add(aliasTag.Key.Name, aliasTag.Value);
                                                    }
                                                }
                                            }
                                            qualifiedtag = string.Concat(string.IsNullOrEmpty(qualifiedtag) ? qualifiedtag : string.Concat(qualifiedtag, "."), element);
                                        }

                                        qualifiedtag = qualifiedtag.ToUpper();
                                        //remove alias from qualifiedtag
                                        foreach (var tag in aliasTags)
                                        {
                                            qualifiedtag = qualifiedtag.Replace("@" + tag.Key, tag.Value.ValueString);
                                            ChartVectorIndexItem item = new ChartVectorIndexItem(tag.Key, chartValue.Header, tag.Value, 0, i, COLUMN_VECTOR_INDEX_CATEGORY);
                                            if (m_lVectorIndexItems == null)
                                            {
                                                m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                            }
                                            m_lVectorIndexItems.Add(item);
                                        }
                                        foreach (var tag in (ViewerTagManager.IsRunning ?
                                            ViewerTagManager.GetTagsPropertiesFromTagName(qualifiedtag)
                                            : TagManager.GetTagsPropertiesFromTagName(qualifiedtag)))
                                        {
                                            if (tag.Value != null)
                                            {
                                                double helper = 0d;
                                                // Only non-null results overwrite value; a text that
                                                // does not parse sets it to 0. The last non-null tag
                                                // wins.
                                                var helperValue = processChartTag(0, i, value, "@" + tag.Key.Name, tag.Value, COLUMN_CATEGORY_TYPE, numberOfDecimals);
                                                if (helperValue != null)
                                                {
                                                    // The result is parsed from its text, so any object
                                                    // processChartTag returns is accepted here, unlike
                                                    // the (double) cast in the non-pie branch.
                                                    Double.TryParse(helperValue.ToString(), out helper);
                                                    value = helper;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // After a failure the slice is still added, with whatever
                                    // value was held when the exception occurred.
                                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Viewer, ex);
                                }
                            }
                            else
                            {
                                // An array tag named without an index is retried as element 0 when
                                // GetTagSize reports a size of zero or more, so "@ARR" becomes
                                // "@ARR[0]".
                                var tag = GetPropertyFromString(chartValue.Header, out string tagName, out string tagIndex);
                                if (tag == null)
                                {
                                    // A negative size skips the retry and the slice keeps 0. The
                                    // second argument 0 is passed to GetTagSize as it is.
                                    int helper = (ViewerTagManager.IsRunning)
                                        ? ViewerTagManager.GetTagSize(chartValue.Header, 0)
                                        : TagManager.GetTagSize(chartValue.Header, 0);
                                    if (helper >= 0)
                                    {
                                        tag = GetPropertyFromString(chartValue.Header + "[0]", out tagName, out tagIndex);
                                    }
                                }
                                if (tag != null)
                                {
                                    double helperValue = 0d;
                                    // A result whose text does not parse as a double sets the
                                    // slice to 0.
                                    Double.TryParse(processChartTag(0, i, value, tagName, tag, COLUMN_CATEGORY_TYPE, numberOfDecimals).ToString(), out helperValue);
                                    value = helperValue;
                                }
                            }
                        }
                        else
                        {
                            // Non-tag headers such as "12.5" go through ParserHelper, the same
                            // converter the non-pie branch uses for literal numbers.
                            ParserHelper.TryToConvertStringToDouble(chartValue.Header, out value);
                        }
                        // In pie mode XValues and YValues are never cleared or replaced, so after
                        // serie i each holds i+1 entries and entry i belongs to this serie. The
                        // pie branch below reads only index i. dataSeries is sized from YValues,
                        // so it always has a slot at i.
                        XValues.Add(serie.NameSerie);
                        YValues.Add(value);
                    }
                    // With numeric categories, the conversion must give boxed doubles, because the
                    // points are later unboxed with a (double) cast.
                    _CategoriesValues = usenumericCategory ? AddRangeConversion(XValues) : XValues.ToArray();

                    // Historical series skip the emptiness checks. Other series need at least one
                    // category and one value.
                    if (HistoricalData.Value || (_CategoriesValues != null && _CategoriesValues.Length != 0))
                    {
                        // In pie mode this copies every value gathered so far, one per serie
                        // processed, not only this serie's.
                        _CategoriesDate = YValues.ToArray();
                        if (HistoricalData.Value || (_CategoriesDate != null && _CategoriesDate.Length != 0))
                        {
                            string _sCaption = string.Empty;

                            // There is one row per Y value. In the non-pie loop a row whose index
                            // has no category stays null. In pie mode only row i is filled.
                            dataSeries = new object[_CategoriesDate.Length][];

                            //PIE
                            if (ChartType.SelectedIndex != 1)
                            {
                                if (HistoricalData.Value)
                                {
                                    // Each serie gets a fresh collection. The previous one is
                                    // already the ItemsSource of the series built for the prior
                                    // serie, so reusing it would merge both series' points.
                                    HistoricalCollection = new ObservableCollection<KeyValuePair<DateTime, double>>();
                                }
                                else if (usenumericCategory)
                                {
                                    // Numeric categories get a fresh collection per serie, filled
                                    // through InsertNumericValue rather than appended directly.
                                    ordereditems = new ObservableCollection<KeyValuePair<double, double>>();
                                }
                                else
                                {
                                    // String categories likewise get a fresh collection per serie.
                                    PivoteCollection = new ObservableCollection<KeyValuePair<string, double>>();
                                }

                                // Points are paired up to the shorter of the two arrays, so values
                                // without a category are dropped.
                                for (int j = 0; j < _CategoriesDate.Length; j++)
                                {
                                    if (_CategoriesValues != null && _CategoriesValues.Length > j)
                                    {
                                        dataSeries[j] = new object[2];
                                        dataSeries[j][0] = _CategoriesValues[j];
                                        dataSeries[j][1] = _CategoriesDate[j];

                                        try
                                        {
                                            // Null values are skipped. In historical mode, a
                                            // category that is not a DateTime is skipped too.
                                            if (dataSeries[j][1] != null)
                                            {
                                                if (HistoricalData.Value)
                                                {
                                                    object helperValue = dataSeries[j][0];
                                                    if (helperValue is DateTime dateTimeHelper)
                                                    {
                                                        KeyValuePair<DateTime, double> helper = new KeyValuePair<DateTime, double>(dateTimeHelper, Convert.ToDouble(dataSeries[j][1]));
                                                        HistoricalCollection.Add(helper);
                                                    }
                                                }
                                                else if (usenumericCategory)
                                                {
                                                    InsertNumericValue(ordereditems, (double)dataSeries[j][0], Convert.ToDouble(dataSeries[j][1]));
                                                }
                                                else
                                                {
                                                    string key = dataSeries[j][0].ToString();
                                                    double helperValue = Convert.ToDouble(dataSeries[j][1]);
                                                    if (ChartType.SelectedIndex == 1)
                                                    {
                                                        ChartDataPoint point = new ChartDataPoint(key, helperValue);
                                                        ChartDataPointCollection.Add(point);
                                                    }
                                                    else
                                                    {
                                                        KeyValuePair<string, double> helper = new KeyValuePair<string, double>(key, helperValue);
                                                        PivoteCollection.Add(helper);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A value that fails conversion is logged and only
                                            // that point is skipped; the rest of the serie
                                            // continues.
                                            string errorMessage = string.Format(StringTable.Chart_FloatToInt, int.MinValue, int.MaxValue);
                                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Viewer, errorMessage, ex);
                                        }
                                    }
                                }

                                // Captions follow the same screen-tag rule as headers: a '#' name
                                // is resolved and given an '@' so that the tag handling below
                                // applies.
                                if (serie.NameSerie.StartsWith('#'))
                                {
                                    string screenTag = GetScreenTag(serie.NameSerie, false);
                                    // A screen tag that does not resolve leaves an empty caption.
                                    _sCaption = (string.IsNullOrEmpty(screenTag) ? "" : "@") + screenTag;
                                }
                                else
                                {
                                    _sCaption = serie.NameSerie;
                                }

                                // legend keeps the caption text that is parsed for tags, while
                                // _sCaption is overwritten with the resolved value. A plain name
                                // is used as the title unchanged.
                                string legend = _sCaption;
                                if (legend.StartsWith('@'))
                                {
                                    // In the alias form, the caption becomes the attribute value
                                    // of the last non-null tag found.
                                    if (legend.Contains('[') && legend.LastIndexOf('@') > 1)
                                    {
                                        string[] fulltag = legend.Split('.');
                                        if (fulltag != null)
                                        {
                                            string qualifiedtag = string.Empty;
                                            Dictionary<string, ITagProperty> aliasTags = new Dictionary<string, ITagProperty>();
                                            foreach (string element in fulltag)
                                            {
                                                if (element.Contains("@") && element.Contains('['))
                                                {
                                                    string bracketPart = element.Contains(']') ? element : legend.Substring(legend.IndexOf(element));
                                                    string helperTag = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1);
                                                    ViewerTagManager.GetTagValues(helperTag, "").ToList();
                                                    Dictionary<TagKey, ITagProperty> aliasValues;
                                                    if (!ViewerTagManager.IsRunning)
                                                    {
                                                        aliasValues = TagManager.GetTagsPropertiesFromTagName(helperTag);
                                                    }
                                                    else
                                                    {
                                                        aliasValues = ViewerTagManager.GetTagsPropertiesFromTagName(helperTag);
                                                    }
                                                    foreach (var aliasTag in aliasValues)
                                                    {
                                                        if (!aliasTags.ContainsKey(aliasTag.Key.Name))
                                                        {
                                                            aliasTags.Add(aliasTag.Key.Name, aliasTag.Value);
                                                        }
                                                    }
                                                }
                                                qualifiedtag = string.Concat(string.IsNullOrEmpty(qualifiedtag) ? qualifiedtag : string.Concat(qualifiedtag, "."), element);
                                            }

                                            qualifiedtag = qualifiedtag.ToUpper();
                                            //remove alias from qualifiedtag
                                            foreach (var tag in aliasTags)
                                            {
                                                qualifiedtag = qualifiedtag.Replace("@" + tag.Key, tag.Value.ValueString);
                                                // Legend aliases are recorded under
                                                // COLUMN_VECTOR_INDEX_LEGEND with 0 as the serie
                                                // argument and the serie's index i as the position.
                                                ChartVectorIndexItem item = new ChartVectorIndexItem(tag.Key, legend, tag.Value, 0, i, COLUMN_VECTOR_INDEX_LEGEND);
                                                if (m_lVectorIndexItems == null)
                                                {
                                                    m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                                }
                                                m_lVectorIndexItems.Add(item);
                                            }
                                            foreach (var tag in (ViewerTagManager.IsRunning) ?
                                                ViewerTagManager.GetTagsPropertiesFromTagName(qualifiedtag)
                                                : TagManager.GetTagsPropertiesFromTagName(qualifiedtag))
                                            {
                                                if (tag.Value != null)
                                                {
                                                    // Here processChartTag receives the tag's own Value
                                                    // as the previous value, not TempValue as in the
                                                    // data branch.
                                                    _sCaption = processChartTag(0, i, tag.Value.Value, "@" + tag.Key.Name, tag.Value, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        double value = 0d;
                                        // The caption starts with '@', so this parse fails and
                                        // value is 0.
                                        double.TryParse(_sCaption, out value);
                                        if (m_dSubscribedChartValues == null)
                                        {
                                            m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                                        }
                                        if (m_lVectorIndexTags == null)
                                        {
                                            m_lVectorIndexTags = new List<string>();
                                        }
                                        // Without a matching property the caption stays as the '@'
                                        // text, so the title shows the tag reference itself.
                                        ITagProperty individualTag = GetPropertyFromString(_sCaption, out string tagName, out string tagIndex);
                                        if (individualTag != null)
                                        {
                                            _sCaption = processChartTag(0, i, value, tagName, individualTag, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the lengths differ, a single "Invalid Tag" placeholder is
                                // built and the message is queued in ToLog. Nothing is added to
                                // the slice collection.
                                if (_CategoriesValues.Length == _CategoriesDate.Length)
                                {
                                    // Only slot i is filled; earlier slots belong to earlier
                                    // series and stay null here. That is harmless because only
                                    // slot i is read.
                                    dataSeries[i] = new object[2];
                                    // Both cells are overwritten below before anything reads them.
                                    dataSeries[i][0] = new object();
                                    dataSeries[i][1] = new object();
                                    // Entry i came from this serie's NameSerie, converted when
                                    // numeric categories are in use, so the slice label starts
                                    // from the serie name.
                                    string category = _CategoriesValues[i].ToString();

                                    if (ChartType.SelectedIndex == 1)
                                    {
                                        if (category.StartsWith(('#')))
                                        {
                                            string screenTag = GetScreenTag(category, false);
                                            if (string.IsNullOrEmpty(screenTag))
                                                category = "????";
                                            else
                                            {
                                                category = "@" + screenTag;
                                                //Subscribe Tag
                                                if (m_dSubscribedChartValues == null)
                                                {
                                                    m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                                                }
                                                if (m_lVectorIndexTags == null) { m_lVectorIndexTags = new List<string>(); }
                                                ITagProperty individualTag = GetPropertyFromString(category, out string tagName, out string tagIndex);
                                                if (individualTag != null)
                                                {
                                                    category = individualTag.ValueString;
                                                    _CategoriesValues[i] = processChartTag(0, i, individualTag.Value, tagName, individualTag, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                                }
                                            }
                                            // This assignment runs after the tag branch. A
                                            // resolved screen tag therefore leaves the slice named
                                            // by its ValueString, and an unresolved one leaves it
                                            // named "????".
                                            _CategoriesValues[i] = category;
                                        }
                                        else if (category.StartsWith('@'))
                                        {
                                            // Alias slice names follow the legend handling.
                                            // Records keep the original category text, and the
                                            // slice label becomes the processed value of the last
                                            // non-null tag.
                                            if (category.Contains('[') && category.LastIndexOf('@') > 1)
                                            {
                                                string[] fulltag = category.Split('.');
                                                if (fulltag != null)
                                                {
                                                    string qualifiedtag = string.Empty;
                                                    Dictionary<string, ITagProperty> aliasTags = new Dictionary<string, ITagProperty>();
                                                    foreach (string element in fulltag)
                                                    {
                                                        if (element.Contains("@") && element.Contains('['))
                                                        {
                                                            string bracketPart = element.Contains(']') ? element : category.Substring(category.IndexOf(element));
                                                            string helperTag = bracketPart.Substring(bracketPart.IndexOf('[') + 1, bracketPart.IndexOf(']') - bracketPart.IndexOf('[') - 1);
                                                            Dictionary<TagKey, ITagProperty> aliasValues;
                                                            if (!ViewerTagManager.IsRunning)
                                                            {
                                                                aliasValues = TagManager.GetTagsPropertiesFromTagName(helperTag);
                                                            }
                                                            else
                                                            {
                                                                aliasValues = ViewerTagManager.GetTagsPropertiesFromTagName(helperTag);
                                                            }
                                                            foreach (var aliasTag in aliasValues)
                                                            {
                                                                if (!aliasTags.ContainsKey(aliasTag.Key.Name))
                                                                {
                                                                    aliasTags.Add(aliasTag.Key.Name, aliasTag.Value);
                                                                }
                                                            }
                                                        }
                                                        qualifiedtag = string.Concat(string.IsNullOrEmpty(qualifiedtag) ? qualifiedtag : string.Concat(qualifiedtag, "."), element);
                                                    }

                                                    qualifiedtag = qualifiedtag.ToUpper();
                                                    //remove alias from qualifiedtag
                                                    foreach (var tag in aliasTags)
                                                    {
                                                        qualifiedtag = qualifiedtag.Replace("@" + tag.Key, tag.Value.ValueString);
                                                        ChartVectorIndexItem item = new ChartVectorIndexItem(tag.Key, category, tag.Value, 0, i, COLUMN_VECTOR_INDEX_LEGEND);
                                                        if (m_lVectorIndexItems == null)
                                                        {
                                                            m_lVectorIndexItems = new List<ChartVectorIndexItem>();
                                                        }
                                                        m_lVectorIndexItems.Add(item);
                                                    }
                                                    foreach (var tag in (ViewerTagManager.IsRunning) ?
                                                        ViewerTagManager.GetTagsPropertiesFromTagName(qualifiedtag)
                                                        : TagManager.GetTagsPropertiesFromTagName(qualifiedtag))
                                                    {
                                                        if (tag.Value != null)
                                                        {
                                                            _CategoriesValues[i] = processChartTag(0, i, tag.Value.Value, "@" + tag.Key.Name, tag.Value, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                double value = 0d;
                                                // The category starts with '@', so this parse fails
                                                // and value is 0.
                                                double.TryParse(_CategoriesValues[i].ToString(), out value);
                                                if (m_dSubscribedChartValues == null)
                                                {
                                                    m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
                                                }
                                                if (m_lVectorIndexTags == null)
                                                {
                                                    m_lVectorIndexTags = new List<string>();
                                                }
                                                // Without a matching property the slice keeps its
                                                // '@' name as the label.
                                                ITagProperty individualTag = GetPropertyFromString(_CategoriesValues[i].ToString(), out string tagName, out string tagIndex);
                                                if (individualTag != null)
                                                {
                                                    _CategoriesValues[i] = processChartTag(0, i, value, tagName, individualTag, COLUMN_LEGEND_TYPE, numberOfDecimals).ToString();
                                                }
                                            }
                                        }
                                        else if (LanguageHelper.IsLanguageEnabled)
                                        {
                                            // Only plain slice names go through the language
                                            // table, and only when translation is enabled.
                                            // Tag-derived labels are left as resolved.
                                            _CategoriesValues[i] = LanguageHelper.GetLanguageValue(_CategoriesValues[i].ToString());
                                        }
                                    }

                                    // The label is stored as text and the value as the object
                                    // taken from YValues, which is converted to double when the
                                    // point is created.
                                    dataSeries[i][0] = _CategoriesValues.Length > i ? _CategoriesValues[i].ToString() : "";
                                    dataSeries[i][1] = _CategoriesDate.Length > i ? _CategoriesDate[i] : 0;
                                    try
                                    {
                                        if (usenumericCategory && ChartType.SelectedIndex != 1)
                                        {
                                            InsertNumericValue(ordereditems, (double)dataSeries[i][0], Convert.ToDouble(dataSeries[i][1]));
                                        }
                                        else
                                        {
                                            string key = dataSeries[i][0].ToString();
                                            double helperValue = Convert.ToDouble(dataSeries[i][1]);
                                            if (ChartType.SelectedIndex == 1)
                                            {
                                                ChartDataPoint value = new ChartDataPoint(key, helperValue);
                                                ChartDataPointCollection.Add(value);
                                            }
                                            else
                                            {
                                                KeyValuePair<string, double> value = new KeyValuePair<string, double>(key, helperValue);
                                                PivoteCollection.Add(value);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        string errorMessage = string.Format(StringTable.Chart_FloatToInt, int.MinValue, int.MaxValue);
                                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Viewer, errorMessage, ex);
                                    }
                                }
                                else
                                {
                                    dataSeries = new object[1][];
                                    dataSeries[0] = new object[2];
                                    dataSeries[0][0] = "Invalid Tag";
                                    dataSeries[0][1] = 0;
                                    // The message names the serie and is only queued in ToLog
                                    // here, not written to the log directly.
                                    string message = string.Format(StringTable.Graphics_Chart_AxisLengthDoesntMatch, serie.NameSerie);
                                    ToLog.Add(new object[] { ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, message });
                                }
                            }
                            // This is set again for every serie with data, always to the same
                            // result: true only for subType 1.
                            m_bShowLine.Value = subType == 1;

                            // Index mapping: 0 column, 1 pie, 2 area, 3 bar when subType is 0 and
                            // column otherwise, 4 scatter, line or area by subType, 5 line.
                            switch (ChartType.SelectedIndex)
                            {
                                case 2:
                                    // Area charts pick the marker or marker-less variant from
                                    // ShowMarkers. Columns (index 0) and bars (index 3) ignore it
                                    // when choosing the series type.
                                    if (ShowMarkers.Value)
                                    {
                                        aux = new AreaSeries();
                                    }
                                    else
                                    {
                                        aux = new AreaSeriesWithoutMarkers();
                                    }
                                    break;

                                case 3:
                                    if (subType == 0)
                                    {
                                        aux = new BarSeries();
                                    }
                                    else
                                    {
                                        aux = new ColumnSeries();
                                    }
                                    break;

                                case 0:
                                    // Index 0 always builds columns, whatever subType and
                                    // ShowMarkers hold.
                                    aux = new ColumnSeries();
                                    break;

                                case 4:
                                    if (subType == 0)
                                    {
                                        aux = new ScatterSeries();
                                    }
                                    else if (subType == 1)
                                    {
                                        aux = new LineSeriesWithoutMarker();
                                    }
                                    else
                                    {
                                        aux = new AreaSeries();
                                    }
                                    break;

                                case 1:
                                    aux = new PieSeries();
                                    break;

                                case 5:
                                    if (ShowMarkers.Value)
                                    {
                                        aux = new LineSeries();
                                    }
                                    else
                                    {
                                        aux = new LineSeriesWithoutMarker();
                                    }
                                    break;

                                // Any other index also builds a PieSeries. That series is kept out
                                // of process and, if it is the last one built, is treated like pie
                                // after the loop.
                                default:
                                    aux = new PieSeries();
                                    break;
                            }

                            // Pie series are not added per serie; the single pie is assembled
                            // after the loop.
                            if (!(aux is PieSeries))
                            {
                                if (HistoricalData.Value)
                                {
                                    aux.ItemsSource = HistoricalCollection;
                                }
                                else
                                {
                                    if (usenumericCategory)
                                    {
                                        aux.ItemsSource = ordereditems;
                                    }
                                    else
                                    {
                                        aux.ItemsSource = PivoteCollection;
                                    }
                                }
                                // Every collection used here holds KeyValuePair items, so Key
                                // drives the category axis and Value the measure.
                                aux.DependentValuePath = "Value";
                                aux.IndependentValuePath = "Key";
                                if (ShowMarkers.Value)
                                {
                                    // The marker style receives true only for plain string
                                    // categories, not for historical or numeric ones.
                                    aux.DataPointStyle = GetDataPointStyleWithMarker(aux, serie.Color, !HistoricalData.Value && !usenumericCategory, numberOfDecimals);
                                }
                                else if (serie.Color != null)
                                {
                                    // Without markers, the serie colour is applied as Background
                                    // only when a colour is set; otherwise the default style
                                    // remains.
                                    Style style = new Style();
                                    style.Setters.Add(new Setter(System.Windows.Controls.Control.BackgroundProperty, serie.Color));
                                    aux.DataPointStyle = style;
                                }

                                // The title is the resolved caption: the serie name, a resolved
                                // screen tag, or a tag's processed value.
                                aux.Title = _sCaption;

                                // Only series that passed both emptiness checks are added. A serie
                                // with no categories or no values leaves no entry, so the list can
                                // be shorter than Series.
                                process.Add(aux);
                            }
                        }
                    }
                }
                // After the loop aux is the series built for the last serie. In pie mode every
                // serie built a PieSeries, and all slices live in the shared
                // ChartDataPointCollection, so only that one series is returned. With no series at
                // all, aux is null and the empty list is returned.
                if (aux is PieSeries)
                {
                    aux.ItemsSource = ChartDataPointCollection;
                    aux.DependentValuePath = "Value";
                    aux.IndependentValuePath = "Key";
                    // PieColors gets one entry per serie, added before any emptiness check, so
                    // palette order matches slice order.
                    if (PieColors.Count > 0)
                        ((PieSeries)aux).Palette = PieColors;
                    process = new List<DataPointSeries> { aux };
                }
                // For non-pie types this is one series per serie with data, in the order of
                // Series.
                return process;
            }
            catch (Exception ex)
            {
                // ToLog is a field, so messages queued before the failure remain in it after this
                // return.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Viewer, ex);
                return new List<DataPointSeries>();
            }
        }

        #endregion
    }
}
