/*
 * Turns a raw value for a named property into the .NET type used for that property, returning it
 * boxed as object. It picks a branch by the property name's first character, then compares the
 * full name. A null value, a null or empty name, or an unrecognised name each give null.
 * Conversion failures are not handled here: exceptions from the casts and Convert calls reach the
 * caller unchanged. The method is private and static, so it is reached only from other parts of
 * the partial BacnetConverterHelper class.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// in_id is expected to be a string property name or null, and o is the raw value to
        /// convert; the result is a boxed float, int, uint, bool, string or BacnetBitString, or
        /// null.
        /// </summary>
        private static object ConvertPulseConverterValue(object in_id, object o)
        {
            try
            {
                // Checking the value first means a null o returns null before in_id is cast, so a
                // non-string in_id does not throw in that case.
                if (o == null)
                    return null;
                int vlen;
                // ret stays null whenever no name test below matches, and that null is what the
                // method returns.
                object ret = null;

                // A null name skips the switch entirely and falls through to return the still-null
                // ret.
                if (in_id != null)
                {
                    // The cast throws InvalidCastException if in_id is not a string, and the catch
                    // below rethrows it.
                    vlen = ((string)in_id).Length;
                    if (vlen == 0)
                        return null;

                    // Matching is case-sensitive: "count" starts with 'c', reaches the default
                    // branch, and yields null rather than an int.
                    switch (((string)in_id)[0])
                    {
                        case 'A': // Acked_Transitions; Adjust_Value
                            if (((string)in_id) == "Acked_Transitions")
                            {
                                // The bit-string property is parsed by BacnetBitString.Parse from
                                // the value's string form, so o may be any object whose ToString
                                // gives text that Parse accepts.
                                ret = BacnetBitString.Parse(o.ToString());
                                break;
                            }
                            if (((string)in_id) == "Adjust_Value")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            // A name that starts with 'A' but matches neither property leaves ret
                            // null.
                            break;

                        case 'C': // Count; Count_Before_Change; Count_Change_Time; Cov_Increment
                            if (((string)in_id) == "Count" || ((string)in_id) == "Count_Before_Change")
                            {
                                // For example, o = "42" gives 42, and o = 4.5 (a double) gives 4
                                // because Convert rounds halves to even; o = "4.5" throws
                                // FormatException.
                                ret = Convert.ToInt32(o);
                                break;
                            }
                            if (((string)in_id) == "Count_Change_Time")
                            {
                                // The change time is kept as text via ToString and is not parsed
                                // into a date.
                                ret = o.ToString();
                                break;
                            }
                            if (((string)in_id) == "Cov_Increment")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            break;

                        case 'D': // Description; Deadband
                            if (((string)in_id) == "Description")
                            {
                                ret = o.ToString();
                                break;
                            }
                            if (((string)in_id) == "Deadband")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            break;

                        case 'E': // Event_State; Event_Time_Stamps; Event_Message_Texts; Event_Message_Texts_Config
                                  // Event_Enable; Event_Detection_Enable
                            if (((string)in_id) == "Event_State")
                            {
                                // Enumerated values become uint, so a negative input such as -1
                                // throws OverflowException instead of wrapping.
                                ret = Convert.ToUInt32(o);
                                break;
                            }
                            // These array-like event properties pass through as their string form.
                            if (((string)in_id) == "Event_Time_Stamps" || ((string)in_id) == "Event_Message_Texts" || ((string)in_id) == "Event_Message_Texts_Config")
                            {
                                ret = o.ToString();
                                break;
                            }
                            if (((string)in_id) == "Event_Enable")
                            {
                                ret = BacnetBitString.Parse(o.ToString());
                                break;
                            }
                            if (((string)in_id) == "Event_Detection_Enable")
                            {
                                // Convert.ToBoolean accepts "true" or "false" in any letter case
                                // and treats any nonzero number as true; other strings throw
                                // FormatException.
                                ret = Convert.ToBoolean(o);
                                break;
                            }
                            break;

                        case 'H': // High_Limit
                            if (((string)in_id) == "High_Limit")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            break;

                        case 'I': // Input_Reference
                            if (((string)in_id) == "Input_Reference")
                            {
                                ret = o.ToString();
                                break;
                            }
                            break;

                        case 'L': // Low_Limit; Limit_Enable
                            if (((string)in_id) == "Low_Limit")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            if (((string)in_id) == "Limit_Enable")
                            {
                                // Limit_Enable is returned as text, unlike Event_Enable, which is
                                // parsed into a BacnetBitString.
                                ret = o.ToString();
                                break;
                            }
                            break;

                        case 'N': // Notify_Type; Notification_Class
                            if (((string)in_id) == "Notify_Type" || ((string)in_id) == "Notification_Class")
                            {
                                // Both names share the unsigned conversion; a value above
                                // uint.MaxValue throws OverflowException.
                                ret = Convert.ToUInt32(o);
                                break;
                            }
                            break;

                        case 'O':  // Object_Type; Object_Identifier; Out_Of_Service; Object_Name
                            // The identifier and the name are both kept as strings; only
                            // Object_Type is turned into a number.
                            if (((string)in_id) == "Object_Identifier" || ((string)in_id) == "Object_Name")
                            {
                                ret = o.ToString();
                                break;
                            }

                            if (((string)in_id) == "Object_Type")
                            {
                                ret = Convert.ToUInt32(o);
                                break;
                            }

                            if (((string)in_id) == "Out_Of_Service")
                            {
                                ret = Convert.ToBoolean(o);
                                break;
                            }
                            break;

                        case 'P': // Present_Value; Profile_Name
                            if (((string)in_id) == "Present_Value")
                            {
                                // For example, o = 12.5 (a double) gives 12.5f; a string such as
                                // "12,5" is parsed using the current culture's number format.
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            if (((string)in_id) == "Profile_Name")
                            {
                                ret = o.ToString();
                                break;
                            }
                            break;

                        case 'R': // Reliability
                            if (((string)in_id) == "Reliability")
                            {
                                ret = Convert.ToUInt32(o);
                                break;
                            }
                            break;

                        case 'S': // Status_Flags; Scale_Factor
                            if (((string)in_id) == "Status_Flags")
                            {
                                ret = BacnetBitString.Parse(o.ToString());
                                break;
                            }
                            if (((string)in_id) == "Scale_Factor")
                            {
                                ret = Convert.ToSingle(o);
                                break;
                            }
                            break;

                        case 'T': // Time_Delay; Time_Delay_Normal
                            {
                                // Time_Delay is signed while Time_Delay_Normal is unsigned, so o =
                                // -1 gives -1 here but throws OverflowException in the next test.
                                if (((string)in_id) == "Time_Delay")
                                {
                                    ret = Convert.ToInt32(o);
                                    break;
                                }
                                if (((string)in_id) == "Time_Delay_Normal")
                                {
                                    ret = Convert.ToUInt32(o);
                                    break;
                                }
                                break;
                            }

                        case 'U': // Units; Update_Time
                            {
                                // The literal is on the left, but this is the same ordinal string
                                // equality used by the other tests.
                                if (("Units") == ((string)in_id))
                                {
                                    ret = Convert.ToUInt32(o);
                                    break;
                                }
                                if (((string)in_id) == "Update_Time")
                                {
                                    // Update_Time is returned in its string form, like
                                    // Count_Change_Time.
                                    ret = o.ToString();
                                    break;
                                }
                                break;
                            }

                        // Any other first letter, including digits and lowercase letters, leaves
                        // ret null.
                        default:
                            {
                            }
                            break;
                    }
                }

                // Reached with null when the name is null or unrecognised, otherwise with the
                // converted value.
                return ret;
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception and stack trace, so callers see the
                // FormatException, InvalidCastException or OverflowException that the conversion
                // raised.
                throw;
            }
        }
    }
}
