/*
 * Converts a raw property value into a typed value chosen by its property-name key: unsigned or
 * signed integer, Boolean, a parsed bit string, or text. A null value, a null key or an
 * unrecognised key gives null, and conversion errors reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The key must be a string, since it is cast directly; any other type throws
        /// InvalidCastException.
        /// </summary>
        private static object ConvertBinaryInputValue(object key, object value)
        {
            // A null value returns before the key is looked at, so even a non-string key is
            // accepted here.
            if (value == null)
            {
                return null;
            }

            try
            {
                if (key != null)
                {
                    switch ((string)key)
                    {
                        case "Object_Type":
                        case "Reliability":
                        case "Notify_Type":
                        case "Alarm_Value":
                        case "Event_State":
                        case "Time_Delay":
                        case "Time_Delay_Normal":
                        case "Notification_Class":
                        case "Elapsed_Active_Time":
                        case "Time_Of_State_Count_Reset":
                            {
                                // For example "3" becomes 3u; negative text throws
                                // OverflowException and non-numeric text throws FormatException.
                                return Convert.ToUInt32(value);
                            }
                        case "Polarity":
                            {
                                // This is the only signed conversion, so "-1" becomes -1 here.
                                return Convert.ToInt32(value);
                            }
                        case "Present_Value":
                            {
                                // Text like "active" throws FormatException.
                                return Convert.ToUInt32(value);
                            }
                        case "Out_Of_Service":
                        case "Event_Detection_Enable":
                            {
                                // String input must read "true" or "false" in any letter case, so
                                // "1" throws FormatException.
                                return Convert.ToBoolean(value);
                            }
                        case "Event_Enable":
                        case "Status_Flags":
                        case "Acked_Transitions":
                            {
                                // The value is turned into text first, so any value type reaches
                                // the bit-string parser as a string.
                                return System.IO.BACnet.BacnetBitString.Parse(value.ToString());
                            }
                        case "Description":
                        case "Active_Text":
                        case "Inactive_Text":
                        case "Object_Name":
                        case "Device_Type":
                        case "Profile_Name":
                        case "Object_Identifier":
                        case "Event_Time_Stamps":
                        case "Event_Message_Texts":
                        case "Event_Message_Texts_Config":
                        case "Change_Of_State_Time":
                        case "Change_Of_State_Count":
                        case "Time_Of_Active_Time_Reset":
                            // Counts, identifiers and times in this group stay as text and are not
                            // parsed.
                            return value.ToString();
                        default:
                            // An unknown key returns null, the same result as a null value.
                            return null;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Reached only when the key is null.
            return null;
        }
    }
}
