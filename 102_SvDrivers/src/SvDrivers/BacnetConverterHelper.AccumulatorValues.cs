/*
 * Converts a raw value for a named accumulator property into the typed value that property takes:
 * text, a BACnet bit string, a signed or unsigned integer, a float or a boolean. The property name
 * picks the conversion, a null value gives back null, and any name not listed is treated as a
 * float.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
		/// <summary>
		/// Changes to correct values
		/// </summary>
		/// <param name="property">BNC Property</param>
		/// <param name="value">Object value</param>
		private static object ConvertAccumulatorValue(object property, object value)
        {
            // Returning early keeps null as null, because Convert methods would turn null into 0
            // or false.
            if (value == null)
                return null;

            // The cast throws if property is not a string, and a null property falls through to
            // the default case.
            switch ((string)property)
            {
                case "Profile_Name":
                case "Object_Name":
                case "Device_Type":
                    return value.ToString();

                case "Object_Identifier":
                    return value.ToString();

                case "Acked_Transitions":
                case "Status_Flags":
                case "Limit_Enable":
                    // The value's text form is parsed, so whatever is passed in must print as a
                    // bit string.
                    return BacnetBitString.Parse(value.ToString());


                case "Event_State":
                case "Present_Value":
                case "Value_Set":
                case "Time_Delay":
                case "Object_Type":
                    // A negative input such as -1 throws OverflowException here.
                    return Convert.ToUInt32(value);

                case "Value_Before_Change":
                    // This is the only signed integer case, so negative values pass through.
                    return Convert.ToInt32(value);

                case "Units":
                case "Notify_Type":
                    return Convert.ToUInt32(value);

                case "Prescale":
                case "Pulse_Rate":
                case "Max_Pres_Value":
                    return Convert.ToUInt32(value);

                case "Reliability":
                    return Convert.ToUInt32(value);

                case "Scale":
                    return Convert.ToSingle(value);

                case "Description":
                case "Value_Change_Time":
                case "Event_Time_Stamps":
                    return value.ToString();

                case "High_Limit":
                    return Convert.ToUInt32(value);

                case "Limit_Monitoring_Interval":
                    return Convert.ToSingle(value);

                case "Event_Enable":
                    return BacnetBitString.Parse(value.ToString());

                case "Notification_Class":
                    return Convert.ToUInt32(value);

                case "Out_Of_Service":
                    return Convert.ToBoolean(value);

                default:
                    // A non-numeric string, for example "abc", throws FormatException here.
                    return Convert.ToSingle(value);
            }
        }
    }
}
