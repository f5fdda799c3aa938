/*
 * Returns every value of the bound value's enum type, so the current value only selects the type;
 * binding an enum property this way yields the full set of options for a list. ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace WPFHelpers.Converters
{
    public class EnumTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                                 object parameter, CultureInfo culture)
        {
            return Enum.GetValues(value.GetType());
        }

        public object ConvertBack(object value, Type targetType,
                                     object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
