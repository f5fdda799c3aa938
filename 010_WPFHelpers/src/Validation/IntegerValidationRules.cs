/*
 * Checks that a bound value parses as an Int32 and lies within min and max, inclusive. Both
 * IsMinMaxValue branches reject null or non-numeric input with the invalid-integer message. An
 * out-of-range value gets the interval message, formatted with fieldName, min and max.
 */
using System.Windows.Controls;
using System.Globalization;
using ConfigSuite.Internationalization;
using System;
using System.Windows;

namespace WPFHelpers.Validation
{
    public class IntegerValidationRules : ValidationRule
    {
        // propriedades básicas
        private int minValue;
        public int min
        {
            get { return minValue; }
            set { minValue = value; }
        }
        private int maxValue;
        public int max
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        private string fieldNameValue;
        public string fieldName
        {
            get { return fieldNameValue; }
            set { fieldNameValue = value; }
        }
        private bool isMinMaxValue;
        public bool IsMinMaxValue
        {
            get { return isMinMaxValue; }
            set { isMinMaxValue = value; }
        }

        // construtor
        public IntegerValidationRules()
        {
            // Defaults cover the whole Int32 range, so until min or max is set, only the parse
            // check can fail.
            minValue = Int32.MinValue;
            maxValue = Int32.MaxValue;
            fieldNameValue = StringTable.Validations_FieldName;
        }

        // implementa o método de validação
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            int result = 0;

            if(isMinMaxValue)
            {
                if (value != null)
                {
                    if (!Int32.TryParse(value.ToString(), out result))
                        return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger, fieldName));
                    // Bounds are inclusive. With min 1 and max 10, "10" passes and "11" fails. If
                    // min is set above max, every parsed value fails here.
                    if (result < this.minValue || result > this.maxValue)
                        return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidInterval, fieldName, minValue, maxValue));
                }
                else
                    return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger, fieldName));
            }
            else
            {
                // This branch gives the same results as the one above, merged into single
                // conditions.
                if (value == null || !Int32.TryParse(value.ToString(), out result))
                    return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger, fieldName));
                if (result > this.maxValue || result < this.minValue)
                    return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidInterval, fieldName, minValue, maxValue));
            }
            return new ValidationResult(true, null);
        }
    }
}
