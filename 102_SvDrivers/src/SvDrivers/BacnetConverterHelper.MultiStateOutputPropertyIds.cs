/*
 * Translates a property name written as capitalised words joined by underscores into the matching
 * System.IO.BACnet property identifier enum value. The method is private and static inside a
 * partial helper class, so only code within that class can call it, passing the name boxed as an
 * object.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Returns the enum member for one of 27 known names. Matching is exact and case-sensitive,
        /// so "present_value" or "Present Value" falls through to the default.
        /// </summary>
        private static BacnetPropertyIds ParsePropertyId(object value)
        {
            // The cast throws InvalidCastException when value is a non-string object. A null
            // reference casts to a null string, which matches no case and reaches the default.
            switch ((string)value)
            {
                case "Acked_Transitions": return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Current_Command_Priority": return BacnetPropertyIds.PROP_CURRENT_COMMAND_PRIORITY;
                case "Description": return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Device_Type": return BacnetPropertyIds.PROP_DEVICE_TYPE;
                case "Event_Enable": return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_Detection_Enable": return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Event_Message_Texts": return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config": return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_State": return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps": return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Feedback_Value": return BacnetPropertyIds.PROP_FEEDBACK_VALUE;
                case "Notification_Class": return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Notify_Type": return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Number_Of_States": return BacnetPropertyIds.PROP_NUMBER_OF_STATES;
                case "Object_Identifier": return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name": return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type": return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Out_Of_Service": return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Present_Value": return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Priority_Array": return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                case "Profile_Name": return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Reliability": return BacnetPropertyIds.PROP_RELIABILITY;
                case "Relinquish_Default": return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                case "State_Text": return BacnetPropertyIds.PROP_STATE_TEXT;
                case "Status_Flags": return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay": return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Time_Delay_Normal": return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                // Any unrecognised name yields PROP_OBJECT_IDENTIFIER, the same result as
                // "Object_Identifier", so a caller cannot tell a misspelt name from a real request
                // for that property.
                default: return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
