/*
 * Rewrites a script text through a fixed series of string passes. FixObjectCalls runs them in
 * order, and each pass reads the text left by the one before. The passes expand dictionary
 * arguments of calls on the objects named in its map and turn System.Linq.Enumerable call forms
 * into method-call text. SplitParameters splits an argument list on its top-level commas for those
 * passes, and ConvertDictionaryToMultiDictionary expands a plain dictionary name into its keys and
 * values lists. The only class state read is htmlDictionaryKeysSufix and
 * htmlDictionaryValuesSufix. FindFunctionParameters and ClosedParenthesisIndex find the
 * parentheses of a named call while stepping over quoted ')', and ClearParametersReferences
 * removes $-prefixed names that stand just before a '('.
 */
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editors
{
    public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, WPFHelpers.Guide.IGuide
    {
        /// <summary>
        /// Splits the function parameters.
        /// </summary>
        /// <returns>The function parameters.</returns>
        /// <param name="parameters">Parameters of the function.</param>
        /// <example>
        /// Example:
        ///
        /// Set(x.y(x.addJSON(Line.html)))
        ///
        ///  { x.y(x.addJSON(Line.html)) }
        ///
        /// SetScreen(
        /// Line,
        /// ElapsedTime(OrderIndex)
        /// )
        ///
        ///  { Line, ElapsedTime(OrderIndex) }
        /// </example>
        private string[] SplitParameters(string parameters)
        {
            // The quote counters are read only for parity: an odd count means the scan is inside
            // that kind of quoted text. parenthesisCount is the nesting depth outside quotes.
            int parenthesisCount = 0;
            int doubleQuotationCount = 0;
            int singleQuotationCount = 0;
            List<int> cutIndex = new List<int>();

            for (int i = 0; i < parameters.Length; i++)
            {
                string currentChar = parameters[i].ToString();

                if (currentChar == "\"")
                {
                    // A double quote after a backslash is not counted, so in "a\"b" the scan stays
                    // inside the string. One inside single-quoted text is ignored too.
                    if ((i == 0 || parameters[i - 1].ToString() != @"\") && singleQuotationCount % 2 == 0)
                        doubleQuotationCount++;
                }
                else if (currentChar == "'")
                {
                    // Single quotes have no escape check. They are ignored inside double-quoted
                    // text, so the apostrophe in "it's" does not open a single-quoted run.
                    if (doubleQuotationCount % 2 == 0)
                        singleQuotationCount++;
                }
                else if (currentChar == "(")
                {
                    // Parentheses inside either kind of quote do not change the depth, so f(")")
                    // still counts one open and one close.
                    if (doubleQuotationCount % 2 == 0 && singleQuotationCount % 2 == 0)
                        parenthesisCount++;
                }
                else if (currentChar == ")")
                {
                    if (doubleQuotationCount % 2 == 0 && singleQuotationCount % 2 == 0)
                        parenthesisCount--;
                }
                else if (currentChar == ",")
                {
                    // Only commas at depth 0 outside quotes are cut points. In "Line,
                    // ElapsedTime(a, b)" only index 4 is recorded.
                    if (parenthesisCount == 0 && doubleQuotationCount % 2 == 0 && singleQuotationCount % 2 == 0)
                        cutIndex.Add(i);
                }
            }

            List<string> s = new List<string>();

            // Each piece runs from just past the previous cut to the next cut, with spaces kept.
            // Callers trim what they need.
            for (int i = 0; i < cutIndex.Count; i++)
                s.Add(i == 0 ? parameters.Substring(0, cutIndex[i]) : parameters.Substring(cutIndex[i - 1] + 1, cutIndex[i] - (cutIndex[i - 1] + 1)));

            // s.Count > 0 exactly when at least one cut exists, and then the tail after the last
            // cut is added. "a,b" cuts at 1 and gives "a", "b". "a," gives "a" and an empty piece,
            // and text without a top-level comma, even empty text, comes back as one element.
            s.Add(s.Count > 0 ? parameters.Substring(cutIndex[cutIndex.Count - 1] + 1) : parameters);

            return s.ToArray();
        }

        /// <summary>
        /// Returns { index of funcName, index of its '(', index taken as its ')' }, searching from
        /// start. The closing index comes from the quote-aware candidate, which is then widened for
        /// nested parentheses.
        /// </summary>
        private int[] FindFunctionParameters(string code, int start, string funcName)
        {
            // Caps the widening loop below at 10 steps, so deeper nesting stops moving the closing
            // index.
            int index = 10;
            int functionIndex = code.IndexOf(funcName, start);
            int parenthesisStartIndex = code.IndexOf('(', functionIndex);
            int closedParenthesisIndex = code.IndexOf(')', parenthesisStartIndex);

            // Moves the first ')' candidate past any double-quoted string that contains it.
            closedParenthesisIndex = ClosedParenthesisIndex(code, parenthesisStartIndex, closedParenthesisIndex);

            int nextParenthesisStartIndex = code.IndexOf('(', parenthesisStartIndex + 1);

            // Each '(' that opens before the current closing candidate pushes the candidate to the
            // next ')'. In "f(a(b))" the '(' is at 1, the candidate is at 5 and the inner '(' at 3
            // lies before it, so the candidate moves to 6. No later '(' exists, so the result is
            // {0, 1, 6}.
            while (index > 0)
            {
                if (nextParenthesisStartIndex == -1 || closedParenthesisIndex <= nextParenthesisStartIndex)
                    break;

                // When no later ')' exists the candidate is kept, but the next '(' still advances,
                // so the loop ends anyway.
                int parenthesisEndIndex = code.IndexOf(')', closedParenthesisIndex + 1);

                if (parenthesisEndIndex >= 0)
                    closedParenthesisIndex = parenthesisEndIndex;

                nextParenthesisStartIndex = code.IndexOf('(', nextParenthesisStartIndex + 1);
                index--;
            }

            return new int[] { functionIndex, parenthesisStartIndex, closedParenthesisIndex };
        }

        private int ClosedParenthesisIndex(string code, int parenthesisStartIndex, int closedParenthesisIndex)
        {
            // Each quote that starts between the '(' and the candidate ')' is examined. If its
            // closing quote lies past the candidate, that ')' is inside the string, and the search
            // moves to the first ')' after the closing quote. For example, in f("a)b") the
            // candidate at 4 sits inside the quote spanning 2 to 6, so the result becomes 7.
            int doubleQuotationIndexStart = code.IndexOf('"', parenthesisStartIndex, closedParenthesisIndex - parenthesisStartIndex);

            // With no double quote between '(' and the candidate, the candidate is the result.
            if (doubleQuotationIndexStart == -1)
                return closedParenthesisIndex;

            // The closing quote is searched for with no upper bound, so it can lie past the
            // candidate. That is the case the loop moves the candidate for.
            int doubleQuotationIndexEnd = code.IndexOf('"', doubleQuotationIndexStart + 1);

            while (doubleQuotationIndexEnd != -1)
            {
                if (closedParenthesisIndex < doubleQuotationIndexEnd)
                    closedParenthesisIndex = code.IndexOf(')', doubleQuotationIndexEnd + 1);
                // The next string is looked for only between the end of the last string and the
                // current candidate. Quotes after the chosen ')' never move it.
                doubleQuotationIndexStart = code.IndexOf('"', doubleQuotationIndexEnd + 1, closedParenthesisIndex - (doubleQuotationIndexEnd + 1));

                if (doubleQuotationIndexStart == -1)
                    doubleQuotationIndexEnd = -1;
                else
                    doubleQuotationIndexEnd = code.IndexOf('"', doubleQuotationIndexStart + 1);
            }

            return closedParenthesisIndex;
        }

        protected string ClearParametersReferences(string code)
        {
            string newCode;

            newCode = code;
            // Removes any run of "$name", "$$name" or "$digits$name" tokens that stands right
            // before "(" and keeps the "(". "x.$$Get(1)" becomes "x.(1)".
            newCode = new System.Text.RegularExpressions.Regex(@"(\$?\$[a-zA-Z0-9]+|\$[0-9]*\$[a-zA-Z0-9]*)+\(").Replace(newCode, "(");

            return newCode;
        }

        public string FixObjectCalls(string code, Dictionary<string, string> objects)
        {
            // The keys read from objects are only "IGroupScreen", "IMultitagViewer" and
            // "IGrouping". Each value is put into a regular expression unchanged as the object
            // text to match, and a pass whose key is missing is skipped. The later passes depend
            // on fixed text in the code rather than on the map.
            string newCode = code;

            // SetScreen(ProcessValue,  ElapsedTime(OrderIndex), " ") > SetScreen(ProcessValue, ElapsedTime(OrderIndex), ElapsedTime(OrderIndex).dicKeys, ElapsedTime(OrderIndex).dicValues, " ")
            if (objects.ContainsKey("IGroupScreen"))
            {
                // Regex.Matches runs on the text left by the earlier passes. Each match.Value ends
                // with the call's "(", which is written back unchanged when the call is rebuilt.
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(newCode, String.Format(@"({0})\s*.\s*SetScreen\s*\(", objects["IGroupScreen"]));

                if (matches.Count > 0)
                {
                    // Matches were found in the text before any rewrite, and each rewrite changes
                    // the length of the text ahead of later matches. growth holds the total growth so
                    // far, so match.Index + growth points at the same call in the rewritten text.
                    int growth = 0;
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        int groupScreenCallPosition = match.Index + growth;
                        // The argument list starts at the first '(' after the call position. The
                        // index returned by GetClosingCharIndex is used as the position of its
                        // ')'.
                        int groupScreenParameterOpeningPosition = newCode.IndexOf("(", groupScreenCallPosition);
                        int groupScreenParameterClosingPosition = StringExtension.GetClosingCharIndex(newCode, groupScreenParameterOpeningPosition, '(', ')');

                        string[] parameters = SplitParameters(newCode.Substring(groupScreenParameterOpeningPosition + 1, groupScreenParameterClosingPosition - groupScreenParameterOpeningPosition - 1));
                        string beforeGroupScreenCall = newCode.Substring(0, groupScreenCallPosition);
                        // The text after the call starts at the closing ')'. The rebuilt call
                        // below therefore ends without one and gets it back from this text.
                        string afterGroupScreenCall = newCode.Substring(groupScreenParameterClosingPosition, newCode.Length - groupScreenParameterClosingPosition);
                        string groupScreenCall = newCode.Substring(groupScreenCallPosition, groupScreenParameterClosingPosition - groupScreenCallPosition);

                        // This length equals the index of the closing ')'. Comparing it with the
                        // rebuilt prefix gives the shift, with no ')' on either side.
                        int oldCodeLength = (beforeGroupScreenCall + groupScreenCall).Length;

                        // Calls with any other argument count are left unchanged, and growth is not
                        // updated for them because their length does not change.
                        if (parameters.Length == 2)
                        {
                            // Only the second argument is treated as a dictionary, and only a
                            // two-argument SetScreen call is rewritten.
                            string dicName = parameters[1].Trim();

                            // The name is expanded only when the text before the call already
                            // holds both name + keys suffix and name + values suffix. A quoted
                            // word anywhere in the argument leaves the call as it is.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(dicName, "\\\"[\\w]+\\\"") && // JSDictionary as text not changes
                                beforeGroupScreenCall.Contains(dicName + htmlDictionaryKeysSufix) && beforeGroupScreenCall.Contains(dicName + htmlDictionaryValuesSufix))
                            {
                                // SetScreen(L, D) becomes SetScreen(L, D.dicKeys, D + values
                                // suffix). The keys part is written as the literal ".dicKeys". For
                                // this input the text grows by 11 characters plus the length of
                                // the values suffix.
                                newCode = beforeGroupScreenCall + match.Value + parameters[0].Trim() + ", " + dicName + ".dicKeys, " + dicName + htmlDictionaryValuesSufix;
                                int newCodeLength = newCode.Length;
                                newCode = newCode + afterGroupScreenCall;
                                growth += (newCodeLength - oldCodeLength);
                            }
                        }
                    }
                }
            }

            if (objects.ContainsKey("IMultitagViewer"))
            {
                // Add(Status == 0 ? " " : x.JSONtoJSDictionary(ScriptTagValues[Status]), Status == 0 ? ScriptTagValues[2] : " ")
                // Add(Status == 0 ? " " : x.JSONtoJSDictionary(ScriptTagValues[Status]), Status == 0 ? x.JSONtoJSDictionary(ScriptTagValues[2]) : " ")
                // ScriptTagValues[Status] > x.JSONtoJSDictionary(ScriptTagValues[2])
                // x.JSONtoJSDictionary(x.JSONtoJSDictionary(ScriptTagValues[Status]))
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(newCode, String.Format(@"({0})\s*.\s*(Add|Filter)\s*\(", objects["IMultitagViewer"]));

                if (matches.Count > 0)
                {
                    // Same running offset as in the SetScreen pass, started again at zero for this
                    // pass.
                    int growth = 0;

                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        int groupScreenCallPosition = match.Index + growth;
                        int groupScreenParameterOpeningPosition = newCode.IndexOf("(", groupScreenCallPosition);
                        int groupScreenParameterClosingPosition = StringExtension.GetClosingCharIndex(newCode, groupScreenParameterOpeningPosition, '(', ')');

                        string[] parameters = SplitParameters(newCode.Substring(groupScreenParameterOpeningPosition + 1, groupScreenParameterClosingPosition - groupScreenParameterOpeningPosition - 1));
                        string beforeGroupScreenCall = newCode.Substring(0, groupScreenCallPosition);
                        // As in the SetScreen pass, the closing ')' stays at the front of the text
                        // after the call.
                        string afterGroupScreenCall = newCode.Substring(groupScreenParameterClosingPosition, newCode.Length - groupScreenParameterClosingPosition);
                        string groupScreenCall = newCode.Substring(groupScreenCallPosition, groupScreenParameterClosingPosition - groupScreenCallPosition);

                        int oldCodeLength = (beforeGroupScreenCall + groupScreenCall).Length;
                        int newCodeLength = 0;

                        // Calls with any argument count other than one or two fall through the
                        // switch unchanged, and growth is not touched for them.
                        switch (parameters.Length)
                        {
                            // Add(EventsDictionaries,Template).Filter(EventsDictionaries)
                            case 1:
                                string parameter = parameters[0].Trim();

                                // Filter(EventsDictionaries) becomes
                                // Filter(EventsDictionaries.dicKeys, EventsDictionaries + values
                                // suffix), so one dictionary argument becomes two lists.
                                newCode = beforeGroupScreenCall + match.Value + parameter + ".dicKeys, " + parameter + htmlDictionaryValuesSufix;
                                newCodeLength = newCode.Length;
                                newCode = newCode + afterGroupScreenCall;
                                growth += (newCodeLength - oldCodeLength);
                                break;
                            case 2:
                                string values = parameters[1].Trim();

                                // Only a plain dotted name is expanded. A conditional or quoted
                                // value is returned as it is.
                                values = ConvertDictionaryToMultiDictionary(values);
                                // The first argument keeps its own spacing and is rejoined with a
                                // bare ",", so the text changes only by what the second argument
                                // gained or lost.
                                newCode = beforeGroupScreenCall + match.Value + parameters[0] + "," + values;
                                newCodeLength = newCode.Length;
                                newCode = newCode + afterGroupScreenCall;
                                growth += (newCodeLength - oldCodeLength);
                                break;
                        }
                    }
                }
            }

            // ChildrenOrderators.get_Item(Template).Order()
            if (objects.ContainsKey("IGrouping"))
            {
                // Matches object.get_Children().get_Item( on the object named by "IGrouping". Each
                // match ends at the "(" of get_Item.
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(newCode, String.Format(@"({0})\s*.\s*get_Children\s*\(\s*\)\s*.\s*get_Item\s*\(", objects["IGrouping"]));

                if (matches.Count > 0)
                {
                    int growth = 0;
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        int groupingCallPosition = match.Index + growth;
                        // ".get_Item" is 9 characters long, so adding 9 lands on the '(' that
                        // opens get_Item's argument.
                        int groupingParameterOpeningPosition = newCode.IndexOf(".get_Item(", groupingCallPosition) + 9;
                        int groupingParameterClosingPosition = StringExtension.GetClosingCharIndex(newCode, groupingParameterOpeningPosition, '(', ')');

                        string[] parameters = SplitParameters(newCode.Substring(groupingParameterOpeningPosition + 1, groupingParameterClosingPosition - groupingParameterOpeningPosition - 1));
                        string beforeGroupScreenCall = newCode.Substring(0, groupingCallPosition);
                        // Here the text after the call starts past the ')', because the ')' is
                        // dropped from the output.
                        string afterGroupScreenCall = newCode.Substring(groupingParameterClosingPosition + 1, newCode.Length - (groupingParameterClosingPosition + 1));
                        string groupScreenCall = newCode.Substring(groupingCallPosition, groupingParameterClosingPosition - groupingCallPosition);

                        int oldCodeLength = (beforeGroupScreenCall + groupScreenCall).Length;

                        // Only a single index argument is rewritten. Other counts leave the call
                        // and growth unchanged.
                        if (parameters.Length == 1)
                        {
                            string parameter = parameters[0].Trim();

                            // The "(" that ends match.Value is replaced along with ".get_Item", so
                            // "G.get_Children().get_Item(" plus T becomes "G.get_Children()[T]".
                            newCode = beforeGroupScreenCall + match.Value.Replace(".get_Item(", "[" + parameter + "]");
                            int newCodeLength = newCode.Length;
                            newCode = newCode + afterGroupScreenCall;
                            // The ')' after the argument is dropped from the output but is not
                            // counted in oldCodeLength, hence the extra -1. For example,
                            // "G.get_Children().get_Item(T)" (28 chars) becomes
                            // "G.get_Children()[T]" (19 chars): oldCodeLength is 27 and the new
                            // length is 19, so growth changes by 19 - 27 - 1 = -9, which is the true
                            // shift.
                            growth += (newCodeLength - oldCodeLength - 1);
                        }
                    }
                }
            }

            // Window.OpenGraphic("/Screens/Shared/Information_Panels/EventsMonitor.html", EventsDictionaries) >
            // Window.OpenGraphic("/Screens/Shared/Information_Panels/EventsMonitor.html", EventsDictionaries.dicKeys, EventsDictionaries.dicValues)
            if (newCode.Contains("new JSDictionary();"))
            {
                // This pass runs only when the text contains "new JSDictionary();". The square
                // brackets form a character set of the letters of "Owner", '.', '*' and
                // whitespace, so both Window.OpenGraphic( and Window.Owner.OpenGraphic( match.
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(newCode, @"(Window|Window[\s*.Owner]+).OpenGraphic\s*\(");

                if (matches.Count > 0)
                {
                    int growth = 0;
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        int groupScreenCallPosition = match.Index + growth;
                        int groupScreenParameterOpeningPosition = newCode.IndexOf("(", groupScreenCallPosition);
                        int groupScreenParameterClosingPosition = StringExtension.GetClosingCharIndex(newCode, groupScreenParameterOpeningPosition, '(', ')');

                        string[] parameters = SplitParameters(newCode.Substring(groupScreenParameterOpeningPosition + 1, groupScreenParameterClosingPosition - groupScreenParameterOpeningPosition - 1));
                        string beforeGroupScreenCall = newCode.Substring(0, groupScreenCallPosition);
                        // As in the get_Item pass, the text after the call starts past the ')'.
                        // The ")" is appended again when the call is rebuilt.
                        string afterGroupScreenCall = newCode.Substring(groupScreenParameterClosingPosition + 1, newCode.Length - (groupScreenParameterClosingPosition + 1));
                        string groupScreenCall = newCode.Substring(groupScreenCallPosition, groupScreenParameterClosingPosition - groupScreenCallPosition);

                        int oldCodeLength = (beforeGroupScreenCall + groupScreenCall).Length;

                        // Only two-argument calls, a file path and a dictionary, are rebuilt.
                        if (parameters.Length == 2)
                        {
                            string filePath = parameters[0].Trim();

                            // The dictionary argument is not trimmed, so after ", " it still
                            // starts with a space. The " ScriptTagValues[...]" pattern below
                            // relies on that space.
                            string dicName = parameters[1];

                            // A quoted word or a ScriptTagValues[...] lookup is kept as one
                            // argument. Any other expression is expanded into keys suffix and
                            // values suffix arguments.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(dicName, "\\\"[\\w]+\\\"") && // JSDictionary as text not changes
                                !System.Text.RegularExpressions.Regex.IsMatch(dicName, " ScriptTagValues\\[.+\\]"))
                                dicName = dicName + htmlDictionaryKeysSufix + ", " + dicName + htmlDictionaryValuesSufix;

                            // The call is rebuilt even when the argument was not expanded, and the
                            // trimmed path is rejoined with ", ".
                            newCode = beforeGroupScreenCall + match.Value + filePath + ", " + dicName + ")";
                            int newCodeLength = newCode.Length;
                            newCode = newCode + afterGroupScreenCall;
                            // newCodeLength counts the ")" appended above, while oldCodeLength
                            // stops before the old ')'. Subtracting 1 more gives the true shift,
                            // the same accounting as in the get_Item pass.
                            growth += (newCodeLength - oldCodeLength - 1);
                        }
                    }
                }
            }

            // result = array1.Except(array2)
            if (newCode.Contains("System.Linq.Enumerable.Except(System.String.ctor,") || newCode.Contains("System.Linq.Enumerable.Except(System.String,"))
            {
                // The form with ".ctor" is handled first, then the same steps run for the plain
                // form. Each rewrite turns Except(type, a, b, comparer) into a.Except(b, flag).
                string method = "System.Linq.Enumerable.Except(System.String.ctor,";

                while (newCode.Contains(method))
                {
                    // index is the position just past the matched prefix, where the receiver
                    // argument begins.
                    int index = newCode.IndexOf(method) + (method.Length);
                    // The split runs over all of the remaining text, not just this call. Commas
                    // inside nested calls or later code also create pieces.
                    string[] codeStr = newCode.Substring(index).Split(',');

                    // With fewer than two commas left in the text the loop stops. This occurrence
                    // and any later ones of this form stay for the removals at the end.
                    if (codeStr.Length <= 2)
                        break;

                    if (codeStr.Length > 2)
                    {
                        string replaceStr = codeStr[0].Trim() + ".Except(" + codeStr[1].Trim();
                        string comparation = codeStr[2];
                        int open = 0;

                        // The third piece is cut at its first unmatched ')', which ends the Except
                        // call. "x.get_A())" gives "x.get_A()".
                        for (int i = 0; i < comparation.Length; i++)
                        {
                            if (comparation[i] == '(')
                                open++;
                            else if (comparation[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    comparation = comparation.Substring(0, i).Trim();
                                    break;
                                }
                            }
                        }

                        // Only the exact ordinal ignore-case comparer text gives false. Any other
                        // third argument gives true.
                        if (comparation == "System.StringComparer.get_OrdinalIgnoreCase()")
                            replaceStr += ", false";
                        else
                            replaceStr += ", true";

                        open = 0;
                        int lastParenteses = -1;

                        // Finds the ')' that closes the Except call. Text from it onward is kept,
                        // so the rebuilt call gets its ')' back.
                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastParenteses = i;
                                    break;
                                }
                            }
                        }

                        // "System.Linq.Enumerable.Except(System.String.ctor, a, b,
                        // System.StringComparer.get_OrdinalIgnoreCase())" becomes "a.Except(b,
                        // false)".
                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + newCode.Substring(lastParenteses);
                    }
                }

                // Repeats the steps above for the form without ".ctor". Text left from the first
                // loop is not in this form, so it is not rewritten a second time.
                method = "System.Linq.Enumerable.Except(System.String,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    string[] codeStr = newCode.Substring(index).Split(',');

                    // As above, fewer than two commas in the remaining text end this loop.
                    if (codeStr.Length <= 2)
                        break;

                    if (codeStr.Length > 2)
                    {
                        string replaceStr = codeStr[0].Trim() + ".Except(" + codeStr[1].Trim();
                        string comparation = codeStr[2];
                        int open = 0;

                        for (int i = 0; i < comparation.Length; i++)
                        {
                            if (comparation[i] == '(')
                                open++;
                            else if (comparation[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    comparation = comparation.Substring(0, i).Trim();
                                    break;
                                }
                            }
                        }

                        if (comparation == "System.StringComparer.get_OrdinalIgnoreCase()")
                            replaceStr += ", false";
                        else
                            replaceStr += ", true";

                        open = 0;
                        int lastParenteses = -1;

                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastParenteses = i;
                                    break;
                                }
                            }
                        }

                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + newCode.Substring(lastParenteses);
                    }
                }
            }

            // result = array1.OrderBy(d => d)
            if (newCode.Contains("System.Linq.Enumerable.OrderBy(System.String.ctor, System.String.ctor,") || newCode.Contains("System.Linq.Enumerable.OrderBy(System.String, System.String,"))
            {
                // Rewrites OrderBy forms with two type arguments, first with ".ctor" and then the
                // plain form, into receiver.OrderBy(...).
                string method = "System.Linq.Enumerable.OrderBy(System.String.ctor, System.String.ctor,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    int open = 0;
                    // Only the first piece, the receiver, is used. Everything between it and the
                    // call's closing ')' is dropped.
                    string[] parametros = newCode.Substring(index).Split(',');
                    if (parametros.Length > 0)
                    {
                        string replaceStr = parametros[0].Trim();

                        int lastPar = -1;
                        // Same scan for the first unmatched ')' after index, which closes the
                        // OrderBy call.
                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastPar = i;
                                    break;
                                }
                            }
                        }
                        // "System.Linq.Enumerable.OrderBy(System.String.ctor, System.String.ctor,
                        // arr, d => d)" becomes "arr.OrderBy()". The key selector is not carried
                        // over.
                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + ".OrderBy(" + newCode.Substring(lastPar);
                    }
                }

                // Same rewrite for the plain form of the OrderBy prefix.
                method = "System.Linq.Enumerable.OrderBy(System.String, System.String,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    int open = 0;
                    string[] parametros = newCode.Substring(index).Split(',');
                    if (parametros.Length > 0)
                    {
                        string replaceStr = parametros[0].Trim();

                        int lastPar = -1;
                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastPar = i;
                                    break;
                                }
                            }
                        }
                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + ".OrderBy(" + newCode.Substring(lastPar);
                    }
                }
            }

            // result = array1.Distinct()
            if (newCode.Contains("System.Linq.Enumerable.Distinct(System.String.ctor,") || newCode.Contains("System.Linq.Enumerable.Distinct(System.String,"))
            {
                // Rewrites Distinct forms, first with ".ctor" and then the plain form, into
                // receiver.Distinct().
                string method = "System.Linq.Enumerable.Distinct(System.String.ctor,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    // The receiver is all text up to the first ')' after the prefix. This only
                    // gives the whole argument when the argument itself has no parentheses.
                    string[] parentesesSplitValue = newCode.Substring(index).Split(')');

                    if (parentesesSplitValue.Length > 0)
                    {
                        int open = 0;

                        string replaceStr = parentesesSplitValue[0].Trim();

                        int lastParenteses = -1;

                        // Same scan for the ')' that closes the Distinct call.
                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastParenteses = i;
                                    break;
                                }
                            }
                        }

                        // "System.Linq.Enumerable.Distinct(System.String.ctor, arr)" becomes
                        // "arr.Distinct()".
                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + ".Distinct(" + newCode.Substring(lastParenteses);
                    }
                }

                // Same rewrite for the plain form of the Distinct prefix.
                method = "System.Linq.Enumerable.Distinct(System.String,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    string[] parentesesSplitValue = newCode.Substring(index).Split(')');

                    if (parentesesSplitValue.Length > 0)
                    {
                        int open = 0;

                        string replaceStr = parentesesSplitValue[0].Trim();

                        int lastParenteses = -1;

                        for (int i = index; i < newCode.Length; i++)
                        {
                            if (newCode[i] == '(')
                                open++;
                            else if (newCode[i] == ')')
                            {
                                if (open > 0)
                                    open--;
                                else
                                {
                                    lastParenteses = i;
                                    break;
                                }
                            }
                        }

                        newCode = newCode.Substring(0, index - method.Length) + replaceStr + ".Distinct(" + newCode.Substring(lastParenteses);
                    }
                }
            }

            // result = Enumerable.ToList(export);
            if (newCode.Contains("System.Linq.Enumerable.ToList(System.String.ctor,") || newCode.Contains("System.Linq.Enumerable.ToList(System.String,"))
            {
                // Each occurrence's prefix, type argument included, is swapped for
                // "ConvertToList(", and the arguments are kept. The inserted text does not contain
                // the prefix, so every iteration removes one occurrence and the loop ends.
                string method = "System.Linq.Enumerable.ToList(System.String.ctor,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);

                    // "System.Linq.Enumerable.ToList(System.String.ctor, export)" becomes
                    // "ConvertToList( export)", with the space kept.
                    newCode = newCode.Substring(0, index - method.Length) + "ConvertToList(" + newCode.Substring(index);
                }

                // Same rewrite for the plain form of the ToList prefix.
                method = "System.Linq.Enumerable.ToList(System.String,";

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);

                    newCode = newCode.Substring(0, index - method.Length) + "ConvertToList(" + newCode.Substring(index);
                }
            }

            // Change variable `variable.length()` to `variable.length`
            // result = "System.Linq.Enumerable.length(System.String,
            if (newCode.Contains("System.Linq.Enumerable.length(System.String.ctor,") || newCode.Contains("System.Linq.Enumerable.length(System.String,"))
            {
                // The ".ctor" form is first turned into the plain form, so one loop handles both.
                string method = "System.Linq.Enumerable.length(System.String,";
                newCode = newCode.Replace("System.Linq.Enumerable.length(System.String.ctor,", method);

                while (newCode.Contains(method))
                {
                    int index = newCode.IndexOf(method) + (method.Length);
                    // The end of the argument is the first ')'. If a '(' opens before it, the end
                    // moves to the next ')', and this repeats while another '(' lies in the
                    // widened span.
                    int nextParenteses = newCode.IndexOf(")", index);
                    int calculationFinished = newCode.IndexOf("(", index, nextParenteses - index);
                    while (calculationFinished >= 0)
                    {
                        nextParenteses = newCode.IndexOf(")", nextParenteses + 1);
                        calculationFinished = newCode.IndexOf("(", calculationFinished + 1, nextParenteses - (calculationFinished + 1));
                    }
                    // For "length(System.String, f(x))" the first ')' closes f(x). One more step
                    // reaches the outer ')', and the argument is " f(x)" with its space.
                    string varNameValue = newCode.Substring(index, nextParenteses - index);

                    // The outer ')' is dropped, so " f(x)" becomes " f(x).length" in place of the
                    // whole call.
                    newCode = newCode.Substring(0, index - method.Length) + varNameValue + ".length" + newCode.Substring(nextParenteses + 1);
                }
            }

            // This must follow the Linq rewrites above, which search for the full
            // "System.Linq.Enumerable." prefix. Calls they left, such as an Except with too few
            // commas, become bare calls here.
            if (newCode.Contains("System.Linq.Enumerable."))
                newCode = newCode.Replace("System.Linq.Enumerable.", "");

            // Once any ".ctor(" is present, every ".ctor" is removed, including one inside an
            // argument such as "System.String.ctor,".
            if (newCode.Contains(".ctor("))
                newCode = newCode.Replace(".ctor", "");

            return newCode;
        }

        /// <summary>
        /// The values argument of a multi-tag viewer Add(first, values) call: a plain dictionary name becomes its keys and
        /// values lists, as the one-argument form is expanded; any other expression (quoted text, a conditional, a call)
        /// is left as it is.
        /// </summary>
        private static string ConvertDictionaryToMultiDictionary(string values)
        {
            // A name qualifies when it starts with a letter or '_' and then has only word
            // characters and dots. "Dic" and "a.b" are expanded, while "a[0]", "\"x\"" and "c ? d
            // : e" come back unchanged.
            if (!System.Text.RegularExpressions.Regex.IsMatch(values, @"^[A-Za-z_][\w.]*$"))
                return values;
            return values + htmlDictionaryKeysSufix + ", " + values + htmlDictionaryValuesSufix;
        }
    }
}
