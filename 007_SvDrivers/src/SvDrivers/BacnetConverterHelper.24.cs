/*
 * Turns a raw value into the .NET type used here for the named BACnet property, returning null
 * when either argument is null or the name is not listed.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue2(object propertyName, object value)
        {
            if (value == null || propertyName == null)
            {
                return null;
            }

            // The name is cast rather than converted, so a non-null name that is not a string
            // throws InvalidCastException.
            switch ((string)propertyName)
            {
                case "Present_Value":
                    // Convert applies the current culture, so "21.5" gives 21.5f, while unparsable
                    // text throws FormatException.
                    return Convert.ToSingle(value);
                case "Time_Delay":
                    return Convert.ToInt32(value);
                case "Out_Of_Service":
                case "Event_Detection_Enable":
                    return Convert.ToBoolean(value);
                case "Status_Flags":
                case "Event_Enable":
                case "Acked_Transitions":
                    return BacnetBitString.Parse(value.ToString());
                case "Reliability":
                case "Notify_Type":
                case "Event_State":
                case "Object_Type":
                case "Fault_Values":
                case "Alarm_Values":
                case "Number_Of_States":
                case "Time_Delay_Normal":
                case "Notification_Class":
                    // Enumerations and counts come back as uint, so a negative number such as -1
                    // throws OverflowException.
                    return Convert.ToUInt32(value);
                case "State_Text":
                case "Description":
                case "Device_Type":
                case "Object_Name":
                case "Profile_Name":
                case "Object_Identifier":
                case "Event_Time_Stamps":
                case "Event_Message_Texts":
                case "Event_Message_Texts_Config":
                    // Identifiers and timestamps are kept as their string form and are not parsed.
                    return value.ToString();
                default:
                    // Unlisted names return null, the same result as null input, so callers cannot
                    // tell the two cases apart.
                    return null;
            }
        }
    }
}
