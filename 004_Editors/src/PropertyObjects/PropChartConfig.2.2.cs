/*
 * Adds more chart configuration properties to the partial class: visibility flags, historical-data
 * settings, style brushes, the selected series and the category list. Most setters follow one
 * pattern: SetChanging is called before the field is assigned, and only when no undo/redo is in
 * progress; SetChanged then always reports the property name. SeriesIndex and SelectedSerie work
 * differently, and changing the index can clear the selected series. CategoriesCount adds up
 * GetChartValueCount for each category header, which counts a quoted header as one value and
 * otherwise counts the tags found under the header's tag name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WPFHelpers;
using WPFHelpers.Collections;
using Kernel.Tag;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    #region - Class PropChartConfig

    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable
        , IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// SetChanging runs while the old value is still in the field, and is skipped when
        /// m_bInUndoRedo is set; SetChanged is raised in both cases.
        /// </summary>
        public PropBool ShowHorizontalLines
        {
            get { return m_bShowHorizontalLines; }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("ShowHorizontalLines");
                m_bShowHorizontalLines = value;
                SetChanged("ShowHorizontalLines");
            }
        }

        public PropBool ShowMarkers
        {
            get { return _showMarkers; }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("ShowMarkers");
                _showMarkers = value;
                SetChanged("ShowMarkers");
            }
        }

        public PropEditDateTime HistoricalDataDates
        {
            get { return _historicalDataDates; }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("HistoricalDataDates");
                _historicalDataDates = value;
                SetChanged("HistoricalDataDates");
            }
        }

        #region - Style Properties -
        /// <summary>
        /// Same pattern as the other PropBrush properties: SetChanging only outside undo/redo, then
        /// assign, then SetChanged.
        /// </summary>
        public PropBrush AxisColor { get => m_AxisColor;
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("AxisColor");
                m_AxisColor = value;
                SetChanged("AxisColor");
            }
        }
        public PropBrush BackgroundColor
        {
            get => m_BackgroundColor;
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("BackgroundColor");
                m_BackgroundColor = value;
                SetChanged("BackgroundColor");
            }
        }
        public PropBrush PlotAreaColor
        {
            get => m_PlotAreaColor;
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("PlotAreaColor");
                m_PlotAreaColor = value;
                SetChanged("PlotAreaColor");
            }
        }
        public PropBrush TitleColor
        {
            get => m_TitleColor;
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("TitleColor");
                m_TitleColor = value;
                SetChanged("TitleColor");
            }
        }
        public PropBrush LegendColor
        {
            get
            {
                return m_LegendColor;
            }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("LegendColor");
                m_LegendColor = value;
                SetChanged("LegendColor");
            }
        }
        #endregion

        #region - Public properties -

        /// <summary>
        /// Never calls SetChanging. Setting the current value again still raises ConfigIsEnabled,
        /// so anything bound to it is re-evaluated without a SeriesIndex notification.
        /// </summary>
        public int SeriesIndex
        {
            get { return m_iSeriesIndex; }
            set
            {
                if (m_iSeriesIndex == value)
                {
                    SetChanged("ConfigIsEnabled");
                    return;
                }
                m_iSeriesIndex = value;

                // -1 means no series is selected. Clearing SelectedSerie raises SelectedSerie and
                // SerieVisibility and calls UpdateColorVisibility, but only if a series was
                // selected, because of that setter's equality check.
                if (m_iSeriesIndex == -1)
                    SelectedSerie = null;

                SetChanged("SeriesIndex");
                SetChanged("ConfigIsEnabled");
            }
        }

        public List<object> ToLog
        {
            get { return m_listLog; }
            internal set { m_listLog = value; }
        }

        public Serie SelectedSerie
        {
            get { return m_SelectedSerie; }
            set
            {
                // Assigning the same series returns early, so no notifications are raised and
                // UpdateColorVisibility is not called.
                if (m_SelectedSerie == value)
                    return;

                m_SelectedSerie = value;
                SetChanged("SelectedSerie");
                SetChanged("SerieVisibility");
                UpdateColorVisibility();
            }
        }
        public PHIObservableCollectionWpf<ChartValue> Categories
        {
            get { return _categories; }
            set
            {
                // IsCategoriesEquals decides whether anything changes; an equal collection is
                // ignored. This setter checks the InUndoRedo property rather than the
                // m_bInUndoRedo field.
                if (!IsCategoriesEquals(value))
                {
                    if (!InUndoRedo)
                        SetChanging("Categories");

                    _categories = value;
                    SetChanged("Categories");
                }
            }
        }
        public PropBool ShowLine
        {
            get { return m_bShowLine; }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("ShowLine");
                m_bShowLine = value;
                SetChanged("ShowLine");
            }
        }
        public PropBool HistoricalData
        {
            get { return m_bHistoricalData; }
            set
            {
                if (!m_bInUndoRedo)
                    SetChanging("HistoricalData");
                m_bHistoricalData = value;
                SetChanged("HistoricalData");
            }
        }

        /// <summary>
        /// A plain flag with no change notifications.
        /// </summary>
        public bool CanChanging
        {
            get { return _canChanging; }
            set { _canChanging = value; }
        }

        public int CategoriesCount
        {
            get
            {
                int count = 0;
                foreach (ChartValue chart in Categories)
                    count += GetChartValueCount(chart.Header);
                return count;
            }
        }

        #endregion - Public properties -
        /// <summary>
        /// Returns 1 for a literal in double quotes. Otherwise it returns the number of tags
        /// collected under the resolved tag, or 0 if the name does not resolve.
        /// </summary>
        public virtual int GetChartValueCount(string name)
        {
            int count = 0;
            // A header wrapped in quotes is a literal label, not a tag reference, so it counts as
            // exactly one value and no tag lookup happens.
            if (name.StartsWith("\"") && name.EndsWith("\""))
            {
                count++;
                return count;
            }

            // Adds the '@' prefix when it is missing, so "Tank" and "@Tank" are looked up the same
            // way.
            string pText = (name.StartsWith("@")) ? name : $"@{name}";

            VectorGeneralTagEnumerator searchEnum =
                new VectorGeneralTagEnumerator(pText, null);

            // Only the first result of the enumerator is used. If there is no result, or it
            // carries an error code, the count stays 0.
            if (searchEnum.MoveNext()
                && searchEnum.Current.ErrorCode.Key == EnumTagStringErrors.NO_ERROR)
            {
                ITypeString tagString =
                        searchEnum.FindTag(searchEnum.Current);
                if (tagString != null)
                {
                    List<ITag> listTags = new List<ITag>();
                    // The count is however many entries GetAllITags adds to the list for the found
                    // tag.
                    TagManager.GetAllITags(tagString, listTags);
                    count += listTags.Count;
                }
            }
            // Disposed after both successful and unsuccessful lookups, because this line is
            // reached in either case.
            searchEnum.Dispose();

            return count;
        }
    }

    #endregion - Class PropChartConfig -

}
