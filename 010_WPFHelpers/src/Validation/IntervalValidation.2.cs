/*
 * Accepts only text that parses as a strictly positive TimeSpan; every rejection carries no error
 * content.
 */
using System.Windows.Controls;
using System.Globalization;
using System;

namespace WPFHelpers.Validation
{
    public class IntervalValidation : ValidationRule
	{
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            TimeSpan number;
            if (TimeSpan.TryParse(value as string, out number))
            {
                // Zero and negative spans fail: "00:00:00" and "-01:00:00" are rejected, while
                // "00:00:01" passes.
                if (number.Ticks <= 0)
                    return new ValidationResult(false, null);

                return new ValidationResult(true, null);
            }
     
            return new ValidationResult(false, null);
        }
	}
}
