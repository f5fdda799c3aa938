/*
 * Turns any enum value into the array of every value of its enum type; converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters
{   
    public class EnumTypeConverter : IValueConverter
    {
        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here.
            return Enum.GetValues(value.GetType());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
