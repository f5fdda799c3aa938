/*
 * Shows a data grid column for only one column type, ignoring the parameter. Convert returns
 * Visible when the bound value's text parses as the integer 3, and Collapsed for a null value,
 * non-integer text or any other number. ConvertBack returns Binding.DoNothing, so the target never
 * updates the source.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace WPFHelpers.Converters
{
    public class DatagridColumnTypeVisibilityConverter : ValueConverter
    {

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            int columnType = 0;

            if (value == null)
            {
                return result;
            }
            if (int.TryParse(value.ToString(), out columnType))
            {
                if (columnType == 3)
                {
                    result = Visibility.Visible;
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
