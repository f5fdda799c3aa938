/*
 * Converts Data Exchange write values between .NET objects and invariant-culture strings, keyed by
 * a tag type. SerializeValue turns an object into text. TryDeserializeValue trims and parses text
 * back into an int, double, bool or DateTime through private TryParse helpers, which return an
 * error reason instead of throwing. The helpers share one rule for comma and dot separators and
 * one set of boolean words, so "yes" or "on" also parses as a number. Every member is static and
 * no state is kept between calls.
 */
using System;
using System.Globalization;
using Kernel.Tag;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Shared conversion helpers for Data Exchange write values.
    /// </summary>
    public abstract class DataExchangeValueConverter
    {
        public static string ToDataTypeName(EnumTagType type)
        {
            // String and any value outside the listed cases share one branch, so an unknown type
            // is named "String".
            switch (type)
            {
                case EnumTagType.String:
                default:
                    return "String";
                case EnumTagType.Float:
                    return "Float";
                case EnumTagType.DateTime:
                    return "DateTime";
                case EnumTagType.Boolean:
                    return "Boolean";
                case EnumTagType.Integer:
                    return "Integer";
            }
        }

        public static string SerializeValue(object value, EnumTagType type)
        {
            // A null value is written as an empty string for every type, before any conversion
            // runs.
            if (value == null) return "";
            // A DateTime going to a String tag is written as round-trip "O" text in UTC, not as
            // the culture's date text that the default branch would give.
            if (type == EnumTagType.String && value is DateTime stringDateValue)
                return stringDateValue.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture);

            switch (type)
            {
                case EnumTagType.Integer:
                    // Convert.ToInt32 throws if the value cannot be converted or is out of range,
                    // so this method can throw where TryDeserializeValue would return false.
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                case EnumTagType.Float:
                    // "R" keeps enough digits for the double to parse back to the same value.
                    double doubleValue = ToDouble(value);
                    return doubleValue.ToString("R", CultureInfo.InvariantCulture);

                case EnumTagType.Boolean:
                    bool boolValue = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                    return boolValue.ToString(CultureInfo.InvariantCulture);

                case EnumTagType.DateTime:
                    // Converting to UTC first makes the "O" output end in Z. A Local or
                    // Unspecified value is shifted by the machine's offset, so serialising then
                    // deserialising gives back local time.
                    var dateValue = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    dateValue = dateValue.ToUniversalTime();
                    return dateValue.ToString("O", CultureInfo.InvariantCulture);

                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            }
        }

        public static bool TryDeserializeValue(string value, EnumTagType type, out object convertedValue, out string errorMessage)
        {
            // A null input is treated as empty. String tags take it as-is without trimming, while
            // each parser trims and rejects empty text.
            string input = value ?? "";
            errorMessage = "";

            switch (type)
            {
                case EnumTagType.String:
                    convertedValue = input;
                    return true;

                case EnumTagType.Integer:
                    if (TryParseInteger(input, out int intValue, out string intError))
                    { convertedValue = intValue; return true; }
                    errorMessage = BuildInvalidConversionMessage(input, type, intError);
                    convertedValue = null;
                    return false;

                case EnumTagType.Float:
                    if (TryParseFloat(input, out double doubleValue, out string floatError))
                    { convertedValue = doubleValue; return true; }
                    errorMessage = BuildInvalidConversionMessage(input, type, floatError);
                    convertedValue = null;
                    return false;

                case EnumTagType.Boolean:
                    if (TryParseBoolean(input, out bool boolValue))
                    { convertedValue = boolValue; return true; }
                    // The boolean parser gives no reason of its own, so the accepted forms are
                    // listed here.
                    errorMessage = BuildInvalidConversionMessage(input, type,
                        "Use true/false, 1/0, on/off, yes/no, or a numeric value.");
                    convertedValue = null;
                    return false;

                case EnumTagType.DateTime:
                    if (TryParseDateTime(input, out DateTime dateValue, out string dateError))
                    { convertedValue = dateValue; return true; }
                    errorMessage = BuildInvalidConversionMessage(input, type, dateError);
                    convertedValue = null;
                    return false;

                default:
                    errorMessage = $"Unsupported tag type '{type}'.";
                    convertedValue = null;
                    return false;
            }
        }

        private static double ToDouble(object value)
        {
            // Strings first get their separators normalised, so "1,5" gives 1.5. double.Parse
            // throws on text that is still invalid.
            if (value is string stringValue)
                return double.Parse(NormalizeDecimalString(stringValue), NumberStyles.Float, CultureInfo.InvariantCulture);

            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static bool TryParseBoolean(string input, out bool value)
        {
            value = false;
            string text = (input ?? "").Trim();
            if (text.Length == 0)
                return false;

            // bool.TryParse takes "true" and "false" in any case before the word list is checked.
            if (bool.TryParse(text, out value))
                return true;

            string lower = text.ToLowerInvariant();
            switch (lower)
            {
                case "1":
                case "yes":
                case "y":
                case "on":
                    value = true;
                    return true;

                case "0":
                case "no":
                case "n":
                case "off":
                    value = false;
                    return true;
            }

            // Last fallback: any number that is not zero is true. So "2" and "-0.5" give true and
            // "0.0" gives false. "NaN" fails because TryParseFloat rejects it.
            if (TryParseFloat(text, out double numericValue, out _))
            {
                value = numericValue != 0.0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gives 1 or 0 for Integer and Float tags. "1" and "0" are left out, so digits reach the
        /// numeric parsers unchanged.
        /// </summary>
        private static bool TryParseBooleanWord(string input, out int value)
        {
            value = 0;
            string text = (input ?? "").Trim();
            if (text.Length == 0)
                return false;

            if (bool.TryParse(text, out bool booleanValue))
            {
                value = booleanValue ? 1 : 0;
                return true;
            }

            string lower = text.ToLowerInvariant();
            switch (lower)
            {
                case "on":
                case "yes":
                case "y":
                    value = 1;
                    return true;

                case "off":
                case "no":
                case "n":
                    value = 0;
                    return true;
            }

            return false;
        }

        private static bool TryParseInteger(string input, out int value, out string errorMessage)
        {
            string text = (input ?? "").Trim();
            if (text.Length == 0)
            {
                value = 0;
                errorMessage = "Empty values cannot be written to Integer tags.";
                return false;
            }

            // Boolean words are checked before numbers, so "on" becomes 1 and "false" becomes 0.
            if (TryParseBooleanWord(text, out value))
            {
                errorMessage = "";
                return true;
            }

            string normalized = NormalizeDecimalString(text);
            // NumberStyles.Integer allows a sign but no separators or decimals, so "42" and "-7"
            // are done here.
            if (int.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                errorMessage = "";
                return true;
            }

            // Fallback for fractional or exponent text. The value is truncated toward zero: "12.9"
            // gives 12, "-3.7" gives -3, "1.234,9" gives 1234. The range is checked after
            // truncation, so "3000000000" fails.
            if (decimal.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal decimalValue))
            {
                decimalValue = decimal.Truncate(decimalValue);
                if (decimalValue < int.MinValue || decimalValue > int.MaxValue)
                {
                    value = 0;
                    errorMessage = $"The value is outside the Integer range ({int.MinValue.ToString(CultureInfo.InvariantCulture)} to {int.MaxValue.ToString(CultureInfo.InvariantCulture)}).";
                    return false;
                }

                value = decimal.ToInt32(decimalValue);
                errorMessage = "";
                return true;
            }

            value = 0;
            errorMessage = "The value is not a valid whole number.";
            return false;
        }

        private static bool TryParseFloat(string input, out double value, out string errorMessage)
        {
            string text = (input ?? "").Trim();
            if (text.Length == 0)
            {
                value = 0;
                errorMessage = "Empty values cannot be written to Float tags.";
                return false;
            }

            // Boolean words become 1.0 or 0.0, the same mapping used for Integer tags.
            if (TryParseBooleanWord(text, out int booleanValue))
            {
                value = booleanValue;
                errorMessage = "";
                return true;
            }

            string normalized = NormalizeDecimalString(text);
            if (double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                // Any text that parses to NaN or an infinity is rejected, because Data Exchange
                // cannot write such values.
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    errorMessage = "NaN and Infinity are not valid Data Exchange write values.";
                    return false;
                }

                errorMessage = "";
                return true;
            }

            value = 0;
            errorMessage = "The value is not a valid number.";
            return false;
        }

        private static bool TryParseDateTime(string input, out DateTime value, out string errorMessage)
        {
            string text = (input ?? "").Trim();
            if (text.Length == 0)
            {
                value = DateTime.MinValue;
                errorMessage = "Empty values cannot be written to DateTime tags.";
                return false;
            }

            // RoundtripKind keeps the parsed Kind: text ending in Z gives Utc, and text without
            // zone information gives Unspecified.
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
            {
                value = NormalizeDateTime(value);
                errorMessage = "";
                return true;
            }

            errorMessage = "Use an ISO or invariant DateTime value, for example 2026-06-05T14:30:00Z.";
            return false;
        }

        /// <summary>
        /// Same parse and normalisation as TryParseDateTime, but throws on invalid text instead of
        /// returning false.
        /// </summary>
        private static DateTime ParseInvariantDateTime(string text)
        {
            var parsed = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return NormalizeDateTime(parsed);
        }

        private static DateTime NormalizeDateTime(DateTime value)
        {
            // DateTime.MinValue is returned exactly as is, so it is never shifted by the local
            // offset.
            if (value == DateTime.MinValue)
                return value;

            // Only UTC values are converted to local time. Local and Unspecified values pass
            // through unchanged.
            if (value.Kind == DateTimeKind.Utc)
                return value.ToLocalTime();

            return value;
        }

        private static string NormalizeDecimalString(string text)
        {
            string value = (text ?? "").Trim();
            int comma = value.LastIndexOf(',');
            int dot = value.LastIndexOf('.');

            // When both separators appear, the one that comes last is the decimal mark. "1.234,56"
            // removes the dots and swaps the comma, giving "1234.56". "1,234.56" removes the
            // commas, giving "1234.56".
            if (comma >= 0 && dot >= 0)
            {
                char thousands = comma > dot ? '.' : ',';
                value = value.Replace(thousands.ToString(), "", StringComparison.Ordinal);
                return thousands == '.' ? value.Replace(',', '.') : value;
            }

            // A comma alone is always read as the decimal mark, so "3,5" gives "3.5" and "1,234"
            // gives "1.234".
            if (comma >= 0)
                return value.Replace(',', '.');

            return value;
        }

        private static string BuildInvalidConversionMessage(string input, EnumTagType type, string reason)
        {
            string sample = FormatSample(input);
            // A blank reason adds nothing. Otherwise the reason is trimmed and added after one
            // space.
            string suffix = string.IsNullOrWhiteSpace(reason) ? "" : " " + reason.Trim();
            return $"Could not convert value '{sample}' to {ToDataTypeName(type)}.{suffix}";
        }

        private static string FormatSample(string input)
        {
            // Line breaks are escaped so the error message stays on one line. Escaping happens
            // before the length check, so each escaped break counts as two characters.
            string value = (input ?? "").Replace("\r", "\\r", StringComparison.Ordinal).Replace("\n", "\\n", StringComparison.Ordinal);
            // Text longer than 96 characters is cut to its first 96 characters, and "..." is added
            // after the cut.
            if (value.Length <= 96)
                return value;

            return value.Substring(0, 96) + "...";
        }
    }
}
