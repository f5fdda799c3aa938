/*
 * Checks a WPF binding value as a double and accepts it only within the inclusive min to max
 * range. Text that does not parse, or is empty, is accepted or refused depending on which of three
 * marker strings fieldName holds. A null value is always accepted. The localized messages get
 * fieldName, min and max inserted through String.Format.
 */
using ConfigSuite.Internationalization;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
    public class DoubleValidationRules : ValidationRule
    {

        /// <summary>
        /// Set to Double.MaxValue in the constructor (and min to Double.MinValue), so until these
        /// are assigned, any value that parses passes the range check.
        /// </summary>
        private Double _max;
        public Double max {
            set { _max = value; }
            get { return _max; }
        }
        private Double _min;
        public Double min
        {
            set { _min = value; }
            get { return _min; }
        }

        private String _fieldName;
        public String fieldName
        {
            set { _fieldName = value; }
            get { return _fieldName; }
        }

        private bool _IsMinMaxValue = false;
        public bool IsMinMaxValue
        {
            get { return _IsMinMaxValue; }
            set { _IsMinMaxValue = value; }
        }

        public DoubleValidationRules()
        {
            this._max = Double.MaxValue;
            this._min = Double.MinValue;
            // fieldName starts as the localized field label, so it matches none of the marker
            // strings that Validate compares against.
            this._fieldName = StringTable.Validations_FieldName;
        }


        /// <summary>
        /// Parses value.ToString() with Double.TryParse under the current culture; the cultureInfo
        /// argument is not passed to it. Apart from the range check, each branch depends on
        /// fieldName, which must not be null when the text fails to parse.
        /// </summary>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            Double d = 0;
            if (value != null)
                if (Double.TryParse(value.ToString(), out d))
                {
                    // Both bounds are inclusive: with min 0 and max 10, "10" passes and "12" fails
                    // with the interval message showing 0 and 10.
                    if ((d < min))
                        return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidInterval, _fieldName, min, max));
                    else if (d > max)
                        return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidInterval, _fieldName, min, max));
                    else
                        return new ValidationResult(true, null);
                }
                else if (value.ToString() != "")
                {
                    // Non-numeric text such as "abc" is accepted only for this marker name; every
                    // other name gets the invalid-double message.
                    if (fieldName.Equals("GValidatedPropLocationDouble"))
                    {
                        return new ValidationResult(true, null);
                    }
                    else { return new ValidationResult(false, String.Format(StringTable.DoubleValidationRules_InvalidDouble, _fieldName)); }
                }
                else 
                if (fieldName.Equals("GValidatedPropEditDouble"))
                {
                    return new ValidationResult(true, null);
                }
                else 
                if (fieldName.Equals("GValidatedPropSizeDouble")) 
                { 
                    return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidSize,new object[0]));
                }
            // Reached for a null value and for empty text under any name other than the size
            // marker.
            return new ValidationResult(true, null);
        }

    }
}
