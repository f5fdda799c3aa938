/*
 * Picks a status colour for a redundancy state by comparing the bound value's text with the names
 * of three StatusOfRedundancy members: Idle gives red, StarPurgeVolume gives orange and
 * StopPurgeVolume gives yellow. Any other text falls through to green. Because the comparison is
 * on strings, the binding can supply either the enum value or its name. ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

using Kernel.Helpers;
using static Kernel.Helpers.RedundancyHelper;

namespace WPFHelpers.Converters
{
    [ValueConversion(typeof(RedundancyHelper.StatusOfRedundancy), typeof(Brush))]
    public class EnumToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            var mode = StatusOfRedundancy.Idle;
            if (mode.ToString() == value.ToString())
            {
                return Brushes.Red;
            }

            mode = StatusOfRedundancy.StarPurgeVolume;
            if (mode.ToString() == value.ToString())
            {
                return Brushes.Orange;
            }


            mode = StatusOfRedundancy.StopPurgeVolume;
            if (mode.ToString() == value.ToString())
            {
                return Brushes.Yellow;
            }


            return Brushes.Green;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
