/*
 * Two private helpers convert a loosely typed value into the .NET type used for a named BACnet
 * field: one for object properties, one for event-related fields. Each casts the name to string,
 * picks a conversion by exact, case-sensitive match, and returns null for a null name, a null
 * value or an unlisted name.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        private static Object ParsePropertyValue(object i, object o)
        {
            try
            {
                if (i == null)
                    return null;
                if (o == null)
                    return null;
                // A name that is not a string throws InvalidCastException here.
                switch ((string)i)
                {
                    case "Time_Delay":
                    case "Event_State":
                    case "Notify_Type":
                    case "Object_Type":
                    case "Reliability":
                    case "Fault_Values":
                    case "Alarm_Values":
                    case "Present_Value":
                    case "Number_Of_States":
                    case "Notification_Class":
                    case "Relinquish_Default":
                        // Numbers and enumerations come back as uint, so "5" gives 5u; negative or
                        // non-numeric input throws.
                        return Convert.ToUInt32(o);
                    case "State_Text":
                    case "Description":
                    case "Object_Name":
                    case "Profile_Name":
                    case "Priority_Array":
                    case "Event_Time_Stamps":
                    case "Object_Identifier":
                        // Structured values such as Priority_Array and Event_Time_Stamps stay as
                        // plain text.
                        return o.ToString();
                    case "Status_Flags":
                    case "Event_Enable":
                    case "Acked_Transitions":
                        // The value's string form is parsed into a BacnetBitString.
                        return BacnetBitString.Parse(o.ToString());
                    case "Out_Of_Service":
                        // Convert.ToBoolean accepts "True"/"False" strings and treats any nonzero
                        // number as true.
                        return Convert.ToBoolean(o);
                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                // A bare throw passes the conversion error up with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Same scheme as ParsePropertyValue, but with the field names used for event settings.
        /// </summary>
        private static Object ParseEventValue(object i, object o)
        {
            try
            {
                if (i == null)
                    return null;
                if (o == null)
                    return null;
                switch ((string)i)
                {
                    case "Priority":
                    case "Object_Type":
                    case "Notification_Class":
                        return Convert.ToUInt32(o);
                    case "Object_Name":
                    case "Description":
                    case "Profile_Name":
                    case "Recipient_List":
                    case "Object_Identifier":
                        return o.ToString();
                    case "Ack_Required":
                        // Ack_Required is parsed as a bit string, like the flag properties.
                        return BacnetBitString.Parse(o.ToString());
                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
