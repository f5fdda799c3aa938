// Stand-in for SharpVectors (SharpVectors.Renderers.Wpf, SharpVectors.Converters): FileSvgReader.Read gives a
// drawing of the size the SVG root declares (width/height, else the viewBox), drawn as a transparent rectangle;
// the shapes themselves are not rendered.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using SharpVectors.Renderers.Wpf;

namespace SharpVectors.Renderers.Wpf
{
    public class WpfDrawingSettings
    {
        public bool IncludeRuntime { get; set; }
    }
}

namespace SharpVectors.Converters
{
    public class FileSvgReader
    {
        public FileSvgReader(WpfDrawingSettings settings)
        {
        }

        public DrawingGroup Read(Uri svgFileName)
        {
            XElement root = XDocument.Load(svgFileName.LocalPath).Root;
            double[] box = ((string)root.Attribute("viewBox") ?? "0 0 0 0")
                .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            double width = Length((string)root.Attribute("width"), box[2]);
            double height = Length((string)root.Attribute("height"), box[3]);
            var group = new DrawingGroup();
            group.Children.Add(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new Rect(0, 0, width, height))));
            return group;
        }

        /// <summary>A length such as "120", "120px" or "120.5"; a missing or relative length takes the fallback.</summary>
        private static double Length(string value, double fallback)
        {
            if (string.IsNullOrEmpty(value) || value.EndsWith("%"))
                return fallback;
            return double.Parse(value.Replace("px", ""), CultureInfo.InvariantCulture);
        }
    }
}
