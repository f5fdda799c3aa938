/*
 * Parses strings into nullable numbers and dates, and formats doubles with a dot separator. Each
 * parse returns null rather than throwing, including on null input or overflow.
 */
using ConfigSuite.ProjectSettings;
using System.Globalization;

namespace WebAppServerApi.Helpers;

public class Converters
{
    public static double? ConvertToDouble(string value)
    {
        try
        {
            // Replaces comma or dot with the current culture's decimal separator, so "3.5" becomes
            // "3,5" under a comma culture. Input with both marks, like "1,234.5", then fails to
            // parse and yields null.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (value.Contains(",")) value = value.Replace(",", ".");
            }
            else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (value.Contains("."))
                    value = value.Replace(".", ",");
            }
            
            
            if (double.TryParse(value, out double doubleValue))
            {
                return doubleValue;
            }
        }
        catch (Exception)
        {
            
        }

        return new double?();
    }

    public static int? ConvertToInt(string value)
    {
        try
        {
            if (int.TryParse(value, out int intValue))
            {
                return intValue;
            }
            else
            {
                // Fallback for decimal text. Convert.ToInt32 rounds half to even, so "2.5" gives 2
                // and "3.5" gives 4; out-of-range values throw and end as null.
                double? doubleresult = ConvertToDouble(value);
                if (doubleresult.HasValue)
                {
                    return Convert.ToInt32(doubleresult.Value);
                }
            }
        }
        catch (Exception)
        {
            
        }

        return new int?();
    }

    public static DateTime? ConvertToDateTime(string value)
    {
        try
        {
            if (string.IsNullOrEmpty(value))
                return new DateTime?();

            // Only the exact project format is accepted; null, empty or mismatching text gives
            // null.
            return DateTime.ParseExact(value, ProjectSettingsHandler.DateTimeFormatWithSeparator, 
                    CultureInfo.InvariantCulture);
        }
        catch
        {
            return new DateTime?();
        }
    }

    public static string ToString(double d)
    {
        // Formats with the current culture, then forces a dot as the decimal separator.
        return d.ToString().Replace(",", ".");
    }
}
