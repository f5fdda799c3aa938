/*
 * Turns a trend-log property name given as text into the BACnet property identifier enum from the
 * System.IO.BACnet library. The one private static lookup is a pure function that keeps no shared
 * state, so calls need no set order. Other code in the partial class passes in the name and gets
 * back an enum value it can use in a property request. Names must match exactly, and a name that
 * is not recognised still returns a valid identifier instead of throwing.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The parameter is object rather than string, so any value can be passed. Only a string
        /// whose characters exactly equal a case label selects that property: "Buffer_Size" gives
        /// PROP_BUFFER_SIZE, but "buffer_size" or " Buffer_Size" falls through to default.
        /// </summary>
        private static BacnetPropertyIds TrendLogPropertyId(object propertyName)
        {
            // Each string label is a constant pattern, so the comparison is ordinal and
            // case-sensitive. A null, a boxed number or an enum value matches no label and reaches
            // default without an exception.
            switch (propertyName)
            {
            case "Record_Count":
            {
                return BacnetPropertyIds.PROP_RECORD_COUNT;
            }
            case "Event_Time_Stamps":
            {
                return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
            }
            // default returns this same value, so a caller that gets PROP_OBJECT_IDENTIFIER cannot
            // tell whether the input was "Object_Identifier" or a name that was not recognised.
            case "Object_Identifier":
            {
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
            case "Event_Message_Texts_Config":
            {
                return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
            }
            case "Notification_Class":
            {
                return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
            }
            case "Log_Device_Object_Property":
            {
                return BacnetPropertyIds.PROP_LOG_DEVICE_OBJECT_PROPERTY;
            }
            case "Notification_Threshold":
            {
                return BacnetPropertyIds.PROP_NOTIFICATION_THRESHOLD;
            }
            case "Total_Record_Count":
            {
                return BacnetPropertyIds.PROP_TOTAL_RECORD_COUNT;
            }
            case "Description":
            {
                return BacnetPropertyIds.PROP_DESCRIPTION;
            }
            // Labels keep the mixed casing written here, such as "Cov" rather than "COV", and the
            // input has to use that casing to match.
            case "Client_Cov_Increment":
            {
                return BacnetPropertyIds.PROP_CLIENT_COV_INCREMENT;
            }
            case "Align_Intervals":
            {
                return BacnetPropertyIds.PROP_ALIGN_INTERVALS;
            }
            case "Event_Enable":
            {
                return BacnetPropertyIds.PROP_EVENT_ENABLE;
            }
            case "Last_Notify_Record":
            {
                return BacnetPropertyIds.PROP_LAST_NOTIFY_RECORD;
            }
            case "Event_Detection_Enable":
            {
                return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
            }
            case "Records_Since_Notification":
            {
                return BacnetPropertyIds.PROP_RECORDS_SINCE_NOTIFICATION;
            }
            case "Trigger":
            {
                return BacnetPropertyIds.PROP_TRIGGER;
            }
            case "Stop_When_Full":
            {
                return BacnetPropertyIds.PROP_STOP_WHEN_FULL;
            }
            case "Acked_Transitions":
            {
                return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
            }
            case "Event_Message_Texts":
            {
                return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
            }
            case "Buffer_Size":
            {
                return BacnetPropertyIds.PROP_BUFFER_SIZE;
            }
            case "Log_Interval":
            {
                return BacnetPropertyIds.PROP_LOG_INTERVAL;
            }
            case "Cov_Resubscription_Interval":
            {
                return BacnetPropertyIds.PROP_COV_RESUBSCRIPTION_INTERVAL;
            }
            case "Status_Flags":
            {
                return BacnetPropertyIds.PROP_STATUS_FLAGS;
            }
            case "Event_State":
            {
                return BacnetPropertyIds.PROP_EVENT_STATE;
            }
            case "Reliability":
            {
                return BacnetPropertyIds.PROP_RELIABILITY;
            }
            case "Notify_Type":
            {
                return BacnetPropertyIds.PROP_NOTIFY_TYPE;
            }
            case "Interval_Offset":
            {
                return BacnetPropertyIds.PROP_INTERVAL_OFFSET;
            }
            case "Start_Time":
            {
                return BacnetPropertyIds.PROP_START_TIME;
            }
            case "Stop_Time":
            {
                return BacnetPropertyIds.PROP_STOP_TIME;
            }
            case "Logging_Type":
            {
                return BacnetPropertyIds.PROP_LOGGING_TYPE;
            }
            case "Profile_Name":
            {
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            }
            case "Object_Name":
            {
                return BacnetPropertyIds.PROP_OBJECT_NAME;
            }
            case "Object_Type":
            {
                return BacnetPropertyIds.PROP_OBJECT_TYPE;
            }
            case "Enable":
            {
                return BacnetPropertyIds.PROP_ENABLE;
            }
            // Input that matches no label falls back to the object identifier. BACnet requires
            // this property on every object, so the returned value still names a property that a
            // device object has.
            default:
            {
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
            }
        }
    }
}
