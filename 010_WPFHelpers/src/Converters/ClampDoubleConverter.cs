using System;
using System.Windows;
using System.Globalization;

namespace WPFHelpers.Converters;
public class ClampDoubleConverter : ValueConverter
{
	/// <summary>Adds the offset from the first parameter value.
	/// You can set two more parameter values separated by "|". The first will be the min clamp and the second the max clamp.
	/// </summary>
	public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Null converts to 0; non-numeric text throws.
		double v = System.Convert.ToDouble(value);
		var p = (parameter?.ToString() ?? "").Split('|');
		// Parts parse with invariant culture; missing or unparsable ones mean no offset or no
		// limit.
		double off = p.Length>0 && double.TryParse(p[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double o) ? o : default;
		double min = p.Length>1 && double.TryParse(p[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double o2) ? o2 : double.MinValue;
		double max = p.Length>2 && double.TryParse(p[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double o3) ? o3 : double.MaxValue;
		// "5|0|100" with 98 gives 100; min above max throws.
		return Math.Clamp(v+off, min, max);
	}
}
