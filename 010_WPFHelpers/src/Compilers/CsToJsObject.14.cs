/*
 * Helps rewrite a C# foreach header into a JavaScript indexed for loop. TrySplitForEachHeader uses
 * FindForEachInKeyword to split the header at its top-level "in" and keeps the trailing identifier
 * before it as the loop variable. BuildForEachLoopHeader then emits a cached source variable, an
 * index loop and a per-item assignment, using the length, item-access, safe-name and indent
 * helpers. SkipWhitespace and FindMatchingClose scan source text, and FindMatchingClose skips
 * quoted literals.
 */
#region Using Directives

using System;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Splits on the first qualifying "in" and keeps only the last identifier of the left side,
        /// so "var item in list.Items" gives receiver "item" and invocation "list.Items". A left
        /// side that does not end in an identifier, such as a tuple "(a, b)", fails the regex and
        /// returns false.
        /// </summary>
        private static bool TrySplitForEachHeader(string text, out string receiverText, out string invocationText)
        {
            receiverText = string.Empty;
            invocationText = string.Empty;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            int inIndex = CsToJsObject.FindForEachInKeyword(text);
            if (inIndex < 0)
                return false;
            string input = text.Substring(0, inIndex).Trim();
            // The 2 skips the keyword itself.
            string input2 = text.Substring(inIndex + 2).Trim();
            if (string.IsNullOrEmpty(input))
                return false;
            if (string.IsNullOrEmpty(input2))
                return false;
            Match match = Regex.Match(input, "(?<name>[A-Za-z_$][A-Za-z0-9_$]*)\\s*$");
            if (!match.Success)
                return false;
            receiverText = match.Groups["name"].Value;
            invocationText = input2;
            return true;
        }
        /// <summary>
        /// Returns the index of "in" only when it sits outside quotes and at zero paren, bracket
        /// and brace depth, with whitespace on both sides; otherwise -1.
        /// </summary>
        private static int FindForEachInKeyword(string text)
        {
            int parenDepth = 0;
            int bracketDepth = 0;
            int braceDepth = 0;
            bool inChar = false;
            bool inString = false;
            bool escaped = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // Inside a literal, a backslash consumes the next character, so an escaped quote
                // does not end the literal.
                if (inChar || inString)
                {
                    if (escaped)
                    {
                        escaped = false;
                        continue;
                    }
                    if (c == '\\')
                    {
                        escaped = true;
                        continue;
                    }
                    if (inChar && c == '\'')
                        inChar = false;
                    else if (inString && c == '"')
                        inString = false;
                    continue;
                }
                switch (c)
                {
                    // Opening quotes continue past the keyword check, so a quote character is
                    // never itself tested as "in".
                    case '\'':
                        inChar = true;
                        continue;
                    case '"':
                        inString = true;
                        continue;
                    case '(':
                        parenDepth++;
                        break;
                    case ')':
                        // Depths are clamped at zero so a stray closer cannot make the depth
                        // negative and hide later matches.
                        if (parenDepth > 0)
                            parenDepth--;
                        break;
                    case '[':
                        bracketDepth++;
                        break;
                    case ']':
                        if (bracketDepth > 0)
                            bracketDepth--;
                        break;
                    case '{':
                        braceDepth++;
                        break;
                    case '}':
                        if (braceDepth > 0)
                            braceDepth--;
                        break;
                }
                if (parenDepth != 0 || bracketDepth != 0 || braceDepth != 0)
                    continue;
                if (!CsToJsObject.MSxH44eS0ZF(text, i, "in"))
                    continue;
                // At position 0 the previous character is '\0', which is not whitespace, so an
                // "in" at the very start never matches. Likewise identifiers such as "int" or
                // "index" are rejected because the character after "in" is not whitespace.
                char previousChar = '\0';
                if (i > 0)
                    previousChar = text[i - 1];
                char nextChar = '\0';
                if (i + 2 < text.Length)
                    nextChar = text[i + 2];
                if (char.IsWhiteSpace(previousChar) && char.IsWhiteSpace(nextChar))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// For variable "item" and index 0 this yields "var __svForeachSource_item_0 = src;", then
        /// a loop over __svForeachIndex_item_0, then "var item = ...;". The returned text opens the
        /// loop block and does not close it. forEachIndex keeps the temporaries distinct when the
        /// same variable name is used by more than one loop.
        /// </summary>
        private static string BuildForEachLoopHeader(string text, int expressionStart, string variableName, string sourceExpression, int forEachIndex)
        {
            // Reuses the input's line-ending style so the generated lines match the surrounding
            // text.
            string newLine = (text.Contains("\r\n") ? "\r\n" : "\n");
            // The first line carries no indent; only the following lines are prefixed with the
            // indent of the line holding expressionStart.
            string receiver = CsToJsObject.GetLineIndent(text, expressionStart);
            string safeName = CsToJsObject.ToSafeIdentifier(variableName);
            string suffix = "__svForeachSource_" + safeName + "_" + forEachIndex.ToString();
            string indexName = "__svForeachIndex_" + safeName + "_" + forEachIndex.ToString();
            return string.Concat(new string[] {
                "var ",
                suffix,
                " = ",
                sourceExpression.Trim(),
                ";",
                newLine,
                receiver,
                "for (var ",
                indexName,
                " = 0; ",
                indexName,
                " < ",
                CsToJsObject.BuildLengthExpression(suffix),
                "; ",
                indexName,
                "++) {",
                newLine,
                receiver,
                "    var ",
                variableName,
                " = ",
                CsToJsObject.BuildItemAccessExpression(suffix, indexName),
                ";"
            });
        }
        private static string BuildLengthExpression(string variableName)
        {
            // A null source produces zero iterations instead of a property access on null.
            return "(" + variableName + " == null ? 0 : " + variableName + ".length)";
        }
        private static string BuildItemAccessExpression(string sourceExpression, string indexName)
        {
            // JSList items are read through get_Item. JSDictionary entries become a JSKeyValuePair
            // built from the key and value at the same index. Any other value is indexed directly.
            return "(" + sourceExpression + " instanceof JSList ? " + sourceExpression + ".get_Item(" + indexName + ") : " + sourceExpression + " instanceof JSDictionary ? new JSKeyValuePair(" + sourceExpression + ".get_Keys()[" + indexName + "], " + sourceExpression + ".get_Values()[" + indexName + "]) : " + sourceExpression + "[" + indexName + "])";
        }
        /// <summary>
        /// Returns "item" for null or empty input. Otherwise each character that fails the
        /// WoWH4g3qbhU check is replaced by '_'.
        /// </summary>
        private static string ToSafeIdentifier(string variableName)
        {
            if (string.IsNullOrEmpty(variableName))
                return "item";
            StringBuilder stringBuilder = new StringBuilder(variableName.Length);
            for (int i = 0; i < variableName.Length; i++)
            {
                stringBuilder.Append(CsToJsObject.WoWH4g3qbhU(variableName[i]) ? variableName[i] : '_');
            }
            // A leading digit gets an underscore prefix so the name can follow the
            // "__svForeach..._" prefix and still be used alone.
            if (stringBuilder.Length == 0 || char.IsDigit(stringBuilder[0]))
                stringBuilder.Insert(0, '_');
            return stringBuilder.ToString();
        }
        private static string GetLineIndent(string text, int expressionStart)
        {
            // If no '\n' precedes expressionStart, LastIndexOf gives -1 and lineStart becomes 0.
            int lineStart = ((expressionStart <= 0) ? 0 : (text.LastIndexOf('\n', expressionStart - 1) + 1));
            StringBuilder stringBuilder = new StringBuilder();
            // Collects the leading spaces and tabs only. For "  \tfoo" with expressionStart 5 the
            // result is "  \t".
            for (int i = lineStart; i < expressionStart && i < text.Length; i++)
            {
                if (text[i] != ' ' && text[i] != '\t')
                    break;
                stringBuilder.Append(text[i]);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Returns text.Length when only whitespace remains.
        /// </summary>
        private static int SkipWhitespace(string text, int index)
        {
            while (index < text.Length && char.IsWhiteSpace(text[index]))
            {
                index++;
            }
            return index;
        }
        /// <summary>
        /// startIndex is expected to point at openChar. Depth starts at 0, so for "(a(b))" from
        /// index 0 the depth goes 1, 2, 1, 0 and the method returns 5. Brackets inside quoted
        /// strings or character literals are ignored. An unbalanced input returns -1.
        /// </summary>
        private static int FindMatchingClose(string text, int startIndex, char openChar, char closeChar)
        {
            int depth = 0;
            bool inString = false;
            bool inChar = false;
            bool escaped = false;
            for (int index = startIndex; index < text.Length; index++)
            {
                char c = text[index];
                if (inString)
                {
                    if (escaped)
                    {
                        escaped = false;
                        continue;
                    }
                    if (c == '\\')
                    {
                        escaped = true;
                        continue;
                    }
                    if (c == '"')
                        inString = false;
                    continue;
                }
                if (inChar)
                {
                    if (escaped)
                    {
                        escaped = false;
                        continue;
                    }
                    if (c == '\\')
                    {
                        escaped = true;
                        continue;
                    }
                    if (c == '\'')
                        inChar = false;
                    continue;
                }
                if (c == '"')
                {
                    inString = true;
                    continue;
                }
                if (c == '\'')
                {
                    inChar = true;
                    continue;
                }
                if (c == openChar)
                {
                    depth++;
                    continue;
                }
                if (c == closeChar)
                {
                    // A closer seen before any opener drives the depth negative, so it never
                    // equals zero and the scan continues.
                    depth--;
                    if (depth == 0)
                        return index;
                }
            }
            return -1;
        }
    }
}
