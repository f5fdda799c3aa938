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

    /// <summary>A chart: its title, series and axes (the axes it shows are the ones set), and legend items.</summary>
    public class Chart : Control
    {
        public object Title { get; set; }

        public Style TitleStyle { get; set; }

        public Style PlotAreaStyle { get; set; }

        public Collection<DataPointSeries> Series { get; } = new Collection<DataPointSeries>();

        public Collection<Axis> Axes => ActualAxes;

        public ObservableCollection<Axis> ActualAxes { get; } = new ObservableCollection<Axis>();

        public Collection<object> LegendItems { get; } = new Collection<object>();
    }

    public enum AxisOrientation { None, X, Y }

    public abstract class Axis : Control
    {
        public AxisOrientation Orientation { get; set; }
    }

    /// <summary>An axis with labels and grid lines.</summary>
    public abstract class DisplayAxis : Axis
    {
        public bool ShowGridLines { get; set; }

        public Style GridLineStyle { get; set; }
    }

    public class LegendItem : ContentControl
    {
    }

    /// <summary>The title of a chart.</summary>
    public class Title : ContentControl
    {
    }
}
