/*
 * Converts a mode string in values[0] plus a value in values[1] into display text, and on the way
 * back splits text into mode, double and brush. Convert stores the mode in a field that
 * ConvertBack reads, so ConvertBack uses whichever mode the latest Convert call on this instance
 * saw.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Media;

namespace WPFHelpers.Converters;
public class MaxMinValueDoubleConverter : IMultiValueConverter
{
	string lastKnowTypedValue = "";

	public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values != null)
		{
			if (values.Length > 1)
			{
				try
				{
					// A null mode makes this throw, and the empty catch then lets the method
					// return an empty string.
					lastKnowTypedValue = values[0].ToString();

					if (values[1] != null)
					{
						if (lastKnowTypedValue == "MaxValue")
						{
							if (!string.IsNullOrEmpty(values[1].ToString()))
							{
								return values[1].ToString();
							}
							return float.MaxValue.ToString();
						}
						else if (lastKnowTypedValue == "MinValue")
						{
							if (string.IsNullOrEmpty(values[1].ToString()))
							{
								return float.MinValue.ToString();
							}
							return values[1].ToString();
						}

						// This is only reached when the mode is neither MaxValue nor MinValue, and
						// an unset binding then shows 0.
						if (values[1] == DependencyProperty.UnsetValue)
						{
							return "0";
						}
						return values[1].ToString();
					}
				}
				catch { }
			}
		}
		return "";
	}

	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
	{
		// The slots are mode, parsed number and text brush; gray marks a value equal to the mode's
		// limit, black anything else.
		object[] result = new object[3];
		if(value !=null)
		{
			result[0] = lastKnowTypedValue;
			if (string.IsNullOrEmpty(value.ToString()))
			{
				string valToS = lastKnowTypedValue;
				if (valToS == "MaxValue")
				{
					// The limit is parsed from the same text Convert shows for an empty value; if
					// that parse fails, result[1] stays null.
					if (double.TryParse(float.MaxValue.ToString(), out double MaxValue))
					{
						result[1] = MaxValue;
					}
					result[2] = Brushes.Gray;
				}
				else if (valToS == "MinValue")
				{
					if (double.TryParse(float.MinValue.ToString(), out double MinValue))
					{
						result[1] = MinValue;
					}
					result[2] = Brushes.Gray;
				}
				else
				{
					result[2] = Brushes.Black;
				}
			}
			else
			{
				// Under NumberStyles.Any a comma counts as a group separator, so 1,5 would read as
				// 15; turning it into a point reads 1.5.
				if(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
				{
					if(value.ToString().Contains(","))
					{
						value = value.ToString().Replace(",", ".");
					}	
				}

				// On a failed parse result[1] stays null and target is 0.
				if (double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out double target))
				{
					result[1] = target;
				}

				// Casting to float lets the double parsed from the float limit text compare equal,
				// so that text comes back gray.
				if (lastKnowTypedValue == "MaxValue" && (float)target == float.MaxValue)
				{
					result[2] = Brushes.Gray;
				}
				else if (lastKnowTypedValue == "MinValue" && (float)target == float.MinValue)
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
