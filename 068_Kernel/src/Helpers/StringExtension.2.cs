using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers
{
    public static class StringExtension
    {
        /// <summary>
        /// Returns the index of the closingChar that matches the opener at indexOpenChar, skipping
        /// nested pairs, or -1. For "(a(b)c)" from 0, the inner pair at 2 and 4 is passed over and
        /// 6 is returned.
        /// </summary>
        public static int GetClosingCharIndex(this string code, int indexOpenChar, char openingChar, char closingChar)
        {
            bool ignoreLiteralChar = false;
            int level = 0;
            if (indexOpenChar < 0)
                return -1;

            // With no closingChar at or after the start, the scan could only end in -1.
            if (code.IndexOf(closingChar, indexOpenChar) < 0)
                return -1;

            for (int i = indexOpenChar + 1; i < code.Length; i++)
            {
                // The match test runs before the level update, so a closer that ends a nested pair
                // drops the level without being returned.
                if (!ignoreLiteralChar && code.ElementAt(i) == closingChar)
                    return i;

                if (code.ElementAt(i) == openingChar)
                {
                    level++;
                    ignoreLiteralChar = true;
                }
                else if (code.ElementAt(i) == closingChar)
                {
                    level--;
                    if (level == 0)
                        ignoreLiteralChar = false;
                }
            }

            return -1;
        }

        /// <summary>
        /// Splits on commas that sit outside square brackets, so "a[1,2],b" gives "a[1,2]" and "b".
        /// </summary>
        public static string[] SplitIndexes(this string value)
        {
            string[] result = null;
            List<string> values = null;
            string element = null;
            int start = 0, levelBracket = 0;
            bool isString = false;
            int i = 0;

            if (value.IndexOf('[') < 0)
                return value.Replace(" ", "").Split(',');

            values = new List<string>();
            start = 0;
            while (i < value.Length)
            {
                if (value.ElementAt(i) == '[')
                {
                    levelBracket++;
                    isString = true;
                }
                else if (value.ElementAt(i) == ']')
                {
                    levelBracket--;
                    if (levelBracket == 0)
                        isString = false;
                }

                if (!isString && value.ElementAt(i) == ',')
                {
                    element = value.Substring(start, i - start);
                    values.Add(element);
                    start = i + 1;
                }
                i++;
            }

            // The text after the last comma is always added, so an empty value yields one empty
            // element.
            element = value.Substring(start, i - start);
            values.Add(element);

            result = values.ToArray();

            return result;
        }

        /// <summary>
        /// Splits on separator outside any opener/closer pair, counting all listed openers as one
        /// nesting level.
        /// </summary>
        public static string[] SplitParameters(this string value, char[] openingChars, char[] closingChars, char separator)
        {
            string[] result = null;
            List<string> values = null;
            string element = null;
            int start = 0, levelBracket = 0;

            bool isString = false;

            int i = 0;

            if (value.Trim().Length < 1)
                return new string[0];

            if (value.IndexOfAny(openingChars) <= 0)
                return value.Split(separator);

            values = new List<string>();
            start = 0;
            levelBracket = 0;
            while (i < value.Length)
            {
                if (openingChars.Contains(value.ElementAt(i)))
                {
                    levelBracket++;
                    isString = true;
                }
                else if (closingChars.Contains(value.ElementAt(i)))
                {
                    levelBracket--;
                    if (levelBracket == 0)
                        isString = false;
                }

                if (!isString)
                {
                    if (value.ElementAt(i) == separator)
                    {
                        element = value.Substring(start, i - start);
                        values.Add(element);
                        start = i + 1;
                    }
                }

                i++;
            }

            element = value.Substring(start, i - start);

            // Only an all-whitespace trailing element is dropped; empty elements between
            // separators are kept.
            if (!String.IsNullOrEmpty(element.Trim()))
                values.Add(element);

            result = (values == null) ? null : values.ToArray();

            return result;
        }
    }
}
