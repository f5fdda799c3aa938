/*
 * Shows a redundancy status as localized text by passing its name to RedundancyHelper.Localize.
 */
using Kernel.Helpers.RedundancyHelper;
using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters
{
    [ValueConversion(typeof(StatusOfRedundancy), typeof(string))]
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return RedundancyHelper.Localize(value.ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.ToObject takes only integral or enum values, so a localized string throws
            // ArgumentException.
            return Enum.ToObject(typeof(StatusOfRedundancy), value);
        }
    }
}
