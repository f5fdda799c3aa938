/*
 * Builds WPF styles for chart data points and resolves chart tags. One style draws a hidden point
 * and another draws a sized marker ellipse with a value tooltip. A resource dictionary variant
 * carries only a background colour. The tag part turns a tag name into its property, reading from
 * the viewer tag manager when connected and from runtime tags otherwise. Tag names and properties
 * are recorded once each in the shared m_dTagsToSubscribe dictionary and m_lVectorIndexTags list.
 */
namespace Editors.PropertyObjects
{
   using Kernel.Tag;
   using System;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Linq;
   using Kernel.Helpers;
   using System.Windows.Controls.DataVisualization.Charting;
   using System.Windows.Media;
   using System.Windows.Data;
   using System.Windows.Markup;
   using System.IO;
   using System.Text;
   using System.Windows.Controls.DataVisualization;
   using System.Windows.Shapes;
   using System.Windows;
   using System.Windows.Controls;
   using WPFHelpers.Converters;

   /// <summary>
   /// Class to contain Chart data
   /// </summary>
   public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
   {
      /// <summary>
      /// The template is a canvas holding a 10x10 ellipse with Visibility Collapsed, so points
      /// using this style draw nothing; the XAML is parsed again on every call.
      /// </summary>
      public static Style GetDataPointStyle()
      {
         Style style = new Style();
         MemoryStream xamlPath = new MemoryStream(Encoding.UTF8.GetBytes("<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'  xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'                        xmlns:s='clr-namespace:System;assembly=mscorlib'><Canvas> <Ellipse Height='10' Width='10' Stroke='Red' Visibility='Collapsed'/> </Canvas></ControlTemplate>"));
         style.Setters.Add(new Setter(Control.TemplateProperty, (ControlTemplate)System.Windows.Markup.XamlReader.Load(xamlPath)));
         return style;
      }

      /// <summary>
      /// The ellipse is wrapped in a stack panel whose tooltip shows the point's dependent value;
      /// only line, scatter and area series receive this template, while other series get just the
      /// border, thickness and background setters.
      /// </summary>
      public static Style GetDataPointStyleWithMarker(DataPointSeries dataPointSeries, Brush color, bool hasFloat, int numberOfDecimals)
      {
         Style s = new Style();         
         ControlTemplate ct = new ControlTemplate();         
         FrameworkElementFactory stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));
         StackPanel toolTipPanel = new StackPanel();
         ContentControl cc = new ContentControl();
         // Binding to the series' DependentValuePath makes the tooltip show the value of the item
         // behind each point.
         var bindingContent = new System.Windows.Data.Binding(dataPointSeries.DependentValuePath);
         DataPointFloatConverter converter = new DataPointFloatConverter();
         bindingContent.Converter = converter;            

         // Without hasFloat the converter parameter stays unset, so numberOfDecimals is ignored.
         if (hasFloat)
         {
            bindingContent.ConverterParameter = numberOfDecimals;
         }

         cc.ContentStringFormat = "{0}";
         cc.SetBinding(ContentControl.ContentProperty, bindingContent);

         toolTipPanel.Children.Add(cc);

         stackPanelFactory.SetValue(ToolTipService.ToolTipProperty, toolTipPanel);
         // ScatterSeries is tested first: scatter gives 8.0, line gives 6.0 and any other series,
         // such as AreaSeries, gives 4.0.
         stackPanelFactory.SetValue(FrameworkElement.WidthProperty, dataPointSeries is ScatterSeries ? 8.0 : (dataPointSeries is LineSeries ? 6.0 : 4.0));
         stackPanelFactory.SetValue(FrameworkElement.HeightProperty, dataPointSeries is ScatterSeries ? 8.0 : (dataPointSeries is LineSeries ? 6.0 : 4.0));

         FrameworkElementFactory ellipse = new FrameworkElementFactory(typeof(Ellipse));
         // Fill, stroke and thickness are template-bound to the data point, so the setters added
         // below decide how the marker looks.
         ellipse.SetValue(Shape.FillProperty, new TemplateBindingExtension(Panel.BackgroundProperty));
         ellipse.SetValue(Shape.StrokeProperty, new TemplateBindingExtension(Border.BorderBrushProperty));
         ellipse.SetValue(Shape.StrokeThicknessProperty, new TemplateBindingExtension(Shape.StrokeThicknessProperty));

         stackPanelFactory.AppendChild(ellipse);

         ct.VisualTree = stackPanelFactory;

         // Every returned style gets a grey (128,128,128) border and a thickness of 1, whatever
         // the series type.
         s.Setters.Add(new Setter(Control.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(128, 128, 128))));
         s.Setters.Add(new Setter(Shape.StrokeThicknessProperty, 1.0));

         if (dataPointSeries is LineSeries || dataPointSeries is ScatterSeries || dataPointSeries is AreaSeries)
         {
            s.Setters.Add(new Setter(Control.TemplateProperty, ct));
         }

         // With a null color no background setter is added, so the point keeps whatever background
         // it would otherwise have.
         if (color != null)
         {
            s.Setters.Add(new Setter(Control.BackgroundProperty, color));
         }

         return s;
      }

      /// <summary>
      /// Any failure yields null instead of a partial array, for example a null list, a null
      /// element or text that double.Parse rejects in the current culture; ["1.5", 2] gives [1.5,
      /// 2.0] where '.' is the decimal separator.
      /// </summary>
      private object[] AddRangeConversion(List<object> values)
      {
         try
         {
            object[] result = new object[values.Count];

            for (int i = 0; i < values.Count; i++)
            {
               result[i] = double.Parse(values[i].ToString());
            }

            return result;
         }
         catch (Exception)
         {
            return null;
         }
      }

      #region Methods (5)
      
      /// <summary>
      /// obj must be a string. The property index comes from the text after the first ';' in the
      /// editor name, or 0 if there is no ';' or it does not parse. Offline, a missing or dummy tag
      /// returns null.
      /// </summary>
      private static Kernel.Tag.ITagProperty GetPropertyFromString(object obj, out string name, out string editor)
      {
         Kernel.Tag.ITagProperty tagProperty = null;
         name = ServiceCommonTypes.Tags.TagKey.FormatTagName(((string)obj).ToUpper());
         int square = 0;

         if (Kernel.Tag.ViewerTagManager.IsConnected)
         {
            editor = Kernel.Tag.ViewerTagManager.GetPropertyFromName(name);            
         }
         else
         {
            editor = Kernel.Tag.TagManager.GetPropertyFromName(name);
         }

         // pode conter ponto e vírgula
         if (!string.IsNullOrEmpty(editor) && editor.Contains(";"))
         {
            string[] vetProp = editor.Split(';');                     
            int.TryParse(vetProp[1], out square);
         }

         if (Kernel.Tag.ViewerTagManager.IsConnected)
         {
            // Replace strips every '@' in the name, not only a leading one.
            string tagName = name.StartsWith("@") ? name.Replace("@", "") : name;
            tagProperty = Kernel.Tag.ViewerTagManager.GetTagProperty(tagName, square, true);

            return tagProperty;
         }

         // The runtime lookup uses the original obj text, not the upper-cased formatted name.
         Kernel.Tag.ITypeString runtimeTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName((string)obj);

         if (runtimeTag == null || Kernel.Tag.TagManager.IsDummyTag(runtimeTag))
         {
            return tagProperty;
         }

         if ((object)runtimeTag is Kernel.Tag.ITag tag)
         {
            tagProperty = tag.Value;
         }
         else if ((object)runtimeTag is Kernel.Tag.AbstractVector vector)
         {
            Kernel.Tag.ITag firstTag = null;
            // Reset before MoveNext makes sure the first element is read even if the vector was
            // enumerated before; an empty vector, or a first element that is not an ITag, leaves
            // the result null.
            vector.Reset();

            if (vector.MoveNext())
            {
               firstTag = (object)vector.Current as Kernel.Tag.ITag;
            }

            if (firstTag != null)
            {
               tagProperty = firstTag.Value;
            }
         }

         return tagProperty;
      }

      /// <summary>
      /// A null color returns an empty dictionary, so no "DataPointStyle" key exists.
      /// </summary>
      public static ResourceDictionary GenerateDataPointColor(Brush color)
      {
         ResourceDictionary resourceDictionary = new ResourceDictionary();

         //The style
         Style style = new Style(typeof(DataPoint));

         if (color != null)
         {
            //Adding background settings
            Setter backGroundSetter = new Setter(Control.BackgroundProperty, color);
            style.Setters.Add(backGroundSetter);
            resourceDictionary.Add("DataPointStyle", style);
         }

         return resourceDictionary;
      }      

      /// <summary>
      /// Inserir um tag, verificando se já está no dicionário de tags
      /// </summary>
      /// <param name="nomeTag">nome da tag</param>
      /// <param name="tprop">propriedade da tag</param>
      private void InsertTagIfNotAdded(string nomeTag, Kernel.Tag.ITagProperty tprop)
      {
         // A name that is already present keeps its first property; a later call with another
         // property does not replace it.
         if (!m_dTagsToSubscribe.ContainsKey(nomeTag))
         {
            m_dTagsToSubscribe.Add(nomeTag, tprop);
         }

         // The two checks are independent, so a name missing from only one collection is added
         // just there.
         if (!m_lVectorIndexTags.Contains(nomeTag))
         {
            m_lVectorIndexTags.Add(nomeTag);
         }
      }
        #endregion Methods
    }
}
