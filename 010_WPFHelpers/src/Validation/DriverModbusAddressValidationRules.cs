/*
 * Checks a Modbus address typed into a bound WPF field. Null or empty input is rejected first.
 * When AcceptBit is set, an optional single ".bit" suffix is checked and then removed. The
 * remaining register text must parse as a ushort of at least 1. Each kind of failure returns its
 * own StringTable message.
 */
using ConfigSuite.Internationalization;
using System;
using System.Linq;

namespace WPFHelpers.Validation
{
    public class DriverModbusAddressValidationRules : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// Backing field for AcceptBit. When it is false, dotted input is never split, so any dot
        /// makes the address fail the number check below.
        /// </summary>
        private bool acceptBit;
        public bool AcceptBit
        {
            get { return acceptBit; }
            set
            {
                acceptBit = value;
            }
        }

        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {

            // A null value and an empty string both produce the same CannotBeEmpty message.
            if (value == null)
            {
                return new System.Windows.Controls.ValidationResult(false,
                StringTable.DriverModbusAddressValidationRules_CannotBeEmpty);
            }
            else
            {
                string address = value.ToString();

                if (address == "")
                {
                    return new System.Windows.Controls.ValidationResult(false,
                    StringTable.DriverModbusAddressValidationRules_CannotBeEmpty);
                }
                else
                {
                    if (AcceptBit)
                    {
                        if (address.Contains('.'))
                        {
                            // More than one dot is rejected. For example, "10.2.3" splits into
                            // three parts and gets the Wrong message.
                            if (address.Split('.').Length > 2)
                            {
                                return new System.Windows.Controls.ValidationResult(false,
                                StringTable.DriverModbusAddressValidationRules_Wrong);
                            }
                            else
                            {
                                // The bit part is only checked to parse as a ushort, with no
                                // tighter range. "10." leaves an empty bit string, which fails
                                // TryParse and returns the UShort message.
                                string bit = address.Split('.')[1];
                                ushort bitVal = 0;

                                if (ushort.TryParse(bit, out bitVal) == false)
                                {
                                    return new System.Windows.Controls.ValidationResult(false,
                                    StringTable.DriverModbusAddressValidationRules_UShort);
                                }

                                // The suffix is dropped so that only the register part goes
                                // through the checks below. For example, "100.5" is checked as
                                // "100".
                                address = address.Split('.')[0];
                            }
                        }
                    }
                    

                    // Text that does not parse as a ushort gets InvalidNumber. This covers
                    // overflow such as "70000" and dotted text when AcceptBit is false.
                    if (ushort.TryParse(address, out ushort addressUnsigned))
                    {
                        // Zero is refused with its own message, so the accepted register range is
                        // 1 to 65535.
                        if (addressUnsigned >= 1)
                        {
                            return new System.Windows.Controls.ValidationResult(true, null);
                        }
                        else
                        {
                           return new System.Windows.Controls.ValidationResult(false,
                           StringTable.DriverModbusAddressValidationRules_Zero);
                        }
                    }
                    else
                    {
                        return new System.Windows.Controls.ValidationResult(false,
                        StringTable.DriverModbusAddressValidationRules_InvalidNumber);
                    }
                }

            }
        }
    }
}
