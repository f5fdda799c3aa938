using System.Globalization;
using System.Windows.Data;
using Kernel.Helpers;

namespace WPFHelpers.Converters;

/// <summary>
/// Controls isEnabled state of TagGridDriverDivItem
/// </summary>
/// <seealso cref="System.Windows.Data.IValueConverter" />
public class TagsGridDriverItemEnableConverter : IValueConverter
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
        string[] paramValue = null;
        Int32 paramIndex = 0;
        string strItem = "";
        string[] paramCheckVal = null;

        if (value == null)
        { value = ""; }

        if (parameter == null)
        { return true; }

        // The parameter must be a string array, such as one built with x:Array. Element 0 is the
        // field index, and element 1 is a ';'-separated list of values that enable the item. A
        // plain string, or an array with fewer than two elements, leaves the item enabled.
        paramValue = parameter as string[];
        if (paramValue == null)
        { return true; }
        if (paramValue.Length < 2)
        { return true; }

        // A non-integer index also leaves the item enabled rather than disabling it.
        if (int.TryParse(paramValue[0], out paramIndex))
        {
            strItem = StringLine.GetElement(value.ToString(), paramIndex, '¨');
        }
        else
        {
            return true;
        }

        // The comparison is exact and case-sensitive. Field "b" with list "b;x" enables, while
        // field "B" disables. An empty list entry, as in "b;", matches an empty field.
        paramCheckVal = paramValue[1].Split(';');
        for (int i = 0; i < paramCheckVal.Length; i++)
        {
            var paramItemValue = paramCheckVal[i];
            if (strItem == paramItemValue)
            { return true; }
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

        // Joins value and parameter with '¨', so "A" and "B" give "A¨B". A null value gives "¨B",
        // and a null parameter gives "".
        if (parameter != null)
        { return value.ToString() + "¨" + parameter.ToString(); }

        return "";
    }
}
