/*
 * Checks tag names and scripts that refer to tags written with an @ prefix, for use in WPF
 * editors. Validate is the binding rule for a single field: it checks the text against a syntax
 * regex and then against reserved words. ValidateScript first strips comments and quoted text,
 * then finds each tag reference, asks to create tags that do not exist, and checks constant
 * indexes on fixed-size vectors against their declared sizes. The static flags isValidating and
 * ValidateScriptTag are shared by every instance and by the static helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;

namespace Editors.Controls.Validation
{
    public class TagsValidationRules : ValidationRule
    {
        /// <summary>
        /// Pattern used by Validate; when it is null, Validate fills it from TagManager.ValidSintax
        /// on first use and keeps it.
        /// </summary>
        private Regex syntaxRule;
        /// <summary>
        /// Either a field name that is inserted into the invalid-string message, or the whole error
        /// text, depending on _customMessageIsFieldName.
        /// </summary>
        string _customMessage;
        private bool _customMessageIsFieldName;

        /// <summary>
        /// Static, so it is shared by all instances; it is raised while ValidateScript walks the
        /// matches and while ValidateTag looks up a tag.
        /// </summary>
        public static bool isValidating = false; // for performance 
        public static bool ValidateScriptTag = false; //%%@T@, %%@TK@
        /// <summary>
        /// Reset to empty at the start of ValidateScript and set to the last tag name read when the
        /// match loop finishes.
        /// </summary>
        public string oldTagName;

        /// <summary>
        /// constructor of ValidationRule
        /// </summary>
        public TagsValidationRules()
        {
            // By default the message names a generic field, so the flag below is set to match.
            _customMessage = StringTable.Validations_FieldName;
            _customMessageIsFieldName = true;
        }

        /// <summary>
        /// Gets or sets the rule to match against.
        /// </summary>
        public Regex SintaxRule
        {
            get { return syntaxRule; }
            set { syntaxRule = value; }
        }

        /// <summary>
        /// Custom message to represent the field name in the error message.
        /// </summary>
        public string CustomMessage
        {
            get { return _customMessage; }
            set { _customMessage = value; }
        }


        /// <summary>
        /// Flag that indicates if the CustomMessage value is a Field name.
        /// </summary>
        public bool CustomMessageIsFieldName
        {
            get { return _customMessageIsFieldName; }
            set { _customMessageIsFieldName = value; }
        }

        /// <summary>
        /// Method that is called when user updates a string, to see if the string
        /// complies with the set rules.
        /// If value doesnt match the pattern, returns a ValidationResult object
        /// which indicates the error.
        /// </summary>
        /// <param name="value">input string variable to validate</param>
        /// <param name="cultureInfo">system culture info</param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A non-string value becomes null here and is reported as an empty or null string.
            string sValue = value as string;

            if (syntaxRule == null)
                syntaxRule = Kernel.Tag.TagManager.ValidSintax;
            if (sValue == null)
            {
                return new ValidationResult(false, StringTable.StringValidationRules_EmptyorNullString);
            }

            // An empty string is exempt from the pattern, so "" goes on to the reserved-word check
            // instead of failing here.
            if (!syntaxRule.IsMatch(sValue) && sValue != "")
            {
                if (_customMessageIsFieldName)
                    return new ValidationResult(false, string.Format(StringTable.StringValidationRules_InvalidString, _customMessage));
                else
                    return new ValidationResult(false, _customMessage);
            }

            // The reserved-word failure is logged against the active view and also returned, so
            // the binding shows the same text that is logged.
            if (!new ReservedWords().IsValid(value.ToString(), false))
            {
                Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.Log_InvalidTokenMessage, sValue), WPFHelper.GetActiveView() + " - ScreenTag", null, WPFHelper.GetActiveViewPath()));
                return new ValidationResult(false, string.Format(StringTable.Log_InvalidTokenMessage, sValue));
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }

        /// <summary>
        /// Static lazy validator.
        /// </summary>
        /// <param name="script">Script to validate.</param>
        /// <returns>Returns true if the script is valid, and false if the script is invalid</returns>
        public static bool ValScript(string script)
        {
            // Defaults to no strict syntax check, with a message box shown and only ITag accepted.
            return ValScript(script, false);
        }

        /// <summary>
        /// Static lazy validator.
        /// </summary>
        /// <param name="script">Script to validate.</param>
        /// <param name="validateSyntax">True if the syntax should be checked.</param>
        /// <returns>Returns true if the script is valid, and false if the script is invalid.</returns>
        public static bool ValScript(string script, bool validateSyntax, bool showMessageBox = true, bool acceptsOnlyITag = true)
        {
            // Each call uses a fresh instance, so the instance fields start from the constructor
            // defaults, while the static flags carry over between calls.
            var tagsValidationRules = new Editors.Controls.Validation.TagsValidationRules();
            return tagsValidationRules.ValidateScript(script, validateSyntax, showMessageBox, acceptsOnlyITag);
        }

        /// <summary>
        /// Validates the border script.
        /// </summary>
        /// <param name="b">Border to validate script.</param>
        /// <param name="validScript">True, if the script is valid, false otherwise.</param>
        public static void ValidateBorderScript(Border b, bool validScript)
        {
            // A valid script gets the OK brush at thickness 1, and an invalid one gets the error
            // brush at thickness 2. If a resource is missing, TryFindResource returns null and the
            // cast leaves the border without a brush.
            if (validScript)
            {
                b.BorderBrush = (Brush)Application.Current.TryFindResource("ScriptOkStyle");
                b.BorderThickness = new Thickness(1);
            }
            else
            {
                b.BorderBrush = (Brush)Application.Current.TryFindResource("ScriptErrorStyle");
                b.BorderThickness = new Thickness(2);
            }
        }

        /// <summary>
        /// Validates the script.
        /// </summary>
        /// <param name="sText">Script to validate.</param>
        /// <returns>TRUE, if valid, FALSE otherwise.</returns>
        public bool ValidateScript(string sText)
        {
            return ValidateScript(sText, false);
        }

        /// <summary>
        /// Validates the script.
        /// </summary>
        /// <param name="sText">Script to validate.</param>
        /// <param name="validateSyntax">True if the syntax should be checked.</param>
        /// <returns>TRUE, if valid, FALSE otherwise.</returns>
        public bool ValidateScript(string sText, bool validateSyntax, bool showMessageBox = true, bool acceptsOnlyITag = true)
        {
            // The result is not combined across tags: each tag that is checked can reassign it, so
            // the value returned is the last assignment made.
            bool result = true;
            Match m;

            // Clean text.
            List<TextToEscape> strings = new List<TextToEscape>();
            // Comments are removed before quotes, so CleanQuotes sees only code text. Text with no
            // double quote skips CleanQuotes entirely.
            if (sText.Contains('"')) //CleanQuotes is slow
                sText = LogicalHelper.CleanQuotes(TakeCommentsOut(sText), ref strings);
            else
                sText = TakeCommentsOut(sText);

            List<string> addedTags = new List<string>();
            List<Capture> captures = new List<Capture>();
            IEnumerator it;

            try
            {
                // Double-at matches are collected first so that the single-at pass below can
                // recognise and skip the tail of each @@ reference.
                if (sText.Contains("@@")) //CleanTAT is slow
                {
                    it = TagManager.ValidSintaxWithATAT.Matches(sText).GetEnumerator();
                    while (it.MoveNext())
                    {
                        m = (Match)it.Current;
                        captures.Add(m);
                    }
                }

                var r = TagManager.ValidSintaxWithAT.Matches(sText);

                // With validateSyntax on, text that has an @ but no match throws. The outer catch
                // turns this into a false result.
                if (r.Count == 0 && validateSyntax && sText.Contains('@'))
                    throw new Kernel.Exceptions.InvalidTagSyntaxException(StringTable.TagScriptSyntaxError);

                isValidating = true;
                string parameter = "";
                oldTagName = "";

                it = r.GetEnumerator();
                while (it.MoveNext())
                {
                    m = (Match)it.Current;

                    bool isDoubleAt = false; //@@TAG
                    if (captures.Count > 0)
                    {
                        foreach (Capture capture in captures)
                        {
                            // An @@ match at index 5 means the single-@ pattern can match the same
                            // reference at index 6; that match is treated as part of the @@
                            // reference and skipped.
                            if (m.Index == capture.Index + 1)
                                isDoubleAt = true;
                        }

                        if (isDoubleAt)
                            continue;
                    }

                    // A match whose @ follows a word character, as in "a@B", is not treated as a
                    // tag reference.
                    if (m.Index > 0 && sText[m.Index].Equals('@') && new Regex(@"^\w+$").IsMatch(sText[m.Index - 1].ToString()))
                        continue;

                    // Each distinct match text is processed once, so later matches with the same
                    // text are not checked again.
                    if (addedTags.Contains(m.Value))
                    {
                        continue;
                    }

                    addedTags.Add(m.Value);
                    // The tag name is the text between the first and second @. For a match such as
                    // "@TEMP", Split gives "" and "TEMP", and "TEMP" is used.
                    parameter = m.Value.Split('@')[1];

                    if (ValidateScriptTag && parameter == oldTagName) //%%@T@, %%@TK@
                        continue;

                    // An invalid name shows a message box even when showMessageBox is false. It
                    // marks the script invalid and moves on to the next match.
                    if (!TagManager.IsValidTagName(parameter, true))
                    {
                        CustomMessageBox.Show(string.Format(StringTable.TagName_InvalidTagName_ReservedWord, parameter.ToUpper()));
                        result = false;
                        continue;
                    }

                    // Tag lookup is case-insensitive because TagsMap keys are compared in upper
                    // case.
                    if (!TagManager.TagsMap.ContainsKey(parameter.ToUpper()))
                    {
                        result = false;
                        // While the whole application is being validated, or when dialogs are
                        // turned off, an unknown tag only marks the script invalid.
                        if (LogicalCompiler.ValidatingApplication || !showMessageBox)
                            continue;

                        if (MockHelper.Mock.notification.Show(Application.Current.MainWindow, string.Format(StringTable.NewTag_Question, parameter), StringTable.Notification, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            // Accepting opens the NewTag dialog owned by the main window. Only an
                            // explicit false from ShowDialog leaves the script invalid; true or
                            // null counts as valid.
                            bool? newTag = new NewTag(parameter) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow }.ShowDialog();
                            result = newTag != false;
                        }
                        else
                        {
                            MockHelper.Mock.notification.Show(Application.Current.MainWindow, string.Format(StringTable.InvalidTagName, parameter), StringTable.Notification);
                            // Declining sets the static ValidateScriptTag flag, which changes how
                            // the name check at the top of the loop behaves for later matches.
                            TagsValidationRules.ValidateScriptTag = true;
                            result = false;
                        }
                        continue;
                    }

                    var tag = TagManager.TagsMap[parameter.ToUpper()];
                    // Only fixed-size vectors get index checks. Scalars and dynamic vectors are
                    // accepted as soon as they are found in the map.
                    if (!(tag is AbstractVector) || tag is DynamicVector)
                        continue;

                    // This checks that the character just after "@" plus the name is an opening
                    // bracket. For "@V[3]" at index 0 with name "V", that is position 0+1+1=2.
                    if ((acceptsOnlyITag || sText.Length > m.Index + parameter.Length + 1) && sText[m.Index + parameter.Length + 1] == '[')
                    {
                        if (sText.IndexOf("]", m.Index) > 0)
                        {
                            try
                            {
                                // The result is cleared first and restored only by the final else,
                                // so an index found out of range leaves the script invalid.
                                result = false;
                                int value = -1;
                                // The index text runs from just after '[' up to the first ']'
                                // after the match. For "@V[3]", the start is 0+1+2=3, ']' is at 4,
                                // and the length is 4-3=1, which gives "3".
                                var matrixIndexString = sText.Substring(m.Index + parameter.Length + 2, sText.IndexOf("]", m.Index) - (m.Index + parameter.Length + 2));
                                // The line number counts '\r'-separated pieces before the match in
                                // the cleaned text. Lines that comment removal emptied are
                                // dropped, so it counts lines of that text, not of the raw script.
                                string line = sText.Substring(0, m.Index).Split('\r').Length.ToString();

                                // Only the first branch that fits logs an error. For a 1-D vector
                                // with Size1 10, "[10]" is out of range, while "[9]" or a
                                // non-numeric index such as "[i]" reaches the else and counts as
                                // valid.
                                if (tag is Vector1Dim && int.TryParse(matrixIndexString, out value) && value >= ((Vector1Dim)tag).Size1.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidVectorIndex, parameter, ((Vector1Dim)tag).Size1.ValueInt), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else if (tag is Vector2Dim && matrixIndexString.Contains(",") && int.TryParse(matrixIndexString.Split(',')[0].Trim(), out value) && value >= ((Vector2Dim)tag).Size1.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidMatrixIndex, parameter, ((Vector2Dim)tag).Size1.ValueInt, "X"), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else if (tag is Vector2Dim && matrixIndexString.Contains(",") && int.TryParse(matrixIndexString.Split(',')[1].Trim(), out value) && value >= ((Vector2Dim)tag).Size2.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidMatrixIndex, parameter, ((Vector2Dim)tag).Size2.ValueInt, "Y"), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else if (tag is Vector3Dim && matrixIndexString.Contains(",") && int.TryParse(matrixIndexString.Split(',')[0].Trim(), out value) && value >= ((Vector3Dim)tag).Size1.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidMatrixIndex, parameter, ((Vector3Dim)tag).Size1.ValueInt, "X"), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else if (tag is Vector3Dim && matrixIndexString.Contains(",") && int.TryParse(matrixIndexString.Split(',')[1].Trim(), out value) && value >= ((Vector3Dim)tag).Size2.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidMatrixIndex, parameter, ((Vector3Dim)tag).Size2.ValueInt, "Y"), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else if (tag is Vector3Dim && matrixIndexString.Contains(",") && int.TryParse(matrixIndexString.Split(',')[2].Trim(), out value) && value >= ((Vector3Dim)tag).Size3.ValueInt)
                                {
                                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_InvalidMatrixIndex, parameter, ((Vector3Dim)tag).Size3.ValueInt, "Z"), WPFHelper.GetActiveView(), line, WPFHelper.GetActiveViewPath()));
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // After the loop, parameter holds the name from the last match that got as far as
                // name extraction, or "" if there was none.
                oldTagName = parameter;
                isValidating = false;
            }
            catch (Exception)
            {
                // Any exception from the regex passes, the lookups or the dialogs makes the whole
                // script invalid.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Validates the tag.
        /// </summary>
        /// <param name="sText">Tag name to validate.</param>
        /// <param name="addressITag">Tell if the validation should only accepts ITag.</param>
        /// <returns>TRUE, if valid, FALSE otherwise.</returns>
        public static bool ValidateTag(string sText, bool addressITag = true)
        {

            bool result;
            // Every @ is removed before lookup, so "@temp@" and "TEMP" look up the same tag.
            string tagc = sText.Replace('@'.ToString(), "").ToUpper();
            isValidating = true;
            ITypeString tag;
            if (addressITag)
                tag = TagManager.GetRuntimeTagFromTagName(tagc) as ITag;
            else
                tag = TagManager.GetRuntimeTagFromTagName(tagc);
            // Dummy tags returned by the lookup count as invalid even though they are not null.
            if (tag == null || TagManager.IsDummyTag(tag))
                result = false;
            else
            {
                result = true;
            }

            isValidating = false;

            return result;
        }

        /// <summary>
        /// Erases comments from the given text.
        /// </summary>
        /// <param name="text">Script with comments.</param>
        /// <returns>The word without comments.</returns>
        public static string TakeCommentsOut(string text)
        {
            List<string> names = new List<string>();

            string comment = "";

            string[] paths = text.Split('\n');

            bool commentary = false;

            for (int i = 0; i < paths.Length;)
            {
                comment = RemoveComments(paths[i], ref commentary);
                i++;
                if (string.IsNullOrEmpty(comment))
                    continue;

                names.Add(comment);
            }

            return string.Join("\n", names.ToArray());
        }

        /// <summary>
        /// The method strips comments from one line until none remain and returns what is left.
        /// inComment tells the caller whether a block comment is still open at the end of the line.
        /// </summary>
        private static string RemoveComments(object line, ref bool inComment)
        {
            int i;
            int j;
            int k;

            while (true)
            {
                i = ((string)line).IndexOf("*/");
                j = ((string)line).IndexOf("/*");
                k = ((string)line).IndexOf("//");
                if (inComment)
                {
                    if (i < 0)
                    {
                        return "";
                    }

                    inComment = false;
                    line = ((string)line).Substring(i + 2);
                    continue;
                }
                else
                {
                    if (j < 0 && k < 0)
                        return (string)line;

                    if (j >= 0 && (k < 0 || j < k))
                    {
                        line = RemoveBlockComment(line, j, ref inComment);
                        if (inComment)
                            return (string)line;
                        continue;
                    }

                    if (k >= 0 && (j < 0 || k < j))
                    {
                        return RemoveLineComment(line, k);
                    }

                    else
                    { return RemoveBlockComment(line, j, ref inComment); }
                }

            }          
        }

        private static string RemoveLineComment(object line, int start)
        {
            // Everything from the "//" to the end of the line is removed.
            return ((string)line).Substring(0, start);
        }

        private static string RemoveBlockComment(object line, int start, ref bool inComment)
        {
            int end = ((string)line).IndexOf("*/", start + 2);

            if (end < 0)
            {
                inComment = true;
                return ((string)line).Substring(0, start);
            }
            else
            {
                inComment = false;
                return ((string)line).Remove(start, end - start + 2);
            }
        }
    }
}
