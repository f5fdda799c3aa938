/*
 * Splits a string on delimiter characters that lie outside double quotes, keeping the quote marks
 * in the returned pieces; a small helper reads characters from a position and stops at the
 * string's end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Kernel.Helpers
{
    public class StringHelper
    {
        /// <summary>
        /// Разделение строки по разделителям, кавычки - точный текст
        /// </summary>
        public static IEnumerable<string> QuotedSplit(string s, char[] delims)
        {
            string current = null;
            // State 0 means outside quotes and 1 means inside; delimiters split only in state 0,
            // so "a,\"b,c\",d" split on ',' gives a, "b,c" and d.
            int state = 0;
            var sb = new StringBuilder(s.Length);
            int i = 0;
            while (i < s.Length)
            {
                if (state == 0)
                {
                    if (delims.Contains(s[i]))
                    {
                        char c = s[i];
                        if (c.ToString().SequenceEqual(Take(s, i, 1)))
                        {
                            // A leading delimiter, or two in a row, yields an empty string.
                            current = sb.ToString();
                            yield return current;
                            sb.Clear();
                            ++i;
                            continue;
                        }
                    }

                    if (s[i] == '"')
                    {
                        sb.Append(s[i++]);
                        state = 1;
                        continue;
                    }
                    sb.Append(s[i++]);
                }
                else
                {
                    if (s[i] == '"')
                    {
                        sb.Append(s[i++]);
                        state = 0;
                        continue;
                    }
                    sb.Append(s[i++]);
                }
            }

            // A trailing delimiter yields no final empty piece, and an unclosed quote leaves the
            // rest of the string in one piece.
            if (sb.Length > 0)
            {
                current = sb.ToString();
                yield return current;
            }
        }

        private static IEnumerable<char> Take(string str, int currentPosition, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Ends early when the requested range runs past the end of the string.
                if (currentPosition + i >= str.Length)
                    yield break;

                yield return str[currentPosition + i];
            }
        }
    }
}
