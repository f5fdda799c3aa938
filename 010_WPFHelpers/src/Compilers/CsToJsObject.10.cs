/*
 * Rewrites C# source fragments into JavaScript-friendly text with string scanning and regular
 * expressions. JSCodeLengthTreatment walks the code one character at a time, tracking whether it
 * is inside a comment or a string literal, and changes length accesses to JavaScript's lowercase
 * .length only outside those regions. The other helpers turn List initializers into array
 * literals, collapse enumerator while-loops into a foreach header, and strip text down to
 * identifier characters. Each helper takes and returns a whole string and keeps no state between
 * calls.
 */
using ICSharpCode.AvalonEdit.Folding;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


using System.Runtime.CompilerServices;



namespace WPFHelpers.Compilers
{
    #region From c# to JS

    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Returns null or empty input unchanged. Otherwise it copies every character, changing
        /// only ".Length" matches and ".get_Length()" that sit outside comments and quotes, so
        /// "a.Length + \"x.Length\"" becomes "a.length + \"x.Length\"".
        /// </summary>
        public static string JSCodeLengthTreatment(string codeToTreat)
        {
            if (string.IsNullOrEmpty(codeToTreat))
                return codeToTreat;

            var output = new System.Text.StringBuilder(codeToTreat.Length);

            // At most one of these four flags is set at a time, because each state branch
            // continues before any new region can start.
            bool inDoubleQuotes = false;
            bool inSingleQuotes = false;
            bool inSingleLineComment = false;
            bool inMultiLineComment = false;

            for (int i = 0; i < codeToTreat.Length; i++)
            {
                char c = codeToTreat[i];
                // '\0' stands for "past the end", so the two-character checks below never read out
                // of range.
                char next = (i + 1 < codeToTreat.Length) ? codeToTreat[i + 1] : '\0';

                // ── Multi-line comment ──
                if (inMultiLineComment)
                {
                    output.Append(c);
                    if (c == '*' && next == '/') { output.Append(next); i++; inMultiLineComment = false; }
                    continue;
                }

                // ── Single-line comment ──
                if (inSingleLineComment)
                {
                    output.Append(c);
                    // The newline is copied before the flag is cleared, so a single-line comment
                    // keeps its line break.
                    if (c == '\n') inSingleLineComment = false;
                    continue;
                }

                // ── String literals (track but don't replace inside) ──
                if (inDoubleQuotes)
                {
                    output.Append(c);
                    // A backslash and the character after it are copied together, so an escaped
                    // quote does not end the literal.
                    if (c == '\\' && next != '\0') { output.Append(next); i++; continue; }
                    if (c == '"') inDoubleQuotes = false;
                    continue;
                }

                // Single quotes are treated like strings, which covers both JavaScript strings and
                // C# character literals.
                if (inSingleQuotes)
                {
                    output.Append(c);
                    if (c == '\\' && next != '\0') { output.Append(next); i++; continue; }
                    if (c == '\'') inSingleQuotes = false;
                    continue;
                }

                // ── Check for comment starts ──
                if (c == '/' && next == '*') { output.Append(c); output.Append(next); i++; inMultiLineComment = true; continue; }
                if (c == '/' && next == '/') { output.Append(c); output.Append(next); i++; inSingleLineComment = true; continue; }

                // ── Check for string literal starts ──
                if (c == '"') { output.Append(c); inDoubleQuotes = true; continue; }
                if (c == '\'') { output.Append(c); inSingleQuotes = true; continue; }

                // ── Check for .Length at this position ──
                if ((i + ".length".Length <= codeToTreat.Length &&
                     MatchesCaseInsensitive(codeToTreat, i, ".Length")))
                {
                    // Check next char isn't a letter/digit/underscore (not part of identifier chain)
                    char afterMatch = (i + ".Length".Length < codeToTreat.Length)
                        ? codeToTreat[i + ".Length".Length]
                        : '\0';

                    // Accept if next char is not a continuation of an identifier or property access
                    if (!IsIdentifierPart(afterMatch))
                    {
                        // ".Length" and ".length" have the same length, so advancing i by the
                        // match size minus one lands on the last matched character before the
                        // loop's own increment.
                        output.Append(".length");
                        i += ".Length".Length - 1;
                        continue;
                    }
                }

                // Getter-call form: "s.get_Length()" becomes "s.length", dropping the parentheses.
                if (i + ".get_Length()".Length <= codeToTreat.Length &&
                    MatchesCaseInsensitive(codeToTreat, i, ".get_Length()"))
                {
                    output.Append(".length");
                    i += ".get_Length()".Length - 1;
                    continue;
                }

                // ── Regular character ──
                output.Append(c);
            }

            return output.ToString();
        }




        // Normalize generic List initializers into JS array literals
        private static string NormalizeCollectionInitializersForJs(string script)
        {
            // The Contains check skips the regex when "List" appears nowhere in the script.
            if (string.IsNullOrEmpty(script) || !script.Contains("List"))
                return script;

            // Handles forms such as new List<Foo> { a, b }.
            // Leaves non-collection object initializers alone.
            return Regex.Replace(
                script,
                @"new\s+(?:System\.Collections\.Generic\.)?List\s*<[^>]+>\s*\{(?<values>[^{}]*)\}",
                m => "[" + m.Groups["values"].Value.Trim() + "]",
                RegexOptions.Singleline);
        }

        // Normalize JavaScript enumerator loops generated from C#-style loops:
        // var e = v.GetEnumerator(); while(e.MoveNext()) { var i = e.get_Current();
        // is turned into a foreach header over a collection_elements placeholder.
        private static string NormalizeEnumeratorLoopsForJs(string script)
        {
            // Returns the script unchanged unless an ordinal ".GetEnumerator();" occurs.
            if (string.IsNullOrEmpty(script) || script.IndexOf(".GetEnumerator();", StringComparison.Ordinal) < 0)
                return script;

            // Matches various whitespace combinations between tokens
            var pattern =
                @"(?m)^(?<indent>[ \t]*)var\s+(?<enumerator>\$?[A-Za-z_][A-Za-z0-9_]*)\s*=\s*" +
                @"(?<collection>[A-Za-z_][A-Za-z0-9_\.]*)\.GetEnumerator\(\);\r?\n[ \t]*" +
                @"while\s*\(\s*(?<whileEnumerator>\$?[A-Za-z_][A-Za-z0-9_]*)\.MoveNext\(\)\s*\)\r?\n[ \t]*" +
                @"\{\r?\n[ \t]*" +
                @"var\s+(?<child>[A-Za-z_][A-Za-z0-9_]*)\s*=\s*(?<currentEnumerator>\$?[A-Za-z_][A-Za-z0-9_]*)" +
                @"(?:\.Current|\.get_Current\(\));\r?\n";


            var regex = new Regex(pattern);
            return regex.Replace(script, m =>
            {
                string indent = m.Groups["indent"].Value;
                string child = m.Groups["child"].Value;
                // Only the child name and indent are used. For example, "  var e =
                // items.GetEnumerator();" followed by "while (e.MoveNext())", "{" and "var x =
                // e.get_Current();" becomes "foreach(x in {collection_elements})", a newline, "
                // {" and a newline; the doubled braces emit literal braces.
                return $"foreach({child} in {{collection_elements}})" + "\n" + indent + "{" + "\n";
            });
        }


        // Keeps only letters, digits and underscores
        private static string ToIdentifierCharacters(string text)
        {
            var result = new System.Text.StringBuilder();

            foreach (char c in text)
            {
                // Char.IsLetterOrDigit accepts Unicode letters and digits, so "a-b.c_1" becomes
                // "abc_1".
                if (Char.IsLetterOrDigit(c) || c == '_')
                    result.Append(c);
            }

            return result.ToString();
        }


    }
    #endregion
}
