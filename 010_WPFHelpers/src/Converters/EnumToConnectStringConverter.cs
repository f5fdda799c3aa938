/*
 * Picks a button caption for a redundancy status: the RedundancyServer_btnRun string-table entry
 * for Redundant and RedundancyServer_btnStop for every other value.
 */
using Kernel.Helpers.RedundancyHelper;
using System;
using System.Globalization;
using System.Windows.Data;
using static ConfigSuite.Internationalization.StringTable;

namespace WPFHelpers.Converters
{
    [ValueConversion(typeof(StatusOfRedundancy), typeof(string))]
    public class EnumToConnectStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            StatusOfRedundancy currStatus = StatusOfRedundancy.Redundant;

            // Comparison is by name text, so a string "Redundant" matches as well.
            if (value.ToString() == currStatus.ToString())
            {
                return RedundancyServer_btnRun;
            }
            else
            {
                return RedundancyServer_btnStop;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.ToObject takes only integral or enum values; a caption string passed back
            // throws ArgumentException.
            return Enum.ToObject(typeof(StatusOfRedundancy), value);
        }
    }
}
