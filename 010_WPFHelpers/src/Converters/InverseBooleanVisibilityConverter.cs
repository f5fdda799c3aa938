/*
 * Maps true to Collapsed and false to Visible, and maps back the other way. It shows an element
 * only while a flag is off.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace WPFHelpers.Converters;

public class InverseBooleanVisibilityConverter : IValueConverter
{
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Unboxing needs a bool; null throws rather than defaulting to Visible.
        return (bool)value ? Visibility.Collapsed : Visibility.Visible;
    }

    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Both Hidden and Collapsed map back to true, so only Visible gives false.
        return (Visibility)value != Visibility.Visible;
    }
}
