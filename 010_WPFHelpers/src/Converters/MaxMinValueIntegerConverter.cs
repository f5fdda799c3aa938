/*
 * Converts a mode string in values[0] plus a value in values[1] into display text, and on the way
 * back splits text into mode, int and brush. ConvertBack reads the mode that the latest Convert
 * call stored in the field.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Media;

namespace WPFHelpers.Converters;
public class MaxMinValueIntegerConverter : IMultiValueConverter
{
	string lastKnowTypedValue = "";

	public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values != null)
		{
			if (values.Length > 1 && values[1] != null)
			{
				// A null mode passes the null check and falls through to the plain-value branch.
				lastKnowTypedValue = values[0]?.ToString();

				if (lastKnowTypedValue == "MaxValue")
				{
					if (string.IsNullOrEmpty(values[1].ToString()))
					{
						return int.MaxValue.ToString();
					}
					return values[1].ToString();
				}

				if (lastKnowTypedValue == "MinValue")
				{
					if (!string.IsNullOrEmpty(values[1].ToString()))
					{
						return values[1].ToString();
					}
					return int.MinValue.ToString();
				}

				if (values[1] == DependencyProperty.UnsetValue)
				{
					return "0";
				}
				return values[1].ToString();
			}
		}
		return "";
	}

	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
	{
		object[] result = new object[3];
		if (value != null)
		{
			result[0] = lastKnowTypedValue;

			// Empty text in a limit mode is read as that limit, shown gray.
			if (string.IsNullOrEmpty(value.ToString()))
			{
				string txt = lastKnowTypedValue;
				if (txt == "MaxValue")
				{
					result[1] = int.MaxValue;
					result[2] = Brushes.Gray;
				}
				else if (txt == "MinValue")
				{
					result[1] = int.MinValue;
					result[2] = Brushes.Gray;
				}
				else
				{
					result[2] = Brushes.Black;
				}
			}
			else
			{
				// Parsing uses the current culture with integer styles, so text such as 1.5 fails,
				// leaving result[1] null and target 0.
				if (int.TryParse(value.ToString(), out int target))
				{
					result[1] = target;
				}

				string valToS = lastKnowTypedValue;
				// Typing the limit itself, e.g. 2147483647 in MaxValue mode, is also shown gray.
				if (valToS == "MaxValue" && target == int.MaxValue)
				{
					result[2] = Brushes.Gray;
				}
				else if (valToS == "MinValue" && target == int.MinValue)
				{
					result[2] = Brushes.Gray;
				}
				else
				{
					result[2] = Brushes.Black;
				}
			}
		}

		return result;
	}
}
