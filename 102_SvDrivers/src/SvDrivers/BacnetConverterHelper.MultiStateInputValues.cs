/*
 * Converts a raw property value of a multi-state input object into a typed value chosen by the
 * property name: a BacnetBitString for flag properties, float for Present_Value, strings for text
 * and identifier properties, and unsigned, signed or boolean values for the rest. A null value, a
 * null property id or an unlisted name yields null, and conversion errors reach the caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    /// <summary>
    /// Bacnet Helper Class to convert property values
    /// </summary>
    public partial class BacnetConverterHelper
    {
        // Convert to right value type.
        private static object ConvertMultiStateInputValue(object PropertyId, object PropertyValue)
        {
            if (PropertyValue == null)
                return null;

            try
            {
                if (PropertyId != null)
                {
                    // The id must be a string, since any other type makes this cast throw
                    // InvalidCastException.
                    string str = (string)PropertyId;
                    switch (str)
                    {
                        case "Status_Flags":
                        case "Event_Enable":
                        case "Acked_Transitions":
                            // Parses the value's ToString text into a bit string.
                            return BacnetBitString.Parse(PropertyValue.ToString());
                        case "Present_Value":
                            return Convert.ToSingle(PropertyValue);
                        case "Object_Identifier":
                        case "Description":
                        case "Profile_Name":
                        case "Device_Type":
                        case "Object_Name":
                        case "Event_Message_Texts":
                        case "Event_Message_Texts_Config":
                        case "State_Text":
                        case "Event_Time_Stamps":
                            return PropertyValue?.ToString();
                        case "Notification_Class":
                        case "Number_Of_States":
                        case "Object_Type":
                        case "Notify_Type":
                        case "Alarm_Values":
                        case "Fault_Values":
                        case "Reliability":
                        case "Time_Delay_Normal":
                        case "Event_State":
                            // Values below zero, such as -1, throw OverflowException here rather
                            // than wrapping.
                            return Convert.ToUInt32(PropertyValue);
                        case "Out_Of_Service":
                        case "Event_Detection_Enable":
                            return Convert.ToBoolean(PropertyValue);
                        case "Time_Delay":
                            return Convert.ToInt32(PropertyValue);
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace.
                throw;
            }
            // Reached when the property id is null or matches no case.
            return null;
        }
    }
}
