/*
 * Converts a raw value for a named BACnet property into the .NET type that property is stored as:
 * Int32, Single, string, BacnetBitString, UInt32 or Boolean. The property name alone chooses the
 * conversion, and names outside the listed cases yield null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue11(object propertyName, object value)
        {
            switch(value)
            {
                // A null value returns null before the name is looked at, so a known property with
                // no value is not converted.
                case null: return null;
                default:
                    // A property name that is not a string becomes null here and falls to the
                    // default case.
                    switch (propertyName as string)
                    {
                        case "Derivate_Constant_Units":
                        case "Integral_Constant_Units":
                        case "Controlled_Variable_Units":
                        case "Action":
                        case "Output_Units":
                        case "Proportional_Constant_Units":
                        case "Priority_For_Writing":
                        case "Update_Interval":
                        case "Time_Delay":
                            // Convert.ToInt32 rounds fractional numbers to even, so 2.5 becomes 2.
                            // Text that is not an integer throws FormatException, and an
                            // out-of-range value throws OverflowException.
                            return Convert.ToInt32(value);
                            
                        case "Cov_Increment":
                        case "Setpoint":
                        case "Proportional_Constant":
                        case "Integral_Constant":
                        case "Error_Limit":
                        case "Deadband":
                        case "Controlled_Variable_Value":
                        case "Bias":
                        case "Derivate_Constant":
                        case "Minimum_Output":
                        case "Maximum_Output":
                        case "Present_Value":
                            // A string such as "21.5" is parsed using the current culture's number
                            // format.
                            return Convert.ToSingle(value);
                            
                        case "Object_Name":
                        case "Description":
                        case "Profile_Name":
                        case "Object_Identifier":
                        case "Event_Time_Stamps":
                        case "Setpoint_Reference":
                        case "Event_Message_Texts":
                        case "Event_Message_Texts_Config":
                        case "Controlled_Variable_Reference":
                        case "Manipulated_Variable_Reference":
                            // Identifiers, references and time stamps are kept only as their
                            // ToString() text.
                            return value.ToString();
                            
                        case "Status_Flags":
                        case "Acked_Transitions":
                        case "Event_Enable":
                            // The value is turned into text first, so it must be in a form
                            // BacnetBitString.Parse accepts.
                            return BacnetBitString.Parse(value.ToString());

                        case "Reliability":
                        case "Event_State":
                        case "Notify_Type":
                        case "Object_Type":
                        case "Time_Delay_Normal":
                        case "Notification_Class":
                            // A negative value throws OverflowException here.
                            return Convert.ToUInt32(value);
                            
                        case "Out_Of_Service":
                        case "Event_Detection_Enable":
                            // Numbers become true when non-zero, and strings must read "True" or
                            // "False" in any case.
                            return Convert.ToBoolean(value);

                        default:
                            // An unknown property name returns null, the same result as a null
                            // value.
                            return null;
                    }
            }
        }
    }
}
