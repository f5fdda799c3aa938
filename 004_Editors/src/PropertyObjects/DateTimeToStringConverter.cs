using System;
using System.Windows.Data;

namespace Editors.PropertyObjects
{
	//Dieser Wert muss eigentlich nicht konvertiert werden, da die DatetimePropertyEditDateTime2 Klasse für die
	//Konvertierung zwischen Datenquelle und WPF Element bereits den Datetime verwenden kann.
	//Die Konvertierung ist dennoch für einfache Texteditoren notwendig
	public class DateTimeToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Null or any non-DateTime value shows as an empty string, whatever the target type.
			var date = value as DateTime?;
			if (date == null)
				return "";
			if (targetType == typeof(string))
			{
				DateTime da = date.Value;
				// Formats with the thread's current culture, not the culture argument.
				return da.ToString();
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var date = value as string; //Das macht Sinn, da diese Konvertierung für einfache string Controls verwendet wird
			object result = null;
			if (targetType == typeof(DateTime?))
			{
				try
				{
					// Null or blank text gives null, as does any target other than DateTime?.
					// Other unparseable text gives UnsetValue, a validation error.
					result = (DateTime?)DateTime.Parse(date);
				}
				catch (Exception)
				{ result = string.IsNullOrWhiteSpace(date) ? null : System.Windows.DependencyProperty.UnsetValue; }
			}

			return result;
		}

	}
}
