/*
 * Accepts a WPF binding value only when its text parses as a 32-bit signed integer. Null and
 * unparseable input get the same localized message, which includes fieldName.
 */
using ConfigSuite.Internationalization;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
    public class IntegerValidation : ValidationRule
    {
        private String _fieldName;
        public String fieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// Int32.TryParse uses the current culture and ignores the cultureInfo argument. Empty text
        /// and values outside the Int32 range, such as "3000000000", fail.
        /// </summary>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            if (value != null)
            {
                int i = 0;
                if (Int32.TryParse(value.ToString(), out i)) { return new ValidationResult(true, null); }
                else
                return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger,_fieldName));
            }
            return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger, _fieldName));
        }
        public IntegerValidation()
        {
            // Defaults the name shown in the error message to the localized field label.
            this._fieldName = StringTable.Validations_FieldName;
        }
    }
}
