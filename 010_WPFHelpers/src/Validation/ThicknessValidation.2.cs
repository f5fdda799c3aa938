/*
 * Accepts a value convertible to a double from 1 to 10 inclusive; conversion errors are caught and
 * reported as an invalid number format.
 */
using System;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
	public class ThicknessValidation : ValidationRule
	{
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			try
			{
				// A null value converts to 0 and so fails the lower bound.
				double i = Convert.ToDouble(value);
				if (i > 10)
					return new ValidationResult(false, "Valor maior do que 10.");
				if (i < 1)
					return new ValidationResult(false, "Só valores maiores que 1.");
				return new ValidationResult(true, null);
			}
			catch (Exception)
			{
				return new ValidationResult(false, "Formato inválido para números.");
			}
		}
	}
}
