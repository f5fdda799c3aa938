/*
 * Converts a raw BACnet property value into a C# type chosen by the property's name: float, int,
 * bit string, string, bool or uint. Names it does not list return null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    /// <summary> bacnet转换帮助类 </summary>
    public partial class BacnetConverterHelper
    {
        /// <summary> 解析bacnet原生对象成c#类型 </summary>
        private static object ConvertPropertyValue10(object propertyName, object value)
        {
            // A null value returns null before the name is looked at, so even a non-string name
            // does not throw here.
            if (value == null) return null;
            try
            {
                // The name must be a string, or the cast throws InvalidCastException. A null name
                // matches no case and falls to default.
                switch ((string)propertyName)
                {
                    // 浮点型
                    case "Present_Value":
                    case "Tracking_Value":
                        // For example, a double 21.5 becomes 21.5f.
                        return Convert.ToSingle(value);
                    // 整型
                    case "Time_Delay":
                        return Convert.ToInt32(value);
                    case "Acked_Transitions":
                    case "Event_Enable":
                    case "Status_Flags":
                        // Parses the value's ToString text into a BacnetBitString.
                        return BacnetBitString.Parse(value.ToString());
                    // 规范为String
                    case "Object_Identifier":
                    case "Object_Name":
                    case "Profile_Name":
                    case "Member_Of":
                    case "Zone_Members":
                    case "Device_Type":
                    case "Event_Message_Texts":
                    case "Event_Message_Texts_Config":
                    case "Description":
                    case "Event_Time_Stamps":
                    case "Life_Safety_Alarm_Values":
                    case "Accepted_Modes":
                        return value.ToString();
                    // Bool类型
                    case "Out_Of_Service":
                        return System.Convert.ToBoolean(value);
                    case "Object_Type":
                    case "Notification_Class":
                    case "Notify_Type":
                    case "Time_Delay_Normal":
                    case "Event_State":
                    case "Reliability":
                    case "Operation_Expected":
                    case "Maintenance_Required":
                    case "Silenced":
                    case "Alarm_Values":
                    case "Fault_Values":
                    case "Mode":
                        // For example, an integer 2 becomes 2u. Negative numbers throw
                        // OverflowException.
                        return Convert.ToUInt32(value);
                    default:
                        // Unlisted property names return null, the same result as a null value.
                        return null;
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so conversion errors reach the
                // caller unchanged.
                throw;
            }
        }
    }
}
