using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts tag argument list. Returns a dimmed brush if value is lower than paramValue, else black
/// </summary>
/// <seealso cref="ValueConverter" />
public class TagDimForegroundConverter : ValueConverter
{
    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value != null)
        {
            if (parameter != null)
            {
                int a;
                int b;
                // Both value and parameter must parse as integers. Otherwise, or when either is
                // null, the text stays black.
                if (int.TryParse(value.ToString(), out a) && int.TryParse(parameter.ToString(), out b))
                {
                    // Values strictly below the threshold are greyed: value 2 with parameter "4"
                    // gives grey, and value 4 gives black. A new brush is built on each call,
                    // while black is the shared Brushes.Black instance.
                    if (a < b)
                    { return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFA2A4A5")); }
                    else
                    { return Brushes.Black; }
                }
            }
        }
        return Brushes.Black;
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0025:Use block body for property", Justification = "<Pending>")]
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
}
