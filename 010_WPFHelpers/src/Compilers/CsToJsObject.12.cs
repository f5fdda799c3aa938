/*
 * Rewrites source text by applying, in turn, each key and replacement pair from
 * GetRegexReplaceGroups to the text returned by PrepareCodeForTreatment. A replacement with no
 * markers is a plain substring replacement, not a regular expression. A replacement holding
 * "[P...]" markers gets the arguments of the matched calls spliced in. A "[R)]" marker cuts out
 * the call text that is left over, turning a top-level brace block into square-bracket text. Each
 * key is fully processed before the next, so later keys see earlier output.
 */
using System;
using System.Collections.Generic;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Returns the rewritten text. Argument lists are collected only for a key whose
        /// replacement contains "[P", and only after the first "(" that follows the key.
        /// </summary>
        public string JSCodeSystemIOTreatment(string codeToTreat)
        {
            int characterIndexOfParameterName;
            string parametersMapped, parameterName, regexKeyName, regexStringReplace;
            bool placeholderWithoutParenthesis;
            int currentParenthesisNumberForParameter, quoteCount;
            List<string> parametersMappedToAdd;
            string regionReplacement;
            int numberOfCallsDone;
            int removedLength;
            char characterToTreat;
            string codeToTreatInWhile = PrepareCodeForTreatment(codeToTreat);
            // Keys are applied in the dictionary's enumeration order, so an earlier key's output
            // can be matched by a later key.
            foreach (var regexKey in GetRegexReplaceGroups().Keys)
            {
                regexKeyName = regexKey;
                regexStringReplace = "";
                GetRegexReplaceGroups().TryGetValue(regexKeyName, out regexStringReplace);
                // Without markers no argument tracking is needed, so every occurrence is replaced
                // directly.
                if (!regexStringReplace.Contains("[P") && !regexStringReplace.Contains("[R)]"))
                {
                    codeToTreatInWhile = codeToTreatInWhile.Replace(regexKeyName, regexStringReplace);
                    continue;
                }
                characterIndexOfParameterName = codeToTreatInWhile.IndexOf(regexKeyName);
                if (characterIndexOfParameterName < 0)
                {
                    continue;
                }
                placeholderWithoutParenthesis = false;
                currentParenthesisNumberForParameter = 0;
                quoteCount = 0;
                parametersMappedToAdd = new List<string>();
                // From here the index points at the first "(" after the key, not at the key
                // itself; if none exists, no arguments are collected.
                characterIndexOfParameterName = codeToTreatInWhile.IndexOf("(", characterIndexOfParameterName);
                parametersMapped = "";
                if (regexStringReplace.Contains("[P") && characterIndexOfParameterName >= 0)
                {
                    // Scans character by character, splitting top-level arguments on commas.
                    // Quotes not preceded by a backslash toggle quoteCount, and commas or
                    // parentheses inside a string are ignored. For example, Foo(a, g(b,c)) yields
                    // "a" and " g(b,c)", with the leading space kept.
                    for (int i = 0; characterIndexOfParameterName + i < codeToTreatInWhile.Length; i++)
                    {
                        characterToTreat = codeToTreatInWhile[characterIndexOfParameterName + i];
                        parametersMapped = parametersMapped.Insert(parametersMapped.Length, characterToTreat.ToString());
                        // Drops the opening "(" of a call so that the first argument starts empty.
                        parametersMapped = parametersMapped == "(" ? "" : parametersMapped;
                        if (characterToTreat.ToString() == "\"" && codeToTreatInWhile[characterIndexOfParameterName + i - 1].ToString() != "\\")
                        {
                            quoteCount++;
                        }
                        else if (characterToTreat.ToString() == "(" && quoteCount % 2 == 0)
                        {
                            currentParenthesisNumberForParameter++;
                        }
                        else if (characterToTreat.ToString() == ")" && quoteCount % 2 == 0)
                        {
                            currentParenthesisNumberForParameter--;
                        }
                        // Depth 1 means the comma sits directly inside the call's own parentheses;
                        // the comma itself is trimmed off.
                        if (characterToTreat.ToString() == "," && currentParenthesisNumberForParameter == 1 && quoteCount % 2 == 0)
                        {
                            parametersMappedToAdd.Add(parametersMapped.Remove(parametersMapped.Length - 1));
                            parametersMapped = "";
                        }
                        // The call's closing parenthesis stores the last argument without its ")";
                        // an empty list such as "()" adds nothing.
                        if (characterToTreat.ToString() == ")" && currentParenthesisNumberForParameter == 0 && quoteCount % 2 == 0)
                        {
                            if (parametersMapped != "")
                            {
                                parametersMappedToAdd.Add(parametersMapped.Remove(parametersMapped.Length - 1));
                            }
                            // Looks for the next occurrence of the same key, so the arguments of
                            // every call go into one list, in document order.
                            characterIndexOfParameterName = codeToTreatInWhile.IndexOf(regexKeyName, characterIndexOfParameterName);
                            if (characterIndexOfParameterName > 0 && codeToTreatInWhile.IndexOf("(", characterIndexOfParameterName) >= 0)
                            {
                                parametersMapped = "";
                                // The index is set one before the new "(" because the loop's i++
                                // turns i = 0 into 1, making the next character read that "(".
                                characterIndexOfParameterName = codeToTreatInWhile.IndexOf("(", characterIndexOfParameterName) - 1;
                                i = 0;
                                continue;
                            }
                            break;
                        }
                    }
                }
                string placeholderMark = "\u0001P";
                // Each "[P" becomes the control-character mark, so it cannot be confused with
                // literal "[P" text while the placeholders are consumed.
                codeToTreatInWhile = codeToTreatInWhile.Replace(regexKeyName, regexStringReplace.Replace("[P", placeholderMark));
                numberOfCallsDone = 0;
                // Placeholders are consumed left to right, and the n-th one receives the n-th
                // collected argument across all calls.
                while (codeToTreatInWhile.IndexOf(placeholderMark, StringComparison.Ordinal) >= 0)
                {
                    characterIndexOfParameterName = codeToTreatInWhile.IndexOf(placeholderMark, StringComparison.Ordinal);
                    parameterName = "";
                    placeholderWithoutParenthesis = true;
                    // Reads the placeholder name after the 2-character mark up to "]". A ")"
                    // inside the brackets is skipped but recorded by clearing
                    // placeholderWithoutParenthesis.
                    for (int i = 2; characterIndexOfParameterName + i < codeToTreatInWhile.Length; i++)
                    {
                        characterToTreat = codeToTreatInWhile[characterIndexOfParameterName + i];
                        if (characterToTreat.ToString() == "]")
                        {
                            break;
                        }
                        if (characterToTreat.ToString() == ")")
                        {
                            placeholderWithoutParenthesis = false;
                            continue;
                        }
                        parameterName += characterToTreat;
                    }
                    // Removal length is 2 for the mark, plus the name, plus 1 for "]", plus 1 more
                    // if a ")" was skipped.
                    codeToTreatInWhile = codeToTreatInWhile.Remove(characterIndexOfParameterName, 3 + parameterName.Length + (!placeholderWithoutParenthesis ? 1 : 0));
                    // A placeholder beyond the number of collected arguments is removed with
                    // nothing inserted.
                    if (parametersMappedToAdd.Count > numberOfCallsDone)
                    {
                        codeToTreatInWhile = codeToTreatInWhile.Insert(characterIndexOfParameterName, parametersMappedToAdd[numberOfCallsDone]);
                    }
                    numberOfCallsDone++;
                }
                regionReplacement = "";
                // placeholderWithoutParenthesis still holds the value from the last placeholder,
                // or false if the replacement had none; it trims the removal length at the end of
                // each pass.
                while (codeToTreatInWhile.IndexOf("[R)]") >= 0)
                {
                    removedLength = 0;
                    regionReplacement = "";
                    currentParenthesisNumberForParameter = 0;
                    quoteCount = 0;
                    characterIndexOfParameterName = codeToTreatInWhile.IndexOf("[R)]");
                    // Starts just after the 4-character "[R)]" marker. removedLength counts every
                    // scanned character, covering the original call's argument text that is still
                    // present.
                    for (int i = 4; characterIndexOfParameterName + i < codeToTreatInWhile.Length; i++)
                    {
                        characterToTreat = codeToTreatInWhile[characterIndexOfParameterName + i];
                        // Only a "{" outside parentheses and strings opens region text, which is
                        // collected with braces turned into square brackets.
                        if (characterToTreat.ToString() == "{" && currentParenthesisNumberForParameter == 0 && quoteCount % 2 == 0)
                        {
                            regionReplacement += "[";
                        }
                        if (regionReplacement.StartsWith("[") && characterToTreat.ToString() != "{")
                        {
                            regionReplacement += characterToTreat.ToString() == "}" && currentParenthesisNumberForParameter == 0 && quoteCount % 2 == 0 ? "]" : characterToTreat.ToString();
                        }
                        removedLength++;
                        if (characterToTreat.ToString() == "\"" && codeToTreatInWhile[characterIndexOfParameterName + i - 1].ToString() != "\\")
                        {
                            quoteCount++;
                        }
                        if (characterToTreat.ToString() == "(" && quoteCount % 2 == 0)
                        {
                            currentParenthesisNumberForParameter++;
                        }
                        else if (characterToTreat.ToString() == ")" && currentParenthesisNumberForParameter > 0 && quoteCount % 2 == 0)
                        {
                            currentParenthesisNumberForParameter--;
                        }
                        else if (characterToTreat.ToString() == ")" && currentParenthesisNumberForParameter == 0 && quoteCount % 2 == 0)
                        {
                            // A ")" at depth 0 closes the enclosing call and is counted for
                            // removal.
                            break;
                        }
                        else if (characterToTreat.ToString() == ";" && currentParenthesisNumberForParameter == 0 && quoteCount % 2 == 0)
                        {
                            // A top-level ";" ends the scan but is kept in the text. For example,
                            // "[R)](a, b);" counts 7 characters, then 6, so only "(a, b)" is
                            // removed.
                            removedLength--;
                            break;
                        }
                    }
                    codeToTreatInWhile = codeToTreatInWhile.Remove(characterIndexOfParameterName + 4, removedLength - (placeholderWithoutParenthesis ? 1 : 0));
                    // When region text was collected, the two characters before the marker are
                    // removed along with the marker, and the bracketed text is inserted in their
                    // place.
                    codeToTreatInWhile = codeToTreatInWhile.Remove(characterIndexOfParameterName - (regionReplacement.Length > 2 ? 2 : 0), 4 + (regionReplacement.Length > 2 ? 2 : 0));
                    if (regionReplacement.Length > 2)
                    {
                        codeToTreatInWhile = codeToTreatInWhile.Insert(characterIndexOfParameterName - 2, regionReplacement);
                    }
                }
            }
            // Returns the text after every key has been processed.
            return codeToTreatInWhile;
        }
    }
}
