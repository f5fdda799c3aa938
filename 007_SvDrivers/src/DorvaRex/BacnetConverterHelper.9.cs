/*
 * Converts a BACnet property value to the .NET type chosen by the property's name, using two
 * static lookups in the same partial class. Each method returns null for a null value, a null name
 * or a name it does not list. Conversion errors such as FormatException or OverflowException reach
 * the caller unchanged. The two tables differ: Present_Value becomes a uint in
 * ConvertPropertyValue9 but a bool in ReadPropertyValue.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The name picks the target type. For example, Time_Delay with "30" yields 30u,
        /// Status_Flags parses the value's text as a bit string, and Object_Name returns
        /// ToString().
        /// </summary>
        private static object ConvertPropertyValue9(object propertyName, object objectValue)
        {
            if (objectValue == null)
                return null;
            try
            {
                if (propertyName != null)
                {
                    // The cast throws InvalidCastException if the name is not a string; because it
                    // sits inside the try, the exception reaches the caller.
                    switch ((string)propertyName)
                    {
                        case "Out_Of_Service":
                            return Convert.ToBoolean(objectValue);
                        case "Alarm_Value":
                        case "Notify_Type":
                        case "Reliability":
                        case "Event_State":
                        case "Object_Type":
                        case "Time_Delay":
                        case "Present_Value":
                        case "Minimum_On_Time":
                        case "Minimum_Off_Time":
                        case "Notification_Class":
                        case "Relinquish_Default":
                        case "Elapsed_Active_Time":
                        case "Change_Of_State_Count":
                            // Convert.ToUInt32 throws for negative numbers or non-numeric text;
                            // for example, "-1" gives OverflowException.
                            return Convert.ToUInt32(objectValue);
                        case "Status_Flags":
                        case "Event_Enable":
                        case "Acked_Transitions":
                            return BacnetBitString.Parse(objectValue.ToString());
                        case "Object_Name":
                        case "Description":
                        case "Active_Text":
                        case "Profile_Name":
                        case "Inactive_Text":
                        case "Priority_Array":
                        case "Object_Identifier":
                        case "Event_Time_Stamps":
                        case "Change_Of_State_Time":
                        case "Time_Of_State_Count_Reset":
                        case "Time_Of_Active_Time_Reset":
                            return objectValue.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
            return null;
        }

        private static object ReadPropertyValue(object proprtyName, object value)
        {
            if (value == null)
                return null;
            object result = null;
            try
            {
                if (proprtyName != null)
                {
                    // Names not listed leave result null. Present_Value here must be convertible
                    // to bool, such as "True" or 1.
                    switch ((string)proprtyName)
                    {
                        case "Object_Name":
                        case "Description":
                        case "Object_Identifier":
                        case "Profile_Name":
                        case "Date_List":
                            result = value.ToString();
                            break;

                        case "Object_Type":
                            result = Convert.ToUInt32(value);
                            break;
                        case "Present_Value":
                            result = Convert.ToBoolean(value);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
            return result;
        }
    }
}
