/*
 * A line series that creates EmptyDataPoint instances instead of the base class's default data
 * points.
 */
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.Controls;

public class LineSeriesWithoutMarker : LineSeries
{
	protected override DataPoint CreateDataPoint()
	{
		return new EmptyDataPoint();
	}
}
