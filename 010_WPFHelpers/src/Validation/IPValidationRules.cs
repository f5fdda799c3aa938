/*
 * WPF validation rule that passes a non-empty string matching either of two regular expressions:
 * one for numeric addresses and one for machine names. Both patterns must be assigned through
 * their properties before Validate runs. Empty or non-string input fails with one localized
 * message, and text matching neither pattern fails with another.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Validation;

public class IPValidationRules : ValidationRule
{
    private Regex machineSintaxName;

    private Regex ipNumberSintax;

    public Regex MachineSintaxName
    {
        get { return machineSintaxName; }
        set
        {
            if (machineSintaxName == value) return;
            machineSintaxName = value;
        }
    }

    public Regex IPNumberSintax
    {
        get { return ipNumberSintax; }
        set
        {
            if (ipNumberSintax != value) ipNumberSintax = value;
        }
    }

    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        string text = value as string;

        if (string.IsNullOrEmpty(text))
        {
            return new ValidationResult(false, StringTable.IPValidationRules_IPNullOrEmpty);
        }

        // The numeric pattern is tried first, and the name pattern only when that fails, so a
        // match on either one is enough to pass.
        if (!IPNumberSintax.IsMatch(text) && !machineSintaxName.IsMatch(text))
        {
            return new ValidationResult(false, StringTable.IPValidationRules_InvalidIP);
        }

        return new ValidationResult(true, null);
    }
}
