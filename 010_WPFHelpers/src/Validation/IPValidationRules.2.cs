/*
 * Accepts a non-empty text when it matches the IP pattern or, failing that, the machine-name
 * pattern, and otherwise rejects it with a localized message.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;

namespace WPFHelpers.Validation
{
    public class IPValidationRules : ValidationRule
	{
        private Regex _MachineSintaxName = null;
        public Regex MachineSintaxName
        {
            set
            {
                _MachineSintaxName = value;
            }
            get
            {
                return _MachineSintaxName;
            }
        }

        private Regex _IPNumberSintax = null;
        public Regex IPNumberSintax
        {
            set
            {
                _IPNumberSintax = value;
            }
            get
            {
                return _IPNumberSintax;
            }
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string nameOrIP = value as string;

            if (string.IsNullOrEmpty(nameOrIP))
                return new ValidationResult(false, ConfigSuite.Internationalization.StringTable.IPValidationRules_IPNullOrEmpty);

            // The IP pattern is tried first, so it must be set before any non-empty value is
            // validated; the machine-name pattern is consulted only when the IP test fails.
            // IsMatch finds a match anywhere in the text unless the pattern is anchored.
            if (!IPNumberSintax.IsMatch(nameOrIP))
            {
                if (!_MachineSintaxName.IsMatch(nameOrIP))
                    return new ValidationResult(false, ConfigSuite.Internationalization.StringTable.IPValidationRules_InvalidIP);
            }

            return new ValidationResult(true, null);
        }
    }
}
