/*
 * Sets a data grid column's read-only flag from its integer column type. Convert returns true only
 * when the value's text parses as 4 and the parameter, ignoring case, is "HEADER". A null or
 * non-integer value, a null parameter or any other keyword gives false. ConvertBack leaves the
 * source untouched.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace WPFHelpers.Converters
{
    public class DataGridColumnTypeReadOnlyConverter : ValueConverter
    {

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = false;
            int columnType = 0;

            if (value == null)
            {
                return result;
            }
            if (!int.TryParse(value.ToString(), out columnType))
            {
                return result;
            }
            if (parameter == null)
            {
                return result;
            }
            if (parameter.ToString().ToUpper()=="HEADER")
            {
                if (columnType == 4)
                {
                    result = true;
                }
            }

            return result;
        }
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
      
    }
}
