using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters;

/// <summary>
/// A converter that allows you to set the width of a grid column relative to
/// the actual width of the data grid parent object.
/// </summary>
public class GridColumnsWidthConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (parameter != null)
        {
            double x;
            // The parameter is the offset to subtract, parsed with the current culture; for
            // example, width 300 and "50" give 250.
            if (double.TryParse(parameter.ToString(), out x))
            {
                if (value is double width)
                {
                    // The result is clamped so it never goes negative: width 40 and offset 50 give
                    // 0.
                    if (width - x > 0)
                    {
                        return width - x;
                    }

                    return 0;
                }

                return 0;
            }

            return 0;
        }

        // A missing parameter, an unparsable one, or a non-double value all yield width 0.
        return 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
