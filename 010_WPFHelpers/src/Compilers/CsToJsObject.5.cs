/*
 * Rewrites JavaScript text produced from C# by running a chain of static string passes, with no
 * shared state between calls. TreatConvertedWebJsCode is the entry point: each pass takes the
 * previous pass's output, and cheap substring checks skip passes that have nothing to act on. The
 * pattern-matching pass scans forward for `switch (expr) { ... }` blocks whose body holds `case
 * var x when cond:` clauses. It replaces each such block with a braced block that stores the
 * switch value in a temporary variable and tests each condition in an if/else-if chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WPFHelpers;

namespace WPFHelpers.Compilers
{
public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Null or empty input comes back unchanged. Otherwise the order is fixed: the System.IO
        /// pass runs first, the gated passes next, then the general web pass, and the switch
        /// rewrite and finalization run last on every input.
        /// </summary>
        public static string TreatConvertedWebJsCode(string codeToTreat, string functionName = "", bool normalizeGraphicObjectProperties = true)
        {
            string result = codeToTreat;
            if (string.IsNullOrEmpty(codeToTreat))
            {
                return codeToTreat;
            }

            result = TreatSystemIOWebJsCode(result);
            if (result.Contains("TryParse"))
            {
                result = WrapTryParseCalls(result);
            }
            if (result.Contains(".GetType().toString()"))
            {
                result = SanitizeDynamicTypeNameCalls(result);
            }
            if (result.Contains("StreamReader"))
            {
                result = TreatStreamReaderWebJsCode(result);
            }
            result = TreatWebJsCode(result);
            // Passing false for normalizeGraphicObjectProperties skips only this step; all later
            // steps still run.
            if(normalizeGraphicObjectProperties)
            result = NormalizeGraphicObjectPropertyCode(result);
            // The esign rewrite runs only when the lookup appears with double or single quotes,
            // and functionName is passed through to it.
            if (result.Contains("document.getElementById(\"esignParams\")") || result.Contains("document.getElementById('esignParams')"))
            {
                result = TreatGeneratedShowEsignWindowCode(result, functionName);
            }
            result = ReplacePatternMatchingSwitchCode(result);
            result = FinalizeConvertedWebJsCode(result);

            return result;
        }

        public static string TreatSystemIOWebJsCode(string codeToTreat)
        {
            if (string.IsNullOrEmpty(codeToTreat))
            {
                return codeToTreat;
            }

            // The lookbehind rejects matches where File. or Directory. ends a longer identifier,
            // so "MyFile.x" does not trigger the pass but "(File.Exists" does.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codeToTreat, @"(?<![A-Za-z0-9_])(?:File|Directory)\."))
            {
                return codeToTreat;
            }

            // A temporary instance is built only to reach the instance method that performs the
            // rewrite.
            return new CsToJsObject("", "", false, "void").JSCodeSystemIOTreatment(codeToTreat);
        }

        public static string TreatGeneratedShowEsignWindowCode(string codeToTreat, string functionName = "")
        {
            return ReplaceContextMenuShow(codeToTreat, functionName);
        }

        public static string TreatGeneratedMouseHandlerCode(string codeToTreat)
        {
            return ReplaceMouseHandlerCode(codeToTreat);
        }

        private static string ReplacePatternMatchingSwitchCode(string codeToTreat)
        {
            if (string.IsNullOrEmpty(codeToTreat))
            {
                return codeToTreat;
            }

            // Both markers must appear somewhere before any switch is parsed; each check is
            // ordinal and case-sensitive.
            if (codeToTreat.IndexOf("case var ", StringComparison.Ordinal) < 0)
            {
                return codeToTreat;
            }

            if (codeToTreat.IndexOf(" when ", StringComparison.Ordinal) < 0)
            {
                return codeToTreat;
            }

            string result = codeToTreat;
            int searchStart = 0;
            // Each successful rewrite hands back a position just past the inserted block, so
            // converted code is not scanned again. The loop ends when no further convertible
            // switch is found, or when an unbalanced parenthesis or brace stops the search.
            while (TryFindSwitchStatement(result, searchStart, out string rewritten, out int nextSearchStart))
            {
                result = rewritten;
                searchStart = nextSearchStart;
            }

            return result;
        }

        private static bool TryFindSwitchStatement(string code, int searchStart, out string convertedCode, out int nextSearchStart)
        {
            convertedCode = code;
            // This default only matters on a true return, where it is overwritten.
            nextSearchStart = Math.Max(0, searchStart + 1);
            int switchIndex = FindKeywordIndex(code, "switch", Math.Max(0, searchStart));
            while (switchIndex >= 0)
            {
                int openParenIndex = SkipTreatWhitespace(code, switchIndex + "switch".Length);
                // A "switch" not followed by an opening parenthesis, after whitespace, is not a
                // statement; the search moves past the keyword and continues.
                if (openParenIndex < 0 || code[openParenIndex] != '(')
                {
                    switchIndex = FindKeywordIndex(code, "switch", switchIndex + "switch".Length);
                    continue;
                }

                int closeParenIndex = FindMatchingParenthesis(code, openParenIndex + 1);
                if (closeParenIndex < 0)
                {
                    // An unmatched parenthesis ends the search, so no switch after this point is
                    // converted.
                    return false;
                }

                int switchOpenBraceIndex = SkipTreatWhitespace(code, closeParenIndex + 1);
                if (switchOpenBraceIndex < 0 || code[switchOpenBraceIndex] != '{')
                {
                    switchIndex = FindKeywordIndex(code, "switch", closeParenIndex + 1);
                    continue;
                }

                int switchCloseBraceIndex = FindMatchingScopeEnd(code, switchOpenBraceIndex + 1);
                if (switchCloseBraceIndex < 0)
                {
                    return false;
                }

                // The body excludes both braces. It is checked again here because the file-wide
                // precheck may have matched text outside this switch.
                string switchBody = code.Substring(switchOpenBraceIndex + 1, switchCloseBraceIndex - switchOpenBraceIndex - 1);
                if (switchBody.IndexOf("case var ", StringComparison.Ordinal) < 0 || switchBody.IndexOf(" when ", StringComparison.Ordinal) < 0)
                {
                    switchIndex = FindKeywordIndex(code, "switch", switchCloseBraceIndex + 1);
                    continue;
                }

                string switchExpression = code.Substring(openParenIndex + 1, closeParenIndex - openParenIndex - 1).Trim();
                string convertedSwitch = BuildTreatConvertedSwitch(switchBody, switchExpression);
                if (convertedSwitch != null)
                {
                    // The whole span from the keyword through the closing brace is replaced, so
                    // text on either side stays byte-for-byte the same.
                    convertedCode = code.Substring(0, switchIndex) + convertedSwitch + code.Substring(switchCloseBraceIndex + 1);
                    nextSearchStart = switchIndex + convertedSwitch.Length;
                    return true;
                }

                switchIndex = FindKeywordIndex(code, "switch", switchCloseBraceIndex + 1);
            }

            return false;
        }

        /// <summary>
        /// Returns null when no usable pattern cases exist, which tells the caller to leave the
        /// switch untouched.
        /// </summary>
        private static string BuildTreatConvertedSwitch(string switchBody, string switchExpression)
        {
            List<TreatSwitchPatternCase> patternCases = ExtractTreatSwitchPatternCases(switchBody);
            if (patternCases.Count == 0)
            {
                return null;
            }

            // Generated lines reuse the body's own line-ending style.
            string newLine = switchBody.Contains("\r\n") ? "\r\n" : "\n";
            // The suffix comes from the body's hash, so a body hashing to -123 yields
            // "__svSwitchValue123"; the outer braces keep this variable scoped to the generated
            // block.
            string switchValueVariable = "__svSwitchValue" + Math.Abs(switchBody.GetHashCode()).ToString();
            StringBuilder builder = new StringBuilder();
            builder.Append("{").Append(newLine);
            builder.Append("var ").Append(switchValueVariable).Append(" = ").Append(switchExpression).Append(";").Append(newLine);

            for (int i = 0; i < patternCases.Count; i++)
            {
                TreatSwitchPatternCase patternCase = patternCases[i];
                // Whole-word occurrences of the pattern variable become the temporary. For
                // example, `case var s when s.Contains("a"):` becomes
                // `__svSwitchValueN.includes("a")` once the next line maps Contains to includes.
                string condition = Regex.Replace(patternCase.GetConditionExpression(), @"\b" + Regex.Escape(patternCase.GetVariableName()) + @"\b", switchValueVariable, RegexOptions.CultureInvariant);
                condition = condition.Replace(".Contains(", ".includes(");

                // Only the first case opens with if, so at most one branch runs, in the same order
                // as the original cases.
                if (i == 0)
                {
                    builder.Append("if (");
                }
                else
                {
                    builder.Append("else if (");
                }

                builder.Append(condition.Trim()).Append(") {").Append(newLine);
                builder.Append(IndentCode(NormalizeCaseBodyWhitespace(patternCase.Body), "    ")).Append(newLine);
                builder.Append("}").Append(newLine);
            }

            builder.Append("}");
            return builder.ToString();
        }

        private static List<TreatSwitchPatternCase> ExtractTreatSwitchPatternCases(string switchBody)
        {
            List<TreatSwitchPatternCase> results = new List<TreatSwitchPatternCase>();
            // The condition is everything up to the first colon on the same line, so a condition
            // containing a colon is cut at that colon.
            Regex casePattern = new Regex(@"case\s+var\s+(?<variable>[A-Za-z_$][A-Za-z0-9_$]*)\s+when\s+(?<condition>[^:\r\n]+)\s*:", RegexOptions.CultureInvariant);
            MatchCollection matches = casePattern.Matches(switchBody);
            if (matches.Count == 0)
            {
                return results;
            }

            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                int bodyStart = match.Index + match.Length;
                // A case body runs until the next pattern case or the end of the switch body, so
                // ordinary case labels in between stay inside the preceding body.
                int bodyEnd = i + 1 < matches.Count ? matches[i + 1].Index : switchBody.Length;
                string body = switchBody.Substring(bodyStart, bodyEnd - bodyStart);
                // A pattern case whose body begins with a default label is dropped and gets no
                // branch.
                if (Regex.IsMatch(body, @"^\s*default\s*:", RegexOptions.CultureInvariant))
                {
                    continue;
                }

                results.Add(new TreatSwitchPatternCase(
                    match.Groups["variable"].Value,
                    match.Groups["condition"].Value.Trim(),
                    body));
            }

            return results;
        }

        private static string NormalizeCaseBodyWhitespace(string body)
        {
            if (string.IsNullOrEmpty(body))
            {
                return body;
            }

            // Only a break at the very end is removed, together with its surrounding whitespace:
            // "x();\n    break;\n" becomes "x();", while a break earlier in the body is kept.
            return Regex.Replace(body, @"\s*break\s*;\s*$", "", RegexOptions.CultureInvariant);
        }
    }
}
