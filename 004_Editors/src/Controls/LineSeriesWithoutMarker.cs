/*
 * Line chart series that creates each data point as a bare EmptyDataPoint instead of LineSeries'
 * usual point.
 */
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.Controls
{
    public class LineSeriesWithoutMarker : LineSeries
    {
        protected override DataPoint CreateDataPoint()
        {
            return new EmptyDataPoint();
        }
    }

    public class EmptyDataPoint : DataPoint { }
}
