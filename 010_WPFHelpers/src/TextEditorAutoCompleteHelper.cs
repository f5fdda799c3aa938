/*
 * Builds AvalonEdit completion lists for an expression editor, working only on the text before the
 * caret. GenerateCompletionList is the entry point. It first checks quote parity and a "//"
 * comment on the current line. It then gathers function-library, graphic-object, graphic and
 * rule-fact candidates through FindLib, FindObject and FindGraphic. Last, it resolves the tag
 * expression returned by FindTag, normalizing its indexes with ProcessTag, stripping them with
 * ProcessAutocompleteTag and walking dotted paths with FindLastMember. Candidates are read from
 * static dictionaries on ConfigHelper, ZentaDexHelper, AutoCompleteHelper and TagManager, so
 * results depend on what those hold at call time; every method here is static.
 */
using System.Collections.Concurrent;
using System.Reflection;

using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using ICSharpCode.AvalonEdit.CodeCompletion;

using ConfigSuite.AttributeHelper;

using ConfigSuite.Configuration;

using Kernel;
using Kernel.Tag;
using Kernel.RuleBasedSystem;
using Kernel.Helpers;

using ICSharpCode.AvalonEdit.Editing;
using WPFHelpers.Controls;
using ICSharpCode.AvalonEdit.Document;

namespace WPFHelpers
{
    /// <summary>
    /// Base implementation of an avalon edit autocomplete helper
    /// </summary>
    public abstract class TextEditorAutoCompleteHelper
    {

        /// <summary>
        /// Identification pattern of TAGs, Functions and Libraries
        /// </summary>
        static readonly string pattern = @"[^@A-Za-z0-9_\.\[,\]]";
        
        /// <summary>
        /// Contains characters that are space delimiters
        /// </summary>
        static readonly char[] DELIMITERS = new char[] { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!', '[', ',' };

        /// <summary>
        /// Characters that end the expression being edited
        /// </summary>
        const string OPERATORS = "+=-*&~^%$!|(){},;:|\\'\"?";

        /// <summary>
        /// Returns true when c is a letter, a digit, @, #, _, . or a combining mark
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsPartOfTag(char c)
        {
            // Accepts letters, digits, '.', '@', '#', '_' and Unicode combining marks, so a
            // backward scan stops at spaces, operators and brackets: in "x+@A.b" a scan from the
            // end collects "@A.b" and stops at '+'.
            bool res;

            if (char.IsLetterOrDigit(c))
            {
                res = true;
            }
            else if (c == '.')
            {
                res = true;
            }
            else if (c == '@')
            {
                res = true;
            }
            else if (c == '#')
            {
                res = true;
            }
            else if (c=='_')
            {
                return true;
            }
            else
            {
                // Combining marks count so that a name written as a base letter followed by a
                // separate non-spacing accent is not cut in the middle.
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);

                //combining marks are also considered part of a tag
                switch (unicodeCategory)
                {
                    case UnicodeCategory.NonSpacingMark:
                    case UnicodeCategory.SpacingCombiningMark:
                        res = true;
                        break;
                    default:
                        res = false;
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Normalizes the index lists of a tag, keeping only the numeric indexes
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static string ProcessTag(string tag)
        {
            // line is reassigned each time a bracket group is rewritten, and index moves past that
            // group so the next pass only looks at what follows it.
            string line = tag;

            int index = 0, startPosition = 0;

            int closePosition, aux;

            string temp;

            string[] elements;

            // Each pass handles one top-level bracket group, from its '[' to the ']' that brings
            // the depth back to zero. For "@Tag[1, x].V[2]" the first pass turns "[1, x]" into
            // "[1]" and the second keeps "[2]".
            while (index < line.Length)
            {
                if (!line.Substring(index).Contains('['))
                    break;

                startPosition = index + line.Substring(index).IndexOf('[');

                aux = 0;

                closePosition = -1;

                // Counts '[' as +1 and ']' as -1 over the rest of the line; the first ']' that
                // returns the count to zero closes the group, so nested indexes stay inside it.
                foreach (Match match in new Regex(@"[\[\]]").Matches(line.Substring(index)))
                {
                    if (match.Value == "[")
                    {
                        aux += 1;
                    }
                    else if (match.Value == "]")
                    {
                        aux -= 1;
                        if (aux == 0)
                        {
                            closePosition = index + match.Index;
                            break;
                        }
                    }
                }

                // An unclosed group ends the result just after its '[': "@Tag[3" becomes "@Tag[".
                if (closePosition == -1)
                {
                    return line.Substring(0, startPosition + 1);
                }

                temp = line.Substring(startPosition, closePosition - startPosition + 1);

                // Splits on commas and strips every bracket from each part, keeping only parts
                // that int.TryParse accepts; TryParse allows surrounding spaces, so "[1, 2]"
                // becomes "[1,2]", while a nested "[B[2]]" collapses to "[]" because "B2" is not a
                // number.
                elements = temp.Split(',');

                temp = "[";

                int j = 0;

                while (j < elements.Length)
                {
                    if (elements[j].Contains("["))
                    {
                        elements[j] = elements[j].Replace("[", "");
                    }

                    if (elements[j].Contains("]"))
                    {
                        elements[j] = elements[j].Replace("]", "");
                    }

                    if (int.TryParse(elements[j], out int value))
                    {
                        temp = temp + (temp == "[" ? "" : ",") + value.ToString();
                    }
                    j++;
                }

                temp += "]";

                // The group text is regex-escaped so its brackets match literally, and only the
                // first match in the whole line is replaced with the rebuilt list.
                var regex = new Regex(Regex.Escape(line.Substring(startPosition, closePosition - startPosition + 1)));
                line = regex.Replace(line, temp, 1);

                // Resumes after the rewritten group, whose length may differ from the text it
                // replaced.
                index = startPosition + temp.Length;
            }


            return line;
        }

        /// <summary>
        /// Removes the indexes, with their brackets, from a tag
        /// </summary>
        internal static string ProcessAutocompleteTag(string tag)
        {
            // Copies only characters at bracket depth zero, so "Motor[3].Speed" becomes
            // "Motor.Speed" and "A[B[1]].C" becomes "A.C"; a ']' met at depth zero has nothing to
            // close and is kept.
            int depth = 0;

            string result = "";

            for (int i = 0; i < tag.Length; i++)
            {
                char current = tag[i];

                if (current.Equals('['))
                {
                    depth++;
                }
                else if (current.Equals(']') && depth > 0)
                {
                    depth--;
                }
                else if (current.Equals(']') || depth == 0)
                {
                    result += current;
                }
            }

            return result;
        }

        /// <summary>
        /// Generates the completion list
        /// </summary>
        public static List<ICompletionData> GenerateCompletionList(TextArea textArea, bool useTagInitiator, ref int currentIndex, bool useFunctions, bool useGraphicsObjects, bool useRbsFacts = false)
        {

            // Candidates from all enabled sources accumulate in this one list; only the rule-fact
            // branch for '#' paths clears it.
            var completionData = new List<ICompletionData> { };

            bool inComment = false;

            // Line to check if the word is inside a string

            int singleQuoteCount = 0;

            int doubleQuoteCount = 0;

            // Only the last line before the caret is scanned, so quotes and comments on earlier
            // lines have no effect here.
            var currentLine = textArea.Document.Text.Substring(0, textArea.Caret.Offset).Split("\n").Last();
            
            for (var curChar = 0; curChar < currentLine.Length; curChar++)
            {

                // A single quote counts only outside double quotes, and a double quote counts only
                // outside single quotes and when not preceded by a backslash, so an apostrophe
                // inside a double-quoted string does not open a single-quoted one.
                if (currentLine[curChar].ToString().Equals("'") && doubleQuoteCount % 2 == 0)
                {
                    singleQuoteCount += 1;
                }
                else if (currentLine[curChar].ToString().Equals("\""))
                {
                    if (curChar == 0 || !currentLine[curChar - 1].ToString().Equals("\\"))
                    {
                        if (singleQuoteCount % 2 == 0)
                        {
                            doubleQuoteCount += 1;
                            // A counted double quote skips the comment check, leaving inComment as
                            // it was.
                            continue;
                        }
                    }
                }

                // Two '/' in a row outside any string mean the caret is in a line comment, and the
                // list is returned empty; any other character resets the flag.
                if (currentLine[curChar].ToString().Equals("/") &&
                    doubleQuoteCount % 2 == 0 && singleQuoteCount % 2 == 0)
                {
                    if (inComment)
                    {
                        return completionData;
                    }
                    inComment = true;
                }
                else
                {
                    inComment = false;
                }
            }
            try
            {
                ///processing function libraries
                string startWord = FindLib(textArea);

                // Library suggestions run only when FindLib matched something and the caret is
                // outside both kinds of quotes.
                if (!string.IsNullOrEmpty(startWord) && (doubleQuoteCount % 2) == 0 && (singleQuoteCount % 2) == 0)
                {
                    if (useFunctions)
                    {
                        // For a library key "Lib" whose list holds "Fn", a key that merely starts
                        // with the word is offered as is (the exact key is not offered again),
                        // while a word such as "Lib.F" lists "Lib.Fn"; the break after listing one
                        // library's functions ends the scan of that dictionary.
                        foreach (var functionName in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            if (functionName.StartsWith(startWord) && functionName != startWord)
                            {
                                completionData.Add(new MyCompletionData(functionName));
                            }
                            else if (startWord.Contains(functionName + "."))
                            {
                                List<string> stringList = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(functionName, out stringList);
                                foreach (string name in stringList)
                                {
                                    if ((functionName + "." + name).StartsWith(startWord))
                                    {
                                        completionData.Add(new MyCompletionData(functionName + "." + name));
                                    }
                                }
                                break;
                            }
                        }

                        // User functions follow the same two rules as the built-in dictionary, and
                        // their matches are added after the built-in ones.
                        foreach (var functionName in ConfigHelper.AutoCompleteUserFunctions.Keys)
                        {
                            if (functionName.StartsWith(startWord) && functionName != startWord)
                            {
                                completionData.Add(new MyCompletionData(functionName));
                            }
                            else if (startWord.Contains(functionName + "."))
                            {
                                List<string> stringList = new List<string>();
                                ConfigHelper.AutoCompleteUserFunctions.TryGetValue(functionName, out stringList);
                                foreach (string name in stringList)
                                {
                                    if ((functionName + "." + name).StartsWith(startWord))
                                    {
                                        completionData.Add(new MyCompletionData(functionName + "." + name));
                                    }
                                }
                                break;
                            }
                        }
                    }
                    #region Screen Tags - OBSOLETE TAG
                    // Screen tags are offered with a '#' prefix whenever FindLib returned a word,
                    // whether or not useFunctions is set.
                    foreach (var screenTag in ConfigHelper.AutoCompleteScreenTags.Keys)
                    {
                        if (screenTag.StartsWith(startWord) && screenTag != startWord)
                        {
                            completionData.Add(new MyCompletionData("#" + screenTag));
                        }
                    }
                    #endregion
                    completionData.Sort();
                }

                if (useGraphicsObjects)
                {
                    // FindObject scans the same text again, so one word can collect candidates
                    // from both the function and the object sources.
                    startWord = FindObject(textArea);

                    if (!string.IsNullOrEmpty(startWord))
                    {
                        foreach (var functionName in ConfigHelper.AutoCompleteObjectsFunctions.Keys)
                        {
                            if (functionName.StartsWith(startWord) && functionName != startWord)
                            {
                                completionData.Add(new MyCompletionData(functionName));
                            }

                            else if (startWord.StartsWith(functionName + "."))
                            {
                                foreach (string name in ConfigHelper.AutoCompleteObjectsFunctions[functionName])
                                {
                                    if ((functionName + "." + name).StartsWith(startWord))
                                    {
                                        completionData.Add(new MyCompletionData(functionName + "." + name));
                                    }
                                }
                                break;
                            }

                        }
                        completionData.Sort();
                    }


                    // Only the first entry of AutoCompleteGraphicName is used as the graphic name;
                    // its members come from AutoCompleteGraphicFunctions.
                    startWord = FindGraphic(textArea);

                    if (!string.IsNullOrEmpty(startWord) && (ConfigHelper.AutoCompleteGraphicName.Count != 0))
                    {
                        string functionName = ConfigHelper.AutoCompleteGraphicName[0];

                        if (functionName.StartsWith(startWord) && functionName != startWord)
                        {
                            completionData.Add(new MyCompletionData(functionName));
                        }

                        else if (startWord.StartsWith(functionName + "."))
                        {
                            foreach (string name in ConfigHelper.AutoCompleteGraphicFunctions)
                            {
                                if ((functionName + "." + name).StartsWith(startWord))
                                {
                                    completionData.Add(new MyCompletionData(functionName + "." + name));
                                }
                            }
                        }
                        completionData.Sort();
                    }
                }

                if (useRbsFacts)
                {
                    // Everything after the last '#' before the caret, across lines and spaces, is
                    // the fact prefix; with no '#' nothing is added. For "x = #Ala" a fact named
                    // "Alarm" is offered as "#Alarm".
                    string startCommand = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                    if (startCommand.Contains('#'))
                    {
                        int tagIdPos = startCommand.LastIndexOf('#');

                        if (tagIdPos >= 0)
                        {
                            startCommand = startCommand.Substring(tagIdPos + 1);

                            foreach (var factName in AutoCompleteHelper.AutoCompleteFacts.Keys)
                            {
                                if (factName.StartsWith(startCommand))
                                {
                                    completionData.Add(new MyCompletionData("#" + factName));
                                }
                            }
                            completionData.Sort();
                        }
                    }
                }

                // FindTag returns the tag expression ending at the caret, or null; without one the
                // list is returned with whatever the earlier sources added.
                string tag = FindTag(textArea, useTagInitiator);

                if (string.IsNullOrWhiteSpace(tag))
                    return completionData;
                else
                    tag = tag.Trim();

                // Indexes are normalized and all whitespace dropped, so a trimmed "@Tag[1, x] .Va"
                // becomes "@Tag[1].Va".
                startWord = ProcessTag(tag);

                startWord = new string(startWord.Where(ch => !char.IsWhiteSpace(ch)).ToArray());

                // t keeps the prefixed form so the '#' branch further down can still tell screen
                // tags from '@' tags after the prefix is removed.
                string t = startWord;
                bool hasIdFound = startWord.StartsWith('@');

                if (hasIdFound || startWord.StartsWith('#'))
                {
                    startWord = startWord.Substring(1);
                }

                TagManager tm = null;

                // A dot means a member path: end holds the segments, and properties holds each
                // segment with its index removed.
                if (startWord.Contains('.'))
                {
                    // prop is taken from the trimmed tag, not from startWord, so it keeps the '@'
                    // or '#' prefix and the original index text; candidates below are built as
                    // prop + "." + member.
                    string prop = tag.Substring(0, tag.LastIndexOf('.'));

                    prop = new string(prop.Where(ch => !char.IsWhiteSpace(ch)).ToArray());
                    var end = startWord.Split('.');


                    string[] properties = new string[end.Length];

                    for (int i = 0; i < end.Length; i++)
                    {
                        if (end[i].Contains('['))
                        {
                            properties[i] = end[i].Split('[')[0].Trim();
                        }
                        else
                        {
                            properties[i] = end[i].Trim();
                        }
                    }

                    var tagName = end[0];

                    if (tagName.Contains('['))
                    {
                        tagName = tagName.Split('[')[0];
                    }
                    #region CASO SE O PRIMEIRO GRUPO FOR UMA RULE AND AS REGRAS ESTIVERAM CARREGADAS
                    // For a '#' path with rule facts enabled, earlier candidates are discarded and
                    // the fact's column names are offered instead. Each name is cut at the first
                    // '.' after the typed text, so a column "A.B" under fact "F" gives "#F.A" for
                    // "F." and "#F.A.B" only once "F.A." is typed; the FirstOrDefault check drops
                    // the repeats this cutting produces.
                    if (useRbsFacts && tag.StartsWith('#'))
                    {
                        completionData.Clear();
                        if (AutoCompleteHelper.AutoCompleteFacts.TryGetValue(tagName, out IFact fact))
                        {
                            foreach (var value in fact.ColumnInfos)
                            {
                                var name = tagName + "." + value.Name;

                                if (name.StartsWith(startWord))
                                {
                                    var endOfName = name.IndexOf(".", startWord.Length);

                                    if (endOfName >= 0)
                                    {
                                        name = name.Substring(0, endOfName);
                                    }

                                    if (completionData.FirstOrDefault(c => c.Text == "#" + name) == null)
                                    {
                                        completionData.Add(new MyCompletionData("#" + name));
                                    }
                                }
                            }
                        }
                        completionData.Sort();
                        return completionData;
                    }
                    #endregion

                    // partialTag, used only for the screen-tag lookup, drops one leading '#'.
                    var partialTag = tagName;
                    if (tagName.StartsWith(('#').ToString()))
                    {
                        partialTag = partialTag.Substring(1);
                    }
                   
                    ITypeString tmp = null;
                    // TagsMap keys are looked up in upper case. The screen-tag fallback turns the
                    // declared type into a UDT from TagManager.UDTs or a fresh base-type tag, and
                    // leaves tmp null for any other type name.
                    if (TagManager.TagsMap.ContainsKey(tagName.ToUpper()))
                    {
                        tmp = TagManager.TagsMap[tagName.ToUpper()] as ITypeString;
                    }
                    else
                    {
                        #region Screen Tags - OBSOLETE TAG
                        if (ConfigHelper.AutoCompleteScreenTags.ContainsKey(partialTag))
                        {

                            string varType = ConfigHelper.AutoCompleteScreenTags[partialTag].ToUpper();

                            if (TagManager.UDTs.ContainsKey(varType))
                            {
                                tmp = TagManager.UDTs[varType];
                            }
                            else
                            {
                                switch (varType)
                                {
                                    case "STRING":
                                        tmp = TagFactory.CreateTag(EnumTagType.String) as ITypeString;
                                        break;
                                    case "INTEGER":
                                        tmp = TagFactory.CreateTag(EnumTagType.Integer) as ITypeString;
                                        break;
                                    case "BOOLEAN":
                                        tmp = TagFactory.CreateTag(EnumTagType.Boolean) as ITypeString;
                                        break;
                                    case "FLOAT":
                                        tmp = TagFactory.CreateTag(EnumTagType.Float) as ITypeString;
                                        break;
                                    case "DATETIME":
                                        tmp = TagFactory.CreateTag(EnumTagType.DateTime) as ITypeString;
                                        break;
                                }
                            }
                        }
                        #endregion
                    }

                    // A dotted word has at least two segments, so index is always end.Length - 2,
                    // the segment just before the one being typed: for "Pump.Motor.Sp" it is
                    // "Motor".
                    int index = (end.Length > 2) ? end.Length - 2 : 0;
                    string lastProperty = end[index];
                    // obj is the object whose members are offered; when the root is unknown or the
                    // path does not resolve, the candidates gathered so far are returned.
                    var obj = FindLastMember(tmp, properties);



                    if (obj == null)
                    {
                        return completionData;
                    }

                    // Index text must agree with the kind of object: a non-vector segment written
                    // with '[', or a vector segment without both '[' and ']', yields no member
                    // candidates.
                    var vecIsTmg = obj is AbstractVector ||
                                   (obj is TagManager && (obj as TagManager).AtomicName.Contains('['));

                    var lastPropertyHasTmg = lastProperty.Contains('[');
                    var lastPropertyHasTmgClosing = lastProperty.Contains(']');

                    if ((!vecIsTmg && lastPropertyHasTmg) || (vecIsTmg && (!lastPropertyHasTmg || !lastPropertyHasTmgClosing)))
                    {
                        return completionData;
                    }

                    // When the typed segment equals, ignoring case, the segment before it, no
                    // members are added.
                    if (!String.IsNullOrEmpty(end.Last()) && end.Last().Equals(end[index], StringComparison.OrdinalIgnoreCase))
                    {
                        return completionData;
                    }

                    // A DynamicVector is described through its sample: a TagManager sample offers
                    // its child tags, any other sample offers its properties.
                    var dynamicVector = obj as DynamicVector;

                    // DynamicVector impl
                    if (dynamicVector != null)
                    {
                        AbstractTypeString tmTmp = dynamicVector.getSample();
                        if (tmTmp is TagManager)
                        {
                            List<ITypeString> tags = null;
                            TagManager tmg = tmTmp as TagManager;

                            if (tmg != null)
                            {
                                tags = new List<ITypeString>();
                                foreach (var t3 in tmg.Tags)
                                {
                                    tags.Add(t3 as ITypeString);
                                }
                            }

                            if (tags != null)
                            {
                                foreach (var tag3 in tags)
                                {
                                    // Both sides go through ProcessAutocompleteTag so indexes do
                                    // not affect matching, and prop loses its first character to
                                    // line up with startWord, whose leading '@' or '#' was
                                    // removed; both are upper-cased, so case is ignored.
                                    if ((ProcessAutocompleteTag(prop).Substring(1) + "." + tag3.AtomicName).ToUpper().StartsWith(ProcessAutocompleteTag(startWord).ToUpper()))
                                    {
                                        completionData.Add(new MyCompletionData(prop + "." + tag3.AtomicName));
                                    }
                                }
                            }
                        }
                        else
                        {
                            var dtype = tmTmp.GetType();

                            foreach (PropertyInfo propInfo in dtype.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                            {

                                // Only public instance properties whose ShowOnTagViewerAttribute
                                // has Show set and whose type is exactly ITagProperty are offered,
                                // filtered by a case-insensitive prefix of the typed segment; an
                                // empty segment, as right after a dot, lists them all.
                                ShowOnTagViewerAttribute attr = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(dtype, propInfo, true);

                                if (attr != null && attr.Show)
                                {
                                    if (end.Last().Length == 0 || propInfo.Name.ToUpper().StartsWith(end.Last().ToUpper()))
                                    {
                                        if (propInfo.PropertyType == typeof(ITagProperty))
                                        {
                                            completionData.Add(new MyCompletionData((prop + "." + propInfo.Name)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //TagManager impl
                    else if (obj is TagManager || (obj is AbstractVector && (obj as AbstractVector).Current is TagManager))
                    {
                        // A TagManager offers its child tags. For a vector, each TagManager item
                        // replaces the list with its own children, so the last such item wins, and
                        // other items are appended to the current list.
                        List<ITypeString> tlist = null;

                        if (obj is TagManager)
                        {
                            tlist = new List<ITypeString>();
                            foreach (var t3 in ((TagManager)obj).Tags)
                            {
                                tlist.Add(t3 as ITypeString);
                            }
                            Paths.GetParcialPath(((TagManager)obj).Name);
                        }
                        else if (obj is AbstractVector vec)
                        {
                            foreach (var item in vec.GetTags())
                            {
                                if (item is TagManager tagmgr)
                                {
                                    tlist = tagmgr.Tags.Select(t => t as ITypeString).ToList();
                                    continue;
                                }

                                tlist.Add(item as ITypeString);
                            }
                        }
                        if (tlist != null)
                        {
                            // Prefix and typed text are compared without indexes and ignoring
                            // case, so "@Pump[2].Mo" matches a child "Motor" of "@Pump" and is
                            // offered as "@Pump[2].Motor".
                            var pre = ProcessAutocompleteTag(startWord);
                            var postfix = ProcessAutocompleteTag(prop).Substring(1) + ".";
                            foreach (var tag3 in tlist)
                            {
                                if ((postfix + tag3.AtomicName).StartsWith(pre, StringComparison.OrdinalIgnoreCase))
                                {
                                    completionData.Add(new MyCompletionData(prop + "." + tag3.AtomicName));
                                }
                            }
                        }
                    }
                    //UDT impl
                    else
                    {
                        if (properties.Length - index > 2)
                        {
                            completionData.Sort();
                            return completionData;
                        }
                        // For a UDT or base-type object, properties come from its runtime type, or
                        // from the current element's type when it is a vector.
                        var dtype = obj.GetType();
                        if (obj is AbstractVector)
                        {
                            dtype = (obj as AbstractVector).Current.GetType();
                        }

                        foreach (PropertyInfo propInfo in dtype.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                        {

                            ShowOnTagViewerAttribute attr = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(dtype, propInfo, true);

                            if (attr != null && attr.Show)
                            {
                                if (end.Last().Length == 0 || propInfo.Name.ToUpper().StartsWith(end.Last().ToUpper()))
                                {
                                    if (propInfo.PropertyType == typeof(ITagProperty))
                                    {
                                        completionData.Add(new MyCompletionData((prop + "." + propInfo.Name)));
                                    }
                                }
                            }

                        }
                    }


                }
                else
                {
                    // Without a dot the word is a plain name, and its index is cut off for the
                    // lookups below.
                    string tagText = startWord;

                    if (startWord.Contains('['))
                    {
                        tagText = startWord.Split('[')[0];
                    }

                    // A '#' word lists screen tags by a case-sensitive prefix.
                    if (t.StartsWith(('#').ToString()))
                    {
                        #region Screen Tags - OBSOLETE TAG
                        foreach (var tag3 in ConfigHelper.AutoCompleteScreenTags.Keys)
                        {
                            if (tag3.StartsWith(tagText))
                            {
                                completionData.Add(new MyCompletionData("#" + tag3));
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // The enumerator resolves the typed name; if the word carries an index but
                        // the resolved object is not a vector, the list is returned without
                        // tag-name candidates.
                        GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tagText, null);

                        if (tagEnumerator.MoveNext())
                        {
                            tm = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                            object obj = null;
                            if (tm != null)
                            {
                                obj = tm.Get(tagEnumerator.Current.MainTag);
                            }
                            if (startWord.Contains('[') && !(obj is AbstractVector))
                            {
                                completionData.Sort();
                                return completionData;
                            }

                        }

                        tagEnumerator.Dispose();

                        // Every ITypeString in TagsMap whose AtomicName starts with startWord,
                        // ignoring case, is offered, with '@' restored when the word had it.
                        IEnumerable<MyCompletionData> j = hasIdFound ?
                        (TagManager.TagsMap.Values.Where(item => (item as ITypeString) != null && (item as ITypeString).AtomicName.StartsWith(startWord, StringComparison.InvariantCultureIgnoreCase))
                            .Select(tag => new MyCompletionData("@" + ((ITypeString)tag).AtomicName)))
                        :
                        (TagManager.TagsMap.Values.Where(item => (item as ITypeString) != null && (item as ITypeString).AtomicName.StartsWith(startWord, StringComparison.InvariantCultureIgnoreCase))
                            .Select(tag => new MyCompletionData(((ITypeString)tag).AtomicName)));


                        completionData.AddRange(j);
                    }

                }
            }
            catch
            {
                //ignored
            }
            // An exception anywhere in the lookups ends them, but what was collected before it is
            // still sorted and returned.
            completionData.Sort();
            return completionData;
        }

        /// <summary>
        /// Returns true when the end of the text is not inside a double quoted string
        /// </summary>
        private static bool IsOutsideString(string text)
        {
            // Counts double quotes in all but the last character, and an even count means the text
            // ends outside a string. A text of quote, a, b, quote, c has two quotes before the c
            // and is outside; quote, a, b has one before the b and is inside. A quote in the last
            // position is not counted.
            if (string.IsNullOrEmpty(text) || !text.Contains('"'))
                return true;

            return text.Substring(0, text.Length - 1).Count(character => character == '"') % 2 == 0;
        }

        /// <summary>
        /// Loads the candidates on an observablecollection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ObservableCollection<ICompletionData> getCandidatesAlarmNotification(string value)
        {
            // Each of the four alarm keywords is offered when its upper-cased form starts with the
            // upper-cased value: "#n" gives "#name", "#" gives all four, and null or empty gives
            // an empty collection.
            var tagCandidates = new ObservableCollection<ICompletionData>();

            if (!string.IsNullOrEmpty(value))
            {

                if ("#message".ToUpper().StartsWith(value.ToUpper()))
                {
                    tagCandidates.Add(new MyCompletionData("#message"));
                }

                if ("#name".ToUpper().StartsWith(value.ToUpper()))
                {
                    tagCandidates.Add(new MyCompletionData("#name"));
                }

                if ("#type".ToUpper().StartsWith(value.ToUpper()))
                {
                    tagCandidates.Add(new MyCompletionData("#type"));
                }

                if ("#value".ToUpper().StartsWith(value.ToUpper()))
                {
                    tagCandidates.Add(new MyCompletionData("#value"));
                }
            }

            return tagCandidates;
        }

        /// <summary>
        /// Sort the observablecollection
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static ObservableCollection<T> Sort<T>(ObservableCollection<T> collection)
        {
            try
            {
                // Returns a new collection in descending order by the elements' default comparer;
                // if ordering throws, the original collection is returned unchanged.
                return new ObservableCollection<T>(collection.OrderByDescending(i => i));
            }
            catch
            {
                //ignored
            }

            return collection;
        }

        /// <summary>
        /// Returns the tag characters written before the given position
        /// </summary>
        public static string FindCompleteString(int tagIdPos, bool useOldText, string oldText, string currentText, bool isDelOrBack)
        {
            // Scans backward from two characters before tagIdPos, so the character at tagIdPos - 1
            // is never included. For "x+@Ab.c" and tagIdPos 7 the scan starts at the '.' at 5 and
            // stops at '+', giving "@Ab.".
            var sb = string.Empty;

            try
            {
                Regex letterNumberDotPattern = new Regex(@"^([@A-Za-z0-9._\[,\]])$");

                // useOldText picks oldText; otherwise currentText is used, with null turned into
                // an empty string.
                string tmp = useOldText ? oldText : currentText ?? "";

                int pos = tagIdPos - 1;

                while (true)
                {
                    pos -= 1;

                    if (pos < 0)
                    {
                        break;
                    }

                    // Positions past the end of a shorter text are skipped rather than ending the
                    // scan, so a tagIdPos beyond the text still works back from its last
                    // character.
                    if (tmp.Length <= pos)
                    {
                        continue;
                    }

                    // Only letters, digits, '@', '.', '_', '[', ',' and ']' are collected; any
                    // other character ends the scan.
                    if (!letterNumberDotPattern.IsMatch(tmp[pos].ToString()))
                    {
                        break;
                    }

                    sb = sb.Insert(0, tmp[pos].ToString());
                }

                // Of the DELIMITERS, only '[' and ',' can have been collected, and any run of them
                // at the front is removed.
                sb = sb.TrimStart(DELIMITERS);
            }
            catch (Exception)
            {
                // ignored
            }

            return sb;
        }

        /// <summary>
        /// Return the distinct characters, by library and function
        /// </summary>
        public static string FindLib(TextArea textArea)
        {
            try
            {
                // Collects the run of tag characters ending at the caret; a run containing '@'
                // names a tag, not a function, so an empty string is returned.
                var sb = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                int pos = sb.Length - 1;
                string rp = "";

                while (pos >= 0 && IsPartOfTag(sb[pos]))
                {
                    rp = rp.Insert(0, sb[pos].ToString());
                    pos--;
                }

                if (rp.Contains("@"))
                {
                    return "";
                }

                // The run is returned as soon as a built-in or user library key starts with it or
                // it contains a key followed by a dot; otherwise, or if any step throws, the
                // result is empty.
                foreach (var functionName in ZentaDexHelper.ZentaDexDictionary.Keys)
                {
                    if (functionName.StartsWith(rp) || rp.Contains(functionName + "."))
                    {
                        return rp;
                    }
                }

                foreach (var functionName in ConfigHelper.AutoCompleteUserFunctions.Keys)
                {
                    if (functionName.StartsWith(rp) || rp.Contains(functionName + "."))
                    {
                        return rp;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return "";
        }

        /// <summary>
        /// Return the distinct characters, by graphic object and function
        /// </summary>
        public static string FindObject(TextArea textArea)
        {
            try
            {
                // Same backward run as FindLib, tested against the graphic-object dictionary keys.
                var sb = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                int pos = sb.Length - 1;
                string rp = "";

                while (pos >= 0 && IsPartOfTag(sb[pos]))
                {
                    rp = rp.Insert(0, sb[pos].ToString());
                    pos--;
                }

                if (rp.Contains("@"))
                {
                    return "";
                }

                foreach (var functionName in ConfigHelper.AutoCompleteObjectsFunctions.Keys)
                {
                    if (functionName.StartsWith(rp) || rp.Contains(functionName + "."))
                    {
                        return rp;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return "";
        }

        /// <summary>
        /// Return the distinct characters, by graphic and function
        /// </summary>
        public static string FindGraphic(TextArea textArea)
        {
            try
            {
                var sb = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                int pos = sb.Length - 1;
                string rp = "";

                while (pos >= 0 && IsPartOfTag(sb[pos]))
                {
                    rp = rp.Insert(0, sb[pos].ToString());
                    pos--;
                }

                if (rp.Contains("@"))
                {
                    return "";
                }

                // Only the first graphic name is considered, and only when the list is not empty.
                if (ConfigHelper.AutoCompleteGraphicName.Count > 0 &&
                    (ConfigHelper.AutoCompleteGraphicName[0].StartsWith(rp) || rp.Contains(ConfigHelper.AutoCompleteGraphicName[0] + ".")))
                {
                    return rp;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return "";
        }

        /// <summary>
        /// Descobrir en que TAG estamos a escrever 
        /// </summary>
        /// <param name="textArea">Area de texto do Editor</param>
        /// <param name="hasId">indica se o texto em causa tem '@' a identificar a tag</param>
        /// <returns></returns>
        public static string GetExpressionBeingEdited(TextArea textArea, bool hasId = true)
        {
            // At offset 0 nothing precedes the caret; otherwise the scan starts at the character
            // just before it.
            if (textArea.Caret.Offset == 0)
                return null;

            return FindTag(textArea.Document.Text, hasId, textArea.Caret.Offset - 1);
        }

        /// <summary>
        /// Return the distinct characters, by tag with int or string
        /// </summary>
        /// <param name="textArea"></param>
        /// <param name="useTagInitiator"></param>
        /// <returns></returns>
        public static string FindTag(TextArea textArea, bool useTagInitiator)
        {
            // useTagInitiator is passed as hasId, so when it is false a word without '@' or '#' is
            // still returned.
            return GetExpressionBeingEdited(textArea, useTagInitiator);
        }

        /// <summary>
        /// Finds the tagname being edited. 
        /// </summary>
        /// <param name="line">Line to handle</param>
        /// <param name="hasId">indicates whether the starting char is an identifier</param>
        /// <param name="position">Position to look at. To use when position != end of line.
        /// By default, all string is used from the end.</param>
        /// <returns></returns>
        public static string FindTag(string line, bool hasId = true, int position = -1)
        {
            // The scan runs backward from position, where -1 means the last character; blank text
            // or a position below -1 gives null.
            if (string.IsNullOrWhiteSpace(line))
                return null;

            if (position < -1)
                return null;

            if (position == -1)
            {
                position = line.Length - 1;
            }

            // position is decremented here, so the IsOutsideString call below, with length
            // position + 2, covers the text up to and including current.
            char current = line[position--];

            // A last character that is an operator means no tag is being edited.
            if (OPERATORS.Contains(current))
                return null;

            // Null is also returned when the last character lies inside a double-quoted string.
            if (!IsOutsideString(line.Substring(0, position + 2)))
                return null;

            // afterDot marks a '.' to the right of the scan point, count is the depth of the
            // brackets being skipped, bracketClosed marks a complete "[...]" just passed, and
            // isWhiteSpace a space just passed.
            bool afterDot = current == '.';
            int count = 0;
            bool bracketClosed = false;
            bool isWhiteSpace = current == ' ';

            // Characters are written from the end of this buffer backward, so the result reads
            // forward from i without reversing.
            char[] lastSoFar = new char[line.Length];
            int i = lastSoFar.Length - 1;

            lastSoFar[i--] = current;

            // With hasId, a lone '@' or '#' at the scan start is returned by itself.
            if (hasId && (current == '@' || current == '#'))
                return current.ToString();

            // For "x = @Pump.Mo" the scan from 'o' stores "Mo", the dot and "Pump", then returns
            // "@Pump.Mo" on reaching '@'.
            while (position >= 0)
            {
                current = line[position--];

                // An opening bracket at depth zero means the scan point sits inside an index, so
                // the scan stops; at depth one it completes a "[...]" group.
                if (current == '[')
                {
                    if (count == 0)
                        break;

                    if (count == 1)
                        bracketClosed = true;

                    count--;
                    lastSoFar[i--] = current;
                    continue;
                }

                // A closing bracket is accepted only when a dot follows it, as in "A[1].b"; its
                // contents are then copied unexamined until the matching '['.
                if (current == ']')
                {
                    if (!afterDot)
                        break;

                    count++;
                    lastSoFar[i--] = current;
                    continue;
                }

                if (count != 0)
                {
                    lastSoFar[i--] = current;
                    continue;
                }

                // Two dots without a name character between them give null.
                if (current == '.')
                {
                    if (afterDot)
                        return null;

                    afterDot = true;
                    lastSoFar[i--] = current;
                    continue;
                }

                if (char.IsWhiteSpace(current))
                {
                    isWhiteSpace = true;
                    lastSoFar[i--] = current;
                    continue;
                }

                if (OPERATORS.Contains(current))
                    break;

                // Once a space has been passed, a name character ends the expression unless a dot
                // or a closed bracket came between, so "@A . b" is read whole, while for "a b"
                // with hasId false only " b" is kept.
                if (isWhiteSpace && !bracketClosed && !afterDot)
                    break;

                // With hasId, the first '@' or '#' reached closes the expression and is included
                // in it.
                if (hasId && (current == '@' || current == '#'))
                {
                    lastSoFar[i] = current;
                    return new string(lastSoFar, i, lastSoFar.Length - i);
                }

                isWhiteSpace = false;
                bracketClosed = false;
                afterDot = false;
                lastSoFar[i--] = current;
            }

            // After the loop i points at the next free slot, so it is advanced to the first
            // character written.
            i++;

            string lastWord = new string(lastSoFar, i, lastSoFar.Length - i);

            if (!hasId)
                return lastWord;

            // With hasId, an expression that does not begin with '@' or '#' is rejected.
            if (lastWord.StartsWith('@') || lastWord.StartsWith('#'))
                return lastWord;
            else
                return null;

        }


        /// <summary>
        /// Get the position of the last member to suggest members of
        /// </summary>
        /// <param name="tag">Last verified member</param>
        /// <param name="members">Member list</param>
        /// <returns></returns>
        public static ITypeString FindLastMember(ITypeString tag, string[] members)
        {
            // members is the whole dotted path: members[0] names tag itself and the last entry is
            // the segment being typed, so only the segments between them are walked. A one-segment
            // path has no parent to list and gives null; a two-segment path gives tag itself.
            if (tag == null) return null;
            if (members == null || members.Length == 0 )
                return null;
            if (members.Length == 1) return null;
            if (members.Length == 2)
            {
                return tag;
            }
            ITypeString lastMemberToCheck = tag;
            // Each step swaps a vector for its sample element and looks the next segment up with
            // TagManager.FindMember; reaching anything other than a TagManager, or a vector whose
            // current element is one, gives null. For "Pump.Motor.Sp" the loop runs once, looking
            // up "Motor" under Pump.
            for (int i = 1; i < members.Length - 1; i++)
            {
                if (lastMemberToCheck == null)
                    return null;
                string member = members[i];
                AbstractVector vec = (lastMemberToCheck as AbstractVector);
                if (vec != null) lastMemberToCheck = vec.getSample();
                if (lastMemberToCheck is TagManager ||
                    (lastMemberToCheck is AbstractVector sampleVector && sampleVector.Current is TagManager))
                    lastMemberToCheck = TagManager.FindMember(lastMemberToCheck, member, i);
                else
                    return null;
            }
            return lastMemberToCheck;
        }

        /// <summary>
        /// Gets the tag manager of the member whose name lies in text between start and end
        /// </summary>
        /// <param name="text">Text holding the member name</param>
        /// <param name="start">Start of the name</param>
        /// <param name="end">End of the name</param>
        /// <param name="manager">Manager to search in, or null to search the tags map; receives the manager found</param>
        /// <returns>true when a tag manager was found</returns>
        private static bool TryGetTagManager(string text, int start, int end, ref TagManager manager)
        {
            // Takes text from start up to, but not including, end, then drops a leading '@' and
            // any index, so "@Pump[2]" is looked up as "Pump".
            string name = text.Substring(start, end - start);

            if (name.StartsWith('@'))
            {
                name = name.Substring(1);
            }

            if (name.Contains('['))
            {
                name = name.Substring(0, name.IndexOf('['));
            }

            // With a manager given, the name is a member of it; without one, it is a root tag in
            // TagsMap, keyed in upper case. Either way, only a TagManager, or a vector whose
            // current element is one, succeeds and replaces manager; on false, manager is left as
            // it was.
            if (manager != null)
            {
                object member = manager.Get(name);

                if (member is TagManager)
                {
                    manager = member as TagManager;
                    return true;
                }

                if (member is AbstractVector && (member as AbstractVector).Current is TagManager)
                {
                    manager = (member as AbstractVector).Current as TagManager;
                    return true;
                }

                return false;
            }

            if (!TagManager.TagsMap.ContainsKey(name.ToUpper()))
            {
                return false;
            }

            ITypeString tag = TagManager.TagsMap[name.ToUpper()] as ITypeString;

            if (tag is TagManager)
            {
                manager = tag as TagManager;
                return true;
            }

            if (tag is AbstractVector && (tag as AbstractVector).Current is TagManager)
            {
                manager = (tag as AbstractVector).Current as TagManager;
                return true;
            }

            return false;
        }
    }
}
