using System;
using System.Windows.Data;
using System.Windows.Media;

namespace WPFHelpers.Converters
{
    /// <summary>
    /// Converts a brush into a lighter version of the brush to
    /// indicate a disabled element.
    /// </summary>
    public class DisabledBrushConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts a brush into a lighter version of the brush to
        /// indicate a disabled element.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-brush or null input returns null.
            Brush brush = value as Brush;
            if (brush != null)
            {
                // Works on a copy so the shared brush is never changed. Changing it would dim
                // every element that uses it, and setting Opacity on a frozen brush throws.
                brush = brush.Clone();
                // Replaces any existing opacity rather than scaling it: a brush at 0.8 becomes
                // 0.5, not 0.4.
                brush.Opacity = 0.5;
            }
            return brush;
        }
        /// <summary>
        /// Converts a lighter version of the brush back into a normal brush.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush brush = value as Brush;
            if (brush != null)
            {
                brush = brush.Clone();
                // Always restores full opacity, not the brush's earlier value. A brush that
                // started at 0.8 comes back at 1.
                brush.Opacity = 1f;
            }
            return brush;
        }
    }
}
