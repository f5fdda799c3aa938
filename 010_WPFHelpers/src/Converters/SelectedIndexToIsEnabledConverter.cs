using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts the selected index to value to bool if item is selected
/// </summary>
/// <seealso cref="ValueConverter" />
public class SelectedIndexToIsEnabledConverter : ValueConverter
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
        int retVal;
        // Only a boxed int counts. Null or any other type, such as a numeric string, disables the
        // control.
        if (value is int val)
        { retVal = val; }
        else
        { return false; }

        // Selector.SelectedIndex is -1 when nothing is selected, so 0 and above enable and -1
        // disables.
        return retVal >= 0;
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
