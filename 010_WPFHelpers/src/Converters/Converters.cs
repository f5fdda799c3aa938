/*
 * WPF value converters that turn bound values into display text and back. Redundancy status values
 * become localized text or a run/stop caption, and option labels are mapped to resource keys and
 * looked up in the string table. Numbers are shown with a set count of decimals and parsed back
 * after swapping comma and dot to suit the current culture. The converters keep no instance state;
 * the only shared data is the static label-to-key map, and getDecimalCount is a standalone helper.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;

using ConfigSuite;
using ConfigSuite.Internationalization;

using Kernel.Helpers;

namespace WPFHelpers.Converters
{
    /// <summary>
    /// Shows a redundancy status as text from RedundancyHelper.Localize; ConvertBack turns a value
    /// back into the status enum through Enum.ToObject, which needs an integral value rather than
    /// the displayed text.
    /// </summary>
    [ValueConversion(typeof(RedundancyHelper.StatusOfRedundancy), typeof(String))]
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must not be null, since ToString is called on it directly; its enum name
            // is what gets localized.
            return RedundancyHelper.Localize(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Enum.ToObject(typeof(RedundancyHelper.StatusOfRedundancy), value);
        }
    }

    /// <summary>
    /// Chooses a button caption from a redundancy status rather than localizing the status itself.
    /// </summary>
    [ValueConversion(typeof(RedundancyHelper.StatusOfRedundancy), typeof(String))]
    public class EnumToConnectStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Compares by name: casting 0 to the enum and calling ToString gives that member's
            // name, so a matching value yields btnRun and any other value, such as 1, yields
            // btnStop.
            return (value.ToString() == ((RedundancyHelper.StatusOfRedundancy)0).ToString()) ? StringTable.RedundancyServer_btnRun : StringTable.RedundancyServer_btnStop;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Enum.ToObject(typeof(RedundancyHelper.StatusOfRedundancy), value);
        }
    }

    /// <summary>
    /// Translates fixed option labels into the string table's current culture, leaving unknown
    /// labels as they are.
    /// </summary>
    public class LocalizedOptionConverter : IValueConverter
    {
        // Dictionary mapping option values to resource keys for localization
        private static readonly Dictionary<string, string> ValueToResourceKeyMap = new Dictionary<string, string>
        {
            { "Audit", "ComboValue_Audit" },
            { "Table", "ComboValue_Table" },
            { "History", "ComboValue_History" },
            { "CSV", "ComboValue_CSV" },
            { "Bar", "ComboValue_Bar" },
            { "Column", "ComboValue_Column" },
            { "Scatter", "ComboValue_Scatter" },
            { "Line", "ComboValue_Line" },
            { "Area", "ComboValue_Area" },
            { "All", "ComboValue_All" },
            { "OnlyRows", "ComboValue_OnlyRows" },
            { "OnlyColumns", "ComboValue_OnlyColumns" },
            { "None", "ComboValue_None" },
            { "Generic", "ComboValue_Generic" },
            { "Single Scale", "ComboValue_SingleScale" },
            { "Multiple Scales", "ComboValue_MultipleScales" },
            { "Multiple Scales Stacked", "ComboValue_MultipleScalesStacked" },
            { "Scale Mode", "Trend_ScaleMode" },
            { "Contains", "Rbs_Operator_Contains" },
            { "Different Than", "Rbs_Operator_DifferentThan" },
            { "Does not Contain", "Rbs_Operator_DoesNotContain" },
            { "Equals To", "Rbs_Operator_EqualsTo" },
            { "Greater Than", "Rbs_Operator_GreaterThan" },
            { "Greater or Equals To", "Rbs_Operator_GreaterOrEqualsTo" },
            { "Less Than", "Rbs_Operator_LessThan" },
            { "Less or Equals To", "Rbs_Operator_LessOrEqualsTo" },
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string inputString = value == null ? null : value.ToString();

            if (string.IsNullOrEmpty(inputString))
                return inputString;

            string resourceKey;
            // Lookup is exact and case-sensitive, so "csv" or a label with extra spaces is not
            // mapped and comes back unchanged.
            if (ValueToResourceKeyMap.TryGetValue(inputString, out resourceKey))
            {
                // Try to get localized string using the resource key
                string localizedString = StringTable.ResourceManager.GetString(resourceKey, StringTable.Culture);
                // A missing or empty resource falls through to the original text rather than
                // showing a blank.
                if (!string.IsNullOrEmpty(localizedString))
                    return localizedString;
            }

            // Fallback: return original string
            return inputString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Passes the text through as is, so the bound source receives the localized label, not
            // the resource key or the original option name.
            return value;
        }
    }

    public class ExponentialToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0; // Handle null values

            double inputValue;
            // Parsing uses the current culture, so the value's text form must use that culture's
            // separators.
            if (double.TryParse(value.ToString(), out inputValue))
            {
                int decimalPlaces = 0;
                if (parameter == null)
                {
                    // With no converter parameter the project-wide decimal setting applies; a
                    // parameter must be integer text, since int.Parse throws otherwise.
                    decimalPlaces = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Decimals;
                }
                else
                {
                    decimalPlaces = int.Parse(parameter.ToString());
                }

                // Builds a fixed-point format such as "{0:f2}", so 1.23456 with parameter "2"
                // gives "1.23" and 1.5E-3 gives "0.00"; the result is then lowercased.
                return string.Format("{0:f" + decimalPlaces + "}", inputValue).ToLower();
            }

            // If conversion fails, return the value as is
            return value;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0; // Handle null values


            string inputValue = value.ToString();

            //Search for decimals on the string. if their variant is present, than a fitting replacement is to be found.

            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (inputValue.Contains(","))
                {
                    inputValue = inputValue.Replace(",", ".");
                }
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (inputValue.Contains("."))
                {
                    inputValue = inputValue.Replace(".", ",");
                }
            }


            //then, parse it



            double doubleValue;
            if (double.TryParse(inputValue, out doubleValue))
            {
                // doubleValue is already a double, so the result is that parsed number, boxed as a
                // double.
                return System.Convert.ToDouble(doubleValue);
            }

            // If conversion fails, return the value as is
            return value;
        }

        /// <summary>
        /// Counts the digits after the decimal separator in the value's text form, capped at 14;
        /// null, or text without the separator, gives 0.
        /// </summary>
        static public int getDecimalCount(double? doubleValue, System.Globalization.CultureInfo culture)
        {
            if (doubleValue == null)
            {
                return 0;
            }
            int output = 0;
            string strDecimals = "";
            // ToString formats with the current culture while the separator comes from culture; if
            // the two differ, the separator may not be found and the count is 0.
            if (doubleValue.ToString().Contains(culture.NumberFormat.NumberDecimalSeparator))
            {
                strDecimals = doubleValue.ToString().Split(culture.NumberFormat.NumberDecimalSeparator.ToString()[0])[1];
                if (strDecimals.ToUpper().Contains("E"))
                {
                    // For exponent form, the mantissa's integer and fraction digits are joined, so
                    // "1.5E-05" gives "1" + "5" = 15, a count of 2; Math.Abs drops a minus sign.
                    strDecimals = Math.Abs(long.Parse(doubleValue.ToString().Split(culture.NumberFormat.NumberDecimalSeparator.ToString()[0])[0] + (strDecimals.ToUpper().Split('E')[0]))).ToString();

                }
                else
                {
                    // Parsing strips leading zeros and PadLeft restores them, so the fraction
                    // "0025" from 3.0025 keeps length 4.
                    strDecimals = long.Parse(strDecimals).ToString().PadLeft(strDecimals.Length, '0');
                }
            }

            // output stays 0, so the result is the digit string's length alone, capped at 14.
            return Math.Min(strDecimals.Length + output, 14);

        }



    }
}
