/*
 * Turns an untyped value into the .NET type chosen by a property name: floats for analog
 * quantities, unsigned integers for enumerations and classes, bit strings for flag sets, booleans,
 * signed counts, or plain text. ConvertPropertyValue8 keeps no state, returns null when either
 * argument is null or the name matches no case, and lets any conversion exception reach the
 * caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// i must be a string holding the exact, case-sensitive property name, and a non-string i
        /// raises InvalidCastException at the switch; for example i = "High_Limit" with o = 21
        /// yields 21f.
        /// </summary>
        static object ConvertPropertyValue8(object i, object o)
        {
            object r = null;
            if(i == null || o == null)
            {
                return r;
            }
            try
            {
                switch ((string)i)
                {
                    case "High_Limit":
                        // Convert.ToSingle parses strings with the current culture, so whether
                        // "21.5" or "21,5" is accepted depends on the machine's settings.
                        r = Convert.ToSingle(o);
                        break;
                    case "Low_Limit":
                        r = Convert.ToSingle(o);
                        break;
                    case "Present_Value":
                        r = Convert.ToSingle(o);
                        break;
                    case "Notification_Class":
                        // This is an unsigned conversion, so a negative input such as -1 throws
                        // OverflowException rather than wrapping.
                        r = Convert.ToUInt32(o);
                        break;
                    case "Event_Enable":
                        // The text form of o is handed to BacnetBitString.Parse, so o must already
                        // be in a form that parser accepts.
                        r = BacnetBitString.Parse(o.ToString());
                        break;
                    case "Acked_Transitions":
                        r = BacnetBitString.Parse(o.ToString());
                        break;
                    case "Status_Flags":
                        r = BacnetBitString.Parse(o.ToString());
                        break;
                    case "Reliability":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Event_State":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Update_Time":
                        // The value stays as text, and no date or time parsing happens here.
                        r = o.ToString();
                        break;
                    case "Units":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Out_Of_Service":
                        // Convert.ToBoolean accepts "True" or "False" strings and numbers, where
                        // any nonzero number gives true, but a string such as "1" throws
                        // FormatException.
                        r = Convert.ToBoolean(o);
                        break;
                    case "Event_Detection_Enable":
                        r = Convert.ToBoolean(o);
                        break;
                    case "Count":
                        // This conversion is signed, unlike the UInt32 cases, so negative counts
                        // pass through.
                        r = Convert.ToInt32(o);
                        break;
                    case "Count_Before_Change":
                        r = Convert.ToInt32(o);
                        break;
                    case "Count_Change_Time":
                        r = o.ToString();
                        break;
                    case "Limit_Enable":
                        r = o.ToString();
                        break;
                    case "Time_Delay":
                        r = Convert.ToInt32(o);
                        break;
                    case "Input_Reference":
                        r = o.ToString();
                        break;
                    case "Deadband":
                        r = Convert.ToSingle(o);
                        break;
                    case "Adjust_Value":
                        r = Convert.ToSingle(o);
                        break;
                    case "Object_Name":
                        r = o.ToString();
                        break;
                    case "Object_Identifier":
                        r = o.ToString();
                        break;
                    case "Description":
                        r = o.ToString();
                        break;
                    case "Object_Type":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Cov_Increment":
                        r = Convert.ToSingle(o);
                        break;
                    case "Profile_Name":
                        r = o.ToString();
                        break;
                    case "Time_Delay_Normal":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Event_Message_Texts":
                        r = o.ToString();
                        break;
                    case "Event_Message_Texts_Config":
                        r = o.ToString();
                        break;
                    case "Scale_Factor":
                        r = Convert.ToSingle(o);
                        break;
                    case "Notify_Type":
                        r = Convert.ToUInt32(o);
                        break;
                    case "Event_Time_Stamps":
                        r = o.ToString();
                        break;
                    // Unknown names leave r null, so a caller cannot tell an unsupported property
                    // from a null input.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the exception with its original stack trace, so the
                // caller sees the exact conversion error.
                throw;
            }
            return r;
        }
    }
}
