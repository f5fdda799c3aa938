/*
 * Cleans script lines and converts text to numbers. ParseInvalidsCharacter strips the invisible
 * characters listed in a static table and logs a warning for each kind it finds. ConvertToInt and
 * ConvertToDouble throw a bare Exception when nothing parses, while TryToConvertStringToDouble
 * reports failure through its return value.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers;

public class ParserHelper
{
    private static readonly Dictionary<string, string> invalidCharacterTable = new Dictionary<string, string>
    {
        { "\u200B", "Zero-Width Space" },                // U+200B
        { "\u200C", "Zero Width Non-Joiner" },           // U+200C
        { "\u200D", "Zero Width Joiner" },               // U+200D
        { "\u200E", "Left-To-Right Mark" },              // U+200E
        { "\u200F", "Right-To-Left Mark" },              // U+200F
    };

    public static string ParseInvalidsCharacter(string functionName, string line)
    {
        // Each kind is logged once, however often it appears, because Replace removes every
        // occurrence. A null line throws on Contains.
        foreach (var invalidChar in invalidCharacterTable.Keys)

            if (line.Contains(invalidChar))
            {
                var invalidCharName = invalidCharacterTable[invalidChar];

                var logMessage =
                    string.Format(StringTable.Script_InvalidCharacter, functionName, invalidCharName);

                Logger.Log(MessageSeverity.Warning, logMessage);

                line = line.Replace(invalidChar, "");
            }

        return line;
    }

    public static int ConvertToInt(string sValue)
    {
        int value = 0;

        // Booleans map to 1 or 0, and integers pass through. Other numbers are rounded: "true"
        // gives 1, and "3.7" gives 4 under a dot-decimal culture. Null or unparsable text reaches
        // the throw.
        if (int.TryParse(sValue, out value) ||
            bool.TryParse(sValue, out bool boolValue))
        {
            if (bool.TryParse(sValue, out boolValue))
                value = boolValue ? 1 : 0;
            else
                value = Convert.ToInt32(sValue);
        }
        else if (double.TryParse(sValue, out var dbValue))
        {
            // Math.Round defaults to banker's rounding, so 2.5 becomes 2. Values beyond the int
            // range make Convert.ToInt32 throw OverflowException.
            dbValue = Math.Round(dbValue);

            value = Convert.ToInt32(dbValue);
        }
        else
        {
            throw new Exception();
        }

        return value;
    }

    public static double ConvertToDouble(string input)
    {
        if (double.TryParse(input, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out double doubleValue)) 
            return doubleValue;
        
        // Invariant parsing is reached only when the current culture rejects the text.
        if (double.TryParse(input, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out doubleValue)) 
            return doubleValue;
        
        throw new Exception();
    }
    
    public static bool TryToConvertStringToDouble(string inputValue, out double outputValue)
    {
        string decimalSeparator;

        if (System.Globalization.CultureInfo.CurrentCulture is { } culture &&
            culture.NumberFormat is { } numberFormat)
        {
            decimalSeparator = numberFormat.NumberDecimalSeparator;
        }
        else
        {
            decimalSeparator = ",";
        }

        string input = inputValue;

        // Under a comma culture "3.5" becomes "3,5" and parses to 3.5. Other separators leave the
        // text unchanged.
        if (decimalSeparator == ",")
        {
            if (inputValue != null)
                input = inputValue.Replace(".", decimalSeparator);
        }
        else if (decimalSeparator == ".")
        {
            if (inputValue != null)
                input = inputValue.Replace(",", decimalSeparator);
        }

        // Null input stays null, so TryParse returns false.
        return double.TryParse(input, out outputValue);
    }
}
