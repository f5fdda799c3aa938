/*
 * Converts a byte alpha channel (0–255) into a percentage string for editing, and converts edited
 * percentage text back into that byte.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Controls.ColorPicker
{
	public sealed class AlphaConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			float a;
			// The value is unboxed as a byte, so 255 becomes "100" and 128 becomes about 50.2.
			a = System.Convert.ToSingle((byte)value) / 255.0f;
			a *= 100.0f;
			return a.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string strVal = value as string;
			if (strVal != null)
				return System.Convert.ToByte(System.Convert.ToSingle(strVal) / 100.0f * 255.0f);

			// Any non-string input falls back to fully transparent.
			return (byte)0;
		}
	}
}
