/*
 * Translates property names, given as objects holding strings, into BacnetPropertyIds values
 * through two independent lookup tables. Each lookup sends a null input, an unrecognised name and
 * the explicit "Object_Identifier" name to PROP_OBJECT_IDENTIFIER, so callers cannot tell a miss
 * from a real request for the identifier. The two methods share no state and can be called in any
 * order.
 */
using System;
using System.IO.BACnet;
using StringBuilder = System.Text.StringBuilder;
using System.Text;
using Environment = System.Environment;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Resolves the names accepted for one object's property set, a smaller table than
        /// LookupPropertyId's; Priority, Ack_Required and Recipient_List resolve only here.
        /// </summary>
        private static BacnetPropertyIds NotificationClassPropertyId(object i)
        {
            // A null input returns the same value the default branch would give, before the cast
            // is reached.
            if (i == null)
            {
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }

            // The cast throws InvalidCastException for any non-string input, such as a boxed
            // integer. Matching is exact and case-sensitive, so "priority" does not match
            // "Priority" and resolves to PROP_OBJECT_IDENTIFIER.
            switch ((string)i)
            {
                case "Priority":
                    return BacnetPropertyIds.PROP_PRIORITY;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Ack_Required":
                    return BacnetPropertyIds.PROP_ACK_REQUIRED;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Recipient_List":
                    return BacnetPropertyIds.PROP_RECIPIENT_LIST;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                // Sharing a branch with default means a misspelled name silently yields the
                // identifier property instead of failing.
                case "Object_Identifier":
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }

        /// <summary>
        /// Same contract as NotificationClassPropertyId over a larger set of names. Both methods list
        /// Description, Object_Name, Object_Type, Profile_Name and Notification_Class, so a change
        /// to one of those mappings must be made in both or the two lookups will disagree.
        /// </summary>
        private static BacnetPropertyIds LookupPropertyId(object i)
        {
            // Null is handled the same way as in NotificationClassPropertyId, returning the
            // fallback identifier.
            if (i == null)
            {
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }

            // Names absent from this table fall through to the default, so "Priority", which
            // NotificationClassPropertyId maps to PROP_PRIORITY, returns PROP_OBJECT_IDENTIFIER
            // here.
            switch ((string)i)
            {
                case "State_Text":
                    return BacnetPropertyIds.PROP_STATE_TEXT;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Alarm_Values":
                    return BacnetPropertyIds.PROP_ALARM_VALUES;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Fault_Values":
                    return BacnetPropertyIds.PROP_FAULT_VALUES;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Priority_Array":
                    return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                case "Number_Of_States":
                    return BacnetPropertyIds.PROP_NUMBER_OF_STATES;
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Relinquish_Default":
                    return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                // As in the smaller table, any unmatched string ends here with no error raised.
                case "Object_Identifier":
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
