/*
 * Turns a numeric alarm-type value into its BooleanAlarmType member name for WPF binding display,
 * and turns a member name back into its integer value.
 */
using Kernel.Alarm;
using System;
using System.Globalization;
using System.Windows.Data;

#nullable disable
namespace Editors.Controls;

internal class BooleanAlrTypeConverter : IValueConverter
{
  public object Convert(
    object value,
    Type targetType,
    object parameter,
    CultureInfo culture)
  {
    // The value is converted to an integer before the cast, so an integer with no matching member
    // comes out as its digits.
    return ((BooleanAlarmType) System.Convert.ToInt32(value)).ToString();
  }

  public object ConvertBack(
    object value,
    Type targetType,
    object parameter,
    CultureInfo culture)
  {
    return Enum.IsDefined(typeof (BooleanAlarmType), value) ? (int) Enum.Parse(typeof (BooleanAlarmType), (string) value, true) : default (BooleanAlarmType).ToString();
  }
}
