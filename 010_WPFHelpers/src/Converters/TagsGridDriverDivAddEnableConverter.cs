using System.Globalization;
using System.Windows.Data;
using Kernel.Tag;

namespace WPFHelpers.Converters;

/// <summary>
/// Controls enabled state of TagGridDriverDiv add button
/// </summary>
/// <seealso cref="System.Windows.Data.IValueConverter" />
public class TagsGridDriverDivAddEnableConverter : IValueConverter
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
        ITag tag = null;
        if (value != null)
        {
            // The value is treated as a tag name and looked up through TagManager. A null value or
            // a null lookup result leaves the add button disabled.
            tag = TagManager.GetITag(value.ToString());
            if (tag != null)
            {
                if (tag.Type == EnumTagType.String)
                { return true; }

                // Only String and NumberInList tags enable the add button, and every other tag
                // type returns false.
                if (tag.Type == EnumTagType.NumberInList)
                { return true; }
            }
        }
        return false;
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

        // Joins value and parameter with the '¨' separator of the item strings, so "A" and "B"
        // give "A¨B". A null value gives "¨B", and a null parameter gives "".
        if (parameter != null)
        { return value.ToString() + "¨" + parameter.ToString(); }

        return "";
    }
}
