/*
 * Validates that a bound value's text is an integer inside an inclusive min-to-max range, naming
 * the field in each localized error message.
 */
using System.Windows.Controls;
using System.Globalization;

namespace WPFHelpers.Validation
{
    public class IntegerValidationRules : ValidationRule
    {
        /// <summary>
        /// Defaults of int.MinValue and int.MaxValue let every parsable int pass the range test
        /// until the bounds are set.
        /// </summary>
        private int _min = int.MinValue;
        public int min
        {
            set
            {
                _min = value;
            }
            get
            {
                return _min;
            }
        }

        private int _max = int.MaxValue;
        public int max
        {
            set
            {
                _max = value;
            }
            get
            {
                return _max;
            }
        }

        private string _campName = ConfigSuite.Internationalization.StringTable.Validations_FieldName;
        public string fieldName
        {
            set
            {
                _campName = value;
            }
            get
            {
                return _campName;
            }
        }

        private bool _isMinMaxValue = false;
        public bool IsMinMaxValue
        {
            get { return _isMinMaxValue; }
            set { _isMinMaxValue = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int number;

            // A null value is reported as an invalid integer.
            if (_isMinMaxValue || value == null)
            {
                if (value == null)
                    return new ValidationResult(false, string.Format(ConfigSuite.Internationalization.StringTable.IntegerValidationRules_InvalidInteger, _campName));
            }

            // Any value is turned to text first, so a boxed int and the string "42" both parse.
            // Text beyond the int range, such as "3000000000", fails here and is reported as not
            // an integer rather than out of range.
            if (!int.TryParse(value.ToString(), out number))
                return new ValidationResult(false, string.Format(ConfigSuite.Internationalization.StringTable.IntegerValidationRules_InvalidInteger, _campName));

            // Both bounds are inclusive: with min 1 and max 10, 10 passes and 11 fails. The field
            // name, min and max are passed to the format string.
            if ((number < _min) || (number > _max))
                return new ValidationResult(false, string.Format(ConfigSuite.Internationalization.StringTable.ValidationRules_ValidInterval, _campName, _min, _max));

            return new ValidationResult(true, null);
        }
    }
}
