/*
 * Wraps ExponentialToDoubleConverter for WPF bindings: both directions turn the value into text,
 * with null becoming "0", and hand that text to the wrapped converter.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Data;

namespace WPFHelpers.Converters
{
    public class DoubleTypeConverter :  IValueConverter
    {
        ExponentialToDoubleConverter _real = new ExponentialToDoubleConverter();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value == null ? "0" : value.ToString();
            // The thread's current culture is passed on instead of the culture argument the
            // binding supplies.
            return _real.Convert(strValue, targetType, parameter, Thread.CurrentThread.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value == null ? "0" : value.ToString();

            return _real.ConvertBack(strValue, targetType, parameter, Thread.CurrentThread.CurrentCulture);
        }
    }
}
