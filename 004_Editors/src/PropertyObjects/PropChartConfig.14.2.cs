/*
 * Compares, clones and validates chart configuration property objects. Clone(object) builds a
 * fresh instance of the runtime type and copies only those settings on which this object and the
 * argument agree, leaving every other setting at the new instance's defaults. CompareTo returns 0
 * only when IsCompatible accepts the chart types and the categories, series, flags, strings and
 * colours all match; otherwise it returns 1. The IDataErrorInfo members expose the stored Error
 * text, and only for the StrCategories column.
 */
using System;
using WPFHelpers.Collections;
using System.Windows;
using System.ComponentModel;
using Kernel;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        #region Memnbers
        //Clone
        public virtual object Clone(object obj)
        {
            // When the argument is not a PropChartConfig, the cast yields null and the method
            // returns null.
            PropChartConfig other = obj as PropChartConfig;
            if (other == null)
            {
                return null;
            }
            // Creating the instance from GetType() keeps the derived runtime type in the result,
            // so that type needs a public parameterless constructor.
            PropChartConfig clone = Activator.CreateInstance(this.GetType()) as PropChartConfig;

            // Each setting below is copied only when both objects hold an equal value. For
            // example, if ChartType matches but AxisColor differs, the clone gets a copy of
            // ChartType and keeps its own default AxisColor.
            if (ChartType.CompareTo(other.ChartType) == 0)
            {
                clone.ChartType = ChartType.Clone() as PropCombo;
            }
            if (IsCategoriesEquals(other.Categories))
            {
                clone.Categories = Categories.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
            }
            if (IsSeriesEquals(other.Series))
            {
                clone.Series = Series.Clone() as RENRIVANObservableCollectionWpf<Serie>;
            }
            // SelectedSerie may be null on either side, so both are checked before comparing. If
            // either is null, the clone keeps its default selection.
            if (SelectedSerie != null && other.SelectedSerie != null
                && SelectedSerie.CompareTo(other.SelectedSerie) == 0)
            {
                clone.SelectedSerie = SelectedSerie.Clone() as Serie;
            }
            if (InitialPointsCount.CompareTo(other.InitialPointsCount) == 0)
            {
                clone.InitialPointsCount = InitialPointsCount.Clone() as PropEditInt;
            }
            // SeriesIndex and ShowChartType are compared with == and assigned directly rather than
            // cloned.
            if (SeriesIndex == other.SeriesIndex)
            {
                clone.SeriesIndex = SeriesIndex;
            }
            if (ShowChartType == other.ShowChartType)
            {
                clone.ShowChartType = ShowChartType;
            }
            if (StrCategories.CompareTo(other.StrCategories) == 0)
            {
                // String.Clone returns the same instance, so the clone shares the string.
                clone.StrCategories = StrCategories.Clone() as string;
            }
            if (ShowMarkers.CompareTo(other.ShowMarkers) == 0)
            {
                clone.ShowMarkers = ShowMarkers.Clone() as PropBool;
            }
            if (ShowGridBorder.CompareTo(other.ShowGridBorder) == 0)
            {
                clone.ShowGridBorder = ShowGridBorder.Clone() as PropBool;
            }
            if (ShowVerticalLines.CompareTo(other.ShowVerticalLines) == 0)
            {
                clone.ShowVerticalLines = ShowVerticalLines.Clone() as PropBool;
            }
            if (ShowHorizontalLines.CompareTo(other.ShowHorizontalLines) == 0)
            {
                clone.ShowHorizontalLines = ShowHorizontalLines.Clone() as PropBool;
            }
            if (AxisColor.CompareTo(other.AxisColor) == 0)
            {
                clone.AxisColor = AxisColor.Clone() as PropBrush;
            }
            if (BackgroundColor.CompareTo(other.BackgroundColor) == 0)
            {
                clone.BackgroundColor = BackgroundColor.Clone() as PropBrush;
            }
            if (PlotAreaColor.CompareTo(other.PlotAreaColor) == 0)
            {
                clone.PlotAreaColor = PlotAreaColor.Clone() as PropBrush;
            }
            if (TitleColor.CompareTo(other.TitleColor) == 0)
            {
                clone.TitleColor = TitleColor.Clone() as PropBrush;
            }
            if (LegendColor.CompareTo(other.LegendColor) == 0)
            {
                clone.LegendColor = LegendColor.Clone() as PropBrush;
            }
            return clone;
        }

        /// <summary>
        /// Chart type indices 3 and 4 count as interchangeable, and every other index must match
        /// exactly. For example, other 4 with this 3 gives true, while other 2 with this 3 gives
        /// false at the final return.
        /// </summary>
        public bool IsCompatible(object obj)
        {
            PropChartConfig other = obj as PropChartConfig;
            switch (other.ChartType.SelectedIndex)
            {
                case 3:
                case 4:
                    if (ChartType.SelectedIndex == 3 || ChartType.SelectedIndex == 4)
                    {
                        return true;
                    }
                    // Reaching this break means the other side is 3 or 4 but this side is neither,
                    // so the final equality check returns false.
                    break;
            }
            return other.ChartType.SelectedIndex == ChartType.SelectedIndex;
        }

        /// <summary>
        /// No ordering is defined here: the result is 1 for any mismatch or for a
        /// non-PropChartConfig argument, and 0 only when every check passes. Checks run in sequence
        /// and stop at the first difference.
        /// </summary>
        public int CompareTo(object obj)
        {
            PropChartConfig other = obj as PropChartConfig;
            if (other == null)
            {
                return 1;
            }
            if (!IsCompatible(other))
            {
                return 1;
            }
            if (!IsCategoriesEquals(other.Categories))
            {
                return 1;
            }
            if (!IsSeriesEquals(other.Series))
            {
                return 1;
            }
            // Some comparisons from here on read stored fields on this side and public properties
            // on the other side.
            if (yTx9YltMjux.CompareTo(other.ShowMarkers) != 0)
            {
                return 1;
            }
            if (StrCategories.CompareTo(other.StrCategories) != 0)
            {
                return 1;
            }
            if (m_bShowLine.CompareTo(other.ShowLine) != 0)
            {
                return 1;
            }
            if (m_bHistoricalData.CompareTo(other.HistoricalData) != 0)
            {
                return 1;
            }
            if (WUZ9Y3ltLPD.CompareTo(other.PlotAreaColor) != 0)
            {
                return 1;
            }
            if (rcE9YNFX3aS.CompareTo(other.AxisColor) != 0)
            {
                return 1;
            }
            if (hTW9YD4X4w8.CompareTo(other.BackgroundColor) != 0)
            {
                return 1;
            }
            if (GL09Yw4bP5t.CompareTo(other.TitleColor) != 0)
            {
                return 1;
            }
            if (qdS9YfpST3r.CompareTo(other.LegendColor) != 0)
            {
                return 1;
            }
            if (m_bShowGridBorder.CompareTo(other.ShowGridBorder) != 0)
            {
                return 1;
            }
            if (m_bShowVerticalLines.CompareTo(other.ShowVerticalLines) != 0)
            {
                return 1;
            }
            if (m_bShowHorizontalLines.CompareTo(other.ShowHorizontalLines) != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The setter raises a change notification through SetChanged, so bound views pick up the
        /// new error text.
        /// </summary>
        public string Error
        {
            get { return error; }
            set
            {
                error = value;
                SetChanged("Error");
            }
        }

        /// <summary>
        /// Only the StrCategories column reports the current Error. Every other column gets an
        /// empty string, which IDataErrorInfo treats as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "StrCategories":
                        return Error;
                }
                return string.Empty;
            }
        }
        #endregion Memnbers
    }
}
