/*
 * Cleans and converts strings taken from parsed command lines: it strips a fixed set of invisible
 * Unicode characters and turns text into int or double values. The character table is the only
 * shared state, and only the stripping method reads it. The three converters are independent. Each
 * one tries several parse attempts in a fixed order, then either throws a plain Exception or
 * returns false once every attempt fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Kernel.Helpers
{
    /// <summary>
    /// Class handling processing of parsed command.
    /// </summary>
    public class ParserHelper
    {
        /// <summary>
        /// Invisible characters removed from parsed lines, with their names.
        /// </summary>
        private static Dictionary<string, string> _invalidCharacterName = new Dictionary<string, string>()
        {
            {"\u200B" , "Zero-Width Space"},
            {"\u200C" , "Zero Width Non-Joiner"},
            {"\u200D" , "Zero Width Joiner"},
            {"\u200E" , "Left-To-Right Mark"},
            {"\u200F" , "Right-To-Left Mark"}
        };

        /// <summary>
        /// Parse invalid characters.
        /// </summary>
        /// <param name="functionName">Function name shown in the message.</param>
        /// <param name="line">Line to parse.</param>
        public static string ParseInvalidsCharacter(string functionName, string line)
        {
            // Each character is checked separately, so every kind that is present logs one Info
            // message; Replace then removes all of its occurrences at once. A null line throws at
            // Contains.
            foreach (string character in _invalidCharacterName.Keys)
            {
                if (line.Contains(character))
                {
                    string information = _invalidCharacterName[character];
                    string message = string.Format(ConfigSuite.Internationalization.StringTable.Script_InvalidCharacter, functionName, information);
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, message);
                    line = line.Replace(character, "");
                }
            }
            return line;
        }

        /// <summary>
        /// Convert input string into integer.
        /// </summary>
        public static int ConvertToInt(string sValue)
        {
            int iValue;
            // The order matters: int first, then double rounded to the nearest integer, then bool.
            // Math.Round uses banker's rounding, so "2.5" gives 2 and "3.5" gives 4. "true" gives
            // 1.
            if (int.TryParse(sValue, out iValue))
            {
                return iValue;
            }
            else
            {
                double dValue;
                if (double.TryParse(sValue, out dValue))
                {
                    dValue = Math.Round(dValue);
                    // A double outside the int range, such as "1e10", makes Convert.ToInt32 throw
                    // an OverflowException instead of the plain Exception below.
                    return Convert.ToInt32(dValue);
                }
                else
                {
                    bool bValue;
                    if (bool.TryParse(sValue, out bValue))
                    {
                        return (bValue == true ? 1 : 0);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
            }
        }

        /// <summary>
        /// Convert string into double.
        /// </summary>
        /// <param name="input"></param>
        public static double ConvertToDouble(string input)
        {
            double result;
            // NumberStyles.Any accepts signs, exponents, group separators and currency symbols. A
            // string that is valid in both cultures always takes the current culture's meaning,
            // because the invariant attempt runs only after this one fails.
            if (double.TryParse(input , NumberStyles.Any, CultureInfo.CurrentCulture , out result) == true)
            {
                return result;
            }
            else
            {
                if (double.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out result) == true)
                {
                    return result;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Try to convert string to a double.
        /// </summary>
        /// <param name="inputValue"></param>
        /// <param name="outputValue"></param>
        public static bool TryToConvertStringToDouble(string inputValue, out double outputValue)
        {
            string separatorToReplace;
            // A null input goes straight to TryParse, which returns false with outputValue 0, so
            // Replace is never called on null.
            if(inputValue == null)
            {
                return double.TryParse(inputValue, out outputValue);
            }
            var cultureCurrent = System.Globalization.CultureInfo.CurrentCulture;
            if (cultureCurrent != null)
            {
                var numberDecimalseparatorCurrent = cultureCurrent.NumberFormat;
                separatorToReplace = numberDecimalseparatorCurrent == null ? null : numberDecimalseparatorCurrent.NumberDecimalSeparator;
            }
            else
            {
                separatorToReplace = null;
            }
            // The input is normalized to the current decimal separator. With ",", "3.14" becomes
            // "3,14" before parsing. Any other separator, or none, leaves the input unchanged.
            if (separatorToReplace == ".")
            {
                inputValue = inputValue.Replace(",", separatorToReplace);
            }
            else if (separatorToReplace == ",")
            {
                inputValue = inputValue.Replace(".", separatorToReplace);
            }
            return double.TryParse(inputValue, out outputValue);
        }
    }
}
