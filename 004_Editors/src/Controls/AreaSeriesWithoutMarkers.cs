/*
 * Area chart series that creates every data point as an EmptyDataPoint instead of the default
 * point.
 */
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.Controls
{
    public class AreaSeriesWithoutMarkers : AreaSeries
    {
        protected override DataPoint CreateDataPoint()
        {
            return new EmptyDataPoint();
        }
    }
}
