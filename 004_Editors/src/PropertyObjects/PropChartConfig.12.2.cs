/*
 * Builds WPF chart styles and resolves chart tags to their live values. GetDataPointStyle and
 * GetDataPointStyleWithMarker return data point styles: one draws no visible marker, the other
 * draws a sized, colored marker with a tooltip. GenerateDataPointColor wraps a background brush in
 * a resource dictionary. GetValueFromTag looks up a tag's property through the viewer connection
 * when one is open and through the local tag manager otherwise. AddTagToSubscribe records tags and
 * their properties for later subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Serialization;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using WPFHelpers.Converters;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        public static Style GetDataPointStyle()
        {
            // The template puts a 10x10 red ellipse on a canvas but collapses it, so points using
            // this style draw nothing while the series line stays.
            var styleDataPoint = new Style();
            var xamlStreamMemory = new MemoryStream(Encoding.UTF8.GetBytes(@"
                            <ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                                                xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'                        
                                                xmlns:s='clr-namespace:System;assembly=mscorlib'>
                                <Canvas> <Ellipse Height='10' Width='10' Stroke='Red' Visibility='Collapsed'/> </Canvas>
                            </ControlTemplate>"));
            // The XAML is parsed from its UTF-8 bytes into a ControlTemplate, which becomes the
            // style's template.
            styleDataPoint.Setters.Add(new Setter(Control.TemplateProperty, (ControlTemplate)XamlReader.Load(xamlStreamMemory)));
            return styleDataPoint;
        }

        public static Style GetDataPointStyleWithMarker(DataPointSeries dataPointSeries, Brush color, bool hasFloat, int numberOfDecimals)
        {
            var styleDataPoint = new Style();
            var controlTemplate = new ControlTemplate();
            var frameOption = new FrameworkElementFactory(typeof(Border));

            var stackPanel = new StackPanel();
            var content = new ContentControl();

            var dataPointContent = new Binding(dataPointSeries.DependentValuePath);
            var shapeStyleLine = new FrameworkElementFactory(typeof(System.Windows.Shapes.Rectangle));
            DataPointFloatConverter floatConverter;

            // Control.Background and Control.BorderBrush are owners added to these Panel and
            // Border properties, so these template bindings pick up the brushes the style setters
            // put on the data point.
            shapeStyleLine.SetValue(System.Windows.Shapes.Rectangle.FillProperty, new TemplateBindingExtension(Panel.BackgroundProperty));
            shapeStyleLine.SetValue(System.Windows.Shapes.Rectangle.StrokeProperty, new TemplateBindingExtension(Border.BorderBrushProperty));
            shapeStyleLine.SetValue(System.Windows.Shapes.Rectangle.StrokeThicknessProperty, new TemplateBindingExtension(System.Windows.Shapes.Rectangle.StrokeThicknessProperty));

            frameOption.AppendChild(shapeStyleLine);

            // Marker size depends on the series type: 8x8 for scatter, 6x6 for line, and 4x4 for
            // the rest. Area series fall into the last case.
            if (dataPointSeries is ScatterSeries)
            {
                frameOption.SetValue(Border.WidthProperty, 8.0);
                frameOption.SetValue(Border.HeightProperty, 8.0);
            }
            else if (dataPointSeries is LineSeries)
            {
                frameOption.SetValue(Border.WidthProperty, 6.0);
                frameOption.SetValue(Border.HeightProperty, 6.0);
            }
            else
            {
                frameOption.SetValue(Border.WidthProperty, 4.0);
                frameOption.SetValue(Border.HeightProperty, 4.0);
            }

            // With a null color no background setter is added, so the marker fill comes from
            // elsewhere.
            if (color != null)
            {
                styleDataPoint.Setters.Add(new Setter(Control.BackgroundProperty, color));
            }

            styleDataPoint.Setters.Add(new Setter(Control.BorderBrushProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 128))));
            styleDataPoint.Setters.Add(new Setter(System.Windows.Shapes.Shape.StrokeThicknessProperty, 1.0));

            floatConverter = new DataPointFloatConverter();
            dataPointContent.Converter = floatConverter;

            // The decimal count reaches the converter only when hasFloat is true; otherwise the
            // converter gets a null parameter.
            if (hasFloat == true)
            {
                dataPointContent.ConverterParameter = numberOfDecimals;
            }

            content.SetBinding(ContentControl.ContentProperty, dataPointContent);

            content.ContentStringFormat = "{0}";
            stackPanel.Children.Add(content);

            // The tooltip shows the point's dependent value, read through the series'
            // DependentValuePath binding and formatted by the converter.
            frameOption.SetValue(ToolTipService.ToolTipProperty, stackPanel);

            controlTemplate.VisualTree = frameOption;

            // The marker template is applied only for scatter, line and area series. Other series
            // get a style that sets just the background, border brush and stroke thickness.
            if (dataPointSeries is ScatterSeries || dataPointSeries is LineSeries || dataPointSeries is AreaSeries)
            {
                styleDataPoint.Setters.Add(new Setter(Control.TemplateProperty, controlTemplate));
            }

            return styleDataPoint;
        }
        /// <summary>
        /// Each item is turned into a double by parsing its string form. If any item fails to
        /// parse, the whole result is null instead of a partial array.
        /// </summary>
        private object[] GetValuesFromList(List<object> list)
        {
            try
            {
                var arrValues = new object[list.Count];
                for (var i = 0; i < list.Count; i++)
                {
                    arrValues[i] = Double.Parse(list[i].ToString());
                }
                return arrValues;
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static ITagProperty GetValueFromTag(object tag, out string name, out string tagEntryTagPath)
        {
            ITagProperty property = null;

            var shortId = 0;

            // The tag must be a string, or the cast throws. It is upper-cased and formatted before
            // the path lookup.
            name = TagKey.FormatTagName(((string)tag).ToUpper());

            if (ViewerTagManager.IsConnected)
            {
                tagEntryTagPath = ViewerTagManager.GetPropertyFromName(name);
            }
            else
            {
                tagEntryTagPath = TagManager.GetPropertyFromName(name);
            }

            if (!string.IsNullOrEmpty(tagEntryTagPath) && tagEntryTagPath.Contains(";"))
            {
                // The short id is the second ';'-separated segment of the path, so "A;5" gives 5.
                // If that segment does not parse, TryParse leaves shortId at 0.
                int.TryParse(tagEntryTagPath.Split(new[] { ';' })[1], out shortId);
            }

            if (ViewerTagManager.IsConnected)
            {
                // If the name starts with '@', every '@' in it is removed, not just the leading
                // one.
                string tagEntryName = name.StartsWith(('@').ToString()) ? name.Replace(('@').ToString(), "") : name;
                property = ViewerTagManager.GetTagProperty(tagEntryName, shortId, true);
                return property;
            }

            // The runtime lookup uses the tag string as passed in, not the formatted name.
            var runTimeTag = TagManager.GetRuntimeTagFromTagName((string)tag);

            // Missing and dummy runtime tags both yield null.
            if (runTimeTag == null || TagManager.IsDummyTag(runTimeTag))
            {
                return property;
            }

            if (runTimeTag is ITag)
            {
                property = ((ITag)runTimeTag).Value;
            }
            else if (runTimeTag is AbstractVector)
            {
                // For a vector tag, the enumerator is reset and only its first element is read.
                // The property is taken only if that element is an ITag.
                var tagEnumerator = (AbstractVector)runTimeTag;

                tagEnumerator.Reset();

                if (tagEnumerator.MoveNext())
                {
                    var runtimeTag = tagEnumerator.Current as ITag;

                    if (runtimeTag != null)
                    {
                        property = runtimeTag.Value;
                    }
                }
            }

            return property;
        }

        public static ResourceDictionary GenerateDataPointColor(Brush color)
        {
            var resource = new ResourceDictionary();
            var styleDataPoint = new Style(typeof(Control));
            var backgroundColor = new Setter();
            // A null color returns an empty dictionary with no "DataPointStyle" entry.
            if (color == null)
            {
                return resource;
            }
            backgroundColor = new Setter(Control.BackgroundProperty, color);
            styleDataPoint.Setters.Add(backgroundColor);
            resource.Add("DataPointStyle", styleDataPoint);
            return resource;
        }

        private void AddTagToSubscribe(string tag, ITagProperty property)
        {
            // The first property stored for a tag is kept; later calls with the same tag do not
            // replace it.
            if (!m_dTagsToSubscribe.ContainsKey(tag))
            {
                m_dTagsToSubscribe.Add(tag, property);
            }

            // The tag is added to aqa9YRoF2qw only once, even if this method is called for it
            // again.
            if (!aqa9YRoF2qw.Contains(tag))
            {
                aqa9YRoF2qw.Add(tag);
            }
        }
    }
}
