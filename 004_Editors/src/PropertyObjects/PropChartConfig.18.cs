/*
 * Holds the editable settings of a chart as serializable property objects: the chart type, series,
 * categories, colors, grid and marker flags, historical date range and initial point count.
 * Category text comes in as one semicolon-separated string and is split into ChartValue items.
 * Entries starting with "@" are checked as tags, and any error messages are gathered into Error
 * and logged. Every series is then refreshed against the new categories. Setters wrap each change
 * in SetChanging and SetChanged, but skip SetChanging during undo/redo. The subscription
 * dictionaries are created empty in the constructor, and getter-only properties hand out those
 * same instances.
 */
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Graphics;
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "PropChartConfig", Namespace = "Editors.PropertyObjects")]
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, System.ComponentModel.IDataErrorInfo, IScreenTagProperty
    {
        /////////// statics
        public const string COLUMN_CATEGORY_DYNAMIC_TYPE = "Category_Dynamic";
        public const string COLUMN_CATEGORY_TYPE = "Category";
        public const string COLUMN_VALUES_TYPE = "Values";
        public const string COLUMN_LEGEND_TYPE = "Legend";
        public const string COLUMN_VECTOR_INDEX_VALUES = "Vector_Index_Values";
        public const string COLUMN_VECTOR_INDEX_CATEGORY = "Vector_Index_Category";
        public const string COLUMN_VECTOR_INDEX_LEGEND = "Vector_Index_Legend";

        [DataMember(Name = "ChartType")]
        protected PropCombo _chartType;
        [DataMember(Name = "Series")]
        protected PHIObservableCollectionWpf<Serie> _series;
        [DataMember(Name = "ShowChartType")]
        protected Visibility m_vShowChartType;
        [DataMember(Name = "Categories")]
        protected PHIObservableCollectionWpf<ChartValue> _categories;

        //General
        [DataMember(Name = "ShowLine")]
        protected PropBool m_bShowLine;

        [DataMember(Name = "HistoricalData")]
        protected PropBool m_bHistoricalData;

        [DataMember(Name = "Error")]
        protected string error;

        [DataMember(Name = "InitialPointsCount")]
        protected PropEditInt m_iInitialPointsCount;

        /// <summary>
        /// This field has no DataMember, so it is not part of the serialized contract; it starts at
        /// -1.
        /// </summary>
        private int m_iConfigWindowColumn = -1;

        [DataMember(Name = "BackgroundColorEditors")]
        private PropBrush m_bBackgroundColor;
        [DataMember(Name = "PlotAreaColorEditors")]
        private PropBrush m_bPlotAreaColor;
        [DataMember(Name = "TitleColorEditors")]
        private PropBrush m_bTitleColor;
        [DataMember(Name = "LegendColorEditors")]
        private PropBrush m_bLegendColor;
        [DataMember(Name = "ShowGridBorderEditors")]
        protected PropBool m_bShowGridBorder;
        [DataMember(Name = "ShowVerticalLines")]
        protected PropBool m_bShowVerticalLines;
        [DataMember(Name = "ShowHorizontalLines")]
        protected PropBool m_bShowHorizontalLines;
        [DataMember(Name = "AxisColorEditors")]
        private PropBrush m_bAxisColor;
        [DataMember(Name = "ShowMarkers")]
        private PropBool m_bShowMarkers;

        [DataMember(Name = "HistoricalDataDates")]
        private PropEditDateTime _historicalDataDates;

        /// <summary>
        /// None of these fields carry DataMember. DataContractSerializer does not run the
        /// constructor, so after deserialization they hold null or default values until something
        /// assigns them.
        /// </summary>
        private string m_sStrCategories;
        private List<object> _errors;
        private Serie m_currentSerie;
        private bool _validateData;
        protected Dictionary<string, ITagProperty> m_dTagsToSubscribe;
        protected Dictionary<string, ITagProperty> m_dSubscribedTags;
        protected Dictionary<string, IEvent> m_dSubscribedEvents;
        /// <summary>
        /// This is a three-level lookup: a string key, then two int keys, then a list of strings.
        /// It is filled elsewhere and exposed through SubscribedChartValues.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>> m_dSubscribedChartValues;
        private List<ChartVectorIndexItem> m_lVectorIndexItems;
        private List<string> m_lTagNames;
        private bool m_bInitialized;
        private Dictionary<string, Dictionary<string, ITagProperty>> m_dSerieTags;

        public PropChartConfig()
        {
            _chartType = new PropCombo();
            _series = new PHIObservableCollectionWpf<Serie>();
            m_vShowChartType = Visibility.Collapsed;
            _categories = new PHIObservableCollectionWpf<ChartValue>();
            m_bShowLine = new PropBool { Value = false };
            m_bHistoricalData = new PropBool { Value = false };
            error = string.Empty;
            // -1 is the starting point count.
            m_iInitialPointsCount = new PropEditInt() { Value = -1 };
            m_bBackgroundColor = new PropBrush() { SelectedBrush = Brushes.Transparent };
            m_bPlotAreaColor = new PropBrush() { SelectedBrush = Brushes.Transparent };
            m_bTitleColor = new PropBrush() { SelectedBrush = Brushes.Black };
            m_bLegendColor = new PropBrush() { SelectedBrush = Brushes.Black };
            m_bShowGridBorder = new PropBool() { Value = false };
            m_bShowVerticalLines = new PropBool() { Value = false };
            m_bShowHorizontalLines = new PropBool() { Value = true };
            m_bAxisColor = new PropBrush() { SelectedBrush = Brushes.Black };
            m_bShowMarkers = new PropBool() { Value = true };
            // The default historical range is the hour that ends when the object is constructed.
            // Both combo indices start at 0 and no tags are linked to the dates.
            _historicalDataDates = new PropEditDateTime() { StartDate = DateTime.Now.AddHours(-1), EndDate = DateTime.Now, IndexCBStart = 0, IndexCBEnd = 0, TagNameStartDate = string.Empty, TagNameEndDate = string.Empty };
            m_iConfigWindowColumn = -1;
            _errors = new List<object>();
            _validateData = true;

            m_dTagsToSubscribe = new Dictionary<string, ITagProperty>();
            m_dSubscribedTags = new Dictionary<string, ITagProperty>();
            m_dSubscribedEvents = new Dictionary<string, IEvent>();
            m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();
            m_lVectorIndexItems = new List<ChartVectorIndexItem>();
            m_lTagNames = new List<string>();
            m_dSerieTags = new Dictionary<string, Dictionary<string, ITagProperty>>();

            // This seeds one category with an empty header. The StrCategories getter then yields
            // ";" and trims it to "", so a new config reports no category text.
            _categories.Add(new ChartValue(""));
        }

        //public API

        public Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>> SubscribedChartValues
        { get { return m_dSubscribedChartValues; } }

        public Dictionary<string, ITagProperty> SubscribedTags
        { get { return m_dSubscribedTags; } }

        public Dictionary<string, IEvent> SubscribedEvents
        { get { return m_dSubscribedEvents; } }

        public string StrCategories
        {
            get
            {
                // The getter rebuilds the string on every read and caches it in m_sStrCategories,
                // which the setter compares against. For example, headers "Jan" and "Feb" give
                // "Jan;Feb;", which is trimmed to "Jan;Feb".
                m_sStrCategories = "";
                foreach (ChartValue cat in _categories)
                    m_sStrCategories += cat.Header + ";";
                m_sStrCategories = string.IsNullOrEmpty(m_sStrCategories) ? "" : m_sStrCategories.Substring(0, m_sStrCategories.Length - 1);
                return m_sStrCategories;
            }
            set
            {
                // Setting text equal to the cached string after trimming does nothing. A null
                // value never returns early here, so it clears every category.
                if (value != null && value.Trim().CompareTo(m_sStrCategories) == 0)
                    return;

                if (!InUndoRedo)
                    SetChanging("Categories");
                // Old categories are dropped before parsing. With a null value the list stays
                // empty.
                _categories.Clear();
                Error = "";

                StringBuilder b = new StringBuilder();
                if (value != null)
                {
                    // Split keeps empty pieces. "A;;B" gives three categories, the middle one with
                    // an empty header, and a trailing ";" adds an empty last category.
                    string[] cc = value.Trim().Split(';');

                    int i = 0;
                    while (i < cc.Length)
                    {
                        string str = cc[i];
                        //validation
                        if (str.Trim().StartsWith("@"))
                        {
                            string v;
                            if (ValidationHelper.ValidateTag(str.Trim()))
                            {
                                v = "";
                            }
                            else
                            {
                                string msg = string.Format(
                                    StringTable.Graphics_Chart_InvalidTagInCategory,
                                    str.Trim());
                                v = msg;
                            }

                            if (!string.IsNullOrEmpty(v))
                                b.AppendLine(v);
                        }
                        // Each piece is added trimmed, whether or not it passed validation.
                        _categories.Add(new ChartValue(str.Trim()));
                        i++;
                    }
                }

                Error = b.ToString();
                // This strips the line breaks left by AppendLine, so Error carries no trailing
                // newline and stays empty when every tag validated.
                while (Error.EndsWith("\n") || Error.EndsWith("\r"))
                    Error = Error.Substring(0, Error.Length - 1);

                if (!string.IsNullOrEmpty(Error))
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Error);

                // The raw value is stored as given, without trimming.
                m_sStrCategories = value;

                if (value != null)
                {
                    // Series are refreshed only after the category list has been rebuilt, and only
                    // for a non-null value.
                    foreach (var _serie in Series)
                        UpdateSerie(_serie);
                }
                SetChanged("Categories");
                SetChanged("StrCategories");
            }
        }

        /// <summary>
        /// The base returns no tag map; subclasses may override it.
        /// </summary>
        virtual public System.Collections.Generic.Dictionary<string, string> item_getScreenTag()
        {
            return null;
        }

        /// <summary>
        /// -1 is the base result when no sub-type applies.
        /// </summary>
        virtual public int getSubTypeIndex()
        {

            return -1;
        }

        public PropCombo ChartType { get { return _chartType; } set { _chartType = value; } }
        public PHIObservableCollectionWpf<Serie> Series
        {
            get { return _series; }
            set
            {
                // The equality test is left to IsSeriesEquals. When it reports a match, no change
                // notifications are raised and the collection is not replaced.
                if (!IsSeriesEquals(value))
                {
                    if (!InUndoRedo)
                        SetChanging("Series");
                    _series = value;
                    SetChanged("Series");
                }
            }
        }

        public PropEditInt InitialPointsCount
        {
            get
            {
                return m_iInitialPointsCount;
            }
            set
            {
                // The comparison is by reference. Assigning the same PropEditInt instance raises
                // no notifications, while a different instance with an equal value still does.
                if (!ReferenceEquals(m_iInitialPointsCount, value))
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("InitialPointsCount");
                    }
                    m_iInitialPointsCount = value;
                    SetChanged("InitialPointsCount");
                }
            }
        }
        #region Screen design and appearance

        public PropBool ShowGridBorder
        {
            get
            {
                return m_bShowGridBorder;
            }
            set
            {
                // This setter has no equality check, so every assignment raises SetChanged, even
                // one with the same instance. It reads m_bInUndoRedo directly instead of the
                // InUndoRedo property.
                if (!m_bInUndoRedo)
                {
                    SetChanging("ShowGridBorder");
                }
                m_bShowGridBorder = value;
                SetChanged("ShowGridBorder");
            }
        }

        public PropBool ShowVerticalLines
        {
            get
            {
                return m_bShowVerticalLines;
            }
            set
            {
                // This works like ShowGridBorder: it notifies on every assignment and skips only
                // SetChanging while undo/redo runs.
                if (!m_bInUndoRedo)
                {
                    SetChanging("ShowVerticalLines");
                }
                m_bShowVerticalLines = value;
                SetChanged("ShowVerticalLines");
            }
        }
        #endregion
    }
}
