/*
 * Turns property-changing events from the chart configuration's member objects into named change
 * reports, and passes one flag down to the series. ProcessPropertyChanging first picks a property
 * name from which field object raised the event, then from the event's property name, and hands
 * that name to SetChanging. RemovingChangingCategory copies its value to every Serie in Series
 * before calling SetChanged.
 */
using Kernel;
using Kernel.Helpers;
using System.ComponentModel;
using System.Security.Policy;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
    {
        #region Property Configurations

        /// <summary>
        /// At most one SetChanging call happens, because each branch returns. Nothing is reported
        /// while InUndoRedo is true, or when neither the sender nor the name matches.
        /// </summary>
        public virtual void ProcessPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Senders are compared by reference, and those checks come before the name checks. For
            // example, an event from m_axisColor whose PropertyName is "MinAxisY" is reported as
            // "AxisColor".
            if ((sender == _chartType) && !InUndoRedo) { SetChanging("ChartType"); return; }
            else if ((sender == m_bShowLine) && !InUndoRedo) { SetChanging("ShowLine"); return; }
            else if ((sender == m_axisColor) && !InUndoRedo) { SetChanging("AxisColor"); return; }
            else if ((sender == m_backgroundColor) && !InUndoRedo) { SetChanging("BackgroundColor"); return; }
            else if ((sender == m_plotAreaColor) && !InUndoRedo) { SetChanging("PlotAreaColor"); return; }
            else if ((sender == m_titleColor) && !InUndoRedo) { SetChanging("TitleColor"); return; }
            else if ((sender == m_legendColor) && !InUndoRedo) { SetChanging("LegendColor"); return; }
            else if ((sender == m_bHistoricalData) && !InUndoRedo) { SetChanging("HistoricalData"); return; }
            else if ((sender == m_bShowMarkers) && !InUndoRedo) { SetChanging("ShowMarkers"); return; }
            else if ((sender == m_bShowGridBorder) && !InUndoRedo) { SetChanging("ShowGridBorder"); return; }
            else if ((sender == m_bShowHorizontalLines) && !InUndoRedo) { SetChanging("ShowHorizontalLines"); return; }
            else if ((sender == m_bShowVerticalLines) && !InUndoRedo) { SetChanging("ShowVerticalLines"); return; }
            else if ((sender == m_historicalDataDates) && !InUndoRedo) { SetChanging("HistoricalDataDates"); return; }
            else if ((e.PropertyName == "MinAxisX") && !InUndoRedo) { SetChanging("MinAxisX"); return; }
            else if ((e.PropertyName == "MaxAxisX") && !InUndoRedo) { SetChanging("MaxAxisX"); return; }
            else if ((e.PropertyName == "AutoValueAxis") && !InUndoRedo) { SetChanging("AutoValueAxis"); return; }
            else if ((e.PropertyName == "MinAxisY") && !InUndoRedo) { SetChanging("MinAxisY"); return; }
            else if ((e.PropertyName == "MaxAxisY") && !InUndoRedo) { SetChanging("MaxAxisY"); return; }
            else if ((e.PropertyName == "IntervalAxisY") && !InUndoRedo) { SetChanging("IntervalAxisY"); return; }
            else if ((e.PropertyName == "IntervalAxisX") && !InUndoRedo) { SetChanging("IntervalAxisX"); return; }
            else if ((e.PropertyName == "ShowCategoriesAsInt") && !InUndoRedo) { SetChanging("ShowCategoriesAsInt"); return; }
            else if ((e.PropertyName == "DecimalCount") && !InUndoRedo) { SetChanging("DecimalCount"); return; }
            else if ((e.PropertyName == "RoundValues") && !InUndoRedo) { SetChanging("RoundValues"); return; }
        }
        #endregion

        #region Others
        public bool RemovingChangingCategory
        {
            get { return removingChangingCategory; }
            set
            {
                // Assigning the current value returns early, so the series are not touched and
                // SetChanged is not called.
                if (removingChangingCategory == value) { return; }
                removingChangingCategory = value;
                // The backing field is set before this loop, so each series receives the new
                // value.
                foreach (Serie s in Series) { s.RemovingChangingCategory = removingChangingCategory; }
                // SetChanged runs only after every series in Series has been updated.
                SetChanged("RemovingChangingCategory");
            }
        }

        #endregion
    }
}
