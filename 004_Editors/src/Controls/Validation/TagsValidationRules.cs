/*
 * Validates tag references typed into editor fields and scripts, and can offer to create tags that
 * do not exist yet. Validate is the WPF binding rule for one name: it checks the syntax regex
 * first, then the reserved-word check. ValidateScript strips comments with TakeCommentsOut and its
 * helpers and finds @-prefixed tags with TagManager regexes. It then checks that each tag exists
 * in TagManager.TagsMap and, for fixed-size vectors, that literal indexes stay below the declared
 * sizes. The static isValidating flag is raised while script or tag lookups run. The Process
 * methods and TagLookUp prompt with the NewTag dialog for unknown root names.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using System.Globalization;
using WPFHelpers;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Exceptions;
using System.Linq;
using WPFHelpers.Dialogs;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel;

namespace Editors.Controls.Validation
{

    public class TagsValidationRules : ValidationRule
    {
        /// <summary>
        /// Filled lazily by Validate with TagManager.ValidSintax on the first call when none was
        /// assigned, and kept for later calls.
        /// </summary>
        private Regex _SintaxRule;
        private string _CustomMessage;
        private bool _CustomMessageIsFieldName;
        /// <summary>
        /// Static, so every instance and the static helpers share it; ValidateScript and
        /// ValidateTag set it true around their lookups and reset it before returning.
        /// </summary>
        public static bool isValidating = false;
        /// <summary>
        /// Static and never reset here; the No branch of ValidateScript sets it, so it stays set
        /// for all later calls and instances.
        /// </summary>
        public static bool ValidateScriptTag;
        /// <summary>
        /// ValidateScript resets this to empty at the start of each run and stores the last tag
        /// name it handled before returning.
        /// </summary>
        public string oldTagName;


        #region Properties

        public Regex SintaxRule
        {
            set { _SintaxRule = value; }
            get { return _SintaxRule; }
        }
        public string CustomMessage
        {
            set { _CustomMessage = value; }
            get { return _CustomMessage; }
        }

        public bool CustomMessageIsFieldName
        {
            set { _CustomMessageIsFieldName = value; }
            get { return _CustomMessageIsFieldName; }
        }

        #endregion

        /// <summary>
        /// By default CustomMessage holds a field name that is formatted into the invalid-string
        /// message instead of being shown as-is.
        /// </summary>
        public TagsValidationRules()
        {
            CustomMessage = StringTable.Validations_FieldName;
            CustomMessageIsFieldName = true;
        }


        #region Methods

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string valueAsString = value as string;

            // The default is assigned once and kept, so later calls on this instance reuse it.
            if (SintaxRule == null) SintaxRule = TagManager.ValidSintax;

            // A non-string value also becomes null through the as cast and fails here with the
            // empty-or-null message.
            if (valueAsString == null)
            {
                return new ValidationResult(false, StringTable.StringValidationRules_EmptyorNullString);
            }

            // An empty string skips the syntax regex but still goes through the reserved-word
            // check.
            if (SintaxRule.IsMatch(valueAsString) || valueAsString == "")
            {
                if (new ReservedWords().IsValid(value.ToString(), false) == true)
                {
                    return new ValidationResult(true, null);
                }
                else
                {
                    // The warning is logged against the active view and its path, and the same
                    // text is returned so the binding shows it.
                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning, new MessageData(string.Format(StringTable.Log_InvalidTokenMessage, valueAsString), WPFHelper.GetActiveView() + " - ScreenTag", default, WPFHelper.GetActiveViewPath()));
                    return new ValidationResult(false, string.Format(StringTable.Log_InvalidTokenMessage, valueAsString));
                }
            }

            // With the default constructor the message reads as the invalid-string template with
            // the field name filled in; otherwise CustomMessage is returned unchanged.
            if (CustomMessageIsFieldName)
            {
                return new ValidationResult(false, string.Format(StringTable.StringValidationRules_InvalidString, CustomMessage));
            }

            return new ValidationResult(false, CustomMessage);
        }


        /// <summary>
        /// Validate Tag name syntax and indexes sizes
        /// </summary>
        public static bool ValScript(string script)
        {
            // Defaults to no strict syntax check and showing message boxes.
            return ValScript(script, false, true);
        }

        public static bool ValScript(string script, bool validateSyntax, bool showMessageBox = true, bool acceptsOnlyITag = true)
        {
            var rules= new TagsValidationRules();
            // A new instance per call means oldTagName starts empty, while the static flags are
            // still shared.
            return rules.ValidateScript(script, validateSyntax, showMessageBox, acceptsOnlyITag);
        }


        public static void ValidateBorderScript(Border b, bool validScript)
        {
            
            // TryFindResource yields null when the resource is missing, which leaves the border
            // without a brush; errors get a thicker border of 2.
            if (validScript)
            {
                b.BorderBrush = (System.Windows.Media.Brush)Application.Current.TryFindResource("ScriptOkStyle");
                b.BorderThickness = new Thickness(1);
            }
            else
            {
                b.BorderBrush = (System.Windows.Media.Brush)Application.Current.TryFindResource("ScriptErrorStyle");
                b.BorderThickness = new Thickness(2);
            }
        }

        public bool ValidateScript(string sText)
        {
            // Same defaults as the static ValScript overload.
            return ValidateScript(sText, false, true);
        }


        public bool ValidateScript(string sText, bool validateSyntax, bool showMessageBox=true,bool acceptsOnlyITag=true)
        {
            bool retVal = true;

            string script = "";
            List<TextToEscape> escaped = new List<TextToEscape>();
            // Comments are removed in both branches, and LogicalHelper.CleanQuotes runs on the
            // result when the text contains a double quote.
            if (sText.Contains('"'))
                script = LogicalHelper.CleanQuotes(TakeCommentsOut(sText), ref escaped);
            else
                script = TakeCommentsOut(sText);

            try
            {
                List<Capture> capturedLogicalTags = new List<Capture>();

                // Positions of @@ tags are recorded so that the single-@ match starting one
                // character later can be skipped.
                if (script.Contains("@@"))
                {
                    foreach (Match m in TagManager.ValidSintaxWithATAT.Matches(script))
                    {
                        capturedLogicalTags.Add(m);
                    }
                }

                MatchCollection MC = TagManager.ValidSintaxWithAT.Matches(script);

                // The exception is thrown before isValidating is set and is caught by the outer
                // handler, which returns false.
                if (MC.Count == 0 && validateSyntax && script.Contains('@'))
                {
                    throw new InvalidTagSyntaxException(StringTable.TagScriptSyntaxError);
                }

                // This static flag is true while the loop runs and is reset before the method
                // returns.
                isValidating = true;
                string tagName = "";
                object tag;
                this.oldTagName = "";

                List<string> addedTags = new List<string>();

                foreach (Match m in MC)
                {
                    bool b = false;

                    if (capturedLogicalTags.Count > 0)
                    {
                        foreach (Capture capturedTag in capturedLogicalTags)
                        {
                            // For "@@Name" at index i the single-@ regex matches "@Name" at i+1,
                            // so that match belongs to the @@ tag and is skipped.
                            if (m.Index == capturedTag.Index + 1)
                            {
                                b = true;
                                break;
                            }
                        }
                    }

                    if (b)
                        continue;

                    // A word character (letter, digit or underscore) just before the @, as in
                    // "a@b", means the @ is not starting a tag, so the match is skipped.
                    if (m.Index > 0 && script[m.Index] == '@')
                    {
                        System.Text.RegularExpressions.Regex rg =
                            new System.Text.RegularExpressions.Regex(@"^\w+$");
                        char sep = script[m.Index - 1];

                        if (rg.IsMatch(sep.ToString()))
                            continue;
                    }

                    // Each distinct match text is checked once; in "@A + @A" the second @A is
                    // skipped.
                    if (addedTags.Contains(m.Value))
                    {
                        continue;
                    }

                    addedTags.Add(m.Value);
                    // The text after the first @, so "@Motor" gives "Motor".
                    tagName = m.Value.Split('@')[1];

                    if (ValidateScriptTag && tagName == this.oldTagName)
                        continue;

                    /*Check if tag name is reservedWord*/
                    if (!TagManager.IsValidTagName(tagName, true))
                    {
                        // Reserved names fail the script; the message box is suppressed during
                        // whole-application validation or when showMessageBox is false.
                        if (!LogicalCompiler.ValidatingApplication && showMessageBox)
                            CustomMessageBox.Show(string.Format(StringTable.TagName_InvalidTagName_ReservedWord, tagName.ToUpper()));
                        retVal = false;
                        continue;
                    }

                    // TagsMap is keyed by upper-case names, so lookup ignores case.
                    if (!Kernel.Tag.TagManager.TagsMap.ContainsKey(tagName.ToUpper()))
                    {
                        retVal = false;

                        // During application-wide validation or without message boxes, an unknown
                        // tag fails silently with no prompt.
                        if (LogicalCompiler.ValidatingApplication || !showMessageBox)
                            continue;

                        var notSameTag =
                            WPFHelpers.MockHelper.Mock.notification.Show(Application.Current.MainWindow,
                                string.Format(StringTable.NewTag_Question, tagName), StringTable.Notification,
                                MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        switch (notSameTag)
                        {
                            case MessageBoxResult.Yes:
                                bool? created = new NewTag(tagName) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow }.ShowDialog();
                                // ShowDialog returns a nullable bool, so both true and null count
                                // as success here and only an explicit false fails.
                                retVal = created != false;
                                break;

                            case MessageBoxResult.No:
                                WPFHelpers.MockHelper.Mock.notification.Show(Application.Current.MainWindow,
                                    string.Format(StringTable.InvalidTagName, tagName), StringTable.Notification);
                                ValidateScriptTag = true;
                                retVal = false;
                                break;

                            default:
                                break;
                        }

                        continue;
                    }

                    tag = Kernel.Tag.TagManager.TagsMap[tagName.ToUpper()];

                    // Index checks apply only to fixed-size vectors; plain tags and DynamicVector
                    // tags are accepted as they are.
                    if (!(tag is AbstractVector) || tag is DynamicVector)
                        continue;

                    // A tag name that ends the script has no index to check and is skipped.
                    if (script.Length <= m.Index + tagName.Length + 1)
                        continue;

                    // Index checks run only when '[' directly follows the name and a ']' appears
                    // later. For "@V[3]" at index 0 with name "V", position 2 holds '['.
                    if (script[m.Index + tagName.Length + 1] == '[' && script.IndexOf("]", m.Index) > 0)
                    {
                        try
                        {
                            // retVal stays false when an index is out of range or when any
                            // exception is swallowed below, for example a Vector3Dim index with
                            // only two parts failing on Split(',')[2]. Only reaching the end of
                            // the try restores the earlier result.
                            bool prevVal = retVal;
                            retVal = false;
                            int x = -1;
                            int indexStart = m.Index + tagName.Length + 2;
                            // Continuing "@V[3]": indexStart is 3, the first ']' after the match
                            // is at 4, so indexes is "3".
                            string indexes = script.Substring(indexStart, script.IndexOf("]", m.Index) - indexStart);

                            // Indexes are zero-based, so an index equal to Size1 is out of range;
                            // for Size1 5, an index of 5 logs a warning.
                            if (tag is Vector1Dim && int.TryParse(indexes, out x))
                            {
                                if (x >= ((Vector1Dim)tag).Size1.ValueInt)
                                {
                                    // The line number logged is the count of '\r' before the match
                                    // plus one, counted in the comment-stripped script.
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidVectorIndex, tagName, ((Vector1Dim)tag).Size1.ValueInt),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    // Continuing here skips restoring prevVal, so the script
                                    // result stays false.
                                    continue;
                                }
                            }

                            // The X and Y checks each need a comma; "[2, 7]" tests 2 against Size1
                            // and then 7 against Size2.
                            if (tag is Vector2Dim && indexes.Contains(",") && int.TryParse(indexes.Split(',')[0].Trim(), out x))
                            {
                                if (x >= ((Vector2Dim)tag).Size1.ValueInt)
                                {
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidMatrixIndex, tagName, ((Vector2Dim)tag).Size1.ValueInt, "X"),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    continue;
                                }
                            }

                            if (tag is Vector2Dim && indexes.Contains(",") && int.TryParse(indexes.Split(',')[1].Trim(), out x))
                            {
                                if (x >= ((Vector2Dim)tag).Size2.ValueInt)
                                {
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidMatrixIndex, tagName, ((Vector2Dim)tag).Size2.ValueInt, "Y"),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    continue;
                                }
                            }

                            // Three-dimensional indexes are checked part by part against Size1,
                            // Size2 and Size3, and the first part out of range stops the checks.
                            if (tag is Vector3Dim && indexes.Contains(",") && int.TryParse(indexes.Split(',')[0].Trim(), out x))
                            {
                                if (x >= ((Vector3Dim)tag).Size1.ValueInt)
                                {
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidMatrixIndex, tagName, ((Vector3Dim)tag).Size1.ValueInt, "X"),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    continue;
                                }
                            }

                            if (tag is Vector3Dim && indexes.Contains(",") && int.TryParse(indexes.Split(',')[1].Trim(), out x))
                            {
                                if (x >= ((Vector3Dim)tag).Size2.ValueInt)
                                {
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidMatrixIndex, tagName, ((Vector3Dim)tag).Size2.ValueInt, "Y"),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    continue;
                                }
                            }

                            if (tag is Vector3Dim && indexes.Contains(",") && int.TryParse(indexes.Split(',')[2].Trim(), out x))
                            {
                                if (x >= ((Vector3Dim)tag).Size3.ValueInt)
                                {
                                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning,
                                        new MessageData(
                                            string.Format(StringTable.TagException_InvalidMatrixIndex, tagName, ((Vector3Dim)tag).Size3.ValueInt, "Z"),
                                            WPFHelper.GetActiveView(),
                                            script.Substring(0, m.Index).Split('\r').Length.ToString(),
                                            WPFHelper.GetActiveViewPath()));
                                    continue;
                                }
                            }

                            // Reached only when every applicable index is in range.
                            retVal = prevVal;
                        }
                        catch
                        {
                        }
                    }
                }

                this.oldTagName = tagName;
                isValidating = false;
                return retVal;
            }
            catch (Exception)
            {
                // Any failure, including the strict syntax exception, resets the shared flag and
                // makes the whole script invalid.
                isValidating = false;
                return false;
            }
        }

        public static bool ValidateTag(string sText, bool addressITag = true)
        {
            bool result = true;
            // Every '@' is removed and the rest is upper-cased, so "@motor" is looked up as
            // "MOTOR".
            string tagText = sText.Replace("@", "").ToUpper();
            isValidating = true;
            ITypeString runtimeTag = null;
            // With addressITag, a runtime tag that is not an ITag becomes null through the as cast
            // and fails.
            if (addressITag)
                runtimeTag = TagManager.GetRuntimeTagFromTagName(tagText) as ITag;
            else
                runtimeTag = TagManager.GetRuntimeTagFromTagName(tagText);
            if (runtimeTag == null)
            {
                result = false;
            }
            else
            {
                // A tag that exists but that TagManager.IsDummyTag reports as a dummy also fails.
                if (TagManager.IsDummyTag(runtimeTag))
                {
                    result = false;
                }
                
            }
            isValidating = false;

           
            return result;
        }

        public static void ProcessValidSyntaxTagsFromExpression(string expression)
        {
            // Null, empty or whitespace-only expressions prompt nothing.
            if (string.IsNullOrWhiteSpace(expression))
                return;
            // Matches '@', an identifier, an optional bracket with one to three comma-separated
            // integers, then any number of ".identifier" parts with the same optional bracket; the
            // lookahead requires whitespace, end of text or a character that cannot continue the
            // name. In "@Motor.Speed[2] + 1" it matches "@Motor.Speed[2]".
            MatchCollection MC = Regex.Matches(expression, @"@[_A-Za-z][_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?(?:\.[_A-Za-z][_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)*(?=\s|$|[^A-Za-z0-9_\[.])");

            if (MC.Count == 0)
            {
                return;
            }

            foreach (Match m in MC)
            {
                string fullTagName = m.Value;
                // Names with any reserved part are not offered for creation.
                if (!ContainsReservedWord(fullTagName))
                {
                    TagLookUp(fullTagName);
                }
            }
        }

        public static void ProcessTagIfValidSyntax(string fullTagName)
        {
            if (!(string.IsNullOrWhiteSpace(fullTagName)))
            {
                // Unlike the expression variant, the text is treated as a single tag reference and
                // tested with RegularExpressions.TagListExternSintax.
                if (RegularExpressions.TagListExternSintax.IsMatch(fullTagName))              
                {

                    if (!ContainsReservedWord(fullTagName))
                    {
                        TagLookUp(fullTagName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any part of the tag name is a reserved word
        /// </summary>
        static bool ContainsReservedWord(object value)
        {
            // The value is cast to string, so a non-string argument throws InvalidCastException.
            if (string.IsNullOrWhiteSpace((string)value))
                return false;
            if (((string)value).StartsWith("@"))
            {
                value = ((string)value).Substring(1, ((string)value).Length - 1);
            }

            // Each dotted part is tested without its bracket; "@Motor.Speed[2]" tests "Motor" and
            // then "Speed", and the first invalid part returns true.
            string[] property = ((string)value).Split('.');
            ReservedWords reservedWords = new ReservedWords();

            for (int i = 0; i < property.Length; i++)
            {
                string propName = "";
                if (property[i].Contains('['))
                {
                    propName = property[i].Substring(0, property[i].IndexOf('['));
                }
                else
                {
                    propName = property[i];
                }
                if (!reservedWords.IsValid(propName, false))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method that shows a message box allowing or not new TAG creation
        /// </summary>
        static void TagLookUp(object value)
        {
            // Reduces the reference to its root name; "@Pump[3].Flow" becomes "Pump[3]" after the
            // dot cut and "Pump" after the bracket cut.
            string txt = (string)value;

            if (txt.StartsWith("@"))
            {
                txt = txt.Substring(1, txt.Length - 1);             
            }

            if (txt.Contains('.'))
            {
                txt = txt.Substring(0, txt.IndexOf('.'));
            }

            if (txt.Contains('['))
            {
                txt = txt.Substring(0, txt.IndexOf('['));
            }

            // Only unknown root names prompt; the dialog result is not checked, so nothing further
            // happens after NewTag closes.
            if (!(TagManager.TagsMap.ContainsKey(txt.ToUpper())))
            {
                var window = Application.Current.MainWindow;
                if (CustomMessageBox.Show(window, String.Format(StringTable.NewTag_Question, txt), StringTable.NewTag, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var newTag = new NewTag(txt) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = window };
                    newTag.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Reads a string and removes every comment from code
        /// </summary>
        public static string TakeCommentsOut(string text)
        {
            // Splitting on '\n' keeps any '\r' at line ends, which ValidateScript later counts for
            // line numbers.
            string[] lines = text.Split('\n');
            List<string> result = new List<string>();
            string rLine = "";
            // Carries the open block comment state from one line to the next.
            bool beggining = false;

            foreach (var line in lines)
            {
                rLine = EraseCommentsFromLine(line, ref beggining);
                // Lines left empty, such as comment-only lines, are dropped, so later lines move
                // up in the result.
                if (!string.IsNullOrEmpty(rLine))
                {
                    result.Add(rLine);
                }
            }

            return String.Join("\n", result.ToArray());
        }

        /// <summary>
        /// Method that reads a string and returns it without comments. Bool variable parameter
        /// </summary>
        static string EraseCommentsFromLine(object line, ref bool beggining)
        {
            int blockStart;
            int blockEnd;
            int lineComment;

            if (beggining == true)
            {

                blockEnd = ((string)line).IndexOf("*/");

                if (blockEnd < 0)
                {
                    return "";
                }
                else
                {
                    beggining = false;
                    return EraseCommentsFromLine(((string)line).Substring(blockEnd + 2), ref beggining);
                }
            }

            lineComment = ((string)line).IndexOf("//");
            blockStart = ((string)line).IndexOf("/*");

            // With no block start, the line is cut at "//" when it has one.
            if (blockStart < 0)
            {

                if (lineComment < 0)
                {
                    return ((string)line);
                }
                else
                {
                    return CutByLineCommentIndex(line, lineComment);
                }
            }

            if (lineComment >= 0 && blockStart >= lineComment)
            {
                return CutByLineCommentIndex(line, lineComment);
            }

            return CutByBlockCommentStart(line, blockStart, ref beggining);
        }

        /// <summary>
        /// Method that returns the string up to the line comment
        /// </summary>
        static string CutByLineCommentIndex(object line, int lineIndex)
        {
            // Keeps the text before the "//"; anything after it is dropped.
            return ((string)line).Substring(0, lineIndex);
        }

        /// <summary>
        /// Method that removes the targeted comments, generating a string
        /// </summary>
        static string CutByBlockCommentStart(object line, int beggingIndex, ref bool beggining)
        {
            int index = ((string)line).IndexOf("*/", beggingIndex + 2);

            // An unclosed block keeps the text before it and marks the next lines as inside a
            // comment.
            if (index < 0)
            {
                beggining = true;
                return ((string)line).Substring(0, beggingIndex);
            }

            beggining = false;
            return EraseCommentsFromLine(((string)line).Remove(beggingIndex, index - beggingIndex + 2), ref beggining);
        }

        #endregion
    }

}
