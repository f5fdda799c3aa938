/*
 * Translates property names given as strings into BacnetPropertyIds values from the
 * System.IO.BACnet library. Two private lookups share one pattern: a switch over an object
 * argument, exact string constants as cases, and PROP_OBJECT_IDENTIFIER as the result for null and
 * for anything not listed. The first lookup covers general, status, event and fault properties,
 * and the second covers general properties plus those of file objects. Neither lookup throws, so
 * an unrecognised name yields the identifier property.
 */
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Maps a general or event-related property name to its id: "Event_State" gives
        /// PROP_EVENT_STATE, while "event_state" falls through to PROP_OBJECT_IDENTIFIER because
        /// matching is case-sensitive.
        /// </summary>
        private static BacnetPropertyIds GetPropertyIdByName(object i)
        {

            // A string constant case matches only when the argument is a string equal to it
            // ordinally, so any non-string argument, such as a boxed number, reaches the default.
            switch (i)
            {
                // Null gets the same result as the default branch, so a caller cannot tell a
                // missing name from an unknown one by the result.
                case null:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Object_Property_Reference":
                    return BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE;
                case "Event_Type":
                    return BacnetPropertyIds.PROP_EVENT_TYPE;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Fault_Type":
                    return BacnetPropertyIds.PROP_FAULT_TYPE;
                case "Fault_Parameters":
                    return BacnetPropertyIds.PROP_FAULT_PARAMETERS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Time_Delay_Normal":
                    return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Parameters":
                    return BacnetPropertyIds.PROP_EVENT_PARAMETERS;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
        /// <summary>
        /// Same lookup for file objects; event names such as "Event_State" are not listed here and
        /// come back as PROP_OBJECT_IDENTIFIER.
        /// </summary>
        private static BacnetPropertyIds ResolveFilePropertyId(object i)
        {
            switch (i)
            {
                case null:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                // GetPropertyIdByName does not list the file-specific names that follow (type,
                // size, access method, archive, read-only, record count, modification date).
                case "File_Type":
                    return BacnetPropertyIds.PROP_FILE_TYPE;
                case "File_Size":
                    return BacnetPropertyIds.PROP_FILE_SIZE;
                case "File_Access_Method":
                    return BacnetPropertyIds.PROP_FILE_ACCESS_METHOD;

                case "Archive":
                    return BacnetPropertyIds.PROP_ARCHIVE;
                case "Read_Only":
                    return BacnetPropertyIds.PROP_READ_ONLY;
                case "Record_Count":
                    return BacnetPropertyIds.PROP_RECORD_COUNT;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                  case "Modification_Date":
                    return BacnetPropertyIds.PROP_MODIFICATION_DATE;
                // Fallback for unlisted names and for non-string arguments.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
