/*
 * Maps property names given as strings to the BACnet library's property identifiers, using two
 * independent lookup tables with overlapping entries. Both helpers cast the argument to string and
 * switch on it with exact, case-sensitive matching. Any name a table does not list yields
 * PROP_OBJECT_IDENTIFIER instead of an error.
 */
using System.IO.BACnet;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// Resolves names from the larger table, which includes event, alarm, state and priority-array
    /// properties. For example, "Present_Value" gives PROP_PRESENT_VALUE, but "present_value" gives
    /// PROP_OBJECT_IDENTIFIER.
    /// </summary>
    private static BacnetPropertyIds ParsePropertyId2(object i)
    {
        // A non-string argument throws InvalidCastException here, while null passes the cast and
        // reaches the default branch.
        switch ((string) i)
        {
            case "Acked_Transitions":
                return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
            case "Alarm_Values":
                return BacnetPropertyIds.PROP_ALARM_VALUES;
            case "Description":
                return BacnetPropertyIds.PROP_DESCRIPTION;
            case "Event_Enable":
                return BacnetPropertyIds.PROP_EVENT_ENABLE;
            case "Event_State":
                return BacnetPropertyIds.PROP_EVENT_STATE;
            case "Event_Time_Stamps":
                return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
            case "Fault_Values":
                return BacnetPropertyIds.PROP_FAULT_VALUES;
            case "Notification_Class":
                return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
            case "Notify_Type":
                return BacnetPropertyIds.PROP_NOTIFY_TYPE;
            case "Number_Of_States":
                return BacnetPropertyIds.PROP_NUMBER_OF_STATES;
            case "Object_Identifier":
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            case "Object_Name":
                return BacnetPropertyIds.PROP_OBJECT_NAME;
            case "Object_Type":
                return BacnetPropertyIds.PROP_OBJECT_TYPE;
            case "Out_Of_Service":
                return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
            case "Present_Value":
                return BacnetPropertyIds.PROP_PRESENT_VALUE;
            case "Priority_Array":
                return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
            case "Profile_Name":
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            case "Reliability":
                return BacnetPropertyIds.PROP_RELIABILITY;
            case "Relinquish_Default":
                return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
            case "State_Text":
                return BacnetPropertyIds.PROP_STATE_TEXT;
            case "Status_Flags":
                return BacnetPropertyIds.PROP_STATUS_FLAGS;
            case "Time_Delay":
                return BacnetPropertyIds.PROP_TIME_DELAY;
            // The fallback makes an unknown name indistinguishable from "Object_Identifier" in the
            // result.
            default:
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
    }

    /// <summary>
    /// Resolves names from a smaller table. Ack_Required, Priority and Recipient_List appear only
    /// here, so "Priority" maps to PROP_PRIORITY here but falls back to PROP_OBJECT_IDENTIFIER in
    /// ParsePropertyId2.
    /// </summary>
    private static BacnetPropertyIds ParseAlternatePropertyId(object i)
    {
        switch ((string) i)
        {
            case "Ack_Required":
                return BacnetPropertyIds.PROP_ACK_REQUIRED;
            case "Description":
                return BacnetPropertyIds.PROP_DESCRIPTION;
            case "Notification_Class":
                return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
            case "Object_Identifier":
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            case "Object_Name":
                return BacnetPropertyIds.PROP_OBJECT_NAME;
            case "Object_Type":
                return BacnetPropertyIds.PROP_OBJECT_TYPE;
            case "Priority":
                return BacnetPropertyIds.PROP_PRIORITY;
            case "Profile_Name":
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            case "Recipient_List":
                return BacnetPropertyIds.PROP_RECIPIENT_LIST;
            // This has the same fallback as ParsePropertyId2, so names listed only in the other
            // table also end up here.
            default:
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
    }
}
