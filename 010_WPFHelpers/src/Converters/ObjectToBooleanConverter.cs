/*
 * Returns true only for a non-null value whose ToString() text is non-empty; ConvertBack throws,
 * so the binding works one way.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace WPFHelpers.Converters;
public class ObjectToBooleanConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value == null)
		{
			return false;
		}
		return value.ToString().Length > 0;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
