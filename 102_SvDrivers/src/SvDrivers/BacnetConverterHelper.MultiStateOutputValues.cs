/*
 * Converts a raw value into the .NET type a named BACnet multi-state output property takes: text,
 * float, boolean, bit string, unsigned or signed integer. The property name picks the conversion.
 * Null values, null names and unlisted names give null, and conversion errors reach the caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {


        private static object ConvertMultiStateOutputValue(object property, object value)
        {

            if (value == null)
                return null;

            try
            {
                // A property that is not a string makes the cast below throw InvalidCastException,
                // which the catch rethrows.
                if (property != null)
                    //Converting to OBJECT_PROPERTY 
                    switch ((string)property)
                    {
                        case "Description":
                        case "Object_Identifier":
                        case "Profile_Name":
                        case "Priority_Array":
                        case "Device_Type":
                        case "Object_Name":
                        case "Current_Command_Priority":
                        case "Event_Message_Texts":
                        case "Event_Message_Texts_Config":
                        case "Event_Time_Stamps":
                        case "State_Text":
                            return value.ToString();

                        case "Present_Value":
                        case "Relinquish_Default":
                            // Convert.ToSingle parses strings with the current culture, so "2"
                            // gives 2f.
                            return Convert.ToSingle(value);

                        case "Out_Of_Service":
                            return Convert.ToBoolean(value);

                        case "Status_Flags":
                        case "Event_Enable":
                        case "Acked_Transitions":
                            // The value is first turned into text, which BacnetBitString.Parse
                            // then reads.
                            return BacnetBitString.Parse(value.ToString());

                        case "Notify_Type":
                        case "Event_State":
                        case "Object_Type":
                        case "Time_Delay_Normal":
                        case "Number_Of_States":
                        case "Reliability":
                        case "Notification_Class":
                            // Negative or out-of-range numbers raise OverflowException here.
                            return Convert.ToUInt32(value);

                        case "Feedback_Value":
                        case "Time_Delay":

                            return Convert.ToInt32(value);
                    }


            }
            catch (Exception ex)
            {
                throw;
            }
            // Reached when property is null or names no listed case.
            return null;
        }


    }

}
