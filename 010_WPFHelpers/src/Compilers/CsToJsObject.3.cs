/*
 * Rewrites JavaScript source so that a Date built with new Date and formatted straight away with
 * .toString(...) becomes one FormatDate call taking the constructor arguments followed by the
 * format arguments. JSCodeDateToStringTreatment does this in two passes over the string. Each pass
 * renames occurrences it has handled to a temporary marker so the search moves on, then restores
 * them. ComparaPalavra separately reports whether one word occurs in a text outside double-quoted
 * regions.
 */
using System;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Returns false when either string is null or empty. Seeing a double quote resets the
        /// match, so a match can neither span nor sit inside a quoted region.
        /// </summary>
        private static bool ComparaPalavra(string a, string b)
        {
            if (string.IsNullOrEmpty(a))
                return false;
            if (string.IsNullOrEmpty(b))
                return false;
            // diferentquote is true between an opening and a closing double quote; j counts how
            // many characters of b have been matched so far.
            bool diferentquote = false;
            int j = 0;
            for (int i = 0; i < a.Length; i++)
            {
                char c = a[i];
                if (c == '\"')
                {
                    diferentquote = !diferentquote;
                    j = 0;
                    continue;
                }

                if (diferentquote)
                {
                    j = 0;
                    continue;
                }

                // On a mismatch the match restarts one character after where the failed attempt
                // began.
                if (c == b[j])
                {
                    j++;
                    if (j == b.Length)
                        return true;
                    continue;
                }
                else
                    { i -= j; j = 0; }

            }
            return false;
        }
        /// <summary>
        /// Transform code to string to the JS can understand
        /// </summary>
        /// <param name="codeToTreat"></param>
        /// <returns></returns>
        public string JSCodeDateToStringTreatment(string codeToTreat)

        {
            string retorno = codeToTreat;

            // sizeClassName covers the dot, the method name and the opening parenthesis, so finaly
            // + sizeClassName + 1 lands just after .toString( when finaly is the closing
            // parenthesis of the Date call.
            int sizeWord = "new Date".Length;
            int sizeClassName = ".toString(".Length;
            int sizeClassNameWord = "FormatDate".Length;
            string dateMarker = "new\u0001Date";

            char ch;

            // Each pass handles the first "new Date". Ones not followed by .toString are renamed
            // to a placeholder so IndexOf moves on, and are turned back after the loop.
            while (retorno.IndexOf("new Date") >= 0)
            {
                int start = retorno.IndexOf("new Date");
                int finaly = 0;
                int countParentheses = 0;
                bool stillInparentheses = false;

                // Scans forward to the parenthesis that closes the first one opened.
                // stillInparentheses keeps the loop from stopping before any parenthesis is seen.
                // If no balanced pair follows, finaly stays at 0.
                for (int i = 0; i < retorno.Length - start; i++)
                {
                    ch = retorno[start + i];
                    if (ch.ToString() == "(")
                    {
                        countParentheses++;
                        stillInparentheses = true;
                    }
                    ch = retorno[start + i];
                    if (ch.ToString() == ")")
                    {
                        countParentheses--;
                        stillInparentheses = true;
                    }
                    if (countParentheses == 0 & stillInparentheses)
                    {
                        finaly = start + i;
                        break;
                    }
                }

                // For new Date(2020, 1).toString('dd') at index 0, finaly is 16 and dateArguments
                // is (2020, 1, so the result is FormatDate(2020, 1, 'dd').
                if (retorno.Substring(finaly + 1).StartsWith(".toString"))
                {
                    int startMetodName = start + sizeWord;
                    string dateArguments = retorno.Substring(startMetodName, finaly - startMetodName);
                    // An empty constructor would leave FormatDate without a date argument, so new
                    // Date() is passed explicitly. It is written with the marker so this loop does
                    // not revisit it: new Date().toString(f) becomes FormatDate(new Date(), f).
                    if (dateArguments.Trim() == "(")
                    {
                        dateArguments += dateMarker + "()";
                    }
                    retorno = retorno.Substring(0, start) + "FormatDate" + dateArguments + ", " + retorno.Substring(finaly + sizeClassName + 1);
                }
                else
                {
                    retorno = retorno.Substring(0, start) + dateMarker + retorno.Substring(start + sizeWord);
                }
            }

            retorno = retorno.Replace(dateMarker, "new Date");

            // The second pass merges one more .toString call after each FormatDate(...) call,
            // including calls already in the input. For example, FormatDate(d, a).toString(b)
            // becomes FormatDate(d, a, b). Each handled name is written as FormaDate so IndexOf
            // moves on, and is restored afterward.
            while (retorno.IndexOf("FormatDate") >= 0)
            {
                int start = retorno.IndexOf("FormatDate");
                int finaly = 0;
                int countParentheses = 0;
                bool stillInparentheses = false;

                for (int i = 0; i < retorno.Length - start; i++)
                {
                    ch = retorno[start + i];
                    if (ch.ToString() == "(")
                    {
                        countParentheses++;
                        stillInparentheses = true;
                    }
                    ch = retorno[start + i];
                    if (ch.ToString() == ")")
                    {
                        countParentheses--;
                        stillInparentheses = true;
                    }
                    if (countParentheses == 0 & stillInparentheses)
                    {
                        finaly = start + i;
                        break;
                    }
                }

                if (retorno.Substring(finaly + 1).StartsWith(".toString"))
                {
                    int startMetodName = start + sizeClassNameWord;
                    retorno = retorno.Substring(0, start) + "FormaDate" + retorno.Substring(startMetodName, finaly - startMetodName) + ", " + retorno.Substring(finaly + sizeClassName + 1);
                }
                else
                {
                    retorno = retorno.Substring(0, start) + "FormaDate" + retorno.Substring(start + sizeClassNameWord);
                }
            }

            retorno = retorno.Replace("FormaDate", "FormatDate");
            return retorno;
        }
    }
}
