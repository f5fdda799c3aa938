/*
 * Turns a raw value for a named binary output property into a typed .NET value: a signed or
 * unsigned 32-bit integer, a string, a boolean, a single-precision float, or a parsed
 * BacnetBitString. The property name picks the target type. A null value, a null name or an
 * unlisted name gives null, and conversion errors reach the caller unchanged.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// i selects the conversion by matching the case labels below, and o is the value being
        /// converted.
        /// </summary>
        private static object ? ConvertBinaryOutputValue(object i, object o)
        {
            // o is checked before i, so a null value returns null whatever the name.
            if (o is null)
            {
                return null;
            }

            object result;
            try
            {
                if (i is null)
                {
                    return null;
                }

                // Matches only when i is a string exactly equal to a label, with case counting;
                // any non-string i falls to default.
                switch (i)
                {
                    case "Feedback_Value":
                    case "Minimum_Off_Time":
                    case "Minimum_On_Time":
                    case "Polarity":
                    case "Time_Delay":
                        // Values outside the int range throw OverflowException, and non-numeric
                        // strings throw FormatException.
                        result = System.Convert.ToInt32(o);
                        break;

                    case "Change_Of_State_Count":
                    case "Elapsed_Active_Time":
                    case "Event_State":
                    case "Notification_Class":
                    case "Notify_Type":
                    case "Object_Type":
                    case "Reliability":
                    case "Time_Delay_Normal":
                        // Negative input such as -1 throws OverflowException here.
                        result = System.Convert.ToUInt32(o);
                        break;

                    case "Active_Text":
                    case "Change_Of_State_Time":
                    case "Description":
                    case "Device_Type":
                    case "Event_Message_Texts":
                    case "Event_Message_Texts_Config":
                    case "Event_Time_Stamps":
                    case "Inactive_Text":
                    case "Object_Identifier":
                    case "Object_Name":
                    case "Priority_Array":
                    case "Profile_Name":
                    case "Time_Of_Active_Time_Reset":
                    case "Time_Of_State_Count_Reset":
                        result = o.ToString();
                        break;

                    case "Event_Detection_Enable":
                    case "Out_Of_Service":
                        result = System.Convert.ToBoolean(o);
                        break;

                    case "Present_Value":
                    case "Relinquish_Default":
                        // A boolean true becomes 1.0f.
                        result = System.Convert.ToSingle(o);
                        break;

                    case "Acked_Transitions":
                    case "Event_Enable":
                    case "Status_Flags":
                        // Parses the string form of o, so the input must already be in a form
                        // Parse accepts.
                        result = BacnetBitString.Parse (o.ToString());
                        break;

                    default:
                        result = null;
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
