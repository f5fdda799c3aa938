/*
 * Gives true for a non-empty string and false for null or empty; converting back always yields
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters
{
    public class EmptyStringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is neither null nor a string makes this cast throw
            // InvalidCastException.
            if (string.IsNullOrEmpty((string)value)) return false;
            return true;
        }
   

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
