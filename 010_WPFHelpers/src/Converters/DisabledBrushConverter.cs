/*
 * Produces a half-transparent copy of a bound brush for drawing disabled content, and ConvertBack
 * turns a brush back into a fully opaque copy. Input that is not a Brush is returned as null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace WPFHelpers.Converters
{
    public class DisabledBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            var brush = value as Brush;
            if (brush == null)
                return brush;

            // Cloning first means the opacity change never touches the source brush: a frozen
            // brush would throw when its Opacity is set, and a shared one would change everywhere
            // it is used.
            brush = brush.Clone();
            brush.Opacity = 0.5;

            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brush = value as Brush;
            if (brush == null)
                return brush;

            brush = brush.Clone();
            brush.Opacity = 1;

            return brush;
        }
    }
}
