/*
 * Shows an element only when the bound string has text. ConvertBack maps Visible to the fixed
 * string "error" and anything else to an empty string, so a round trip keeps the visibility but
 * not the original text.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace WPFHelpers.Converters;

/// <summary>
/// Converts a <see cref="string" /> value to
/// a <see cref="Visibility" />.
/// </summary>
public class EmptyStringToVisibilityConverter : IValueConverter
{
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object Convert(
        object? value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // The cast assumes a string, so any other type throws InvalidCastException. A string made
        // only of whitespace has a nonzero length and stays Visible.
        if (value != null && ((string)value).Length != 0)
        {
            return Visibility.Visible;
        }

        // Collapsed rather than Hidden, so the element also gives up its layout space.
        return Visibility.Collapsed;
    }

    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        if ((Visibility)value == Visibility.Visible)
        {
            return "error";
        }

        return "";
    }
}
