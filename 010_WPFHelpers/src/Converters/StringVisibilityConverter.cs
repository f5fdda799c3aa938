using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WPFHelpers.Converters;

/// <summary>
/// Use for Visibility Bindings. Set Visibility of a control if its Binding property is equal to string Parameter.
/// If this string is equal to Binding property. The Visibility is set to Visible, otherwise to Collapsed
/// </summary>
/// <seealso cref="System.Windows.Data.IValueConverter" />
public class StringVisibilityConverter : ValueConverter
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
        Visibility typeResult = Visibility.Visible;

        // Both sides go through ToString and ToUpper, so the match ignores case and an enum value
        // matches its member name. For example, value "abc" with parameter "ABC" gives Visible. A
        // null value or null parameter always collapses.
        if (value != null && parameter != null && value.ToString().ToUpper() == parameter.ToString().ToUpper())
        { return typeResult; }
        return Visibility.Collapsed;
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
