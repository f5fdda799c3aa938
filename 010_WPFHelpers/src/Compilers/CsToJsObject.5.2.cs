/*
 * Rewrites list-handling C# text toward JavaScript by string surgery rather than parsing.
 * JSCodeListTreatment runs three passes in a fixed order. First it turns "= [ ... ]" literals into
 * "new Array(...)" calls. Next it applies every entry of GetListConversions(), expanding marker
 * tokens ({0}, [P, [R, [F)]) in the conversion text with the owner expression and call arguments
 * found in the code. Last it turns enumerator-driven while loops into indexed for loops. Most
 * scans track quote parity and parenthesis depth so that separators inside strings or nested calls
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{
    public string JSCodeListTreatment(string codeToTreat)
    {
        if (string.IsNullOrEmpty(codeToTreat))
            return codeToTreat;

        var code = codeToTreat;

        // Each pass rewrites the first literal and removes its "= [", so the loop ends. The
        // content stops at the matching "]", so "x = [1, 2]" becomes "x = new Array(1, 2)".
        while (code.Contains("= ["))
        {
            var varStartListKey = "= [";
            var varEndListKey = "]";
            var iStartList = code.IndexOf(varStartListKey);
            var iEndList = IndexOfClosingBracket(code, iStartList + varStartListKey.Length);
            var listContent = code.Substring(iStartList + varStartListKey.Length, iEndList - iStartList - varStartListKey.Length);

            // Removal goes from the rightmost span leftwards so earlier indices stay valid: for "x
            // = [1, 2];" the "]" at 9 goes first, then "1, 2" at 5, then "= [" at 2, leaving "x ;"
            // before the insert at 2.
            code = code.Remove(iEndList, varEndListKey.Length);
            code = code.Remove(iStartList + varStartListKey.Length, listContent.Length);
            code = code.Remove(iStartList, varStartListKey.Length);
            code = code.Insert(iStartList, $"= new Array({listContent})");
        }

        var index = -1;
        // Tested on one character at a time, so it asks whether that character is a letter, digit
        // or underscore.
        var regex = new Regex("^\\w+$");

        foreach (var key in GetListConversions().Keys)
        {
            var conversion = "";

            index = code.IndexOf(key);
            GetListConversions().TryGetValue(key, out conversion);

            // Marker conversions need context from the code, namely the owner before the first
            // occurrence of the key and each call's arguments, so an absent key is skipped.
            if (conversion.Contains("{0}") || conversion.Contains("[P") || conversion.Contains("[R") || conversion.Contains("[F)]"))
            {
                if (index < 0)
                    continue;

                var ownerName = "";
                var noParenthesis = false;
                var depth = 0;
                var quotes = 0;
                var parameters = new List<string>();

                // Walks left over word characters, so "items" directly before the key becomes the
                // owner.
                for (var i = 1; index - i >= 0 && regex.IsMatch(code[index - i].ToString()); i++)
                    ownerName = ownerName.Insert(0, code[index - i].ToString());

                if (ownerName == "")
                {
                    // When the key directly follows " = ", the word left of the assignment is
                    // taken, e.g. "result" in "result = " followed by the key.
                    if (index >= 3 && code.Substring(index - 3, 3) == " = ")
                    {
                        index -= 3;

                        for (var i = 1; index - i >= 0 && regex.IsMatch(code[index - i].ToString()); i++)
                            ownerName = ownerName.Insert(0, code[index - i].ToString());
                    }
                    else if (index > 0 && code[index - 1] == ')')
                    {
                        for (var i = 1; index - i >= 0; i++)
                        {
                            var currentChar = code[index - i];

                            ownerName = ownerName.Insert(0, currentChar.ToString());

                            // A quote preceded by a backslash does not flip the count, so
                            // parentheses inside string literals are not counted.
                            if (currentChar == '"' && (index - i == 0 || code[index - i - 1] != '\\'))
                                quotes++;
                            else if (currentChar == ')' && quotes % 2 == 0)
                                depth++;
                            else if (currentChar == '(' && quotes % 2 == 0)
                                depth--;

                            if (currentChar == '(' && depth == 0 && quotes % 2 == 0)
                                break;
                        }
                    }
                }

                quotes = 0;
                depth = 0;
                // The argument scan restarts at the first occurrence and its first "(", which may
                // belong to the key itself.
                index = code.IndexOf(key);
                index = code.IndexOf("(", index);

                var parameter = "";

                if (conversion.Contains("[P"))
                {
                    // Arguments of every occurrence of the key go into one list in text order,
                    // split at depth-one commas outside strings; "(a, b)" yields "a" and " b",
                    // keeping the leading space.
                    for (var i = 0; index + i < code.Length; i++)
                    {
                        var currentChar = code[index + i];

                        parameter += currentChar;

                        if (parameter == "(")
                            parameter = "";

                        if (currentChar == '"' && code[index + i - 1] != '\\')
                            quotes++;
                        else if (currentChar == '(' && quotes % 2 == 0)
                            depth++;
                        else if (currentChar == ')' && quotes % 2 == 0)
                            depth--;

                        if (currentChar == ',' && depth == 1 && quotes % 2 == 0)
                        {
                            parameters.Add(parameter.Remove(parameter.Length - 1));

                            parameter = "";
                        }
                        else if (currentChar == ')' && depth == 0 && quotes % 2 == 0)
                        {
                            // An empty call "()" still adds one empty string, since the buffer
                            // then holds just ")".
                            if (parameter != "")
                                parameters.Add(parameter.Remove(parameter.Length - 1));

                            // Moves to the next occurrence of the key; the scan ends when none is
                            // left.
                            index = code.IndexOf(key, index);

                            if (index <= 0)
                                break;

                            parameter = "";
                            // Minus one because i++ runs after i = 0, so the next pass lands on
                            // the "(" itself.
                            index = code.IndexOf("(", index) - 1;
                            i = 0;
                        }
                    }
                }

                // Every occurrence gets the same formatted text, so the owner found at the first
                // occurrence is used for all.
                code = code.Replace(key, string.Format(conversion, ownerName));

                // Each [P marker, left to right, takes the next argument: "[P0]" is removed whole
                // as four characters, while "[PI)]" loses five, its ")" also setting noParenthesis
                // to false.
                for (var parameterIndex = 0; code.IndexOf("[P") >= 0; parameterIndex++)
                {
                    var placeholder = "";

                    noParenthesis = true;
                    index = code.IndexOf("[P");

                    for (var i = 2; index + i < code.Length && code[index + i] != ']'; i++)
                    {
                        if (code[index + i] == ')')
                            noParenthesis = false;
                        else
                            placeholder += code[index + i];
                    }

                    code = code.Remove(index, 3 + placeholder.Length + (!noParenthesis ? 1 : 0));

                    // Placeholders starting with "I" insert nothing but still use up an argument
                    // slot, because parameterIndex advances anyway.
                    if (!placeholder.StartsWith("I") && parameters.Count > parameterIndex)
                        code = code.Insert(index, parameters[parameterIndex]);
                }

                var block = "";

                while (code.IndexOf("[R") >= 0)
                {
                    var length = 0;

                    depth = 0;
                    quotes = 0;
                    // Taking the last marker first means a marker inside another marker's span is
                    // resolved before that span is measured.
                    index = code.LastIndexOf("[R");
                    block = "";

                    // The marker is four characters: "[R", the terminator character, then "+" when
                    // one character past the terminator is removed too.
                    var endChar = code[index + 2];
                    var isInclusive = code[index + 3] == '+';

                    for (var i = 4; index + i < code.Length; i++)
                    {
                        var currentChar = code[index + i];

                        // A "{" at depth zero starts capturing the rest of the span into block,
                        // prefixed with "[".
                        if (currentChar == '{' && depth == 0 && quotes % 2 == 0)
                            block += "[";

                        if (block.StartsWith("[") && currentChar != '{')
                            block += currentChar;

                        // Length counts each scanned character including the terminator; a ";" is
                        // uncounted so it survives, e.g. "ab)" with terminator ")" gives 3.
                        length++;

                        if (currentChar == '"' && code[index + i - 1] != '\\')
                            quotes++;

                        if (currentChar == '(' && quotes % 2 == 0)
                        {
                            depth++;

                            continue;
                        }

                        if (currentChar == ')' && depth > 0 && quotes % 2 == 0)
                        {
                            depth--;

                            continue;
                        }

                        if ((currentChar == endChar || currentChar == ';') && depth == 0 && quotes % 2 == 0)
                        {
                            if (currentChar == ';')
                                length--;

                            break;
                        }
                    }

                    if (isInclusive)
                        length++;

                    // noParenthesis keeps the value from the last [P marker; when true a ")"
                    // terminator is left in place.
                    code = code.Remove(index + 4, length - (endChar == ')' & noParenthesis ? 1 : 0));
                    // With a captured block longer than two characters, the two characters before
                    // the marker go too and the block is inserted there.
                    code = code.Remove(index - (block.Length > 2 ? 2 : 0), 4 + (block.Length > 2 ? 2 : 0));

                    if (block.Length > 2)
                        code = code.Insert(index - 2, block);
                }

                // Each [F)] marker closes a call by inserting ")" at the next depth-zero ";" or
                // ")" outside strings, or , "") when the marker follows "#".
                while (code.IndexOf("[F)]") >= 0)
                {
                    depth = 0;
                    quotes = 0;
                    index = code.IndexOf("[F)]");

                    for (var i = 4; index + i < code.Length; i++)
                    {
                        var currentChar = code[index + i];

                        if (currentChar == '"' && code[index + i - 1] != '\\')
                            quotes++;

                        if (currentChar == '(' && quotes % 2 == 0)
                        {
                            depth++;

                            continue;
                        }

                        if (currentChar == ')' && depth > 0 && quotes % 2 == 0)
                        {
                            depth--;

                            continue;
                        }

                        if ((currentChar == ';' || currentChar == ')') && depth == 0 && quotes % 2 == 0)
                        {
                            code = code.Insert(index + i, code[index - 1] == '#' ? ", \"\")" : ")");

                            break;
                        }
                    }

                    // The insertion lies after the marker, so the marker is still at index when
                    // removed; without a terminator only the marker goes.
                    code = code.Remove(index, 4);
                }
            }
            else if (key == ".Add(")
            {
                var indexOfAddList = code.IndexOf(key);

                while (indexOfAddList >= 0 && indexOfAddList < code.Length)
                {
                    var indexOfEndAdd = code.IndexOf(")", indexOfAddList);

                    if (indexOfEndAdd <= 0)
                        break;

                    if (code.Substring(indexOfAddList, indexOfEndAdd - indexOfAddList).Split(",", StringSplitOptions.None).Length == 1)
                    {
                        code = code.Substring(0, indexOfAddList) + conversion + code.Substring(indexOfAddList + key.Length);
                        indexOfEndAdd = code.IndexOf(")", indexOfAddList);
                    }

                    indexOfAddList = code.IndexOf(key, indexOfEndAdd + 1);
                }
            }
            else
                code = code.Replace(key, conversion);
        }

        // Enumerator loops are rewritten last to first, so nested loops are handled inner first;
        // each pass removes its ".GetEnumerator();" line, so the loop ends.
        index = code.LastIndexOf(".GetEnumerator();\r\n");

        while (index >= 0)
        {
            var listName = "";
            var i = index - 1;

            // The name grows only until it gains a leading space and the walk stops at " var ";
            // for "    var e = items.GetEnumerator();" the name is "items" and index moves to the
            // "v".
            for (; i >= 0; i--)
            {
                if (!listName.StartsWith(" "))
                    listName = listName.Insert(0, code[i].ToString());

                if (code.Substring(i).StartsWith(" var "))
                    break;
            }

            // Without a preceding " var ", index stays at the dot and only the ".GetEnumerator();"
            // text and line break are removed.
            if (i >= 0)
            {
                listName = listName.Trim();
                index = i + 1;
            }

            code = code.Remove(index, code.LastIndexOf(".GetEnumerator();\r\n") - index + ".GetEnumerator();\r\n".Length);

            var cropLine = "";

            // Text up to, not including, the "$" of the next "while ($" is deleted, so cropLine
            // ends up holding the indentation before the while.
            var whileIndex = code.IndexOf("while ($", index);

            while (whileIndex >= 0 && index < code.Length)
            {
                cropLine += code[index];

                if (cropLine.EndsWith("while ($"))
                    break;

                code = code.Remove(index, 1);
            }

            cropLine = cropLine.Replace("while ($", "");

            // The expected shape is ".MoveNext())", a brace line at that indentation, then a "var"
            // declaration four spaces deeper.
            var blockStartKey = $".MoveNext())\r\n{cropLine}{{\r\n{cropLine}    var ";
            var indexOfItem = whileIndex >= 0 ? code.IndexOf(blockStartKey, index) : -1;

            if (indexOfItem >= 0)
            {
                var itemName = "";

                indexOfItem += blockStartKey.Length;

                for (var j = indexOfItem; j < code.Length; j++)
                {
                    if (code.Substring(j).StartsWith(" = "))
                        break;

                    itemName += code[j];
                }

                // The while header, opening brace and item declaration are deleted up to that
                // line's break; the old closing brace then closes the new for.
                indexOfItem = code.IndexOf("\r\n", indexOfItem);
                code = code.Remove(index, indexOfItem - index);

                var childrenIndexName = "";

                // Only word characters are kept for the index variable, so "this.items" gives
                // "thisitemsChildrenIndex".
                foreach (var currentChar in listName)
                    childrenIndexName += regex.IsMatch(currentChar.ToString()) ? currentChar.ToString() : "";

                // Elements are read with get_Item when the list is a JSList and with brackets
                // otherwise.
                var itemDeclaration = $"var {itemName} = {listName} instanceof JSList ? {listName}.get_Item({childrenIndexName}ChildrenIndex) : {listName}[{childrenIndexName}ChildrenIndex];";

                code = code.Insert(index, $"for (var {childrenIndexName}ChildrenIndex = 0; {childrenIndexName}ChildrenIndex < {listName}.length; {childrenIndexName}ChildrenIndex++) {{\n\r{itemDeclaration}");
            }

            index = code.LastIndexOf(".GetEnumerator();\r\n");
        }

        return code;
    }

    /// <summary>
    /// Depth starts at one because the caller already passed the opening "["; "1, [2]]" returns 6,
    /// the outer "]", and -1 means no match.
    /// </summary>
    private static int IndexOfClosingBracket(string text, int start)
    {
        var depth = 1;

        for (var i = start; i < text.Length; i++)
        {
            if (text[i] == '[')
                depth++;
            else if (text[i] == ']' && --depth == 0)
                return i;
        }

        return -1;
    }
}
