/*
 * Maps textual BACnet property names to values of the System.IO.BACnet property identifier enum,
 * as one piece of the partial BacnetConverterHelper class. A single static lookup takes the name
 * as an object and returns a fixed enum value for each recognised spelling, with one fallback
 * value for everything else.
 */
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Private and static, so only code inside BacnetConverterHelper can call it. Taking object
        /// rather than string lets callers pass an untyped value straight through without casting
        /// first.
        /// </summary>
        static BacnetPropertyIds PropertyIdFromName(object i)
        {
            // Each case is a constant pattern that matches only when i is a string exactly equal
            // to the literal, compared ordinally and case-sensitively. For example,
            // "present_value" or " Present_Value" with a leading space falls through to default.
            switch (i)
            {
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;                    
                case "Value_Set":
                    return BacnetPropertyIds.PROP_VALUE_SET;
                case "Units":
                    return BacnetPropertyIds.PROP_UNITS;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Prescale":
                    return BacnetPropertyIds.PROP_PRESCALE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Value_Before_Change":
                    return BacnetPropertyIds.PROP_VALUE_BEFORE_CHANGE;
                case "Value_Change_Time":
                    return BacnetPropertyIds.PROP_VALUE_CHANGE_TIME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "High_Limit":
                    return BacnetPropertyIds.PROP_HIGH_LIMIT;
                case "Limit_Enable":
                    return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                case "Limit_Monitoring_Interval":
                    return BacnetPropertyIds.PROP_LIMIT_MONITORING_INTERVAL;                
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;                
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;                
                case "Scale":
                    return BacnetPropertyIds.PROP_SCALE;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Pulse_Rate":
                    return BacnetPropertyIds.PROP_PULSE_RATE;
                case "Max_Pres_Value":
                    return BacnetPropertyIds.PROP_MAX_PRES_VALUE;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Device_Type":
                    return BacnetPropertyIds.PROP_DEVICE_TYPE;
                // Null, non-string values and unknown names all land here and yield the same
                // result as "Object_Identifier". The return value alone therefore cannot tell a
                // failed lookup from that name.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
