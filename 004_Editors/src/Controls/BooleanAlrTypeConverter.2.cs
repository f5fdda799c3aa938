/*
 * Converts between an integer BooleanAlarmType value and its enum member name for WPF bindings:
 * Convert gives the name, and ConvertBack gives the integer for a recognised name.
 */
using System;
using System.Windows.Data;

namespace Editors.Controls
{
    class BooleanAlrTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // System.Convert.ToInt32 accepts any convertible input, such as a boxed int or numeric
            // string; a number with no named member comes back as digits, so 99 yields "99".
            Kernel.Alarm.BooleanAlarmType alarmType = (Kernel.Alarm.BooleanAlarmType)System.Convert.ToInt32(value);
            return alarmType.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Kernel.Alarm.BooleanAlarmType result;
            // With a string value, IsDefined matches member names exactly, while Parse then
            // ignores case.
            if (Enum.IsDefined(typeof(Kernel.Alarm.BooleanAlarmType), value))
                return (int)Enum.Parse(typeof(Kernel.Alarm.BooleanAlarmType), (string)value, true);
            else
                result = (Kernel.Alarm.BooleanAlarmType)0;
            
            return result.ToString();
        }
    }
}
