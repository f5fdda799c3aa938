/*
 * Area series that hands the chart an EmptyDataPoint whenever it asks for a new point.
 */
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.Controls
{
    public class AreaSeriesWithoutMarkers : AreaSeries
    {
        #region Protected Methods

        protected override DataPoint CreateDataPoint()
        {
            return new EmptyDataPoint();
        }

        #endregion Protected Methods
    }
}
