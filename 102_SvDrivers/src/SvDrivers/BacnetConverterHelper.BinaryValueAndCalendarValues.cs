/*
 * Converts property values to and from the types used for BACnet properties, choosing the
 * conversion by property name. ConvertToBacnetValue prepares values to send as string, uint, bool
 * or BacnetBitString, while ConvertFromBacnetValue turns received values back into .NET types for
 * a smaller set of names. Both return null for a null value or an unrecognised name.
 */
using System;
using System.IO.BACnet;
using System.IO.BACnet.Storage;


namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// propertyName must be a string at runtime, or the cast throws InvalidCastException. For
        /// example, ("Present_Value", "1") gives 1u and ("Out_Of_Service", "true") gives true. A
        /// negative or non-numeric value for a uint property throws OverflowException or
        /// FormatException.
        /// </summary>
        private static object ConvertToBacnetValue(object propertyName, object value)
        {
            if (value == null)
                return null;

            try
            {
                return (string)propertyName switch
                {
                    "Active_Text" => value.ToString(),
                    "Change_Of_State_Count" => Convert.ToUInt32(value),
                    "Change_Of_State_Time" => value.ToString(),
                    "Description" => value.ToString(),
                    "Event_Enable" => BacnetBitString.Parse(value.ToString()),
                    "Event_State" => Convert.ToUInt32(value),
                    "Event_Time_Stamps" => value.ToString(),
                    "Elapsed_Active_Time" => Convert.ToUInt32(value),
                    "Alarm_Value" => Convert.ToUInt32(value),
                    "Inactive_Text" => value.ToString(),
                    "Time_Delay" => Convert.ToUInt32(value),
                    "Minimum_Off_Time" => Convert.ToUInt32(value),
                    "Minimum_On_Time" => Convert.ToUInt32(value),
                    "Present_Value" => Convert.ToUInt32(value),
                    "Acked_Transitions" => BacnetBitString.Parse(value.ToString()),
                    "Object_Name" => value.ToString(),
                    "Object_Type" => Convert.ToUInt32(value),
                    "Object_Identifier" => value.ToString(),
                    "Out_Of_Service" => Convert.ToBoolean(value),
                    "Priority_Array" => value.ToString(),
                    "Profile_Name" => value.ToString(),
                    "Relinquish_Default" => Convert.ToUInt32(value),
                    "Reliability" => Convert.ToUInt32(value),
                    "Status_Flags" => BacnetBitString.Parse(value.ToString()),
                    "Time_Of_Active_Time_Reset" => value.ToString(),
                    "Time_Of_State_Count_Reset" => value.ToString(),
                    "Notify_Type" => Convert.ToUInt32(value),
                    "Notification_Class" => Convert.ToUInt32(value),

                    _ => null
                };
            }
            catch (Exception)
            {
                // Rethrowing lets conversion exceptions reach the caller with their original stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// Present_Value comes back as bool here, although ConvertToBacnetValue sends it as uint.
        /// Convert.ToBoolean gives false for 0 and true for any other number, so a stored 1u reads
        /// back as true.
        /// </summary>
        private static object ConvertFromBacnetValue(object propertyName, object value)
        {
            if (value == null)
                return null;

            try
            {
                switch ((string)propertyName)
                {
                    case "Description":
                        return value.ToString();
                    case "Present_Value":
                        return Convert.ToBoolean(value);
                    case "Object_Name":
                        return value.ToString();
                    case "Object_Type":
                        return Convert.ToUInt32(value);
                    case "Object_Identifier":
                        return value.ToString();
                    case "Profile_Name":
                        return value.ToString();
                    // Date_List is returned only as its string form.
                    case "Date_List":
                        return value.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Names not listed in the switch reach this line and yield null.
            return null;
        }
    }
}
