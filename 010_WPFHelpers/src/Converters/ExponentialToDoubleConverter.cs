using ConfigSuite.ProjectSettings;
using System;
using System.Globalization;
using System.Linq;
#if WINDOWS
using System.Windows.Data;
#endif

namespace WPFHelpers.Converters
{
    public class ExponentialToDoubleConverter
#if WINDOWS
        : IValueConverter
#endif
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null) return 0;

            double doubleValue = 0;
            // Non-numeric text is returned unchanged, so the binding shows what was typed.
            if (!double.TryParse(value.ToString(), out doubleValue)) return value;

            doubleValue = System.Convert.ToDouble(value);
            getDecimalCount(doubleValue, culture);
            // A converter parameter overrides the project-wide decimals setting; with parameter
            // "2", 3.14159 is shown as "3.14".
            var decimals = parameter is null ? ProjectSettingsHandler.Decimals : int.Parse(parameter.ToString());
            return String.Format("{0:f" + decimals + "}", doubleValue).ToLower();
        }

   
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null) return 0;

            string val = value.ToString();

            // Either separator is accepted: the other one is rewritten to the current culture's,
            // so "1,5" parses as 1.5 under a "." culture.
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (val.Contains(","))
                {
                    val = val.Replace(",", ".");
                }
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (val.Contains("."))
                {
                    val = val.Replace(".", ",");
                }
            }

            return double.TryParse(val, out
                                         double result)? System.Convert.ToDouble(result): value;
      
        }

        public static int getDecimalCount(Nullable<double> doubleValue, CultureInfo culture)
        {
            // Null, or a value without the culture's separator, gives 0; the count is capped at
            // 14.
            if (doubleValue.HasValue == false) return 0;
            int result = 0;
            string decimals="";
            if (doubleValue.ToString().Contains(culture.NumberFormat.NumberDecimalSeparator))
            {
                decimals = doubleValue.ToString().Split(culture.NumberFormat.NumberDecimalSeparator.ToString()[0])[1];

                if (decimals.ToUpper().Contains("E"))
                {
                    // With an exponent, all mantissa digits are counted: 1.5E-05 gives 2.
                    decimals =Math.Abs(long.Parse(doubleValue.ToString().Split(culture.NumberFormat.NumberDecimalSeparator.ToString()[0])[0] + decimals.ToUpper().Split('E')[0])).ToString();

                }
                else
                {
                    decimals = long.Parse(decimals).ToString().PadLeft(decimals.Length, '0');
                }

            }

            return Math.Min(decimals.Length+ result,14);
        }
    }
}
