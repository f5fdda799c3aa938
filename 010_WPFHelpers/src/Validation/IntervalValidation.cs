/*
 * Accepts only text that parses as a strictly positive TimeSpan. Failures return no error content.
 */
using ConfigSuite.Internationalization;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
    /// <summary>
    /// Classe de validação de intervalos de tempo (TimeSpan) positivos
    /// </summary>
    public class IntervalValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            TimeSpan time;
            // A non-string value becomes null through "as", so TryParse fails and the value is
            // rejected.
            if (TimeSpan.TryParse(value as string, out time))
            {
                // Zero and negative spans, such as "00:00:00" or "-00:01:00", fall through to the
                // failure result.
                if (time.Ticks > 0)
                    return new ValidationResult(true, null);
            }
            return new ValidationResult(false, null);
        }
    }
}
