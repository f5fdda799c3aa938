using System.Globalization;
using System.Windows.Data;
using Kernel.Helpers;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts a tag argument list item to bool
/// </summary>
/// <seealso cref="System.Windows.Data.IValueConverter" />
public class TagsGridDriverItemConverter : IValueConverter
{
    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value produced by the binding source.</param>
    /// <param name="targetType">The type of the binding target property.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null item is read as an empty string, so the field lookup always receives a string.
        if (value == null)
        { value = ""; }

        if (parameter != null)
        {
            int selectedIndex;
            // The parameter is the field index as text, such as "2". A null or non-integer
            // parameter yields "" instead of throwing.
            if (int.TryParse(parameter.ToString(), out selectedIndex))
            {
                return StringLine.GetElement(value.ToString(), selectedIndex, '¨');
            }
            else
            {
                return "";
            }
        }
        return "";
    }

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetType">The type to convert to.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        { value = ""; }

        // Returns the edited text joined to the parameter with '¨', so "abc" and "2" give "abc¨2".
        // A null value gives "¨2", and a null parameter gives "".
        if (parameter != null)
        { return value.ToString() + "¨" + parameter.ToString(); }

        return "";
    }
}
