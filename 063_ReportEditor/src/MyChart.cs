/*
 * A WPF Toolkit chart whose look comes from an RChart configuration. Update copies title, size,
 * border, background and plot-area brushes, then replaces the series. It stores the axis and
 * legend brushes and the grid-line flags in fields, then applies them to the axes and legend
 * items. Outside runtime mode, with a non-black axis brush, Update also hooks MyChart_Loaded to
 * reapply those settings once the chart loads. It unhooks the handler before adding it, so
 * repeated updates leave only one attached.
 */
using ReportEditor.Objects;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace ReportEditor {
   public class MyChart : Chart {
      /// <summary>
      /// Hides the base Axes behind a string that always reads empty and ignores writes, and keeps
      /// it out of XML serialization; the chart's real axes are used through base.Axes.
      /// </summary>
      [XmlIgnore]
      public string Axes { get => ""; set { } }

      public Brush AxisColor { get => axisColor; }
      public Brush LegendColor { get => legendColor; }
      public bool? VerticalLines { get => verticalLines; }
      public bool? HorizontalLines { get => horizontalLines; }

      private Brush axisColor;
      private Brush legendColor;
      /// <summary>
      /// Null means never set; UpdateGridLinesVisibility shows horizontal lines on null but hides
      /// vertical lines on null.
      /// </summary>
      private bool? verticalLines = null, horizontalLines = null;

      public MyChart() {
      }

      public MyChart(RChart rChart, List<DataPointSeries> lSeries) {
         Update(rChart, lSeries);
      }

      public void Update(RChart rChart, List<DataPointSeries> lSeries) {
         verticalLines = rChart.Config.ShowVerticalLines.Value;
         horizontalLines = rChart.Config.ShowHorizontalLines.Value;

         // Snapshot of the axes before the update, put back at the end if the chart is left with
         // none.
         var actualAxes = new List<Axis>();

         foreach (Axis axis in this.ActualAxes) {
            actualAxes.Add(axis);
         }

         Name = rChart.Name;
         Title = rChart.Title;

         // BeginInit and EndInit run only for a chart not yet initialized, grouping the property
         // changes between them.
         if (!IsInitialized)
            BeginInit();

         Title = rChart.Title.Text;
         Width = rChart.Size._Width;
         Height = rChart.Size._Height;
         BorderThickness = rChart.Config.ShowGridBorder.Value ? new Thickness(1) : new Thickness(0);
         Background = rChart.Config.BackgroundColor.SelectedBrush;
         Foreground = rChart.Config.AxisColor.SelectedBrush;
         // The plot-area colour reaches the chart through a style that targets Grid and sets
         // Panel.Background.
         var style = new Style { TargetType = typeof(Grid) };
         style.Setters.Add(new Setter(Panel.BackgroundProperty, rChart.Config.PlotAreaColor.SelectedBrush));
         PlotAreaStyle = style;

         var _this = this;
         // Old series are cleared, then the new ones are added on the current dispatcher; the
         // Contains check stops a series listed twice in lSeries from being added twice.
         if (_this.Series.Count > 0)
            _this.Series.Clear();
         Dispatcher.CurrentDispatcher.Invoke(delegate {
            foreach (var s in lSeries) {
               if (!_this.Series.Contains(s))
                  _this.Series.Add(s);
            }
         });

         axisColor = rChart.Config.AxisColor.SelectedBrush;
         legendColor = rChart.Config.LegendColor.SelectedBrush;
         UpdateLegendColor();

         if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime && !axisColor.Equals(Brushes.Black)) {
            Loaded -= MyChart_Loaded;
            Loaded += MyChart_Loaded;
         }

         // Only when neither ActualAxes nor base.Axes holds any axis are the snapshot axes added
         // back.
         if (ActualAxes.Count == 0 && base.Axes.Count == 0 && actualAxes.Count > 0) {
            foreach (var axis in actualAxes) {
               base.Axes.Add(axis);
            }
         }

         foreach (var axis in ActualAxes) {
            ((Control)axis).Foreground = axisColor;
         }

         UpdateGridLinesVisibility();

         if (!IsInitialized)
            this.EndInit();
         // Style
         if (TitleStyle != null && TitleStyle.Setters != null) {
            // The title style is rebuilt without any existing Foreground setter, so the configured
            // title colour is the only foreground it sets.
            style = new Style(typeof(Title));
            foreach (Setter setter in TitleStyle.Setters) {
               if (setter.Property.Name != "Foreground") {
                  style.Setters.Add(setter);
               }
            }
            style.Setters.Add(new Setter(ForegroundProperty, rChart.Config.TitleColor.SelectedBrush));
            TitleStyle = style;
         }
      }


      /// <summary>
      /// Update the Axes text color when the chart is rendered
      /// </summary>
      public void MyChart_Loaded(object sender, RoutedEventArgs e) {
         UpdateLegendColor();

         foreach (var axis in ActualAxes) {
            ((Control)axis).Foreground = axisColor;
         }

         UpdateGridLinesVisibility();

         UpdateLayout();
      }

      /// <summary>
      /// Updates the Legend texts color
      /// </summary>
      public void UpdateLegendColor() {
         // Layout runs first so LegendItems matches the current series; with a null legend brush
         // the items keep their colour.
         UpdateLayout();

         if (LegendColor == null)
            return;

         foreach (LegendItem item in LegendItems) {
            ((Control)item).Foreground = LegendColor;
         }
      }

      /// <summary>
      /// Gives each DisplayAxis gray grid lines: Y axes follow HorizontalLines and X axes follow
      /// VerticalLines. For example, with both flags null, Y grid lines are shown and X grid lines
      /// are hidden, and a hidden axis gets a null line style.
      /// </summary>
      public void UpdateGridLinesVisibility() {
         foreach (var a in ActualAxes) {
            Axis axis = (Axis)a;

            if (!(axis is DisplayAxis))
               continue;

            if (axis.Orientation == AxisOrientation.Y) {
               Style YGridLineStyle = new Style(typeof(System.Windows.Shapes.Line));

               YGridLineStyle.Setters.Add(new Setter(System.Windows.Shapes.Line.StrokeProperty, Brushes.Gray));

               ((DisplayAxis)axis).ShowGridLines = (bool)(HorizontalLines != false);

               ((DisplayAxis)axis).GridLineStyle = HorizontalLines != false ? YGridLineStyle : null;
            } else if (axis.Orientation == AxisOrientation.X) {
               Style XGridLineStyle = new Style(typeof(System.Windows.Shapes.Line));

               XGridLineStyle.Setters.Add(new Setter(System.Windows.Shapes.Line.StrokeProperty, Brushes.Gray));

               ((DisplayAxis)axis).ShowGridLines = VerticalLines.GetValueOrDefault();

               ((DisplayAxis)axis).GridLineStyle = VerticalLines == true ? XGridLineStyle : null;
            }
         }
      }
   }
}
