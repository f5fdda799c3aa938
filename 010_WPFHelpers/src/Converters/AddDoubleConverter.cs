/*
 * Adds the bound value and the converter parameter as doubles and clamps the result at zero.
 */
namespace WPFHelpers.Converters;

public class AddDoubleConverter : ValueConverter
{
    public override object Convert(
        object value,
        Type targetType,
        object parameter,
        System.Globalization.CultureInfo culture)
    {
        // Example: value 5 and parameter -8 sum to -3, which fails this check and returns 0d.
        if (System.Convert.ToDouble(value) + System.Convert.ToDouble(parameter) > 0)
        {
            return System.Convert.ToDouble(value) + System.Convert.ToDouble(parameter);
        }

        return 0d;
    }
}
