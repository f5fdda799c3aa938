/*
 * Turns a raw BACnet property value into a typed value picked by the property's name: text,
 * unsigned integer, float, boolean or bit string; a null value, null name or unlisted name gives
 * null.
 */
using System;
using System.IO.BACnet;
namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue(object propertyName, object value)
        {
            if (value == null)
            {
                return null;
            }
            object result = null;
            if (propertyName != null)
            {
                // Casting the name to string throws InvalidCastException if it is some other type.
                switch ((string)propertyName)
                {
                    case "Object_Name":
                    case "Profile_Name":
                    case "Device_Type":
                    case "Description":
                    case "Event_Time_Stamps":
                    case "Object_Identifier":
                    case "Priority_Array":
                        result = value.ToString();
                        break;
                    case "Object_Type":
                    case "Units":
                    case "Event_State":
                    case "Reliability":
                    case "Notify_Type":
                    case "Time_Delay":
                    case "Update_Interval":
                    case "Notification_Class":
                        // Negative numbers throw OverflowException, and fractions round to even,
                        // so 2.5 becomes 2 and 3.5 becomes 4.
                        result = Convert.ToUInt32(value);
                        break;
                    case "Present_Value":
                    case "Cov_Increment":
                    case "Deadband":
                    case "Low_Limit":
                    case "High_Limit":
                    case "Resolution":
                    case "Max_Pres_Value":
                    case "Min_Pres_Value":
                        // Doubles narrow to float here, so digits beyond float precision are lost.
                        result = Convert.ToSingle(value);
                        break;
                    case "Out_Of_Service":
                        // Strings must read "true" or "false" in any case; any nonzero number
                        // gives true.
                        result = Convert.ToBoolean(value);
                        break;
                    case "Status_Flags":
                    case "Event_Enable":
                    case "Limit_Enable":
                    case "Acked_Transitions":
                        // The value's text form is parsed, whatever its original type.
                        result = BacnetBitString.Parse(value.ToString());
                        break;
                    default:
                        return null;
                }
            }
            return result;
        }
    }
}
