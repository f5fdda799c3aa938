/*
 * Maps property names, written as capitalized words joined by underscores, to the BACnet library's
 * property identifier enum values. The lookup is a static switch on the exact text, so it keeps no
 * state and needs no particular call order.
 */
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        

        // BacnetPropertyIds
        static BacnetPropertyIds GetPropertyId(object i)
        {
            // The argument is cast, not converted: a non-string object throws
            // InvalidCastException, while null becomes a null string, matches no case label and
            // lands in the default branch.
            switch ((string)i)
            {
                // Labels are compared exactly and case-sensitively, so "acked_transitions" or
                // "Acked Transitions" with a space would not match and would fall through to the
                // default.
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Align_Intervals":
                    return BacnetPropertyIds.PROP_ALIGN_INTERVALS;
                case "Buffer_Size":
                    return BacnetPropertyIds.PROP_BUFFER_SIZE;
                case "Client_Cov_Increment":
                    return BacnetPropertyIds.PROP_CLIENT_COV_INCREMENT;
                case "Cov_Resubscription_Interval":
                    return BacnetPropertyIds.PROP_COV_RESUBSCRIPTION_INTERVAL;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Enable":
                    return BacnetPropertyIds.PROP_ENABLE;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Interval_Offset":
                    return BacnetPropertyIds.PROP_INTERVAL_OFFSET;
                case "Last_Notify_Record":
                    return BacnetPropertyIds.PROP_LAST_NOTIFY_RECORD;
                case "Log_Device_Object_Property":
                    return BacnetPropertyIds.PROP_LOG_DEVICE_OBJECT_PROPERTY;
                case "Log_Interval":
                    return BacnetPropertyIds.PROP_LOG_INTERVAL;
                case "Logging_Type":
                    return BacnetPropertyIds.PROP_LOGGING_TYPE;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Notification_Threshold":
                    return BacnetPropertyIds.PROP_NOTIFICATION_THRESHOLD;
                // This label and the default branch return the same enum value, so this case
                // changes nothing for callers that pass "Object_Identifier".
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Record_Count":
                    return BacnetPropertyIds.PROP_RECORD_COUNT;
                case "Records_Since_Notification":
                    return BacnetPropertyIds.PROP_RECORDS_SINCE_NOTIFICATION;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Start_Time":
                    return BacnetPropertyIds.PROP_START_TIME;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Stop_Time":
                    return BacnetPropertyIds.PROP_STOP_TIME;
                case "Stop_When_Full":
                    return BacnetPropertyIds.PROP_STOP_WHEN_FULL;
                case "Total_Record_Count":
                    return BacnetPropertyIds.PROP_TOTAL_RECORD_COUNT;
                case "Trigger":
                    return BacnetPropertyIds.PROP_TRIGGER;

                // Any unlisted name gives the same result as "Object_Identifier", so a caller
                // cannot tell a misspelled or unsupported name from a real request for the object
                // identifier; for example, "Present_Value" does not appear above and therefore
                // yields PROP_OBJECT_IDENTIFIER.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }





    }
}
