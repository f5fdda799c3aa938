/*
 * Colors a redundancy status for display: Redundant is red, Standby orange, ErrorSimulation
 * yellow, and any other value green; converting back gives null.
 */
using Kernel.Helpers.RedundancyHelper;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace WPFHelpers.Converters
{
    [ValueConversion(typeof(StatusOfRedundancy), typeof(Brush))]
    public class EnumToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            StatusOfRedundancy currStatus = StatusOfRedundancy.Redundant;

            // Matching is by name text, so an enum value and a string with the same name both
            // match; a null value throws here.
            if (currStatus.ToString() == value.ToString())
            {
                return Brushes.Red;
            }
            else if (StatusOfRedundancy.Standby.ToString() == value.ToString())
            {
                return Brushes.Orange;
            }else if (StatusOfRedundancy.ErrorSimulation.ToString() == value.ToString())
            {
                return Brushes.Yellow;
            }
            else
            {
                return Brushes.Green;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
