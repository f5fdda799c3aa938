/*
 * Converts between Link.Actions values and integers for WPF bindings: Convert casts the bound
 * value to int, and ConvertBack rebuilds the enum from it.
 */
using System;

namespace WPFHelpers
{
    public class ActionsConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Enum.ToObject(typeof(Link.Actions), value);
        }
    }
}
