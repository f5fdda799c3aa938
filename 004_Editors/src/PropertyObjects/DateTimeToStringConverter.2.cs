/*
 * Converts a nullable DateTime to display text for a WPF binding and parses edited text back,
 * treating blank text as no date.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Editors.PropertyObjects
{
    public class DateTimeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime? d = value as DateTime?;
            if (targetType == typeof(string))
            {
                // A null or non-DateTime value shows as an empty string; the text uses the current
                // thread culture, not the culture argument.
                if (d.HasValue) return d.Value.ToString();
                return "";
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string s = value as string;
            if (targetType == typeof(DateTime?))
            {
                DateTime? d = null;
                try
                {
                    d = DateTime.Parse(s);
                }
                catch (Exception)
                {
                    // Non-blank text that fails to parse returns UnsetValue, so the binding writes
                    // nothing back; null or blank text falls through and clears the date.
                    if (!string.IsNullOrWhiteSpace(s)) return DependencyProperty.UnsetValue;
                    d = null;
                }
                return d;
            }
            return null;
        }
    }
}
