/*
 * WPF validation rule that checks a non-empty string against the SintaxRule expression. On failure
 * it returns a message formatted with CustomMessage, which defaults to a localized field-name
 * string. LastValue keeps the most recently seen text, so a warning is logged once per distinct
 * invalid entry rather than on every revalidation of the same text.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Markup;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;

namespace WPFHelpers.Validation
{
    public class StringValidationRules : ValidationRule
    {
        private Regex sintaxRule;
        private string customMessage;
        private string lastValue;

        public string LastValue { get => lastValue; set { if (lastValue == value) return; lastValue = value; } }

        /// <summary>
        /// Custom Validation Rules for Strings.
        /// </summary>
        public StringValidationRules()
        {
            customMessage = StringTable.Validations_FieldName;
        }
        public Regex SintaxRule
        {
            get { return sintaxRule; }
            set
            {
                if (sintaxRule == value) return;

                sintaxRule = value;
            }
        }

        public string CustomMessage
        {
            get { return customMessage; }
            set
            {
                if (customMessage != value)
                    customMessage = value;
            }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // A value that is not a string becomes null here, so it fails the empty check below.
            string text = value as string;

            if (string.IsNullOrEmpty(text))
            {
                return new ValidationResult(false, StringTable.StringValidationRules_EmptyorNullString);
            }

            if (sintaxRule.IsMatch(text))
            {
                LastValue = value.ToString();
            }
            else
            {
                // A warning is logged only when the invalid text differs from the last text seen.
                // For example, validating "a!" twice logs once, while "a!" followed by "b!" logs
                // twice.
                if (value.ToString() != LastValue)
                {
                    LastValue = value.ToString();
                    Logger.Log(MessageSeverity.Warning, StringTable.StudioTreeNode_NodeName_InvalidName);
                }

                // customMessage is passed as the format argument of the localized failure text.
                return new ValidationResult(false, string.Format(StringTable.StringValidationRules_InvalidString, customMessage));
            }

            return new ValidationResult(true, null);
        }
    }
}
