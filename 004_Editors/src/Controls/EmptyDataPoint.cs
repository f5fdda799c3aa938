/*
 * A chart data point subclass that adds nothing to DataPoint.
 */
using System.Windows.Controls.DataVisualization.Charting;

namespace Editors.Controls;

public class EmptyDataPoint : DataPoint
{
}
