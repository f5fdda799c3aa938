/*
 * Returns true only for a non-null value whose ToString() text is non-empty; ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace WPFHelpers.Converters;
public class StringNotEmptyConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value == null)
		{
			return false;
		}
		return !string.IsNullOrEmpty(value.ToString());
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
