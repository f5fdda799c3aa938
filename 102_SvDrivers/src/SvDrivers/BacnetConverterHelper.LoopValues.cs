/*
 * Converts one property value of a loop object to the CLR type used for that property, chosen by
 * the property's name. The result is a uint, int, float, bool, string or BacnetBitString. A null
 * value, a null name, or a name with no matching case all return null, so callers cannot tell
 * these three cases apart from the result alone. Errors raised while converting are passed to the
 * caller unchanged.
 */
#pragma warning disable CS0105
using System;
using System.IO.BACnet;
namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The name is typed as object but must hold a string at run time. The value may be any
        /// type that the Convert class or ToString can handle.
        /// </summary>
        static private object ConvertLoopValue(object name, object value)
        {
            // This check runs before the name is examined, so a null value returns null even when
            // the name is unknown or is not a string.
            if (value == null)
                return null;
            try
            {
                // A null name skips the switch entirely and returns null.
                if (name != null)
                {
                    // If the name is not a string, this cast throws InvalidCastException, which
                    // the catch below rethrows.
                    switch ((string)name)
                    {
                        // string.Equals with two strings is an ordinal, case-sensitive comparison.
                        // For example, "object_type" matches no case and falls through to default.
                        case string s when string.Equals(s, "Object_Type"):
                            // Convert.ToUInt32 parses strings with the current culture. It throws
                            // FormatException for text such as "abc" and OverflowException for
                            // negative input such as -1. A double is rounded to the nearest even
                            // number, so 2.5 becomes 2.
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Event_State"):
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Object_Identifier"):
                            return value.ToString();
                        case string s when string.Equals(s, "Description"):
                            return value.ToString();
                        case string s when string.Equals(s, "Object_Name"):
                            return value.ToString();
                        case string s when string.Equals(s, "Present_Value"):
                            // Convert.ToSingle narrows a double to float precision. For example,
                            // 0.1 becomes about 0.100000001.
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Status_Flags"):
                            // The bit string is rebuilt from the value's text form, so the value's
                            // ToString output must be in the format that BacnetBitString.Parse
                            // accepts.
                            return BacnetBitString.Parse(value.ToString());
                        case string s when string.Equals(s, "Event_Enable"):
                            return BacnetBitString.Parse(value.ToString());
                        case string s when string.Equals(s, "Acked_Transitions"):
                            return BacnetBitString.Parse(value.ToString());
                        case string s when string.Equals(s, "Notify_Type"):
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Time_Delay"):
                            // Time_Delay converts to a signed int, while Time_Delay_Normal below
                            // converts to uint. A negative input passes here but throws
                            // OverflowException there.
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Notification_Class"):
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Event_Detection_Enable"):
                            // Convert.ToBoolean accepts "True" or "False" in any letter case, and
                            // treats any nonzero number as true. The string "1" throws
                            // FormatException.
                            return Convert.ToBoolean(value);
                        case string s when string.Equals(s, "Event_Message_Texts"):
                            // Structured values such as message texts and time stamps are kept
                            // only as their ToString text, not converted to a typed form.
                            return value.ToString();
                        case string s when string.Equals(s, "Event_Time_Stamps"):
                            return value.ToString();
                        case string s when string.Equals(s, "Maximum_Output"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Proportional_Constant"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Proportional_Constant_Units"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Manipulated_Variable_Reference"):
                            return value.ToString();
                        case string s when string.Equals(s, "Controlled_Variable_Reference"):
                            return value.ToString();
                        case string s when string.Equals(s, "Controlled_Variable_Value"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Controlled_Variable_Units"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Setpoint"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Setpoint_Reference"):
                            return value.ToString();
                        case string s when string.Equals(s, "Action"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Update_Interval"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Output_Units"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Minimum_Output"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Reliability"):
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Bias"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Out_Of_Service"):
                            return Convert.ToBoolean(value);
                        case string s when string.Equals(s, "Cov_Increment"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Time_Delay_Normal"):
                            return Convert.ToUInt32(value);
                        case string s when string.Equals(s, "Event_Message_Texts_Config"):
                            return value.ToString();
                        case string s when string.Equals(s, "Error_Limit"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Deadband"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Profile_Name"):
                            return value.ToString();
                        case string s when string.Equals(s, "Priority_For_Writing"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Derivate_Constant"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Derivate_Constant_Units"):
                            return Convert.ToInt32(value);
                        case string s when string.Equals(s, "Integral_Constant"):
                            return Convert.ToSingle(value);
                        case string s when string.Equals(s, "Integral_Constant_Units"):
                            return Convert.ToInt32(value);
                        // An unrecognised property name yields null rather than an exception.
                        default:
                            return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace, so the caller
                // sees the error exactly as if there were no try block.
                throw;
            }
        }
    }
}
