/*
 * Rewrites a string of C#-style code toward JavaScript by editing text rather than parsing it.
 * Array initialisers written as "= [ ... ]" are first turned into "= new Array(...)", using
 * IndexOfClosingBracket to find the matching bracket. The result then passes through
 * Remove_UnusefullCode, then through each entry returned by GetCsToJsReplacements, and last
 * through JSCodeTreatment. Replacements that hold markers ({0}, [P, [R, [F)]) are expanded by
 * scanning characters while counting parentheses and unescaped double quotes, so commas,
 * parentheses and end characters inside string literals are ignored. One string, codeToTreatCopy,
 * is rewritten at each step, so indexes are looked up again after every edit.
 */
using System;
using System.Windows.Controls;
using WPFHelpers.Objects;
using WPFHelpers.Prints;
using WPFHelpers.Projects;
using WPFHelpers.MarkDowns;
using WPFHelpers.FileSystems;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using System.Windows;

namespace WPFHelpers.Compilers
{
    /// <summary>
    /// for automatique conversion of Csharp code to js code;
    /// </summary>
    public partial class CsToJsObject : IDisposable
    {

        /// <summary>
        /// Returns the input unchanged when it is null or empty; otherwise returns the converted
        /// text. The order matters: array literals are rewritten before the replacement table is
        /// applied, and JSCodeTreatment runs last, on text that has already been replaced.
        /// </summary>
        public string JSCodeListTreatment(string codeToTreat)
        {
            if (string.IsNullOrEmpty(codeToTreat)) return codeToTreat;
            var codeToTreatCopy = codeToTreat;
            string pred = "= [";
            string post = "]";
            if (codeToTreatCopy.Contains(pred))
            {
                int pred_index = 0;
                pred_index = codeToTreatCopy.IndexOf(pred, pred_index);
                while (pred_index >= 0)
                {
                    // Every "= [" needs a matching "]". Otherwise the search returns -1 and Substring
                    // throws. "x = [1, 2];" becomes "x = new Array(1, 2);".
                    int post_index = IndexOfClosingBracket(codeToTreatCopy, pred_index + pred.Length);
                    var newCodeToTreat = codeToTreatCopy.Substring(pred_index + pred.Length, post_index - pred_index - pred.Length);
                    // The three removals go from right to left (the closing bracket, then the
                    // contents, then "= ["), so each earlier index is still valid when text to its
                    // right is cut.
                    codeToTreatCopy = codeToTreatCopy.Remove(post_index, post.Length);
                    codeToTreatCopy = codeToTreatCopy.Remove(pred_index + pred.Length, newCodeToTreat.Length);
                    codeToTreatCopy = codeToTreatCopy.Remove(pred_index, pred.Length);
                    string newResult = "= new Array(" + newCodeToTreat + ")";
                    codeToTreatCopy = codeToTreatCopy.Insert(pred_index, newResult);
                    // Searching again from the start is enough, because the rewritten spot no
                    // longer contains "= ["; a nested "= [" copied inside the contents is found on
                    // a later pass.
                    pred_index = codeToTreatCopy.IndexOf(pred);
                }
            }
            codeToTreatCopy = Remove_UnusefullCode(codeToTreatCopy);

            var index = -1;
            // Matches one identifier character (letter, digit or underscore); below it is applied
            // to single characters to walk back over a name.
            var regex = new Regex("^\\w+$");
            // Keys are handled one at a time in the order the table yields them, so a later key
            // sees the text as earlier keys left it.
            foreach (var key in GetCsToJsReplacements().Keys)
            {
                index = codeToTreatCopy.IndexOf(key);
                GetCsToJsReplacements().TryGetValue(key, out var replacement);
                // A replacement that carries a marker needs the receiver expression or the call
                // arguments, so it takes the character-scanning path. Only the first occurrence of
                // the key supplies the receiver name.
                if (replacement.Contains("{0}") || replacement.Contains("[P") || replacement.Contains("[R") || replacement.Contains("[F)]"))
                {
                    // A key that is absent from the text is skipped, so the marker loops below do
                    // not run for it.
                    if (index < 0) continue;

                    var variableName = "";
                    var markerWithoutParenthesis = false;
                    var depth = 0;
                    var quoteCount = 0;
                    var arguments = new List<string>();

                    // Walks left from the key and gathers identifier characters; if the key starts
                    // right after "items", the name becomes "items".
                    var nameOffset = 1;
                    while (index - nameOffset >= 0 && regex.IsMatch(codeToTreatCopy[index - nameOffset].ToString()))
                    {
                        variableName = variableName.Insert(0, codeToTreatCopy[index - nameOffset].ToString());
                        nameOffset++;
                    }
                    if (variableName == "")
                    {
                        // No name touches the key. If " = " comes just before it, the name on the
                        // left of the assignment is used instead, so "total = " before the key
                        // gives "total".
                        if (index >= 3 && codeToTreatCopy.Substring(index - 3, 3) == " = ")
                        {
                            index -= 3;
                            var assignedNameOffset = 1;
                            while (index - assignedNameOffset >= 0 && regex.IsMatch(codeToTreatCopy[index - assignedNameOffset].ToString()))
                            {
                                variableName = variableName.Insert(0, codeToTreatCopy[index - assignedNameOffset].ToString());
                                assignedNameOffset++;
                            }
                        }
                        else if (index > 0 && codeToTreatCopy[index - 1] == ')')
                        {
                            // The key follows a closing parenthesis. Characters are copied
                            // leftward, counting ')' up and '(' down outside quotes, until the
                            // matching '(' is reached. "(a + b)" is captured with both
                            // parentheses; any text before that '(' is not included.
                            var expressionOffset = 1;
                            while (index - expressionOffset >= 0)
                            {
                                var character = codeToTreatCopy[index - expressionOffset];
                                variableName = variableName.Insert(0, character.ToString());
                                if (character == '"')
                                {
                                    // A quote counts only when no backslash comes before it, so an
                                    // escaped quote does not switch the inside-string state; an
                                    // odd count means the scan is inside a literal.
                                    if (index - expressionOffset == 0 || codeToTreatCopy[index - expressionOffset - 1] != '\\') quoteCount++;
                                }
                                else if (character == ')' && quoteCount % 2 == 0) depth++;
                                else if (character == '(' && quoteCount % 2 == 0) depth--;
                                if (character == '(' && depth == 0 && quoteCount % 2 == 0) break;
                                expressionOffset++;
                            }
                        }
                    }

                    // Both counters are reset because the backward scan may have left them
                    // non-zero.
                    quoteCount = 0;
                    depth = 0;
                    // The key is looked up again because the " = " case moved index back by three;
                    // arguments are read from the first '(' after the key.
                    index = codeToTreatCopy.IndexOf(key);
                    index = codeToTreatCopy.IndexOf("(", index);
                    var argument = "";
                    // Gathers the top-level arguments of the call after each occurrence of the key
                    // into one list, in order. For "(a, g(b, c))", depth reaches 1 at the outer
                    // '(' and the comma at depth 1 ends "a". The inner comma at depth 2 is kept,
                    // and the last ')' ends " g(b, c)".
                    if (replacement.Contains("[P"))
                    {
                        var argumentPosition = 0;
                        while (index + argumentPosition < codeToTreatCopy.Length)
                        {
                            var character = codeToTreatCopy[index + argumentPosition];
                            argument += character;
                            // The opening parenthesis itself is dropped, so the first argument
                            // starts empty.
                            if (argument == "(") argument = "";
                            if (character == '"' && codeToTreatCopy[index + argumentPosition - 1] != '\\') quoteCount++;
                            else if (character == '(' && quoteCount % 2 == 0) depth++;
                            else if (character == ')' && quoteCount % 2 == 0) depth--;
                            if (character == ',' && depth == 1 && quoteCount % 2 == 0)
                            {
                                arguments.Add(argument.Remove(argument.Length - 1));
                                argument = "";
                            }
                            if (character == ')' && depth == 0 && quoteCount % 2 == 0)
                            {
                                if (argument != "") arguments.Add(argument.Remove(argument.Length - 1));
                                // Once a call closes, the scan jumps to the next occurrence of the
                                // key and restarts one position before its '(', so the increment
                                // lands on it. If there is no further occurrence, the scan ends.
                                index = codeToTreatCopy.IndexOf(key, index);
                                if (index <= 0) break;
                                argument = "";
                                index = codeToTreatCopy.IndexOf("(", index) - 1;
                                argumentPosition = 0;
                            }
                            argumentPosition++;
                        }
                    }
                    // Every occurrence of the key is replaced at once, with {0} filled by the
                    // receiver found above; the markers stay in the text for the loops below.
                    codeToTreatCopy = codeToTreatCopy.Replace(key, string.Format(replacement, variableName));

                    var argumentIndex = 0;
                    // Each [P...] marker in the text is replaced by the next collected argument in
                    // turn. Its content runs to the first ']' with any ')' left out, so "[P0]"
                    // removes 4 characters and inserts argument 0.
                    while (codeToTreatCopy.IndexOf("[P") >= 0)
                    {
                        index = codeToTreatCopy.IndexOf("[P");
                        var markerContent = "";
                        markerWithoutParenthesis = true;
                        var markerOffset = 2;
                        while (index + markerOffset < codeToTreatCopy.Length)
                        {
                            var character = codeToTreatCopy[index + markerOffset];
                            if (character == ']') break;
                            if (character == ')') markerWithoutParenthesis = false;
                            else markerContent += character;
                            markerOffset++;
                        }
                        // The 3 covers "[P" and "]"; one more character is removed when a ')' was
                        // skipped inside the marker.
                        codeToTreatCopy = codeToTreatCopy.Remove(index, 3 + markerContent.Length + (!markerWithoutParenthesis ? 1 : 0));
                        // A marker whose content starts with "I", or one with no argument left, is
                        // removed with nothing inserted, yet it still takes up an argument slot.
                        if (!markerContent.StartsWith("I") && arguments.Count > argumentIndex)
                        {
                            codeToTreatCopy = codeToTreatCopy.Insert(index, arguments[argumentIndex]);
                        }
                        argumentIndex++;
                    }

                    var wrappedCode = "";
                    // Each removal marker found by IndexOfRemovalMarker is four characters long.
                    // Its third character is the end character of the span to delete after it, and
                    // a '+' as its fourth character extends the deletion by one. The scan skips
                    // balanced parentheses and quoted text and stops at the end character or at a
                    // ';' at depth 0; a ';' is not counted, so it stays in the code.
                    while ((index = IndexOfRemovalMarker(codeToTreatCopy)) >= 0)
                    {
                        var removedLength = 0;
                        wrappedCode = "";
                        depth = 0;
                        quoteCount = 0;
                        var endCharacter = codeToTreatCopy[index + 2];
                        var removeOneMore = codeToTreatCopy[index + 3] == '+';
                        var scanOffset = 4;
                        while (index + scanOffset < codeToTreatCopy.Length)
                        {
                            var character = codeToTreatCopy[index + scanOffset];
                            // Text after a top-level '{' is kept in wrappedCode, starting with "["
                            // in place of the brace; later '{' characters are not copied.
                            if (character == '{' && depth == 0 && quoteCount % 2 == 0) wrappedCode += "[";
                            if (wrappedCode.StartsWith("[") && character != '{') wrappedCode += character;
                            removedLength++;
                            if (character == '"' && codeToTreatCopy[index + scanOffset - 1] != '\\') quoteCount++;
                            if (character == '(' && quoteCount % 2 == 0)
                            {
                                depth++;
                                scanOffset++;
                                continue;
                            }
                            if (character == ')' && depth > 0 && quoteCount % 2 == 0)
                            {
                                depth--;
                                scanOffset++;
                                continue;
                            }
                            if ((character == endCharacter || character == ';') && depth == 0 && quoteCount % 2 == 0)
                            {
                                if (character == ';') removedLength--;
                                break;
                            }
                            scanOffset++;
                        }
                        if (removeOneMore) removedLength++;
                        // When the end character is ')' and the last [P marker handled for this
                        // key held no ')', one character fewer is deleted, so that closing
                        // parenthesis stays.
                        codeToTreatCopy = codeToTreatCopy.Remove(index + 4, removedLength - (endCharacter == ')' && markerWithoutParenthesis ? 1 : 0));
                        // If more than two characters were captured after a '{', the two
                        // characters before the marker are removed too, and the captured text, led
                        // by "[", is put in their place.
                        var wrappedLength = wrappedCode.Length > 2 ? 2 : 0;
                        codeToTreatCopy = codeToTreatCopy.Remove(index - wrappedLength, 4 + wrappedLength);
                        if (wrappedCode.Length > 2)
                        {
                            codeToTreatCopy = codeToTreatCopy.Insert(index - 2, wrappedCode);
                        }
                    }

                    // Each "[F)]" marker gets a closing parenthesis inserted before the first ';'
                    // or ')' after it at depth 0 outside quotes, and then the marker is removed.
                    // "g([F)]b;" becomes "g([F)]b);" and then "g(b);". When '#' comes just before
                    // the marker, ", \"\")" is inserted instead of ")".
                    while (codeToTreatCopy.IndexOf("[F)]") >= 0)
                    {
                        depth = 0;
                        quoteCount = 0;
                        index = codeToTreatCopy.IndexOf("[F)]");
                        var closeOffset = 4;
                        while (index + closeOffset < codeToTreatCopy.Length)
                        {
                            var character = codeToTreatCopy[index + closeOffset];
                            if (character == '"' && codeToTreatCopy[index + closeOffset - 1] != '\\') quoteCount++;
                            if (character == '(' && quoteCount % 2 == 0)
                            {
                                depth++;
                                closeOffset++;
                                continue;
                            }
                            if (character == ')' && depth > 0 && quoteCount % 2 == 0)
                            {
                                depth--;
                                closeOffset++;
                                continue;
                            }
                            if ((character == ';' || character == ')') && depth == 0 && quoteCount % 2 == 0)
                            {
                                codeToTreatCopy = codeToTreatCopy.Insert(index + closeOffset, codeToTreatCopy[index - 1] == '#' ? ", \"\")" : ")");
                                break;
                            }
                            closeOffset++;
                        }
                        codeToTreatCopy = codeToTreatCopy.Remove(index, 4);
                    }
                }
                else if (key == ".Add(")
                {
                    // ".Add(" is replaced only in calls that look like they take one argument: the
                    // text from the key to the next ')' must hold no comma. "list.Add(x)" is
                    // rewritten and "map.Add(k, v)" is left alone. The search resumes after that
                    // ')'.
                    var addIndex = codeToTreatCopy.IndexOf(key);
                    while (addIndex >= 0 && addIndex < codeToTreatCopy.Length)
                    {
                        var closeIndex = codeToTreatCopy.IndexOf(")", addIndex);
                        if (closeIndex <= 0) break;
                        if (codeToTreatCopy.Substring(addIndex, closeIndex - addIndex).Split(",", StringSplitOptions.None).Length == 1)
                        {
                            codeToTreatCopy = codeToTreatCopy.Substring(0, addIndex) + replacement + codeToTreatCopy.Substring(addIndex + key.Length);
                            closeIndex = codeToTreatCopy.IndexOf(")", addIndex);
                        }
                        addIndex = codeToTreatCopy.IndexOf(key, closeIndex + 1);
                    }
                }
                else
                {
                    // Plain entries are replaced everywhere, with no check of the text around
                    // them.
                    codeToTreatCopy = codeToTreatCopy.Replace(key, replacement);
                }
            }

            // The last conversion pass runs on the fully replaced text, and its result is
            // returned.
            codeToTreatCopy = JSCodeTreatment(codeToTreatCopy);
            return codeToTreatCopy;
        }

        /// <summary>
        /// Returns the index of the ']' that matches a '[' just before start, or -1 if the text
        /// ends first. Depth starts at 1 for that bracket. For "1, [2]] x" from 0, the inner pair
        /// raises depth to 2 and back to 1, and the ']' at index 6 is returned.
        /// </summary>
        private static int IndexOfClosingBracket(string text, int start)
        {
            var bracketDepth = 1;
            for (var i = start; i < text.Length; i++)
            {
                if (text[i] == '[') bracketDepth++;
                else if (text[i] == ']' && --bracketDepth == 0) return i;
            }
            return -1;
        }

    }
}
