/*
 * Checks that a non-empty string matches a configurable regex, and otherwise returns a localized
 * error built from the custom message. LastValue remembers the most recently validated text, so a
 * failing value is logged once rather than on every repeated validation.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Validation
{
    public class StringValidationRules : ValidationRule
	{
        private Regex _sintaxRule = null;
        public Regex SintaxRule
        {
            set
            {
                _sintaxRule = value;
            }
            get
            {
                return _sintaxRule;
            }
        }

        private string _custom_message = ConfigSuite.Internationalization.StringTable.Validations_FieldName;
        public string CustomMessage
        {
            set
            {
                _custom_message = value;
            }
            get
            {
                return _custom_message;
            }
        }

        private string _lastIndex;
        public string LastValue
        {
            get { return _lastIndex; }
            set { _lastIndex = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var stringToBeValidated = value as string;

            if (string.IsNullOrEmpty(stringToBeValidated))
                return new ValidationResult(false, ConfigSuite.Internationalization.StringTable.StringValidationRules_EmptyorNullString);

            // The pattern must be set before a non-empty value arrives. A match stores the text,
            // so the next failure of any text is logged again.
            if(_sintaxRule.IsMatch(stringToBeValidated))
            {
                LastValue = value.ToString();
                return new ValidationResult(true, null);
            }

            // Logs only when the failing text differs from the last one seen: validating "a b"
            // twice logs once, but "a b", then the valid "ab", then "a b" again logs twice.
            if (value.ToString() != LastValue)
            {
                LastValue = value.ToString();

                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Information, StringTable.StudioTreeNode_NodeName_InvalidName);
            }

            return new ValidationResult(false, string.Format(ConfigSuite.Internationalization.StringTable.StringValidationRules_InvalidString, _custom_message));
        }
	}
}
