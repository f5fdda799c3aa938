/*
 * Rewrites C# source held as plain text, working line by line or character by character without a
 * parser. AddBracesToIfElseWithoutBlocks finds a bare if header whose else sits at the same
 * indentation and wraps both branches in brace lines; FindNextNonEmptyLine and
 * FindElseForCurrentIf locate the branch boundaries by indentation alone. The character scanners
 * track whether they are inside a single- or double-quoted literal, so text inside literals is
 * never matched. NormalizeGenericCollectionTypeSpacing removes gaps between List or Dictionary
 * names and their angle brackets, then normalizes the generic arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        #region Unbraced if/else blocks

        /// <summary>
        /// Wraps the bodies of if/else statements written without braces in explicit blocks.
        ///
        /// Input:
        ///     if (condition)
        ///         DoSomething();
        ///     else
        ///         DoSomethingElse();
        ///
        /// Output:
        ///     if (condition)
        ///     {
        ///         DoSomething();
        ///     }
        ///     else
        ///     {
        ///         DoSomethingElse();
        ///     }
        /// </summary>
        private static string AddBracesToIfElseWithoutBlocks(string csharpCode)
        {
            if (string.IsNullOrEmpty(csharpCode))
                return csharpCode;

            // Without any else text there is nothing to wrap, because only if statements that have
            // an else are rewritten.
            if (csharpCode.IndexOf("else", StringComparison.Ordinal) < 0)
                return csharpCode;

            // The output is rejoined with CRLF if the input contains any CRLF, otherwise with LF.
            string newLine = csharpCode.Contains("\r\n") ? "\r\n" : "\n";

            List<string> lines = csharpCode
                .Replace("\r\n", "\n")
                .Replace('\r', '\n')
                .Split('\n')
                .ToList();

            // Matches a line holding only an if header that ends with its closing parenthesis; a
            // header followed by a statement or a brace on the same line does not match.
            Regex openingRegex = new Regex(
                @"^(?<indent>\s*)if\s*\([^\r\n]+\)\s*$",
                RegexOptions.CultureInvariant);

            // lines.Count is read again on each pass because braces are inserted during the loop;
            // the bound keeps room for a body line and an else line.
            for (int index = 0; index < lines.Count - 2; index++)
            {
                Match opening = openingRegex.Match(lines[index]);

                if (!opening.Success)
                    continue;

                string currentIndent = opening.Groups["indent"].Value;

                int start = FindNextNonEmptyLine(lines, index + 1);

                if (start < 0 || start >= lines.Count)
                    continue;

                // A body already opening with a brace needs no wrapping.
                if (lines[start].TrimStart().StartsWith("{", StringComparison.Ordinal))
                    continue;

                int elseLine = FindElseForCurrentIf(lines, start + 1, currentIndent);

                if (elseLine < 0)
                    continue;

                // Inserting the opening brace shifts the else down by one, so elseLine is
                // incremented. The closing brace is then inserted where the else was, and elseLine
                // is incremented again to point back at the else. Example: if at 0, body at 1,
                // else at 2 gives brace at 1, else at 3, closing brace at 3, else at 4.
                lines.Insert(start, currentIndent + "{");
                elseLine++;
                lines.Insert(elseLine, currentIndent + "}");
                elseLine++;

                int elseStart = FindNextNonEmptyLine(lines, elseLine + 1);

                // When the else branch already has braces or nothing follows it, scanning resumes
                // just after the else line.
                if (elseStart < 0 || elseStart >= lines.Count)
                {
                    index = elseLine;
                    continue;
                }

                if (lines[elseStart].TrimStart().StartsWith("{", StringComparison.Ordinal))
                {
                    index = elseLine;
                    continue;
                }

                // The first else-body line's indentation is the reference that later body lines
                // must not fall below.
                string elseIndent = System.Text.RegularExpressions.Regex.Match(
                    lines[elseStart],
                    @"^\s*",
                    RegexOptions.CultureInvariant).Value;

                // Both inserted braces use the if's indentation, not the body's.
                lines.Insert(elseStart, currentIndent + "{");

                // position starts on the first body line, which now sits just after the inserted
                // brace.
                int position = elseStart + 1;
                bool bodyStarted = false;

                // The else-branch ends at a blank line after at least one body line, or at a line
                // indented less than the first body line or no deeper than the if.
                while (position < lines.Count)
                {
                    if (string.IsNullOrWhiteSpace(lines[position]))
                    {
                        if (bodyStarted)
                            break;

                        position++;
                        continue;
                    }

                    string leadingWhitespace = System.Text.RegularExpressions.Regex.Match(
                        lines[position],
                        @"^\s*",
                        RegexOptions.CultureInvariant).Value;

                    if (leadingWhitespace.Length < elseIndent.Length)
                        break;

                    if (leadingWhitespace.Length <= currentIndent.Length)
                        break;

                    bodyStarted = true;
                    position++;
                }

                // The closing brace goes before the first line that ends the branch, or at the end
                // of the list if the scan ran off the end.
                lines.Insert(position, currentIndent + "}");

                // The loop's increment resumes after the else line, so lines inside the if branch
                // are not scanned again, while the else branch, including any if it holds, is
                // scanned next.
                index = elseLine;
            }

            return string.Join(newLine, lines);
        }

        /// <summary>
        /// Returns the index of a line starting with else at exactly the if's indentation, or -1
        /// once a non-comment line at or shallower than the if's indentation shows the statement
        /// has ended.
        /// </summary>
        private static int FindElseForCurrentIf(
            List<string> lines,
            int start,
            string currentIndent)
        {
            for (int index = start; index < lines.Count; index++)
            {
                if (string.IsNullOrWhiteSpace(lines[index]))
                    continue;

                string trimmed = lines[index].TrimStart();
                string leadingWhitespace = System.Text.RegularExpressions.Regex.Match(
                    lines[index],
                    @"^\s*",
                    RegexOptions.CultureInvariant).Value;

                if (trimmed.StartsWith("else", StringComparison.Ordinal))
                {
                    if (string.Equals(leadingWhitespace, currentIndent, StringComparison.Ordinal))
                        return index;

                    // An else at a different indentation belongs to a nested if, so the search
                    // goes on past it.
                    continue;
                }

                if (leadingWhitespace.Length <= currentIndent.Length && !lines[index].TrimStart().StartsWith("//", StringComparison.Ordinal))
                {
                    return -1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the first index at or after start whose line is not whitespace-only, or -1 if
        /// none; a negative start is clamped to 0.
        /// </summary>
        private static int FindNextNonEmptyLine(List<string> lines, int start)
        {
            for (int index = Math.Max(0, start); index < lines.Count; index++)
            {
                if (!string.IsNullOrWhiteSpace(lines[index]))
                    return index;
            }

            return -1;
        }

        #endregion

        #region Small text scanning utilities

        /// <summary>
        /// Finds value as a whole word outside quoted literals, returning its index or -1. An
        /// unescaped quote opens a literal, and only the same quote character closes it, so an
        /// apostrophe inside a double-quoted string is ignored. Scanning assumes startIndex is not
        /// inside a literal.
        /// </summary>
        private static int IndexOfOutsideStringLiteral(string text, string value, int startIndex)
        {
            char quote = '\0';

            for (int index = Math.Max(0, startIndex); index <= text.Length - value.Length; index++)
            {
                char character = text[index];

                if ((character == '"' || character == '\'') && !IsEscapedCSharpCharacter(text, index))
                {
                    if (quote == '\0')
                        quote = character;
                    else if (quote == character)
                        quote = '\0';

                    continue;
                }

                if (quote != '\0')
                    continue;

                if (!MatchesAt(text, value, index))
                    continue;

                // Both identifier boundaries must hold, so a search for List does not match inside
                // a longer identifier.
                if (HasIdentifierBoundaryBefore(text, index) && HasIdentifierBoundaryAfter(text, index + value.Length))
                    return index;
            }

            return -1;
        }

        private static string NormalizeGenericCollectionTypeSpacing(string content)
        {
            // Whitespace before angle brackets is removed first, qualified names before short
            // ones, for Dictionary and then List; the argument whitespace pass then runs in the
            // same order.
            return NormalizeGenericArgumentWhitespace(NormalizeGenericArgumentWhitespace(NormalizeGenericArgumentWhitespace(NormalizeGenericArgumentWhitespace(
                RemoveWhitespaceBeforeGenericArguments(RemoveWhitespaceBeforeGenericArguments(RemoveWhitespaceBeforeGenericArguments(RemoveWhitespaceBeforeGenericArguments(
                    content, "System.Collections.Generic.Dictionary"), "Dictionary"), "System.Collections.Generic.List"), "List"),
                "System.Collections.Generic.Dictionary"), "Dictionary"), "System.Collections.Generic.List"), "List");
        }

        /// <summary>
        /// Removes inline whitespace between a whole-word typeName and a following '&lt;' outside
        /// literals. Example: "List  &lt;int&gt;" becomes "List&lt;int&gt;". The builder is created
        /// only on the first change, so unchanged input comes back as the same string.
        /// </summary>
        private static string RemoveWhitespaceBeforeGenericArguments(string text, string typeName)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(typeName))
                return text;

            StringBuilder builder = null;
            int segmentStart = 0;
            char quote = '\0';

            for (int index = 0; index < text.Length; index++)
            {
                char character = text[index];

                if ((character == '"' || character == '\'') && !IsEscapedCSharpCharacter(text, index))
                {
                    if (quote == '\0')
                        quote = character;
                    else if (quote == character)
                        quote = '\0';

                    continue;
                }

                if (quote != '\0')
                    continue;

                if (!MatchesAt(text, typeName, index) || !HasIdentifierBoundaryBefore(text, index))
                    continue;

                int nameEnd = index + typeName.Length;

                // At least one inline whitespace character must follow the name; "List<" needs no
                // change and "Lister" fails here.
                if (nameEnd >= text.Length || !IsInlineWhitespace(text[nameEnd]))
                    continue;

                int angle = nameEnd;
                while (angle < text.Length && IsInlineWhitespace(text[angle]))
                    angle++;

                if (angle >= text.Length || text[angle] != '<')
                    continue;

                if (builder == null)
                    builder = new StringBuilder(text.Length);

                // Copies everything up to the end of the name, drops the whitespace, writes the
                // '<', and moves index to the angle so the loop continues after it.
                builder.Append(text, segmentStart, nameEnd - segmentStart);
                builder.Append('<');

                segmentStart = angle + 1;
                index = angle;
            }

            if (builder == null)
                return text;

            builder.Append(text, segmentStart, text.Length - segmentStart);
            return builder.ToString();
        }

        #endregion
    }
}
