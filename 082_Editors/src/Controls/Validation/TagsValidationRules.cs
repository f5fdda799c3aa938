using ConfigSuite.Internationalization;

using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Editors.Controls.Validation
{
    public class TagsValidationRules
    {
        private Regex sintaxRule = null;
        /// <summary>
        /// Starts as the localized field-name text, which is why customMessageIsFieldName starts as
        /// true.
        /// </summary>
        private string customMessage = StringTable.Validations_FieldName;
        private bool customMessageIsFieldName = true;
        /// <summary>
        /// Is set to true while a validation is running
        /// </summary>
        public static bool isValidating = false;
        /// <summary>
        /// If is set to true, a tag equal to the last validated one is skipped
        /// </summary>
        public static bool ValidateScriptTag = false;
        /// <summary>
        /// Backups the last tag name that was validated in this rule
        /// </summary>
        public string oldTagName;

        public Regex SintaxRule
        {
            set => sintaxRule = value;
            get => sintaxRule;
        }
        public string CustomMessage
        {
            set => customMessage = value;
            get => customMessage;
        }
        public bool CustomMessageIsFieldName
        {
            set => customMessageIsFieldName = value;
            get => customMessageIsFieldName;
        }

        /// <summary>
        /// Same as calling the full overload with validateSyntax false, a message box allowed and
        /// only ITag accepted.
        /// </summary>
        public static bool ValScript(string script)
        {
            return ValScript(script, false);
        }

        /// <summary>
        /// Validates a script that contain tags declarations
        /// </summary>
        /// <param name="script"></param>
        /// the script to validate
        /// <param name="validateSyntax"></param>
        /// If is set to true, a script that contains '@' but no valid tag is rejected
        /// <returns></returns>
        /// returns true if is valid, false otherwise
        public static bool ValScript(string script, bool validateSyntax, bool showMessageBox = true, bool acceptsOnlyITag = true)
        {
            // Each static call builds a new instance, so the instance field oldTagName does not
            // carry over from one static call to the next.
            var tvr = new TagsValidationRules();
            return tvr.ValidateScript(script, validateSyntax, showMessageBox, acceptsOnlyITag);
        }
        public bool ValidateScript(string sText)
        {
            return ValidateScript(sText, false);
        }
        /// <summary>
        /// Validates a script that contain tags declarations
        /// </summary>
        /// <param name="sText"></param>
        /// the script to validate
        /// <param name="validateSyntax"></param>
        /// If is set to true, a script that contains '@' but no valid tag is rejected
        /// <returns></returns>
        /// returns true if is valid, false otherwise
        public bool ValidateScript(string sText, bool validateSyntax, bool showMessageBox = true, bool acceptsOnlyITag = true)
        {
            // res starts true and is only ever set to false; the loop never breaks early, so every
            // match is still checked after a failure.
            var res = true;
            var script = "";
            var dtl = new List<TextToEscape>();
            // Comments are removed before quotes are cleaned, so comment markers are handled
            // before CleanQuotes sees the text.
            if (sText.Contains("\""))
            {
                script = LogicalHelper.CleanQuotes(TakeCommentsOut(sText), ref dtl);
            }
            else
            {
                script = TakeCommentsOut(sText);
            }
            try
            {
                var doubleAtTags = new List<Capture>();
                // Double-@ matches are gathered first so that the single-@ match inside each one
                // can be recognised and skipped in the loop.
                if (script.Contains("@@"))
                {
                    foreach (Match atatTag in TagManager.ValidSintaxWithATAT.Matches(script))
                    {
                        doubleAtTags.Add(atatTag);
                    }
                }
                var matchCollection = TagManager.ValidSintaxWithAT.Matches(script);
                // The error is thrown only when syntax checking is requested, no tag matched, and
                // an '@' is still present; the catch below turns it into a false result.
                if (matchCollection.Count == 0 & validateSyntax && script.Contains('@'))
                {
                    throw new InvalidTagSyntaxException(StringTable.TagScriptSyntaxError);
                }
                isValidating = true;
                var actualTagName = "";
                oldTagName = "";
                // Each distinct match text is checked once. The comparison is case-sensitive, so
                // "@a" and "@A" are both checked.
                var used = new List<string>();
                foreach (Match m in matchCollection)
                {
                    var isPartOfDoubleAt = false;
                    if (doubleAtTags.Count > 0)
                    {
                        foreach (var atatTag in doubleAtTags)
                        {
                            // A single-@ match that starts one character after a double-@ match is
                            // its inner part. For example, "@@X" at index 5 contains "@X" at index
                            // 6, which is skipped.
                            if (m.Index == atatTag.Index + 1)
                            {
                                isPartOfDoubleAt = true;
                            }
                        }
                    }
                    if (isPartOfDoubleAt)
                    {
                        continue;
                    }
                    // An '@' that follows a letter, digit or underscore, as in "x@Tag", is not
                    // read as a tag reference.
                    if (m.Index > 0 && script[m.Index].Equals('@'))
                    {
                        var wordCharacter = new Regex("^\\w+$");
                        if (wordCharacter.IsMatch(script[m.Index - 1].ToString()))
                        {
                            continue;
                        }
                    }
                    if (used.Contains(m.Value))
                    {
                        continue;
                    }
                    used.Add(m.Value);
                    // For a match "@Tag", Split gives "" and "Tag", so index 1 is the bare name.
                    actualTagName = m.Value.Split('@')[1];
                    if (ValidateScriptTag && actualTagName == oldTagName)
                    {
                        continue;
                    }
                    if (!TagManager.IsValidTagName(actualTagName, true))
                    {
                        res = false;
                        continue;
                    }
                    // TagsMap is keyed by upper-case names, so the lookup ignores the case of the
                    // name in the script.
                    if (!TagManager.TagsMap.ContainsKey(actualTagName.ToUpper()))
                    {
                        res = false;
                        continue;
                    }
                    //get the object using the magic of the gods!
                    object o = TagManager.TagsMap[actualTagName.ToUpper()];
                    // Only vector tags that are not DynamicVector go on to the index check; any
                    // other known tag is accepted.
                    if (o is not AbstractVector || o is DynamicVector)
                    {
                        continue;
                    }
                    //check if the next thing is a array []
                    if (script.Length <= m.Index + actualTagName.Length + 1)
                    {
                        continue;
                    }
                    if (script[m.Index + actualTagName.Length + 1] != '[')
                    {
                        continue;
                    }
                    // Once a static vector is followed by '[' and a ']' appears later, res becomes
                    // false. The Substring value is not kept, and any exception it raises is
                    // swallowed, so res stays false.
                    if (script.IndexOf("]", m.Index) > 0)
                    {
                        try
                        {
                            res = false;
                            script.Substring(m.Index + actualTagName.Length + 2, (script.IndexOf("]", m.Index) - (m.Index + actualTagName.Length + 2)));
                        }
                        catch
                        {
                        }
                    }
                }
                // Keeps the last name the loop reached so it is still available on the instance
                // after the call.
                oldTagName = actualTagName;
                isValidating = false;
                return res;
            }
            catch (Exception)
            {
                // Any failure, including the syntax exception above, clears the flag and makes the
                // script invalid.
                isValidating = false;
                return false;
            }
        }
        /// <summary>
        /// Validates a single tag
        /// </summary>
        /// <param name="sText"></param>
        /// the tag as text
        /// <param name="addressITag"></param>
        /// if true only a tag of ITag kind is accepted
        /// <returns></returns>
        /// true if is a valid tag, false otherwise
        public static bool ValidateTag(string sText, bool addressITag = true)
        {
            string tagName;
            ITypeString rtt = null;
            var resp = true;
            // Every '@' is removed, not just a leading one, and the name is upper-cased to match
            // how TagManager keys tags.
            tagName = sText.Replace("@", "").ToUpper();
            isValidating = true;
            if (addressITag)
            {
                // The 'as ITag' cast yields null for a runtime tag of another kind, so that tag is
                // rejected below.
                rtt = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            }
            else
            {
                rtt = TagManager.GetRuntimeTagFromTagName(tagName);
            }
            if (rtt is null)
            {
                resp = false;
            }
            else
            {
                // A tag that exists but is a dummy tag still counts as invalid.
                if (!TagManager.IsDummyTag(rtt))
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            isValidating = false;
            return resp;
        }
        public static void ProcessValidSyntaxTagsFromExpression(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression)) return;

            // Matches '@' followed by an identifier, an optional index of one to three
            // comma-separated integers, and any number of ".member[index]" segments. The match
            // must be followed by whitespace, the end of the text, or a character that is not a
            // letter, digit, underscore, '[' or '.'. For example, "@Motor.Speed[1, 2] + 1" yields
            // "@Motor.Speed[1, 2]".
            MatchCollection matches = Regex.Matches(expression, "@[_A-Za-z][_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?(?:\\.[_A-Za-z][_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?)*(?=\\s|$|[^A-Za-z0-9_\\[.])");

            // Returns early when there is no match.
            if (matches != null)
            {
                if (matches.Count != 0) { }
                else return;
            }
            else return;

            foreach (Match m in matches)
            {
                string fullTagName = m.Value;
                if (IsReserverWordInExpression(fullTagName))
                {
                    continue;
                }
                AddTagToTmpList(fullTagName);
            }
        }
        /// <summary>
        /// The name must match the external tag-list syntax and contain no reserved piece before it
        /// is handed on.
        /// </summary>
        public static void ProcessTagIfValidSyntax(string fullTagName)
        {
            if (string.IsNullOrWhiteSpace(fullTagName)) return;

            if (!Kernel.Helpers.RegularExpressions.TagListExternSintax.IsMatch(fullTagName)) return;
            if (!IsReserverWordInExpression(fullTagName))
            {
                AddTagToTmpList(fullTagName);
                return;
            }
        }
        private static bool IsReserverWordInExpression(object tagName)
        {
            if (string.IsNullOrWhiteSpace((string)tagName))
            {
                return false;
            }
            if (((string)tagName).StartsWith('@'))
            {
                tagName = ((string)tagName).Substring(1, ((string)tagName).Length - 1);
            }

            string[] dynTagPieces = ((string)tagName).Split('.');
            ReservedWords rw = new ReservedWords();
            foreach (string piece in dynTagPieces)
            {
                string word = piece;
                // The bracketed index is removed so that only the identifier is checked.
                if (piece.Contains('['))
                {
                    word = piece.Substring(0, piece.IndexOf('['));
                }
                if (!rw.IsValid(word, false))
                {
                    return true;
                }
            }
            return false;
        }
        private static void AddTagToTmpList(object tagName)
        {
        }
        /// <summary>
        /// Lines that are empty after comment removal are dropped, so blank lines and fully
        /// commented lines are lost and the line count can shrink. Splitting is on '\n' only, so a
        /// trailing '\r' stays on each line.
        /// </summary>
        public static string TakeCommentsOut(string text)
        {
            var cleanLines = new List<string>();
            var line = "";
            var lastIndexOfBlockQuote = false;
            foreach (var singleLines in text.Split('\n'))
            {
                // The flag is passed by reference so that a block comment opened on one line keeps
                // removing text on the lines that follow.
                line = verifyCommentsInTheLine(singleLines, ref lastIndexOfBlockQuote);
                if (!string.IsNullOrEmpty(line))
                {
                    cleanLines.Add(line);
                }
            }
            return String.Join("\n", cleanLines.ToArray());
        }
        private static string verifyCommentsInTheLine(dynamic line, ref bool lastIndexOfBlockQuote)
        {
            int indexOfBlockQuote, indexOfCommentStart, indexOfLineComment;
            if (lastIndexOfBlockQuote)
            {
                indexOfBlockQuote = ((string)line).IndexOf("*/");
                if (indexOfBlockQuote < 0)
                {
                    return "";
                }
                lastIndexOfBlockQuote = false;
                return verifyCommentsInTheLine(((string)line).Substring(indexOfBlockQuote + 2), ref lastIndexOfBlockQuote);
            }
            indexOfLineComment = ((string)line).IndexOf("//");
            indexOfCommentStart = ((string)line).IndexOf("/*");
            if ((indexOfCommentStart < 0 & indexOfLineComment < 0))
            {
                return (string)line;
            }
            if ((indexOfCommentStart < 0))
            {
                return clearSingleLineComment((string)line, indexOfLineComment);
            }
            if ((indexOfLineComment < 0))
            {
                return clearBlockComment((string)line, indexOfCommentStart, ref lastIndexOfBlockQuote);
            }
            if ((indexOfCommentStart >= indexOfLineComment))
            {
                return clearSingleLineComment((string)line, indexOfLineComment);
            }
            return clearBlockComment((string)line, indexOfCommentStart, ref lastIndexOfBlockQuote);
        }
        private static string clearSingleLineComment(dynamic line, int indexOfLineComment)
        {
            return ((string)line).Substring(0, indexOfLineComment);
        }
        private static string clearBlockComment(dynamic line, int indexOfCommentStart, ref bool lastIndexOfBlockQuote)
        {
            int indexOfBlockQuote = ((string)line).IndexOf("*/", (indexOfCommentStart + 2));
            if ((indexOfBlockQuote < 0))
            {
                lastIndexOfBlockQuote = true;
                return ((string)line).Substring(0, indexOfCommentStart);
            }
            lastIndexOfBlockQuote = false;
            return verifyCommentsInTheLine(((string)line).Remove(indexOfCommentStart, (((indexOfBlockQuote - indexOfCommentStart) + 2))), ref lastIndexOfBlockQuote);
        }
    }
}
