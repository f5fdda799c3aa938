/*
 * Rewrites C# source text into JavaScript source text by scanning and replacing strings. Directory
 * file-listing calls found outside quoted literals are rewritten one at a time into
 * SVFile.GetFiles calls with at most two arguments, and the scan restarts until none remain.
 * JSCodeSystemNetTreatment applies a key-to-replacement table, while JSCodeOperatorsTreatment
 * swaps parse and convert calls and type keywords for JavaScript forms, appends server-update
 * calls after tag increments and decrements, and turns template child property access into get_
 * and set_ calls through a name map. JSCodeForeachTreatment turns foreach headers into index-based
 * loops, then runs a second pass over for headers in the same form, sharing one running counter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using WPFHelpers.Compilers;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        #region JSCodeSystemNetTreatment
        #region SystemNetGets
        /// <summary>
        /// Rewrites qualifying listing calls one at a time. Each successful rewrite restarts from
        /// the first prefix on the new text, and the loop ends once a full pass over all six
        /// prefixes changes nothing. Null or empty input is returned unchanged.
        /// </summary>
        static private string GetSystemIODirectoryGetFilesWithoutWildcardString(string codeToTreat)
        {
            string returnString = codeToTreat;
            if (string.IsNullOrEmpty(codeToTreat))
                return codeToTreat;
            // Prefixes go from most to least qualified. "Directory.GetFiles(" inside
            // "System.IO.Directory.GetFiles(" is rejected by the boundary check because a '.'
            // precedes it, so the fully qualified name is replaced as a whole. EnumerateFiles
            // calls map to the same SVFile.GetFiles.
            string[] strings = new string[] { "System.IO.Directory.GetFiles(", "IO.Directory.GetFiles(", "Directory.GetFiles(", "System.IO.Directory.EnumerateFiles(", "IO.Directory.EnumerateFiles(", "Directory.EnumerateFiles(" };
            bool replaced = true;
            while (replaced)
            {
                replaced = false;
                foreach (string s in strings)
                {
                    if (CheckIfInWrittingBetweenDelimiters(returnString, s, out string stringOutput))
                    {
                        returnString = stringOutput;
                        replaced = true;
                        // Breaking here makes the next pass start again from the first prefix
                        // against the rewritten text.
                        break;
                    }
                }
            }
            return returnString;
        }

        /// <summary>
        /// Finds the first occurrence of the prefix (delimiter) that lies outside quoted literals,
        /// sits at an identifier boundary and has a closing parenthesis, then rewrites only that
        /// call. Returns true with the new text, or false with stringOutput equal to the input.
        /// </summary>
        static private bool CheckIfInWrittingBetweenDelimiters(string stringToContainWrittingBetweenDelimiters, string delimiter, out string stringOutput)
        {
            // '\0' means the scan is outside any literal. Otherwise the field holds the quote
            // character that opened the current literal.
            char lastDelimiterChar = '\0';
            int i, startIndex, endIndexIfFind;
            char currentChar;
            List<string> strings;
            string replaceString;
            stringOutput = stringToContainWrittingBetweenDelimiters;
            if (string.IsNullOrEmpty(stringToContainWrittingBetweenDelimiters))
                return (false);
            if (string.IsNullOrEmpty(delimiter))
                return (false);
            for (i = 0; i < stringToContainWrittingBetweenDelimiters.Length; i++)
            {
                currentChar = stringToContainWrittingBetweenDelimiters[i];
                // Only the same quote character closes a literal, so an apostrophe inside a
                // double-quoted string does not end it. Quotes that IsEscapedChar reports as
                // escaped are treated as ordinary characters.
                if ((currentChar == '"' || currentChar == '\'') && !IsEscapedChar(stringToContainWrittingBetweenDelimiters, i))
                {
                    if (lastDelimiterChar == '\0')
                        lastDelimiterChar = currentChar;
                    else if (lastDelimiterChar == currentChar)
                        lastDelimiterChar = '\0';
                    continue;
                }
                if (lastDelimiterChar != '\0')
                    continue;
                if (!IsStringAtIndex(stringToContainWrittingBetweenDelimiters, delimiter, i))
                    continue;
                // Rejects matches that continue a longer name or follow member access, such as
                // "MyDirectory.GetFiles(" or "x.Directory.GetFiles(".
                if (!IsThereCodeCommentaryInTheIndex(stringToContainWrittingBetweenDelimiters, i))
                    continue;
                // Every prefix ends with "(", so startIndex is the first character of the argument
                // text.
                startIndex = i + delimiter.Length;
                // The result is used as the index of the closing parenthesis. The arguments lie
                // between startIndex and it, and the rewrite resumes after it. When no match is
                // found, this occurrence is skipped and scanning goes on.
                endIndexIfFind = GetClosingParenthesisIndex(stringToContainWrittingBetweenDelimiters, startIndex);
                if (endIndexIfFind < 0)
                    continue;
                strings = SplitParameters(stringToContainWrittingBetweenDelimiters.Substring(startIndex, endIndexIfFind - startIndex));
                if (strings.Count < 1)
                    continue;
                // Only the first two arguments survive. If SplitParameters yields three parts for
                // "Directory.GetFiles(dir, pat, opt)", the result is "SVFile.GetFiles(dir, pat)".
                if (strings.Count == 1)
                {
                    replaceString = "SVFile.GetFiles(" + strings[0].Trim() + ")";
                }
                else
                {
                    replaceString = "SVFile.GetFiles(" + strings[0].Trim() + ", " + strings[1].Trim() + ")";
                }

                // Joins the text before the prefix, the replacement call, and the text after the
                // closing parenthesis.
                stringOutput = stringToContainWrittingBetweenDelimiters.Substring(0, i) + replaceString + stringToContainWrittingBetweenDelimiters.Substring(endIndexIfFind + 1);
                return (true);
            }
            return false;
        }

        /// <summary>
        /// Left-boundary test. It is true at the start of the text, or when the preceding character
        /// is neither an identifier character nor '.'. For "a.Directory.GetFiles(" at the index of
        /// "Directory", the preceding '.' gives false.
        /// </summary>
        private static bool IsThereCodeCommentaryInTheIndex(string codeToCheck, int indexToCheck)
        {
            if (indexToCheck == 0)
                return true;
            if (IsIdentifierChar(codeToCheck[indexToCheck - 1]))
                return false;
            if (codeToCheck[indexToCheck - 1] == '.')
                return false;
            else
                return true;
        }
        #endregion

        /// <summary>
        /// Replaces every ordinal occurrence of each key from
        /// SystemNetGetAndJavaScriptRelationMethod with its value, in enumeration order. Text
        /// produced by an earlier replacement can therefore be matched by a later key. There is no
        /// quote tracking, so matches inside literals are replaced too.
        /// </summary>
        public string JSCodeSystemNetTreatment(string codeToTreat)
        {
            string jsCodeSystemNetTreatment = codeToTreat;
            foreach (string key in SystemNetGetAndJavaScriptRelationMethod().Keys)
            {
                if (jsCodeSystemNetTreatment.Contains(key))
                {
                    string value;
                    jsCodeSystemNetTreatment = jsCodeSystemNetTreatment.Replace(key, SystemNetGetAndJavaScriptRelationMethod().TryGetValue(key, out value) ? value : "");
                }
            }
            return jsCodeSystemNetTreatment;
        }
        #endregion

        #region JSCodeOperatorsTreatment
        /// <summary>
        /// Runs in two phases. onlyTemplateTreatment skips the keyword and tag phase, and a null
        /// TemplateChildrenWebNames skips the template phase. With both set that way, the input
        /// comes back unchanged.
        /// </summary>
        public static string JSCodeOperatorsTreatment(string codeToTreat, Dictionary<string, string>? TemplateChildrenWebNames = null, bool onlyTemplateTreatment = false)
        {
            string jsCodeOperatorsTreatment = codeToTreat;
            if (!onlyTemplateTreatment)
            {
                // These are plain ordinal substring swaps applied everywhere in the text, literals
                // included.
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("int.Parse(", "parseInt(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("double.Parse(", "parseFloat(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("float.Parse(", "parseFloat(");
                // Dropping var before an indexed ScriptTagValues entry turns a declaration into an
                // assignment to the existing entry.
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("var ScriptTagValues[GetKey(", "ScriptTagValues[GetKey(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("\tvar ScriptTagValues[GetKey(", "\tScriptTagValues[GetKey(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToDecimal(", "parseFloat(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToDouble(", "parseFloat(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToInt16(", "parseInt(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToInt32(", "parseInt(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToInt64(", "parseInt(");
                jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Replace("System.Convert.ToBoolean(", "ConvertToBoolean(");
                // Casts are stripped first. Then each scalar and array type keyword is handed to
                // RemoveSpecificStringFromCode with var as the replacement. The array forms escape
                // their brackets in regex syntax.
                jsCodeOperatorsTreatment = RemoveCSharpCast(jsCodeOperatorsTreatment);
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode("bool", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode("string", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode("float", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode("double", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode("int", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode(@"bool\[\]", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode(@"string\[\]", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode(@"float\[\]", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode(@"double\[\]", jsCodeOperatorsTreatment, "var");
                jsCodeOperatorsTreatment = RemoveSpecificStringFromCode(@"int\[\]", jsCodeOperatorsTreatment, "var");
                // Each hit is the leading quote of a six-character `")]++;` or `")]--;` pattern,
                // so +6 inserts right after its semicolon. For
                // `ScriptTagValues[GetKey("Count")]++;`, the key is "Count" and `
                // UpdateTagsInServer(GetKey("Count"));` is appended.
                int varKeysInitiatinIndex = IndexOfNextTagOperator(jsCodeOperatorsTreatment, 0);
                while (varKeysInitiatinIndex >= 0)
                {
                    string key = "";
                    // Walks backward from just before the closing quote to the opening quote,
                    // prepending characters. If there is no opening quote, the key becomes all of
                    // the preceding text.
                    for (int i = varKeysInitiatinIndex - 1; i >= 0; i--)
                    {
                        char character = jsCodeOperatorsTreatment[i];
                        if (character.ToString() == "\"")
                            break;
                        key = key.Insert(0, character.ToString());
                    }
                    jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Insert(varKeysInitiatinIndex + 6, " UpdateTagsInServer(GetKey(\"" + key + "\"));");
                    // The search resumes one past the current hit. The inserted call ends in
                    // `"));`, so it never matches either pattern.
                    int tempIndex = IndexOfNextTagOperator(jsCodeOperatorsTreatment, varKeysInitiatinIndex + 1);
                    varKeysInitiatinIndex = tempIndex;
                }
            }
            if (TemplateChildrenWebNames != null)
            {
                // Tests one character at a time, accepting letters, digits and underscore.
                Regex alfaNumerical = new Regex(@"^\w+$");
                foreach (string sourceString in TemplateChildrenWebNames.Keys)
                {
                    // Keys are matched as whole words only.
                    int varKeysInitiatinIndex = IndexOf(jsCodeOperatorsTreatment, sourceString, 0);
                    while (varKeysInitiatinIndex >= 0)
                    {
                        // operatorString stays empty when no '.' follows the key, or when the
                        // property name runs to the end of the text. In that case only the key is
                        // renamed and its dot is kept.
                        bool addParentheses = true;
                        string operatorString = "";
                        // For key.Prop, the property name ends at the first non-word character,
                        // and the operator text runs to the next word character or opening
                        // delimiter. Stripped of whitespace, an operator of exactly "=", or "="
                        // followed by a unary "-", makes this a setter. Anything else, "=="
                        // included, makes it a getter.
                        if (jsCodeOperatorsTreatment.Length > (varKeysInitiatinIndex + sourceString.Length) && jsCodeOperatorsTreatment[varKeysInitiatinIndex + sourceString.Length] == '.')
                        {
                            string[] delimiters = new string[] { "\"", "'", "(", "{", "[" };
                            int operatorEndIndex = -1;
                            int indexToStartTemplating = -1;
                            // operatorEndIndex marks the first non-word character after the dot.
                            // Every non-word character from there on is collected, and the first
                            // word or delimiter character after that ends the scan. If none
                            // follows, nothing is inserted, but the get_ prefix is still applied.
                            for (int i = varKeysInitiatinIndex + sourceString.Length + 1; i < jsCodeOperatorsTreatment.Length; i++)
                            {
                                if (operatorEndIndex < 0 && (!alfaNumerical.IsMatch(jsCodeOperatorsTreatment[i].ToString())))
                                {
                                    operatorEndIndex = i;
                                }
                                if (operatorString != "")
                                {
                                    if (alfaNumerical.IsMatch(jsCodeOperatorsTreatment[i].ToString()) || delimiters.Contains(jsCodeOperatorsTreatment[i].ToString()))
                                    {
                                        string compactOperator = operatorString.Replace(" ", "").Replace("\t", "").Replace("\r", "").Replace("\n", "");
                                        // Getter example: "btn.Text + 1" collects " + " and stops
                                        // at '1'. Its compact form "+" is neither setter form, so
                                        // "()" goes in at operatorEndIndex, giving "btn.Text() +
                                        // 1".
                                        if (compactOperator == "=" || compactOperator == "=-")
                                        {
                                            // Setter example: "btn.Text = x;" stops at 'x' (i=11)
                                            // with operatorString " = " and removedLength 3.
                                            // Inserting "(" at 8 and removing 3 characters gives
                                            // "btn.Text(x;", and indexToStartTemplating becomes
                                            // 11+2-3=10, the ';'. For "=-", removedLength is the
                                            // index of the last '-', so the minus stays as the
                                            // value's sign.
                                            int removedLength = compactOperator == "=" ? operatorString.Length : operatorString.LastIndexOf('-');
                                            addParentheses = false;
                                            jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Insert(operatorEndIndex, "(");
                                            jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Remove(operatorEndIndex + 1, removedLength);
                                            indexToStartTemplating = i + 2 - removedLength;
                                        }
                                        else
                                            jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Insert(operatorEndIndex, "()");
                                        if (operatorString != "")
                                            break;
                                        else
                                            operatorString = " ";
                                        break;
                                    }
                                }
                                if (!alfaNumerical.IsMatch(jsCodeOperatorsTreatment[i].ToString()))
                                    operatorString = operatorString + jsCodeOperatorsTreatment[i];
                            }
                            // Only the setter branch sets indexToStartTemplating. The closing
                            // parenthesis goes before the next ';', and if no ';' follows, none is
                            // added.
                            if (indexToStartTemplating > 0)
                                for (int i = indexToStartTemplating; i < jsCodeOperatorsTreatment.Length; i++)
                                {
                                    if (jsCodeOperatorsTreatment[i].ToString() == ";")
                                    {
                                        jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Insert(i, ")");
                                        break;
                                    }
                                }
                        }
                        // Removes the key, plus its dot when an operator was collected, then
                        // inserts the mapped name with ".get_" or ".set_". With btn mapped to w1,
                        // "btn.Text(x);" becomes "w1.set_Text(x);".
                        jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Remove(varKeysInitiatinIndex, sourceString.Length + (operatorString != "" ? 1 : 0));
                        string insertedString = TemplateChildrenWebNames[sourceString] + (operatorString == "" ? "" : "." + (addParentheses ? "get_" : "set_"));
                        jsCodeOperatorsTreatment = jsCodeOperatorsTreatment.Insert(varKeysInitiatinIndex, insertedString);
                        // Resumes after the inserted text so the mapped name is not matched again.
                        // Math.Max forces at least one character of progress when the mapped name
                        // is empty.
                        varKeysInitiatinIndex = IndexOf(jsCodeOperatorsTreatment, sourceString, varKeysInitiatinIndex + Math.Max(1, insertedString.Length));
                    }
                }
            }
            return jsCodeOperatorsTreatment;
        }

        /// <summary>
        /// Returns the earlier start of the two patterns at or after startIndex, or -1 if neither
        /// occurs. The position returned is that of the leading quote.
        /// </summary>
        private static int IndexOfNextTagOperator(string code, int startIndex)
        {
            int incrementIndex = code.IndexOf(@""")]++;", startIndex);
            int decrementIndex = code.IndexOf(@""")]--;", startIndex);
            if (incrementIndex < 0)
                return decrementIndex;
            if (decrementIndex < 0)
                return incrementIndex;
            return Math.Min(incrementIndex, decrementIndex);
        }
        #endregion

        #region JSCodeForeachTreatment
        /// <summary>
        /// For each foreach returned by IndexOfWord, the code needs a header that closes, that
        /// GetVarNamesFromForEach accepts, and a '{' located by GetSelectChunkEndIndex. It then
        /// replaces everything from the keyword through that brace with the output of
        /// CreateIntForLoopFromCsForeach. A failed check skips past the part examined and searching
        /// continues.
        /// </summary>
        public static string JSCodeForeachTreatment(string codeToTreat)
        {
            string codeTemp;
            int foreachStartFirstCharIndex, countParentheses = 0;
            if (string.IsNullOrEmpty(codeToTreat))
                return codeToTreat;
            codeTemp = codeToTreat;
            foreachStartFirstCharIndex = 0;
            while ((foreachStartFirstCharIndex = IndexOfWord(codeTemp, "foreach", foreachStartFirstCharIndex)) >= 0)
            {
                int indexBeginFirstParenthesis;
                if ((indexBeginFirstParenthesis = codeTemp.IndexOf("(", foreachStartFirstCharIndex + "foreach".Length)) < 0)
                {
                    foreachStartFirstCharIndex = foreachStartFirstCharIndex + "foreach".Length;
                    continue;
                }
                int indexParenthesesClose;
                if ((indexParenthesesClose = SearchNextChar(codeTemp, indexBeginFirstParenthesis, '(', ')')) < 0)
                {
                    foreachStartFirstCharIndex = indexBeginFirstParenthesis + 1;
                    continue;
                }
                if (!GetVarNamesFromForEach(codeTemp.Substring(indexBeginFirstParenthesis + 1, indexParenthesesClose - indexBeginFirstParenthesis - 1), out string varName, out string collectionName))
                {
                    foreachStartFirstCharIndex = indexParenthesesClose + 1;
                    continue;
                }
                int selectChunkEndIndex = GetSelectChunkEndIndex(codeTemp, indexParenthesesClose + 1);
                // The bounds check comes before indexing. A body that does not open with '{' is
                // left unconverted.
                if (selectChunkEndIndex >= codeTemp.Length || codeTemp[selectChunkEndIndex] != '{')
                {
                    foreachStartFirstCharIndex = indexParenthesesClose + 1;
                    continue;
                }
                // countParentheses counts the loops converted so far. It is passed to each
                // generation and then to the second pass, so the count continues across both
                // passes.
                string forEachTreated = CreateIntForLoopFromCsForeach(codeTemp, foreachStartFirstCharIndex, varName, collectionName, countParentheses);
                codeTemp = codeTemp.Remove(foreachStartFirstCharIndex, selectChunkEndIndex - foreachStartFirstCharIndex + 1);
                codeTemp = codeTemp.Insert(foreachStartFirstCharIndex, forEachTreated);
                // Resuming after the inserted text keeps the generated loop from being scanned
                // again.
                foreachStartFirstCharIndex = foreachStartFirstCharIndex + forEachTreated.Length;
                countParentheses++;
            }
            return AddIntForLoopsInsideWhileLoopParentheses(codeTemp, countParentheses);
        }

        /// <summary>
        /// Repeats the same procedure for each "for" returned by IndexOfWord whose header
        /// GetVarNamesFromForEach accepts. The counter starts where the foreach pass left off and
        /// rises with each conversion.
        /// </summary>
        private static string AddIntForLoopsInsideWhileLoopParentheses(string codeToTreat, int countingIntForLoops)
        {
            string codeTemp = codeToTreat, varName, collectionName;
            int forStartFirstCharIndex = 0, indexBeginFirstParenthesis, indexParenthesesClose, selectChunkEndIndex;
            while ((forStartFirstCharIndex = IndexOfWord(codeTemp, "for", forStartFirstCharIndex)) >= 0)
            {
                if ((indexBeginFirstParenthesis = codeTemp.IndexOf("(", forStartFirstCharIndex + "for".Length)) < 0)
                {
                    forStartFirstCharIndex = forStartFirstCharIndex + "for".Length;
                    continue;
                }

                if ((indexParenthesesClose = SearchNextChar(codeTemp, indexBeginFirstParenthesis, '(', ')')) < 0)
                {
                    forStartFirstCharIndex = indexBeginFirstParenthesis + 1;
                    continue;
                }

                if (!GetVarNamesFromForEach(codeTemp.Substring(indexBeginFirstParenthesis + 1, indexParenthesesClose - indexBeginFirstParenthesis - 1), out varName, out collectionName))
                {
                    forStartFirstCharIndex = indexParenthesesClose + 1;
                    continue;
                }

                selectChunkEndIndex = GetSelectChunkEndIndex(codeTemp, indexParenthesesClose + 1);
                if (selectChunkEndIndex >= codeTemp.Length || codeTemp[selectChunkEndIndex] != '{')
                {
                    forStartFirstCharIndex = indexParenthesesClose + 1;
                    continue;
                }

                string forTreated = CreateIntForLoopFromCsForeach(codeTemp, forStartFirstCharIndex, varName, collectionName, countingIntForLoops);
                codeTemp = codeTemp.Remove(forStartFirstCharIndex, selectChunkEndIndex - forStartFirstCharIndex + 1);
                codeTemp = codeTemp.Insert(forStartFirstCharIndex, forTreated);
                forStartFirstCharIndex = forStartFirstCharIndex + forTreated.Length;
                countingIntForLoops++;
            }
            return codeTemp;
        }
        #endregion
    }
}
