/*
 * Formats a bound data point by passing it to ExponentialToDoubleConverter when the parameter
 * parses as an integer digit count, and returns the text of that converter's result. Without such
 * a parameter, the value passes through unchanged. ConvertBack returns null.
 */
using System;
using System.Text;
using System.Windows.Data;

namespace WPFHelpers.Converters
{
    public class DataPointFloatConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int digits = 0;

            if (!(parameter == null))
            {
                if (int.TryParse(parameter.ToString(), out digits))
                {
                    value = (new ExponentialToDoubleConverter().Convert(value, typeof(float), digits, System.Threading.Thread.CurrentThread.CurrentCulture)).ToString();
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
