/*
 * Accepts any value whose text parses as an Int32 and rejects everything else with a message
 * naming the field. It has no range check.
 */
using System.Windows.Controls;
using System.Globalization;
using ConfigSuite.Internationalization;
using System;
using System.Windows;

namespace WPFHelpers.Validation
{
    public class IntegerValidation : ValidationRule
    {
        // propriedade básica
        private string fieldNameValue;
        public string fieldName
        {
            get { return fieldNameValue; }
            set { fieldNameValue = value; }
        }

        // construtor
        public IntegerValidation()
        {
            fieldNameValue = StringTable.Validations_FieldName;
        }

        // implementa o método de validação
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            int result = 0;
            // Null fails, and so do text outside the Int32 range and non-numeric text. The message
            // is formatted with fieldName, which the constructor defaults from StringTable.
            if (value != null && Int32.TryParse(value.ToString(), out result))
                return new ValidationResult(true, null);
            return new ValidationResult(false, String.Format(StringTable.IntegerValidationRules_InvalidInteger, fieldName));
        }
    }
}
