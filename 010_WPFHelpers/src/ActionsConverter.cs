/*
 * Converts between the Actions enum and its integer value for WPF bindings, in both directions.
 */
using System;
using Kernel.Helpers;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers
{
    /// <summary>
    /// Конвертирует действия
    /// </summary>
    public class ActionsConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
		    return (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any integer is accepted, including one that matches no named Actions member.
            return Enum.ToObject(typeof(Actions), value);
        }
       
    }
}
