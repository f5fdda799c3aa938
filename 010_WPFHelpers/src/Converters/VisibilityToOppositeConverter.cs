/*
 * Swaps Visible and Collapsed in both directions, so one element can show exactly when the one it
 * is bound to does not.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace WPFHelpers.Converters;

public class VisibilityToOppositeConverter : IValueConverter
{
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Hidden counts as not visible and becomes Visible. So Visible gives Collapsed, Collapsed
        // gives Visible, and Hidden gives Visible.
        return (Visibility)value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
    }

    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Same mapping as Convert, so Hidden does not survive a round trip: Hidden becomes Visible
        // and then Collapsed.
        return (Visibility)value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
    }
}
