/*
 * Converts a BACnet value to a typed result chosen by its property name: a string, uint, float,
 * bool or bit string. Null input and unlisted names both return null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertBacnetValue(object propertyName, object value)
        {
            if (value == null)
            {
                return null;
            }

            if (propertyName == null)
            {
                return null;
            }

            // The cast throws InvalidCastException if propertyName is not a string. Matching is
            // exact and case-sensitive.
            switch ((string)propertyName)
            {
                case "Object_Identifier":
                case "Description":
                case "Device_Type":
                case "Profile_Name":
                case "Priority_Array":
                case "Event_Time_Stamps":
                    return value.ToString();

                case "Object_Type":
                case "Units":
                case "Reliability":
                case "Notify_Type":
                case "Event_State":
                case "Time_Delay":
                case "Notification_Class":
                    // Convert.ToUInt32 throws OverflowException on negative or too-large numbers,
                    // such as -1.
                    return Convert.ToUInt32(value);

                case "Present_Value":
                case "Cov_Increment":
                case "High_Limit":
                case "Low_Limit":
                case "Deadband":
                case "Relinquish_Default":
                    return Convert.ToSingle(value);

                case "Out_Of_Service":
                    return Convert.ToBoolean(value);

                case "Status_Flags":
                case "Event_Enable":
                case "Limit_Enable":
                case "Acked_Transitions":
                    // The bit string is rebuilt from the value's ToString text, so that text must
                    // be in a form BacnetBitString.Parse accepts.
                    return BacnetBitString.Parse(value.ToString());

                // Because this also returns null, callers cannot tell an unlisted property from a
                // null value.
                default:
                    return null;
            }
        }
    }
}
