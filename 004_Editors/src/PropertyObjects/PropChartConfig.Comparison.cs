/*
 * Supplies the comparison, copy and validation members of PropChartConfig. Clone(object) builds a
 * new instance of the same runtime type. It copies only those members whose values match between
 * this object and the argument, so every differing member keeps the new instance's defaults.
 * CompareTo chains equality checks over colours, flags, categories and series, and ends with
 * IsCompatible, which applies rules on chart-type indices 3 and 4. The IDataErrorInfo members
 * report the stored Error against StrCategories only.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using Kernel;
using Kernel.Helpers;
using System.Windows;
using System.ComponentModel;
using System.Xml.Serialization;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// The result is a partial copy of the members shared by both configurations. A
        /// non-PropChartConfig argument yields null rather than an exception.
        /// </summary>
        public virtual object Clone(object obj)
        {
            if (!(obj is PropChartConfig))
                return null;
            // Activator.CreateInstance(GetType()) makes a derived class produce its own type. Its
            // parameterless constructor supplies the values of any members skipped below.
            PropChartConfig clone = (PropChartConfig)Activator.CreateInstance(GetType());
            if (SeriesIndex == ((PropChartConfig)obj).SeriesIndex)
                clone.SeriesIndex = SeriesIndex;
            if (StrCategories.CompareTo(((PropChartConfig)obj).StrCategories) == 0)
                clone.StrCategories = StrCategories.Clone() as string;
            if (ChartType.CompareTo(((PropChartConfig)obj).ChartType) == 0)
                clone.ChartType = ChartType.Clone() as PropCombo;
            if (ShowVerticalLines.CompareTo(((PropChartConfig)obj).ShowVerticalLines) == 0)
                clone.ShowVerticalLines = ShowVerticalLines.Clone() as PropBool;
            if (TitleColor.CompareTo(((PropChartConfig)obj).TitleColor) == 0)
                clone.TitleColor = TitleColor.Clone() as PropBrush;
            if (ShowGridBorder.CompareTo(((PropChartConfig)obj).ShowGridBorder) == 0)
                clone.ShowGridBorder = ShowGridBorder.Clone() as PropBool;
            if (ShowMarkers.CompareTo(((PropChartConfig)obj).ShowMarkers) == 0)
                clone.ShowMarkers = ShowMarkers.Clone() as PropBool;
            if (LegendColor.CompareTo(((PropChartConfig)obj).LegendColor) == 0)
                clone.LegendColor = LegendColor.Clone() as PropBrush;
            if (PlotAreaColor.CompareTo(((PropChartConfig)obj).PlotAreaColor) == 0)
                clone.PlotAreaColor = PlotAreaColor.Clone() as PropBrush;
            if (InitialPointsCount.CompareTo(((PropChartConfig)obj).InitialPointsCount) == 0)
                clone.InitialPointsCount = InitialPointsCount.Clone() as PropEditInt;
            if (ShowHorizontalLines.CompareTo(((PropChartConfig)obj).ShowHorizontalLines) == 0)
                clone.ShowHorizontalLines = ShowHorizontalLines.Clone() as PropBool;
            if (BackgroundColor.CompareTo(((PropChartConfig)obj).BackgroundColor) == 0)
                clone.BackgroundColor = BackgroundColor.Clone() as PropBrush;
            if (AxisColor.CompareTo(((PropChartConfig)obj).AxisColor) == 0)
                clone.AxisColor = AxisColor.Clone() as PropBrush;
            // SelectedSerie is copied only when both sides are non-null and equal. Otherwise the
            // clone keeps its default.
            if (SelectedSerie != null && ((PropChartConfig)obj).SelectedSerie != null && SelectedSerie.CompareTo(((PropChartConfig)obj).SelectedSerie) == 0)
                clone.SelectedSerie = SelectedSerie.Clone() as Serie;
            if (ShowChartType == ((PropChartConfig)obj).ShowChartType)
                clone.ShowChartType = ShowChartType;
            // Categories and Series are compared as whole collections through the helper methods,
            // then cloned as one unit.
            if (IsCategoriesEquals(((PropChartConfig)obj).Categories))
                clone.Categories = Categories.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
            if (IsSeriesEquals(((PropChartConfig)obj).Series))
                clone.Series = Series.Clone() as RENRIVANObservableCollectionWpf<Serie>;
            return clone;
        }

        /// <summary>
        /// Only ChartType.SelectedIndex is examined, and the check is not symmetric. For example,
        /// this=3 with obj=1 returns false, but this=1 with obj=3 returns true. Index 4 on this
        /// side accepts only obj=4.
        /// </summary>
        public bool IsCompatible(object obj)
        {
            PropChartConfig defaultPC = obj as PropChartConfig;
            // When obj is at index 3, this side may not be at 4.
            if (defaultPC.ChartType.SelectedIndex == 3)
            {
                if (ChartType.SelectedIndex == 4)
                    return false;
            }
            // Indices 3 and 4 on this side demand an identical index on obj.
            if (ChartType.SelectedIndex == 3)
            {
                if (defaultPC.ChartType.SelectedIndex != ChartType.SelectedIndex)
                    return false;
            }
            if (ChartType.SelectedIndex == 4)
            {
                if (defaultPC.ChartType.SelectedIndex != ChartType.SelectedIndex)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The result is 0 only when every check passes, and 1 otherwise, including for a null or
        /// foreign argument. It never returns a negative value, so it works as an equality test
        /// rather than an ordering. This side's backing fields are compared with obj's public
        /// properties. ShowLine and HistoricalData take part here although Clone does not copy
        /// them. ChartType affects the result only through IsCompatible.
        /// </summary>
        public int CompareTo(object obj)
        {
            PropChartConfig defaultPC = obj as PropChartConfig;
            if (defaultPC == null)
                return 1;
            if (m_bShowVerticalLines.CompareTo(defaultPC.ShowVerticalLines) == 0)
                if (m_bShowLine.CompareTo(defaultPC.ShowLine) == 0)
                    if (StrCategories.CompareTo(defaultPC.StrCategories) == 0)
                        if (m_bHistoricalData.CompareTo(defaultPC.HistoricalData) == 0)
                            if (m_plotAreaColor.CompareTo(defaultPC.PlotAreaColor) == 0)
                                if (m_titleColor.CompareTo(defaultPC.TitleColor) == 0)
                                    if (m_backgroundColor.CompareTo(defaultPC.BackgroundColor) == 0)
                                        if (m_bShowMarkers.CompareTo(defaultPC.ShowMarkers) == 0)
                                            if (m_bShowGridBorder.CompareTo(defaultPC.ShowGridBorder) == 0)
                                                if (m_legendColor.CompareTo(defaultPC.LegendColor) == 0)
                                                    if (m_bShowHorizontalLines.CompareTo(defaultPC.ShowHorizontalLines) == 0)
                                                        if (m_axisColor.CompareTo(defaultPC.AxisColor) == 0)
                                                            if (IsCategoriesEquals(defaultPC.Categories))
                                                                if (IsSeriesEquals(defaultPC.Series))
                                                                    if (IsCompatible(defaultPC))
                                                                        return 0;
            return 1;
        }

        #region IDataErrorInfo implementation

        public string Error
        {
            get { return error; }
            // SetChanged("Error") raises a change notification, so bound views can refresh the
            // error state.
            set
            {
                error = value;
                SetChanged("Error");
            }
        }

        /// <summary>
        /// Only the "StrCategories" column reports the current Error. Every other column name gets
        /// an empty string and is treated as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "StrCategories":
                        return Error;
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion
    }

}
