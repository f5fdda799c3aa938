/*
 * Passes a bool through, or negates it, depending on IsOpposite; the constructor sets IsOpposite
 * to true, so the converter inverts by default. Updates from the target are ignored.
 */
#region

using System.Globalization;
using System.Windows.Data;

#endregion

namespace WPFHelpers.Converters;

public class BooleanConverter : ValueConverter
{
    public bool IsOpposite { get; set; }

    public BooleanConverter()
    {
        IsOpposite = true;
    }

    public override object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Any input that is not a bool, null included, falls through to false whatever IsOpposite
        // is.
        var toBeReturend = false;

        if (value is bool boolValue)
        {
            if (IsOpposite)
            {
                toBeReturend = !boolValue;
            }
            else
            {
                toBeReturend = boolValue;
            }
        }

        return toBeReturend;
    }

    public override object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Binding.DoNothing tells WPF to leave the source unchanged, which makes the converter
        // effectively one-way.
        return Binding.DoNothing;
    }
}
