/*
 * Converts a loosely typed value into the .NET type chosen by its BACnet property name: a string,
 * unsigned or signed integer, boolean, bit string or float.
 */
using System;
using System.IO.BACnet;


namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {

        // Converts a value to the type expected by the named BACnet property; unknown properties are read as float
        private static object ConvertPropertyValue(object propertyName, object value)
        {
            // Checked first because the Convert calls turn null into 0 or false, which would hide
            // a missing value.
            if (value == null)
            {
                return null;
            }

            // A property name that is not a string throws InvalidCastException here, while a null
            // name falls to the float default.
            switch ((string)propertyName)
            {
                case "Object_Identifier":
                case "Object_Name":
                case "Description":
                case "Device_Type":
                case "Value_Change_Time":
                case "Event_Time_Stamps":
                case "Profile_Name":
                    return value.ToString();

                case "Object_Type":
                case "Present_Value":
                case "Event_State":
                case "Reliability":
                case "Units":
                case "Prescale":
                case "Max_Pres_Value":
                case "Value_Set":
                case "Pulse_Rate":
                case "High_Limit":
                case "Limit_Monitoring_Interval":
                case "Notification_Class":
                case "Time_Delay":
                case "Notify_Type":
                    // A negative or fractional-looking input such as "-1" throws OverflowException
                    // or FormatException instead of wrapping.
                    return System.Convert.ToUInt32(value);

                case "Value_Before_Change":
                    return System.Convert.ToInt32(value);

                case "Out_Of_Service":
                    return System.Convert.ToBoolean(value);

                case "Status_Flags":
                case "Limit_Enable":
                case "Event_Enable":
                case "Acked_Transitions":
                    // The value's text form is parsed, so bit strings are read from their string
                    // representation.
                    return BacnetBitString.Parse(value.ToString());

                case "Scale":
                default:
                    return System.Convert.ToSingle(value);
            }
        }
    }
}
