/*
 * Converts a bound value by delegating to ExponentialToDoubleConverter with the current thread
 * culture, passing the parameter as the integer nDigits, and returns the string form of the
 * result. A null or non-numeric parameter returns the value unchanged. ConvertBack always returns
 * null.
 */
using System.Windows.Data;
using System;
using System.Globalization;
using System.Threading;

namespace WPFHelpers.Converters
{
    public class DataPointFloatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null) return value;

            if (!int.TryParse(parameter.ToString(), out int nDigits)) return value;

            var c = new ExponentialToDoubleConverter();

            value = c.Convert(value, typeof(double), nDigits, Thread.CurrentThread.CurrentCulture).ToString();

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
