/*
 * Maps a bool to the localized true or false text from StringTable, and maps that text back to a
 * bool. Values that are not bools are shown through ToString.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using ConfigSuite.Internationalization;

#endregion

namespace WPFHelpers.Converters;

/// <summary>
/// Converts a <see cref="bool" /> value to a localized <see cref="string" />.
/// </summary>
public class BooleanLanguageConverter : IValueConverter
{
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object Convert(
        object? value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // if value is not a boolean type, return the value as string
        if (value is not bool lValue)
        {
            return value?.ToString() ?? string.Empty;
        }

        // ConvertBack compares against these same StringTable strings, so a displayed boolean
        // converts back to the value it came from.
        return lValue ? StringTable.BooleanType_True : StringTable.BooleanType_False;
    }

    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "defined by the interface")]
    public object ConvertBack(
        object? value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Only an exact, case-sensitive match with the localized true text gives true. Null,
        // empty, the false text or any other string all give false. For example, "true" in lower
        // case fails when the table holds "True".
        if (value != null && !string.IsNullOrEmpty(value.ToString()) &&
            value.ToString()!.Equals(StringTable.BooleanType_True))
        {
            return true;
        }

        return false;
    }
}
