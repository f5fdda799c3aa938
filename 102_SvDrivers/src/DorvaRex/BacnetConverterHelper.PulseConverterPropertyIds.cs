/*
 * Translates a property name given as text into the matching BACnet property identifier from the
 * System.IO.BACnet enumeration, covering 33 names written as capitalised words joined by
 * underscores. Any other string, including null, resolves to the object identifier property rather
 * than raising an error.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Stateless lookup: the argument is declared as object but is read as a string, so the
        /// result depends only on the exact characters of that string.
        /// </summary>
        private static BacnetPropertyIds GetPropertyId(object propertyName)
        {
            // The explicit cast throws InvalidCastException when propertyName holds a non-string
            // value, such as a boxed number or enum, while a null reference casts to a null string
            // and falls through to the default branch. Each case label is compared with ordinal,
            // case-sensitive equality.
            switch ((string)propertyName)
            {
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Adjust_Value":
                    return BacnetPropertyIds.PROP_ADJUST_VALUE;
                case "Count":
                    return BacnetPropertyIds.PROP_COUNT;
                case "Count_Before_Change":
                    return BacnetPropertyIds.PROP_COUNT_BEFORE_CHANGE;
                case "Count_Change_Time":
                    return BacnetPropertyIds.PROP_COUNT_CHANGE_TIME;
                case "Cov_Increment":
                    return BacnetPropertyIds.PROP_COV_INCREMENT;
                case "Deadband":
                    return BacnetPropertyIds.PROP_DEADBAND;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "High_Limit":
                    return BacnetPropertyIds.PROP_HIGH_LIMIT;
                case "Input_Reference":
                    return BacnetPropertyIds.PROP_INPUT_REFERENCE;
                case "Limit_Enable":
                    return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                case "Low_Limit":
                    return BacnetPropertyIds.PROP_LOW_LIMIT;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                // Returns the same value as the default branch, so the caller cannot tell from the
                // result whether this name was requested or the name was unrecognised.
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
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Scale_Factor":
                    return BacnetPropertyIds.PROP_SCALE_FACTOR;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Time_Delay_Normal":
                    return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                case "Units":
                    return BacnetPropertyIds.PROP_UNITS;
                case "Update_Time":
                    return BacnetPropertyIds.PROP_UPDATE_TIME;
                // Catches every unmatched name, for example "present_value", which differs from
                // "Present_Value" only in case, so it returns PROP_OBJECT_IDENTIFIER instead of
                // PROP_PRESENT_VALUE.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
