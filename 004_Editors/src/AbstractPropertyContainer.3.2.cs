/*
 * Rewrites a script string by locating calls with regular expressions and bracket matching, and
 * raises property-change events for AbstractPropertyContainer. FixObjectCalls runs its passes in a
 * fixed order, and each pass works on the text left by the one before. Some passes run only when
 * the objects dictionary has an IGroupScreen, IMultitagViewer or IGrouping entry, whose value is
 * the variable name searched for. Other passes run only when the text contains a fixed marker. A
 * last pass removes every remaining "System.Linq.Enumerable." and ".ctor". The event accessors add
 * and remove handlers with compare-and-swap loops, and Register/UnregisterOnPropertyChanged match
 * handlers by their method so the same method is not subscribed twice.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using WPFHelpers.Controls;
using WPFHelpers.Guide;
using System.Text.RegularExpressions;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;

namespace Editors
{
    /// <summary>
    /// Provides basic implementation of the IPropertyContainer interface.
    /// </summary>
    public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// Returns a rewritten copy of code; the input string is not modified. Keys of objects that
        /// are missing simply skip their pass, so an empty dictionary still runs the marker-based
        /// passes. The object passes share one scheme: the text is split into the part before the
        /// match, the parameter list of the call and the part after it, and then joined again.
        /// </summary>
        public string FixObjectCalls(string code, Dictionary<string, string> objects)
        {
            string fixedCode = code;
            // Reused by the first four passes for their match sets, whatever object they search
            // for.
            MatchCollection matchIGroupScreen;
            if (objects.ContainsKey("IGroupScreen"))
            {
                // The object name from the dictionary is inserted into the pattern without
                // escaping, so it is read as regex syntax. The match ends at the opening
                // parenthesis of the SetScreen call, and m.Value later serves as the prefix that
                // the rewritten arguments follow.
                matchIGroupScreen = Regex.Matches(fixedCode, string.Format(@"({0})\s*.\s*SetScreen\s*\(", objects["IGroupScreen"]));
                if (matchIGroupScreen.Count > 0)
                {
                    // The matches were found in the text before any edits, so each rewrite that
                    // changes the length shifts every later match. offset adds up these changes so
                    // that m.Index + offset points into the current fixedCode.
                    int offset = 0;
                    foreach (Match m in matchIGroupScreen)
                    {
                        int newIndex = m.Index + offset;
                        int metodX1 = fixedCode.IndexOf("(", newIndex);
                        // metodIndexEnd is used as the index of the ')' that closes the call.
                        // Everything between metodX1 and it becomes the argument text.
                        int metodIndexEnd = fixedCode.GetClosingCharIndex(metodX1, '(', ')');
                        string[] matches = ParseFunctionParams(fixedCode.Substring(metodX1 + 1, metodIndexEnd - metodX1 - 1));
                        string stroffset = fixedCode.Substring(0, newIndex);
                        // strend starts at the closing ')', so the original parenthesis is kept
                        // after the rewritten arguments. For that reason no -1 appears in this
                        // pass's offset update.
                        string strend = fixedCode.Substring(metodIndexEnd, fixedCode.Length - metodIndexEnd);
                        string strregex = fixedCode.Substring(newIndex, metodIndexEnd - newIndex);
                        // len equals metodIndexEnd. It is the length of the old text that the
                        // rewritten prefix replaces, and it is needed to work out the offset
                        // change.
                        int len = (stroffset + strregex).Length;
                        if (matches.Length == 2)
                        {
                            string htmlname = matches[1].Trim();
                            // A call is rewritten only when the second argument is not a quoted
                            // word and the code before the call already mentions both that name
                            // plus htmlDictionaryKeysSufix and that name plus
                            // htmlDictionaryValuesSufix. If either check fails, the text is left
                            // as it was and offset does not change.
                            if(!Regex.IsMatch(htmlname, @"\""[\w]+\""") && stroffset.Contains(htmlname + htmlDictionaryKeysSufix) && stroffset.Contains(htmlname + htmlDictionaryValuesSufix))
                            {
                                // Example with the object named s and suffix-backed variable p:
                                // s.SetScreen(a, p) becomes s.SetScreen(a, p.dicKeys, p +
                                // htmlDictionaryValuesSufix), with the kept ')' added back from
                                // strend. The second part uses the literal ".dicKeys", not
                                // htmlDictionaryKeysSufix.
                                fixedCode = stroffset + m.Value + matches[0].Trim() + ", " + htmlname + ".dicKeys, " + htmlname + htmlDictionaryValuesSufix;
                                int newLen = fixedCode.Length;
                                fixedCode = fixedCode + strend;
                                offset = offset + newLen - len;
                            }
                        }
                    }
                }
            }
            if (objects.ContainsKey("IMultitagViewer"))
            {
                // Matches Add( or Filter( calls on the variable mapped to IMultitagViewer, using
                // the same split-and-rejoin and offset scheme as the SetScreen pass.
                matchIGroupScreen = Regex.Matches(fixedCode, string.Format(@"({0})\s*.\s*(Add|Filter)\s*\(", objects["IMultitagViewer"]));
                if (matchIGroupScreen.Count > 0)
                {
                    int offset = 0;
                    foreach (Match m in matchIGroupScreen)
                    {
                        int newIndex = m.Index + offset;
                        int metodX1 = fixedCode.IndexOf("(", newIndex);
                        int metodIndexEnd = fixedCode.GetClosingCharIndex(metodX1, '(', ')');
                        string[] matches = ParseFunctionParams(fixedCode.Substring(metodX1 + 1, metodIndexEnd - metodX1 - 1));
                        string stroffset = fixedCode.Substring(0, newIndex);
                        string strend = fixedCode.Substring(metodIndexEnd, fixedCode.Length - metodIndexEnd);
                        string strregex = fixedCode.Substring(newIndex, metodIndexEnd - newIndex);
                        int len = (stroffset + strregex).Length;
                        int newLen = 0;
                        // With one argument, v.Add(t) becomes v.Add(t.dicKeys, t +
                        // htmlDictionaryValuesSufix). The closing ')' comes back through strend.
                        if (matches.Length == 1)
                        {
                            string mtagname = matches[0].Trim();
                            fixedCode = stroffset + m.Value + mtagname + ".dicKeys, " + mtagname + htmlDictionaryValuesSufix;
                            newLen = fixedCode.Length;
                            fixedCode = fixedCode + strend;
                            offset = offset + newLen - len;
                        }
                        else if (matches.Length == 2)
                        {
                            // With two arguments, the second is passed through CleanTagRef. For
                            // example, v.Filter(a, Kernel.Tag.ScriptVar.op_Implicit(t)) becomes
                            // v.Filter(a,t). matches[0] is not trimmed, so it keeps its original
                            // spacing. Any other argument count leaves the call unchanged.
                            string mtagname = matches[1].Trim();
                            mtagname = CleanTagRef(mtagname);
                            fixedCode = stroffset + m.Value + matches[0] + "," + mtagname;
                            newLen = fixedCode.Length;
                            fixedCode = fixedCode + strend;
                            offset = offset + newLen - len;
                        }
                    }
                }
            }

            if (objects.ContainsKey("IGrouping"))
            {
                // Matches name.get_Children().get_Item( on the variable mapped to IGrouping. This
                // pass turns the get_Item call into an indexer.
                matchIGroupScreen = Regex.Matches(fixedCode,string.Format(@"({0})\s*.\s*get_Children\s*\(\s*\)\s*.\s*get_Item\s*\(", objects["IGrouping"]));
                if (matchIGroupScreen.Count > 0)
                {
                    int offset = 0;
                    foreach (Match m in matchIGroupScreen)
                    {
                        int newIndex = m.Index + offset;
                        // ".get_Item(" is ten characters long, so adding 9 to where it starts
                        // lands on its '('. That is the position the bracket matching needs.
                        int metodX1 = fixedCode.IndexOf(".get_Item(", newIndex) + 9;
                        int metodIndexEnd = fixedCode.GetClosingCharIndex(metodX1, '(', ')');
                        string[] matches = ParseFunctionParams(fixedCode.Substring(metodX1 + 1, metodIndexEnd - metodX1 - 1));
                        string stroffset = fixedCode.Substring(0, newIndex);
                        // strend starts after the closing ')' and leaves it out. The indexer's ']'
                        // takes its place.
                        string strend = fixedCode.Substring(metodIndexEnd + 1, fixedCode.Length - (metodIndexEnd + 1));
                        string strregex = fixedCode.Substring(newIndex, metodIndexEnd - newIndex);
                        int len = (stroffset + strregex).Length;
                        int newLen = 0;
                        if (matches.Length == 1)
                        {
                            string index = matches[0].Trim();
                            // Example: g.get_Children().get_Item(2) becomes g.get_Children()[2].
                            // The replacement is applied to m.Value, which ends in ".get_Item(",
                            // so that text is swapped for "[2]".
                            fixedCode = stroffset + m.Value.Replace(".get_Item(", "[" + index.ToString() + "]");
                            newLen = fixedCode.Length;
                            fixedCode = fixedCode + strend;
                            // The old text ran up to metodIndexEnd inclusive, which is len + 1
                            // characters. The extra -1 accounts for the dropped ')'.
                            offset = offset + newLen - len - 1;
                        }
                    }
                }
            }

            // Rewrites OpenGraphic calls only when the script contains the text "new
            // JSDictionary();".
            if (fixedCode.Contains("new JSDictionary();"))
            {
                // This regex is not built from the objects dictionary. It matches OpenGraphic
                // calls whose receiver text begins with Window, with an optional further part
                // allowed by the character class.
                matchIGroupScreen = Regex.Matches(fixedCode, @"(Window|Window[\s*.Owner]+).OpenGraphic\s*\(");
                if (matchIGroupScreen.Count > 0)
                {
                    int offset = 0;
                    foreach (Match m in matchIGroupScreen)
                    {
                        int newIndex = m.Index + offset;
                        int metodX1 = fixedCode.IndexOf("(", newIndex);
                        int metodIndexEnd = fixedCode.GetClosingCharIndex(metodX1, '(', ')');
                        string[] matches = ParseFunctionParams(fixedCode.Substring(metodX1 + 1, metodIndexEnd - metodX1 - 1));
                        string stroffset = fixedCode.Substring(0, newIndex);
                        string strend = fixedCode.Substring(metodIndexEnd + 1, fixedCode.Length - (metodIndexEnd + 1));
                        string strregex = fixedCode.Substring(newIndex, metodIndexEnd - newIndex);
                        int len = (stroffset + strregex).Length;
                        int newLen = 0;

                        if (matches.Length == 2)
                        {
                            string gname = matches[0].Trim();
                            // grname is not trimmed, so it keeps the space that follows the comma.
                            // The ScriptTagValues test below depends on that leading space.
                            string grname = matches[1];
                            // A second argument that is a quoted word, or an entry of
                            // ScriptTagValues, is passed on as it is. Anything else is expanded
                            // into two arguments, name plus htmlDictionaryKeysSufix and name plus
                            // htmlDictionaryValuesSufix.
                            if (!Regex.IsMatch(grname, @"\""[\w]+\""") && !Regex.IsMatch(grname, @" ScriptTagValues\[.+\]"))
                            {
                                grname = grname + htmlDictionaryKeysSufix + ", " + grname + htmlDictionaryValuesSufix;
                            }
                            // The closing ')' is written here because strend skips the original
                            // one. This is why the offset below subtracts one more, as in the
                            // get_Item pass.
                            fixedCode = stroffset + m.Value + gname + ", " + grname + ")";
                            newLen = fixedCode.Length;
                            fixedCode = fixedCode + strend;
                            offset = offset + newLen - len - 1;
                        }
                    }
                }
            }
            // The following passes turn static System.Linq.Enumerable calls whose first argument
            // is System.String.ctor or System.String into method-call syntax on the next argument.
            // Each form runs its own loop until its key no longer appears.
            if (fixedCode.Contains("System.Linq.Enumerable.Except(System.String.ctor,") || fixedCode.Contains("System.Linq.Enumerable.Except(System.String,"))
            {
                string key = "System.Linq.Enumerable.Except(System.String.ctor,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    // Splitting on ',' gives the receiver (matches[0]), the other collection
                    // (matches[1]) and the start of the comparer argument (matches[2]). Commas
                    // nested inside those arguments are not handled separately by this split.
                    string[] matches = fixedCode.Substring(offset).Split(',');
                    // With fewer than three pieces there is no comparer argument to read. The loop
                    // stops, which leaves that occurrence and any later ones unchanged.
                    if (matches.Length > 2)
                    {
                        string str = matches[0].Trim() + ".Except(" + matches[1].Trim();
                        string last = matches[2];
                        int offsetC = 0;
                        // Cuts last at the first ')' outside its own nested parentheses. This
                        // turns "System.StringComparer.get_OrdinalIgnoreCase())..." into
                        // "System.StringComparer.get_OrdinalIgnoreCase()".
                        for (int i = 0; i < last.Length; i++)
                        {
                            if (last[i] == '(')
                            {
                                offsetC++;
                            }
                            else
                            {
                                if (last[i] == ')')
                                {
                                    if (offsetC == 0)
                                    {
                                        last = last.Substring(0, i).Trim();
                                        break;
                                    }
                                    else
                                    {
                                        offsetC--;
                                    }
                                }
                            }
                        }
                        // The comparer becomes a boolean flag: false only for the ordinal
                        // ignore-case comparer, true for any other text.
                        if (last == "System.StringComparer.get_OrdinalIgnoreCase()")
                        {
                            str += ", false";
                        }
                        else
                        {
                            str += ", true";
                        }
                        offsetC = 0;
                        int end = -1;
                        // Scans from just after the key for the ')' at depth zero, which closes
                        // the Except call. fixedCode.Substring(end) below keeps that ')'.
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetC++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetC == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetC--;
                                    }
                                }
                            }
                        }
                        // Example: System.Linq.Enumerable.Except(System.String.ctor, a, b,
                        // System.StringComparer.get_OrdinalIgnoreCase()) becomes a.Except(b,
                        // false).
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + str + fixedCode.Substring(end);
                    }
                    else
                    {
                        break;
                    }
                }
                // Same rewrite as the loop above, for the form whose first argument is
                // System.String without .ctor.
                key = "System.Linq.Enumerable.Except(System.String,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    string[] matches = fixedCode.Substring(offset).Split(',');
                    if (matches.Length > 2)
                    {
                        string str = matches[0].Trim() + ".Except(" + matches[1].Trim();
                        string last = matches[2];
                        int offsetC = 0;
                        for (int i = 0; i < last.Length; i++)
                        {
                            if (last[i] == '(')
                            {
                                offsetC++;
                            }
                            else
                            {
                                if (last[i] == ')')
                                {
                                    if (offsetC == 0)
                                    {
                                        last = last.Substring(0, i).Trim();
                                        break;
                                    }
                                    else
                                    {
                                        offsetC--;
                                    }
                                }
                            }
                        }
                        if (last == "System.StringComparer.get_OrdinalIgnoreCase()")
                        {
                            str += ", false";
                        }
                        else
                        {
                            str += ", true";
                        }
                        offsetC = 0;
                        int end = -1;
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetC++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetC == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetC--;
                                    }
                                }
                            }
                        }
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + str + fixedCode.Substring(end);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // OrderBy calls with two System.String type arguments become firstpart.OrderBy(
            // followed by the text from the closing ')'. Every argument after the first is
            // dropped.
            if (fixedCode.Contains("System.Linq.Enumerable.OrderBy(System.String.ctor, System.String.ctor,") || fixedCode.Contains("System.Linq.Enumerable.OrderBy(System.String, System.String,"))
            {
                string key = "System.Linq.Enumerable.OrderBy(System.String.ctor, System.String.ctor,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    int offsetP = 0;
                    // Split always returns at least one element, so matches[0] always exists. Only
                    // the text up to the first comma is used, as the receiver.
                    string[] matches = fixedCode.Substring(offset).Split(',');
                    if (matches.Length > 0)
                    {
                        string firstpart = matches[0].Trim();
                        int end = -1;
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetP++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetP == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetP--;
                                    }
                                }
                            }
                        }
                        // Example: System.Linq.Enumerable.OrderBy(System.String.ctor,
                        // System.String.ctor, list, f) becomes list.OrderBy().
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + firstpart + ".OrderBy(" + fixedCode.Substring(end);
                    }
                }
                // Same rewrite for the form without .ctor.
                key = "System.Linq.Enumerable.OrderBy(System.String, System.String,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    int offsetP = 0;
                    string[] matches = fixedCode.Substring(offset).Split(',');
                    if (matches.Length > 0)
                    {
                        string firstpart = matches[0].Trim();
                        int end = -1;
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetP++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetP == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetP--;
                                    }
                                }
                            }
                        }
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + firstpart + ".OrderBy(" + fixedCode.Substring(end);
                    }
                }
            }
            // Distinct calls take their receiver from the text up to the first ')' after the key,
            // and become receiver.Distinct().
            if (fixedCode.Contains("System.Linq.Enumerable.Distinct(System.String.ctor,") || fixedCode.Contains("System.Linq.Enumerable.Distinct(System.String,"))
            {
                string key = "System.Linq.Enumerable.Distinct(System.String.ctor,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    // Splitting on ')' rather than ',' means the receiver runs up to the first
                    // closing parenthesis, including any commas before it.
                    string[] matches = fixedCode.Substring(offset).Split(')');
                    if (matches.Length > 0)
                    {
                        int offsetP = 0;
                        string firstpart = matches[0].Trim();
                        int end = -1;
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetP++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetP == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetP--;
                                    }
                                }
                            }
                        }
                        // Example: System.Linq.Enumerable.Distinct(System.String.ctor, names)
                        // becomes names.Distinct().
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + firstpart + ".Distinct(" + fixedCode.Substring(end);
                    }
                }
                // Same rewrite for the form without .ctor.
                key = "System.Linq.Enumerable.Distinct(System.String,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    string[] matches = fixedCode.Substring(offset).Split(')');
                    if (matches.Length > 0)
                    {
                        int offsetP = 0;
                        string firstpart = matches[0].Trim();
                        int end = -1;
                        for (int i = offset; i < fixedCode.Length; i++)
                        {
                            if (fixedCode[i] == '(')
                            {
                                offsetP++;
                            }
                            else
                            {
                                if (fixedCode[i] == ')')
                                {
                                    if (offsetP == 0)
                                    {
                                        end = i;
                                        break;
                                    }
                                    else
                                    {
                                        offsetP--;
                                    }
                                }
                            }
                        }
                        fixedCode = fixedCode.Substring(0, offset - key.Length) + firstpart + ".Distinct(" + fixedCode.Substring(end);
                    }
                }
            }
            // ToList calls keep all their remaining arguments and only have their prefix replaced,
            // for example System.Linq.Enumerable.ToList(System.String, x) becomes ConvertToList(
            // x).
            if (fixedCode.Contains("System.Linq.Enumerable.ToList(System.String.ctor,") || fixedCode.Contains("System.Linq.Enumerable.ToList(System.String,"))
            {
                string key = "System.Linq.Enumerable.ToList(System.String.ctor,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    fixedCode = fixedCode.Substring(0, offset - key.Length) + "ConvertToList(" + fixedCode.Substring(offset);
                }
                key = "System.Linq.Enumerable.ToList(System.String,";
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    fixedCode = fixedCode.Substring(0, offset - key.Length) + "ConvertToList(" + fixedCode.Substring(offset);
                }
            }
            if (fixedCode.Contains("System.Linq.Enumerable.length(System.String.ctor,") || fixedCode.Contains("System.Linq.Enumerable.length(System.String,"))
            {
                // The .ctor form is first changed into the plain form, so one loop handles both.
                string key = "System.Linq.Enumerable.length(System.String,";
                fixedCode = fixedCode.Replace("System.Linq.Enumerable.length(System.String.ctor,", key);
                while (fixedCode.Contains(key))
                {
                    int offset = fixedCode.IndexOf(key) + key.Length;
                    // end starts at the first ')' after the key. start looks for a '(' only
                    // between offset and end.
                    int end = fixedCode.IndexOf(")", offset);
                    int start = fixedCode.IndexOf("(", offset, end - offset);
                    // Each '(' found before end means end closed an inner call, so end moves to
                    // the next ')' and the search continues after that '('. Example: for " f(a))"
                    // the first ')' closes f(a), and the second ')' closes the length call.
                    while (start >= 0)
                    {
                        end = fixedCode.IndexOf(")", end + 1);
                        start = fixedCode.IndexOf("(", start + 1, end - (start + 1));
                    }
                    string value = fixedCode.Substring(offset, end - offset);
                    // The argument text is kept without trimming and followed by ".length", and
                    // the closing ')' is dropped. For example, the call on f(a) becomes "
                    // f(a).length".
                    fixedCode = fixedCode.Substring(0, offset - key.Length) + value + ".length" + fixedCode.Substring(end + 1);
                }
            }
            // Runs after all the specific rewrites, so any Enumerable call those passes did not
            // change keeps its arguments and only loses the namespace prefix.
            if (fixedCode.Contains("System.Linq.Enumerable."))
            {
                fixedCode = fixedCode.Replace("System.Linq.Enumerable.", "");
            }
            // The check looks for ".ctor(", but the Replace removes every ".ctor", including ones
            // not followed by '('.
            if (fixedCode.Contains(".ctor("))
            {
                fixedCode = fixedCode.Replace(".ctor","");
            }
            return fixedCode;


        }

        /// <summary>
        /// Unwraps a leading Kernel.Tag.ScriptVar.op_Implicit( ... ) call to its first argument.
        /// For example, Kernel.Tag.ScriptVar.op_Implicit(t) becomes t. Text that does not start
        /// with that prefix is returned as it is.
        /// </summary>
        private string CleanTagRef(string mtagname)
        {
            string cleanedRef = mtagname;
            bool safestop = false;
            // safestop is set on the first pass, so at most one layer of op_Implicit is removed
            // even when the result starts with the prefix again.
            while (cleanedRef.StartsWith("Kernel.Tag.ScriptVar.op_Implicit") && !safestop)
            {
                int preend = cleanedRef.IndexOf("(");
                int end = cleanedRef.GetClosingCharIndex(preend, '(', ')');
                cleanedRef = ParseFunctionParams(cleanedRef.Substring(preend + 1, end - preend - 1))[0];
                safestop = true;
            }
            return cleanedRef;
        }

        #region Change properties notification code.
        /// <summary>
        /// Subscribes handlers without a lock. Each accessor reads the current delegate, builds the
        /// combined one and publishes it with Interlocked.CompareExchange. If another thread
        /// changed the field in between, the exchange returns a different value and the loop
        /// retries with it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = ay;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ay, combined, previous);
                }
                while (current != previous);
            }
            // Same compare-and-swap loop as add. Delegate.Remove takes out the last matching
            // occurrence of value.
            remove
            {
                PropertyChangedEventHandler current = ay;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler removed = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ay, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name. Without subscribers the call does
        /// nothing.
        /// </summary>
        public void SetChanged(string name)
        {
            if (ay != null)
            {
                ay(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Passes the given PHIPropertyChangedEventArgs straight to PropertyChanged subscribers
        /// instead of building a new args object from a name.
        /// </summary>
        protected void SetChildChanged(PHIPropertyChangedEventArgs e)
        {
            if (ay != null)
            {
                ay(this, e);
            }
        }

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is true, the handler is not subscribed at
        /// all. Otherwise any handler with the same method is removed first, so registering the
        /// same method again does not add a second subscription.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (ay != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        /// <summary>
        /// Removes every subscribed delegate whose Method equals handler.Method, comparing only the
        /// method and not the target. A matching method subscribed on another object is therefore
        /// removed as well.
        /// </summary>
        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (ay == null)
            {
                return;
            }
            // GetInvocationList returns an array, so removing handlers inside the loop does not
            // change what the loop walks over.
            Delegate[] invocationList = ay.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate registered = invocationList[i];
                if (registered.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)registered;
                }
            }
        }

        /// <summary>
        /// Same lock-free compare-and-swap subscription as PropertyChanged, using KP69CL619g2 as
        /// the field that is exchanged.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler current = KP69CL619g2;
                PropertyChangingEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangingEventHandler combined = (PropertyChangingEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref KP69CL619g2, combined, previous);
                }
                while (current != previous);
            }
            // Removes value with the same retry loop, repeating until no other thread has replaced
            // KP69CL619g2 between the read and the exchange.
            remove
            {
                PropertyChangingEventHandler current = KP69CL619g2;
                PropertyChangingEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangingEventHandler removed = (PropertyChangingEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref KP69CL619g2, removed, previous);
                }
                while (current != previous);
            }
        }
        #endregion
    }
}
