/*
 * Checks a Modbus register address typed into a WPF binding. It must be a nonzero UInt16, so 1 to
 * 65535. When AcceptBit is set, the address may carry one ".bit" suffix, which must parse as a
 * UInt16 and is then stripped before the address check. Null and empty input both get the
 * cannot-be-empty message.
 */
using ConfigSuite.Internationalization;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
    public class DriverModbusAddressValidationRules : ValidationRule
    {

        /// <summary>
        /// False by default, so any dot makes the text fail the UInt16 parse and return the
        /// invalid-number message.
        /// </summary>
        private Boolean _AcceptBit = false ;

        public Boolean AcceptBit {
            get { return _AcceptBit; ;}
            set { _AcceptBit = value; }
        }
        

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            String s;
            UInt16 l;

            if (value != null)
            {
                if (value.ToString() != "")
                {
                    if (_AcceptBit)
                    {
                        // A text without a dot skips the bit handling and is checked as a plain
                        // address even when bits are accepted.
                        if (value.ToString().Contains('.'))
                        {
                            // The text contains a dot, so at most two parts means exactly two.
                            // "1.2.3" splits into three parts and gets the wrong-format message.
                            if (value.ToString().Split('.').Length <= 2)
                            {
                                s = value.ToString().Split('.')[1];
                                UInt16 bit = 0;
                                // An empty or oversized suffix, as in "5." or "5.70000", fails
                                // this parse and gets the UShort message.
                                if (UInt16.TryParse(s, out bit))
                                    s = value.ToString().Split('.')[0];
                                else
                                    return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_UShort);
                            }
                            else
                                return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_Wrong);
                        }
                        else
                              s = value.ToString();
                    }
                    else
                        s = value.ToString();
                    // For example, "40001.3" passes with bit 3. "70000" exceeds UInt16 and gets
                    // the invalid-number message, and "0" parses but gets the zero message.
                    if (UInt16.TryParse(s, out l))
                        if (l <= 0)
                            return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_Zero);
                        else
                            return new ValidationResult(true, null);
                    else
                        return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_InvalidNumber);
                }

                else
                    return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_CannotBeEmpty);
            }
            return new ValidationResult(false, StringTable.DriverModbusAddressValidationRules_CannotBeEmpty);
        }

    }
}
