/*
 * Bracket-aware scanning for code-like text: it finds the partner of an opening or closing
 * character, and it splits a list on a separator only where no bracket is open. Each scan walks
 * the text one character at a time with a depth counter, so nested pairs are skipped over.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers
{
    public static class StringExtension
    {
        /// <summary>
        /// Scans forward from just after indexOpenChar, counting nested openings, and returns the
        /// first closingChar met at depth zero. For "f(a(b)c)" with index 1, the '(' at 3 raises
        /// the depth, the ')' at 5 lowers it, and 7 is returned. It returns -1 for a negative start
        /// or when no match is found.
        /// </summary>
        public static int GetClosingCharIndex(this string code, int indexOpenChar, char openingChar, char closingChar)
        {
            if (indexOpenChar < 0)
                return -1;
            
            var indexOfClose = code.IndexOf(')', indexOpenChar);

            int j = indexOpenChar + 1;
            int countOpening = 0;

            while (j < code.Length)
            {
                if (code.ElementAt(j) == closingChar)
                {
                    if (countOpening == 0)
                        return j;
                    countOpening--;
                }
                else
                {
                    if (code.ElementAt(j) == openingChar)
                        countOpening++;
                }

                j++;
                    
            }
            return -1;
        }

        /// <summary>
        /// Mirror of GetClosingCharIndex: walks backward from just before indexClosechar and
        /// returns the first openingChar at depth zero. It returns -1 when the index lies outside
        /// the string or nothing matches.
        /// </summary>
        public static int GetOpeningCharIndex(this string code, int indexClosechar, char openingChar, char closingChar)
        {
            int i = indexClosechar - 1;
            int countClosing = 0;

            if (indexClosechar < 0 || indexClosechar >= code.Length)
                return -1;

            while (i > -1)
            {
                if (code.ElementAt(i) == openingChar)
                {
                    if (countClosing == 0)
                        return i;

                    countClosing--;
                }
                else
                {
                    if (code.ElementAt(i) == closingChar)
                        countClosing++;
                }

                i--;

            }
            return -1;
        }

        /// <summary>
        /// Splits on commas outside square brackets, so "a[1,2],b" yields "a[1,2]" and "b". Spaces
        /// are removed only in the branch without brackets.
        /// </summary>
        public static string[] SplitIndexes(this string value)
        {
            string[] words = null;
            // When there is no '[', all spaces are removed and the text is split on every comma.
            if (value.IndexOf('[') < 0)
            {
                words = value.Replace(" ", "").Split(',');
            }
            else
            {
                var currentWord = "";
                var list = new List<string>();
                var newWordStart = 0;
                int countStart = 0;
                var isWord = false;
                int i = 0;
                while (i < value.Length)
                {
                    if (value.ElementAt(i) == '[')
                    {
                        countStart += 1;
                        isWord = true;
                    }

                    if (value.ElementAt(i) == ']')
                    {
                        countStart -= 1;
                        if (countStart == 0)
                            isWord = false;
                    }

                    if (!isWord)
                    {
                        if (value.ElementAt(i) == ',')
                        {
                            currentWord = value.Substring(newWordStart, i - newWordStart);
                            list.Add(currentWord);
                            newWordStart = i + 1;
                        }
                    }

                    i++;

                    // Once the index passes the end, the text after the last top-level comma is
                    // added even when empty, so a trailing comma gives an empty final entry.
                    if (i >= value.Length)
                    {
                        currentWord = value.Substring(newWordStart, i - newWordStart);
                        list.Add(currentWord);
                    }

                }
                words = list.ToArray();
            }


            return words;
        }

        /// <summary>
        /// Generalises SplitIndexes to any set of bracket characters and any separator. All opening
        /// characters share one depth counter, so "(" closed by "]" still counts as balanced. Blank
        /// input returns an empty array.
        /// </summary>
        public static string[] SplitParameters(this string value, char[] openingChars, char[] closingChars, char separator)
        {
            string[] words = null;

            if (value.Trim().Length < 1)
                return new string[0];

            // Depth tracking runs only when the first opening character sits after position 0.
            // Otherwise a plain Split is used, so "(a,b),c" gives "(a", "b)" and "c".
            if (value.IndexOfAny(openingChars) <= 0)
            {
                words = value.Split(separator);
            }
            else
            {
                var currentWord = "";
                var list = new List<string>();
                var newWordStart = 0;
                int countStart = 0;
                var isWord = false;
                int i = 0;
                while (i < value.Length)
                {
                    if (openingChars.Contains(value.ElementAt(i)))
                    {
                        countStart += 1;
                        isWord = true;
                    }

                    if (closingChars.Contains(value.ElementAt(i)))
                    {
                        countStart -= 1;
                        if (countStart == 0)
                            isWord = false;
                    }

                    if (!isWord)
                    {
                        if (value.ElementAt(i) == separator)
                        {
                            currentWord = value.Substring(newWordStart, i - newWordStart);
                            list.Add(currentWord);
                            newWordStart = i + 1;
                        }
                    }

                    i++;

                    if (i >= value.Length)
                    {
                        currentWord = value.Substring(newWordStart, i - newWordStart);
                        // Unlike SplitIndexes, a blank tail is dropped here, so a trailing
                        // separator adds no empty entry.
                        if (!string.IsNullOrEmpty(currentWord.Trim()))
                            list.Add(currentWord);
                    }

                }
                words = list.ToArray();
            }

            return words;
        }
    }
}
