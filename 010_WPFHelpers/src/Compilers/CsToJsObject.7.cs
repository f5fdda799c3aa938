/*
 * These are static text helpers for the C# to JavaScript converter, and they work on raw source
 * strings rather than syntax trees. CollectDictionaryNames picks out dictionary variable names,
 * and ApplyDictionaryRewrite then turns indexer reads, writes, compound updates, postfix
 * increments and TryGetValue out-arguments on those names into get_Item, set_Item and callback
 * calls. Each rewrite pass uses TryFindDictionaryElementExpression, FindMatchingBracket and
 * FindExpressionEnd, which all skip text inside single or double quotes. Two smaller helpers build
 * callback identifiers and normalize line endings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{


    /// <summary>
    /// Builds a JavaScript-safe callback name from FileName, falling back to ShowEsignWindow when
    /// it is blank. For example, FileName "2 sign.cs" with Index 3 gives
    /// "_2_sign_cs_EsignCallback3".
    /// </summary>
    static string EsignCallbackStamp(string FileName, int Index)
    {
        var Name = string.IsNullOrWhiteSpace(FileName) ? "ShowEsignWindow" : FileName;
        Name = Regex.Replace(Name, "[^A-Za-z0-9_$]", "_", RegexOptions.CultureInvariant);
        // Name[0] is always safe to read here, because blank input was replaced and the regex
        // replace keeps the string's length.
        if (char.IsDigit(Name[0]))
            Name = "_" + Name;

        // Index 0 adds no suffix, so the first callback reads "X_EsignCallback" and later ones
        // read "X_EsignCallback1", "X_EsignCallback2" and so on.
        return Name + "_EsignCallback" + (Index == 0 ? "" : Index.ToString());
    }

    /// <summary>
    /// Turns CRLF, lone CR and LF into CRLF and trims trailing whitespace from each line; blank
    /// lines themselves are kept. Null or whitespace-only input returns endOfLine unchanged.
    /// </summary>
    static string CollapseBlankLines(string code, string endOfLine)
    {
        if (string.IsNullOrWhiteSpace(code))
            return endOfLine;

        var Lines = code
            .Replace("\r\n", "\n")
            .Replace('\r', '\n')
            .Split('\n');

        return string.Join("\r\n", Lines.Select(l => l.TrimEnd()));
    }

    static string ApplyDictionaryRewrite(string code, HashSet<string> dictionaryNames)
    {
        if (string.IsNullOrEmpty(code) || dictionaryNames == null || dictionaryNames.Count == 0)
            return code;

        // The order matters. The read pass does not exclude a following "++" or "--", so postfix
        // updates must be rewritten first or they would become "d.get_Item(k)++". Every rewrite
        // removes the "name[" pattern it matched, so each loop ends.
        var Result = code;
        // 按固定顺序尝试替换，每次只替换第一个命中的结构，然后继续下一轮。
        while (TryRewriteDictionaryOutParamAccess(Result, dictionaryNames, out var next)) Result = next;
        while (TryRewriteDictionaryCompoundAssignment(Result, dictionaryNames, out var next)) Result = next;
        while (TryRewriteDictionaryIncrementDecrement(Result, dictionaryNames, out var next)) Result = next;
        while (TryRewriteDictionaryElementAssignment(Result, dictionaryNames, out var next)) Result = next;
        while (TryRewriteDictionaryElementRead(Result, dictionaryNames, out var next)) Result = next;
        return Result;
    }

    /// <summary>
    /// Rewrites the first "name.TryGetValue(key, out target)" on a known dictionary into
    /// "name.TryGetValue(key, function(value) { target = value; })". The rewritten second argument
    /// no longer starts with "out ", so the caller's repeat loop stops.
    /// </summary>
    static bool TryRewriteDictionaryOutParamAccess(string code, HashSet<string> dictionaryNames, out string rewritten)
    {
        rewritten = code;
        if (string.IsNullOrEmpty(code) || dictionaryNames == null || dictionaryNames.Count == 0)
            return false;

        // Holds the quote character that opened the current literal, or '\0' when outside one; a
        // quote of the other kind inside a literal does not close it.
        char QuoteState = '\0';
        for (var I = 0; I < code.Length; I++)
        {
            var c = code[I];
            if (c == '"' || c == '\'')
                if (!IsPreviousCharacterEscaped(code, I))
                {
                    if (QuoteState == '\0') QuoteState = c;
                    else if (QuoteState == c) QuoteState = '\0';
                    continue;
                }

            if (QuoteState != '\0' || !StringMatchesAt(code, ".TryGetValue(", I))
                continue;

            var NameStart = FindIdentifierStart(code, I);
            if (NameStart < 0)
                continue;

            // The text between the identifier start and the dot is trimmed and must exactly match
            // a collected name, so member chains such as "a.b.TryGetValue(" only rewrite when the
            // whole prefix is in the set.
            var Name = code.Substring(NameStart, I - NameStart).Trim();
            if (!dictionaryNames.Contains(Name))
                continue;

            var ArgsStart = I + ".TryGetValue(".Length;
            var CloseParen = FindMatchingParen(code, ArgsStart);
            if (CloseParen < 0)
                continue;

            var ArgsText = code.Substring(ArgsStart, CloseParen - ArgsStart);
            var Args = SplitArguments(ArgsText);
            // Any other argument count, such as a key-only call, is left as written.
            if (Args.Count != 2)
                continue;

            var OutTarget = Args[1].Trim();
            if (!OutTarget.StartsWith("out ", StringComparison.Ordinal))
                continue;
            // Everything after "out " becomes the assignment target, so "out var x" yields "var x
            // = value;" inside the callback.
            OutTarget = OutTarget.Substring(4).Trim();

            var Replacement =
                Name + ".TryGetValue(" + Args[0].Trim() + ", function(value) { " + OutTarget + " = value; })";

            rewritten = code.Substring(0, NameStart) + Replacement + code.Substring(CloseParen + 1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rewrites "d[k] op= rhs" for + - * / % into set_Item over get_Item. For example, "d[k] += 2;"
    /// becomes "d.set_Item(k, d.get_Item(k) + 2);". The ';' stays in place because the tail is
    /// copied from RhsEnd.
    /// </summary>
    static bool TryRewriteDictionaryCompoundAssignment(string code, HashSet<string> dictionaryNames, out string rewritten)
    {
        rewritten = code;
        var SearchStart = 0;
        while (TryFindDictionaryElementExpression(code, dictionaryNames, SearchStart, out var name, out var nameStart, out var bracketOpen, out var bracketClose))
        {
            // On a non-match, the search resumes after the closing bracket, so indexers nested
            // inside this key are left for later passes.
            var OpIndex = SkipWhitespace(code, bracketClose + 1);
            if (OpIndex < 0 || OpIndex + 1 >= code.Length)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            string operatorText = null;
            if (code[OpIndex + 1] == '=' && "+-*/%".IndexOf(code[OpIndex]) >= 0)
                operatorText = code[OpIndex].ToString();

            if (operatorText == null)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var RhsStart = OpIndex + 2;
            // The right-hand side must end at a top-level ';'; without one the match is skipped.
            var RhsEnd = FindExpressionEnd(code, RhsStart);
            if (RhsEnd < 0)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var KeyExpression = code.Substring(bracketOpen + 1, bracketClose - bracketOpen - 1).Trim();
            var RhsExpression = code.Substring(RhsStart, RhsEnd - RhsStart).Trim();
            var Replacement = BuildDictionarySetExpression(name, KeyExpression, operatorText, RhsExpression);

            rewritten = code.Substring(0, nameStart) + Replacement + code.Substring(RhsEnd);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rewrites postfix "d[k]++" and "d[k]--" into "d.set_Item(k, d.get_Item(k) + 1)" or "- 1".
    /// Prefix forms are not matched because only the text after the bracket is checked.
    /// </summary>
    static bool TryRewriteDictionaryIncrementDecrement(string code, HashSet<string> dictionaryNames, out string rewritten)
    {
        rewritten = code;
        var SearchStart = 0;
        while (TryFindDictionaryElementExpression(code, dictionaryNames, SearchStart, out var name, out var nameStart, out var bracketOpen, out var bracketClose))
        {
            var OpIndex = SkipWhitespace(code, bracketClose + 1);
            if (OpIndex < 0 || OpIndex + 1 >= code.Length)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            string operatorText = null;
            if (code[OpIndex] == '+' && code[OpIndex + 1] == '+')
                operatorText = "+";
            else if (code[OpIndex] == '-' && code[OpIndex + 1] == '-')
                operatorText = "-";

            if (operatorText == null)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var KeyExpression = code.Substring(bracketOpen + 1, bracketClose - bracketOpen - 1).Trim();
            var Replacement = BuildDictionarySetExpression(name, KeyExpression, operatorText, "1");

            // Skipping OpIndex + 2 drops the two operator characters from the output.
            rewritten = code.Substring(0, nameStart) + Replacement + code.Substring(OpIndex + 2);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rewrites a plain "d[k] = v;" into "d.set_Item(k, v);".
    /// </summary>
    static bool TryRewriteDictionaryElementAssignment(string code, HashSet<string> dictionaryNames, out string rewritten)
    {
        rewritten = code;
        var SearchStart = 0;
        while (TryFindDictionaryElementExpression(code, dictionaryNames, SearchStart, out var name, out var nameStart, out var bracketOpen, out var bracketClose))
        {
            var EqualsIndex = SkipWhitespace(code, bracketClose + 1);
            // A following second '=' means a comparison ("=="), not an assignment, so that match
            // is skipped.
            if (EqualsIndex < 0 || EqualsIndex >= code.Length || code[EqualsIndex] != '=' ||
                (EqualsIndex + 1 < code.Length && code[EqualsIndex + 1] == '='))
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var RhsStart = EqualsIndex + 1;
            var RhsEnd = FindExpressionEnd(code, RhsStart);
            if (RhsEnd < 0)
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var KeyExpression = code.Substring(bracketOpen + 1, bracketClose - bracketOpen - 1).Trim();
            var RhsExpression = code.Substring(RhsStart, RhsEnd - RhsStart).Trim();
            var Replacement = name + ".set_Item(" + KeyExpression + ", " + RhsExpression + ")";
            rewritten = code.Substring(0, nameStart) + Replacement + code.Substring(RhsEnd);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces any remaining "d[k]" with "d.get_Item(k)". Assignment and compound-assignment
    /// targets are skipped, while "==" comparisons are treated as reads.
    /// </summary>
    static bool TryRewriteDictionaryElementRead(string code, HashSet<string> dictionaryNames, out string rewritten)
    {
        rewritten = code;
        var SearchStart = 0;
        while (TryFindDictionaryElementExpression(code, dictionaryNames, SearchStart, out var name, out var nameStart, out var bracketOpen, out var bracketClose))
        {
            var AfterIndexAccess = SkipWhitespace(code, bracketClose + 1);
            if (AfterIndexAccess >= 0 && AfterIndexAccess < code.Length &&
                ((code[AfterIndexAccess] == '=' &&
                  (AfterIndexAccess + 1 >= code.Length || code[AfterIndexAccess + 1] != '=')) ||
                 (AfterIndexAccess + 1 < code.Length &&
                  "+-*/%".IndexOf(code[AfterIndexAccess]) >= 0 &&
                  code[AfterIndexAccess + 1] == '=')))
            {
                SearchStart = bracketClose + 1;
                continue;
            }

            var KeyExpression = code.Substring(bracketOpen + 1, bracketClose - bracketOpen - 1).Trim();
            var Replacement = name + ".get_Item(" + KeyExpression + ")";
            rewritten = code.Substring(0, nameStart) + Replacement + code.Substring(bracketClose + 1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// The key text is written twice, so the key expression is evaluated twice in the generated
    /// code. For example, ("d", "k", "*", "3") gives "d.set_Item(k, d.get_Item(k) * 3)".
    /// </summary>
    static string BuildDictionarySetExpression(string name, string keyExpression, string operatorText, string rhsExpression)
    {
        return name + ".set_Item(" + keyExpression + ", " + name + ".get_Item(" + keyExpression + ") " + operatorText + " " + rhsExpression + ")";
    }

    /// <summary>
    /// Finds the first "name[...]" outside quotes at or after startIndex. It returns the name, its
    /// start and both bracket positions, or false with empty or -1 outputs.
    /// </summary>
    static bool TryFindDictionaryElementExpression(
        string code,
        HashSet<string> dictionaryNames,
        int startIndex,
        out string name,
        out int nameStart,
        out int bracketOpen,
        out int bracketClose)
    {
        name = string.Empty;
        nameStart = -1;
        bracketOpen = -1;
        bracketClose = -1;

        char QuoteState = '\0';
        // Quote tracking restarts at startIndex, so callers resume just past a closing bracket,
        // where scanning is outside any literal.
        var SearchStart = Math.Max(0, startIndex);
        for (var I = SearchStart; I < code.Length; I++)
        {
            var c = code[I];
            if (c == '"' || c == '\'')
                if (!IsPreviousCharacterEscaped(code, I))
                {
                    if (QuoteState == '\0') QuoteState = c;
                    else if (QuoteState == c) QuoteState = '\0';
                    continue;
                }

            if (QuoteState != '\0')
                continue;

            // Several names can be checked at one position. A HashSet does not guarantee
            // enumeration order, so the first candidate that passes all checks wins.
            foreach (var CandidateName in dictionaryNames)
            {
                if (!StringMatchesAt(code, CandidateName, I) ||
                    !IsDictionaryReferenceBoundary(code, I) ||
                    !IsDictionaryElementReferenceBoundary(code, I + CandidateName.Length))
                    continue;

                // Whitespace is allowed between the name and '[', so "d [k]" also matches.
                var Open = SkipWhitespace(code, I + CandidateName.Length);
                if (Open < 0 || Open >= code.Length || code[Open] != '[')
                    continue;

                var Close = FindMatchingBracket(code, Open + 1);
                if (Close < 0)
                    continue;

                name = CandidateName;
                nameStart = I;
                bracketOpen = Open;
                bracketClose = Close;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Collects variable names that the rewrite passes treat as dictionaries, using ordinal
    /// comparison so duplicates collapse. Comments are stripped first so commented-out declarations
    /// are not picked up.
    /// </summary>
    static HashSet<string> CollectDictionaryNames(string code)
    {
        var Names = new HashSet<string>(StringComparer.Ordinal);
        if (string.IsNullOrEmpty(code))
            return Names;

        var Text = RemoveCSharpComments(code);
        // Matches "Dictionary<...> name" where the type arguments contain no ';' or '='. Whatever
        // identifier follows the closing '>' is taken, including a parameter or field name, while
        // "new Dictionary<...>()" does not match because '(' follows the '>'.
        const string DictionaryDeclarationPattern =
            @"\b(?:System\.Collections\.Generic\.)?Dictionary\s*<[^;=]+>\s+(?<name>[A-Za-z_][A-Za-z0-9_]*)";
        // Matches assignments of the form "name = new JSDictionary(".
        const string JSDictionaryDeclarationPattern =
            @"\b(?<name>[A-Za-z_][A-Za-z0-9_]*)\s*=\s*new\s+JSDictionary\s*\(";

        // 先识别显式声明 Dictionary<> 变量，再识别已经存在 JSDictionary 的变量。
        foreach (Match m in Regex.Matches(Text, DictionaryDeclarationPattern))
            Names.Add(m.Groups["name"].Value);

        foreach (Match m in Regex.Matches(Text, JSDictionaryDeclarationPattern))
            Names.Add(m.Groups["name"].Value);

        return Names;
    }

    /// <summary>
    /// start is the index just after an opening '['. Returns the index of the matching ']' at depth
    /// zero, or -1 if none is found. Brackets inside quotes are ignored, and parentheses and braces
    /// are not tracked.
    /// </summary>
    static int FindMatchingBracket(string code, int start)
    {
        var depth = 1;
        char quoteState = '\0';
        for (var i = start; i < code.Length; i++)
        {
            var c = code[i];
            if (c == '"' || c == '\'')
                if (!IsPreviousCharacterEscaped(code, i))
                {
                    if (quoteState == '\0') quoteState = c;
                    else if (quoteState == c) quoteState = '\0';
                    continue;
                }

            if (quoteState != '\0')
                continue;

            if (c == '[') depth++;
            else if (c == ']')
            {
                depth--;
                if (depth == 0)
                    return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Works the same as FindMatchingBracket but for '{' and '}': start follows the opening brace,
    /// and the result is the matching '}' or -1.
    /// </summary>
    static int FindMatchingBrace(string code, int start)
    {
        var depth = 1;
        char quoteState = '\0';
        for (var i = start; i < code.Length; i++)
        {
            var c = code[i];
            if (c == '"' || c == '\'')
                if (!IsPreviousCharacterEscaped(code, i))
                {
                    if (quoteState == '\0') quoteState = c;
                    else if (quoteState == c) quoteState = '\0';
                    continue;
                }

            if (quoteState != '\0')
                continue;

            if (c == '{') depth++;
            else if (c == '}')
            {
                depth--;
                if (depth == 0)
                    return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the index of the first ';' that lies outside quotes and outside any parentheses,
    /// brackets or braces opened after start, or -1 if none. For example, in "f(a; b) + x; y" it
    /// returns the ';' after x.
    /// </summary>
    static int FindExpressionEnd(string code, int start)
    {
        var parenDepth = 0;
        var bracketDepth = 0;
        var braceDepth = 0;
        char quoteState = '\0';

        for (var i = start; i < code.Length; i++)
        {
            var c = code[i];
            if (c == '"' || c == '\'')
                if (!IsPreviousCharacterEscaped(code, i))
                {
                    if (quoteState == '\0') quoteState = c;
                    else if (quoteState == c) quoteState = '\0';
                    continue;
                }

            if (quoteState != '\0')
                continue;

            // A closer with no matching opener is ignored rather than driving its depth below
            // zero.
            if (c == '(') parenDepth++;
            else if (c == ')' && parenDepth > 0) parenDepth--;
            else if (c == '[') bracketDepth++;
            else if (c == ']' && bracketDepth > 0) bracketDepth--;
            else if (c == '{') braceDepth++;
            else if (c == '}' && braceDepth > 0) braceDepth--;
            else if (c == ';' && parenDepth == 0 && bracketDepth == 0 && braceDepth == 0)
                return i;
        }
        return -1;
    }

}
