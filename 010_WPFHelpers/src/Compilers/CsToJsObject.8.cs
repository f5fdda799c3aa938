/*
 * Static helpers that scan a script string by index. They find the identifier before a position,
 * match a closing parenthesis, split arguments at top-level commas, skip whitespace, test ordinal
 * matches and word boundaries, and blank out quoted text. Several of them track quotes the same
 * way: a quote opens only when none is open and closes only on the same character. IsEscapedQuote
 * decides whether a backslash run escapes it. The index-returning methods give -1 when nothing is
 * found.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{
    /// <summary>
    /// Steps back over whitespace from index-1, then over letters, digits, '_' and '.'. For
    /// "obj.run (" with index at '(', it returns 0. It returns -1 if only whitespace precedes
    /// index.
    /// </summary>
    private static int FindIdentifierStart(string script, int index)
    {
        int num = index - 1;
        while (num >= 0 && char.IsWhiteSpace(script[num]))
            --num;
        if (num < 0)
            return -1;
        int end = num;
        while (num >= 0 && (char.IsLetterOrDigit(script[num]) || script[num] == '_' || script[num] == '.'))
            --num;
        // True only when at least one identifier character was passed over.
        if (end >= num + 1)
            return num + 1;
        return -1;
    }

    /// <summary>
    /// Depth starts at 1, so startIndex is taken to be just past an opening '('. For "a(b)c)" from
    /// 0, depth goes 2, 1, 0 and 5 is returned; parentheses inside quotes are not counted.
    /// </summary>
    private static int FindClosingParenthesis(string raw, int startIndex)
    {
        int num1 = 1;
        char quote = char.MinValue;
        for (int index = startIndex; index < raw.Length; ++index)
        {
            char ch = raw[index];
            // While one kind of quote is open, the other kind is treated as plain content by the
            // else-if below.
            if ((ch == '"' || ch == '\'') && !IsEscapedQuote(raw, index))
            {
                if (quote == char.MinValue)
                    quote = ch;
                else if (quote == ch)
                    quote = char.MinValue;
                continue;
            }
            if (quote != char.MinValue)
                continue;
            if (ch == '(')
            {
                ++num1;
            }
            else if (ch == ')')
            {
                --num1;
                if (num1 == 0)
                    return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Splits at commas that lie outside quotes and at zero paren, bracket and brace depth. "a,
    /// f(b,c), [1,2]" gives "a", " f(b,c)", " [1,2]", untrimmed. Empty input gives one empty
    /// string.
    /// </summary>
    private static List<string> SplitFunctionArguments(string input)
    {
        List<string> stringList = new List<string>();
        int num1 = 0;
        int num2 = 0;
        int num3 = 0;
        char ch1 = char.MinValue;
        int startIndex = 0;
        for (int index = 0; index < input.Length; ++index)
        {
            char ch2 = input[index];
            // An escaped quote falls through to the switch, where it reaches the default branch
            // and is skipped.
            if (ch2 == '"' || ch2 == '\'')
            {
                if (!IsEscapedQuote(input, index))
                {
                    if (ch1 == char.MinValue)
                        ch1 = ch2;
                    else if (ch1 == ch2)
                        ch1 = char.MinValue;
                    continue;
                }
            }
            if (ch1 == char.MinValue)
            {
                switch (ch2)
                {
                    case '(':
                        ++num1;
                        continue;
                    case ')':
                        // Unmatched closers are ignored, so no depth counter goes below zero.
                        if (num1 > 0)
                        {
                            --num1;
                            continue;
                        }
                        continue;
                    case '[':
                        ++num2;
                        continue;
                    case ']':
                        if (num2 > 0)
                        {
                            --num2;
                            continue;
                        }
                        continue;
                    case '{':
                        ++num3;
                        continue;
                    case '}':
                        if (num3 > 0)
                        {
                            --num3;
                            continue;
                        }
                        continue;
                    case ',':
                        if (num1 == 0 && num2 == 0 && num3 == 0)
                        {
                            stringList.Add(input.Substring(startIndex, index - startIndex));
                            startIndex = index + 1;
                            continue;
                        }
                        continue;
                    default:
                        continue;
                }
            }
        }
        // The trailing piece is always added, so "a," yields "a" and "".
        stringList.Add(input.Substring(startIndex));
        return stringList;
    }

    /// <summary>
    /// Returns the first non-whitespace index at or after index, or -1 if the end is reached first.
    /// </summary>
    private static int ConsumeWhitespace(string input, int index)
    {
        while (index < input.Length && char.IsWhiteSpace(input[index]))
            ++index;
        if (index >= input.Length)
            return -1;
        return index;
    }

    private static bool IsWhitespaceOrTab(char ch)
    {
        if (ch != ' ')
            return ch == '\t';
        return true;
    }

    /// <summary>
    /// The bounds checks make an out-of-range position return false instead of throwing.
    /// </summary>
    private static bool IsExpected(string script, string statement, int i)
    {
        if (i < 0)
            return false;
        if (i + statement.Length > script.Length)
            return false;
        return string.CompareOrdinal(script, i, statement, 0, statement.Length) == 0;
    }

    /// <summary>
    /// Counts the backslashes directly before i; an odd count means escaped. So \" is escaped but
    /// \\" is not.
    /// </summary>
    private static bool IsEscapedQuote(string raw, int i)
    {
        int num = 0;
        for (int index = i - 1; index >= 0 && raw[index] == '\\'; --index)
            ++num;
        return num % 2 == 1;
    }

    /// <summary>
    /// True at the start of s or after a non-identifier character, marking a word boundary before
    /// i.
    /// </summary>
    private static bool BeforeIdentifierAcceptable(string s, int i)
    {
        if (i == 0)
            return true;
        return !IdentifierChar(s[i - 1]);
    }

    /// <summary>
    /// True at the end of s or before a non-identifier character.
    /// </summary>
    private static bool AfterIdentifierAcceptable(string s, int i)
    {
        if (i < s.Length)
            return !IdentifierChar(s[i]);
        return true;
    }

    private static bool IdentifierChar(char c)
    {
        if (!char.IsLetterOrDigit(c))
            return c == '_';
        return true;
    }

    private static bool IdentifierStartChar(char c)
    {
        if (!char.IsLetter(c))
            return c == '_';
        return true;
    }

    /// <summary>
    /// Keeps the quote characters but replaces every character between them with a space, so length
    /// and positions are unchanged. "x='a,b'" becomes "x='   '", which lets later scans find commas
    /// and parentheses at the same indices without seeing string content.
    /// </summary>
    private static string CleanCouplingBreakers(string input)
    {
        if (string.IsNullOrEmpty(input))
            return input;
        StringBuilder stringBuilder = new StringBuilder(input.Length);
        int i = 0;
        char ch1 = char.MinValue;
        for (; i < input.Length; ++i)
        {
            char ch2 = input[i];
            if ((ch2 == '"' || ch2 == '\'') && !IsEscapedQuote(input, i))
            {
                if (ch1 == char.MinValue)
                {
                    stringBuilder.Append(ch2);
                    ch1 = ch2;
                    continue;
                }
                stringBuilder.Append(ch2);
                if (ch1 == ch2)
                    ch1 = char.MinValue;
                continue;
            }
            stringBuilder.Append(ch1 == char.MinValue ? ch2 : ' ');
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Searches backward for the last "[R" whose character at offset 3 is ']' or '+', such as
    /// "[R5]" or "[R5+". It returns the index of '['.
    /// </summary>
    private static int FindRetId(string raw)
    {
        int num;
        for (int startIndex = raw.LastIndexOf("[R", StringComparison.Ordinal); startIndex >= 0; startIndex = num)
        {
            if (startIndex + 3 < raw.Length && (raw[startIndex + 3] == ']' || raw[startIndex + 3] == '+'))
                return startIndex;
            // Stops at index 0 rather than searching from -1.
            num = startIndex <= 0 ? -1 : raw.LastIndexOf("[R", startIndex - 1, StringComparison.Ordinal);
        }
        return -1;
    }
}
