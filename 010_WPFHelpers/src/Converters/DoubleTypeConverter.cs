/*
 * Uses one shared ExponentialToDoubleConverter for both directions, turning the input into a
 * string first and substituting "0" for null. The culture supplied by the binding is ignored in
 * favour of the current thread culture, so parsing and formatting follow the thread's settings
 * rather than the binding's language.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Threading;

namespace WPFHelpers.Converters
{
    public class DoubleTypeConverter : IValueConverter
    {
        private ExponentialToDoubleConverter eng = new ExponentialToDoubleConverter();

        public object Convert(object value, Type targetType,
                                 object parameter, CultureInfo culture)
        {
            var v = value == null ? "0" : value.ToString();
            return eng.Convert(v, targetType, parameter, Thread.CurrentThread.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType,
                                     object parameter, CultureInfo culture)
        {
            var v = value == null ? "0" : value.ToString();
            return eng.ConvertBack(v, targetType, parameter, Thread.CurrentThread.CurrentCulture);
        }
    }
}
