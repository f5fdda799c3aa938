/*
 * Translates property names given as strings into BACnet property identifiers from the
 * System.IO.BACnet library, with one lookup for program objects and one for event-related objects.
 * Both lookups are private static members of the partial converter helper, keep no state, and can
 * be called in any order. Each matches the name exactly, case included, and maps any name it does
 * not list to the object identifier property instead of failing.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {

        /// <summary>
        /// Covers the fourteen property names listed for program objects; for example,
        /// "Program_State" yields PROP_PROGRAM_STATE, while "Present_Value" is not listed here and
        /// so yields PROP_OBJECT_IDENTIFIER.
        /// </summary>
        private static BacnetPropertyIds ProgramPropertyFromName(object name)
        {
            // The argument is cast, not converted: a non-string object throws
            // InvalidCastException, while null casts to a null string, matches no case and takes
            // the default branch.
            switch ((string)name)
            {
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Description_Of_Halt":
                    return BacnetPropertyIds.PROP_DESCRIPTION_OF_HALT;
                case "Instance_Of":
                    return BacnetPropertyIds.PROP_INSTANCE_OF;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Program_Change":
                    return BacnetPropertyIds.PROP_PROGRAM_CHANGE;
                case "Program_Location":
                    return BacnetPropertyIds.PROP_PROGRAM_LOCATION;
                case "Program_State":
                    return BacnetPropertyIds.PROP_PROGRAM_STATE;
                case "Reason_For_Halt":
                    return BacnetPropertyIds.PROP_REASON_FOR_HALT;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                // The fallback equals the result for "Object_Identifier", so a caller cannot tell
                // a misspelled or unsupported name, such as "description" in lower case, from a
                // real request for the identifier.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }

        /// <summary>
        /// Uses the same exact-match scheme as the program lookup over a wider list that adds
        /// value, limit, count, deadband and timing properties; names present in both lists, such
        /// as "Description" or "Status_Flags", return the same identifier from either method.
        /// </summary>
        private static BacnetPropertyIds EventPropertyFromName(object name)
        {
            // Same cast rule as the program lookup: non-string input throws, and null reaches the
            // default branch.
            switch ((string)name)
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
                // Unlisted names fall back to PROP_OBJECT_IDENTIFIER here as well, including
                // program-only ones; for example, "Program_State" maps to PROP_PROGRAM_STATE in
                // the program lookup but to PROP_OBJECT_IDENTIFIER in this one.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
