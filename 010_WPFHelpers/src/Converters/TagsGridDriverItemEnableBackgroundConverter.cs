using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Kernel.Helpers;

namespace WPFHelpers.Converters;

/// <summary>
/// Controls background of item in TagsGridDriverDiv
/// </summary>
/// <seealso cref="System.Windows.Data.IValueConverter" />
public class TagsGridDriverItemEnableBackgroundConverter : IValueConverter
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
        string strItem = "";
        string[] paramCheckVal = null;
        string paramItemValue;

        // Uses the same parameter rules and matching as TagsGridDriverItemEnableConverter, so the
        // background follows the enabled state. It is White wherever that converter returns true
        // and LightGray where it returns false.
        if (value == null)
        { value = ""; }

        if (parameter == null)
        { return Brushes.White; }

        // A plain string parameter, an array with fewer than two elements, or a non-integer index
        // all give White, matching the enabled case.
        paramValue = parameter as string[];
        if (paramValue == null)
        { return Brushes.White; }
        if (paramValue.Length < 2)
        { return Brushes.White; }

        int paramIndex = 0;
        if (int.TryParse(paramValue[0], out paramIndex))
        {
            strItem = StringLine.GetElement(value.ToString(), paramIndex, '¨');
        }
        else
        {
            return Brushes.White;
        }

        // This is an exact, case-sensitive match against the ';'-separated list. Field "b" with
        // list "b;x" gives White, and "B" gives LightGray.
        paramCheckVal = paramValue[1].Split(';');
        for (int i = 0; i < paramCheckVal.Length; i++)
        {
            paramItemValue = paramCheckVal[i];
            if (strItem == paramItemValue)
            { return Brushes.White; }
        }
        return Brushes.LightGray;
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
