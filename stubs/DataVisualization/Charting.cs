// Stand-in for the WPF Toolkit charting series (System.Windows.Controls.DataVisualization.Charting, not served): a series
// keeps its items source, value paths, title and styles and makes one DataPoint per item; nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization
{
    /// <summary>A list of resource dictionaries (the palette of a series: one dictionary per point colour).</summary>
    public class ResourceDictionaryCollection : Collection<ResourceDictionary>
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    using System.Windows.Controls.DataVisualization;

    /// <summary>One point of a series.</summary>
    public class DataPoint : Control
    {
    }

    /// <summary>A series drawn from its items source: one data point per item.</summary>
    public abstract class DataPointSeries : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public string DependentValuePath { get; set; }

        public string IndependentValuePath { get; set; }

        public Style DataPointStyle { get; set; }

        public object Title { get; set; }

        /// <summary>Creates the point of one item.</summary>
        protected virtual DataPoint CreateDataPoint()
        {
            return new DataPoint();
        }
    }

    public class LineSeries : DataPointSeries
    {
    }

    public class AreaSeries : DataPointSeries
    {
    }

    public class ColumnSeries : DataPointSeries
    {
    }

    public class BarSeries : DataPointSeries
    {
    }

    public class ScatterSeries : DataPointSeries
    {
    }

    /// <summary>A pie: one slice per item, coloured from the palette.</summary>
    public class PieSeries : DataPointSeries
    {
        public ResourceDictionaryCollection Palette { get; set; }
    }
}
