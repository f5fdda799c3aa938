/*
 * WPF validation rule that accepts numbers from 1 to 10 inclusive. It returns fixed Portuguese
 * messages for values below the range, above it, or not convertible to a number.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace WPFHelpers.Validation;

public class ThicknessValidation : ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        ValidationResult result = null;

        // Tentativa de converter o valor em um double
        try
        {
            // Strings are parsed with the current thread culture, not the cultureInfo argument. A
            // null value converts to 0 and fails the lower bound, and unparsable text throws into
            // the catch.
            double val = Convert.ToDouble(value);

            // Verificar se é menor que 1
            if (val < 1)
            {
                result = new ValidationResult(false, "Só valores maiores que 1.");
            }
            else if (val > 10)
            {
                result = new ValidationResult(false, "Valor maior do que 10.");
            }
            else
            {
                result = new ValidationResult(true, null);
            }
        }
        catch (Exception)
        {
            result = new ValidationResult(false, "Formato inválido para números.");
        }

        return result;
    }
}
