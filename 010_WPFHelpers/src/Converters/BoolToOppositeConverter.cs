/*
 * Negates a bool in both directions, so a property bound through it is shown, and written back, as
 * its logical inverse.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

#endregion

namespace WPFHelpers.Converters;

public class BoolToOppositeConverter : IValueConverter
{
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // The unboxing cast needs a boxed bool; a null value or any other type throws instead of
        // giving a default.
        return !(bool)value;
    }

    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Same negation as Convert, so a value that goes there and back comes out as it started.
        return !(bool)value;
    }
}
