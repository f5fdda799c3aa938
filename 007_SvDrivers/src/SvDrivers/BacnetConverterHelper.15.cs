/*
 * Converts a raw value into the .NET type used for a named BACnet property, picking unsigned
 * integer, float, boolean, bit string or string by the property name, and returns null for null
 * input or names it does not list.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        //Convert object value to bacnet property
        // parms string propertyName - bacnet property name
        // parms object value - raw value to convert
        // returns value in correct type according to propertyName
        private static object ConvertPropertyValue3(object propertyName, object value)
        {
            // Returning early on null input keeps a null name out of the cast below.
            if (value == null || propertyName == null)
                return null;

            // The cast throws InvalidCastException for a non-string name, and matching is
            // case-sensitive, so "present_value" falls to default.
            switch ((string)propertyName)
            {
                case "Object_Type":
                case "Event_State":
                case "Reliability":
                case "Notification_Class":
                case "Units":
                case "Notify_Type":
                case "Time_Delay":
                    // Negative or non-numeric input throws; for example, -1 raises
                    // OverflowException, while "62" gives 62u.
                    return Convert.ToUInt32(value);

                case "Object_Name":
                    return value.ToString();

                case "Present_Value":
                case "Cov_Increment":
                case "Low_Limit":
                case "High_Limit":
                case "Resolution":
                case "Relinquish_Default":
                case "Min_Pres_Value":
                case "Max_Pres_Value":
                case "Deadband":
                    return Convert.ToSingle(value);

                case "Out_Of_Service":
                    return Convert.ToBoolean(value);

                case "Status_Flags":
                case "Acked_Transitions":
                case "Event_Enable":
                case "Limit_Enable":
                    // The text form of the value is parsed, so non-string inputs depend on their
                    // ToString output.
                    return BacnetBitString.Parse(value.ToString());

                case "Priority_Array":
                case "Event_Time_Stamps":
                case "Object_Identifier":
                case "Profile_Name":
                case "Description":
                case "Device_Type":
                    // These properties are returned as plain text, without structured parsing.
                    return value.ToString();

                default:
                    return null;

            }
        }
    }
}
