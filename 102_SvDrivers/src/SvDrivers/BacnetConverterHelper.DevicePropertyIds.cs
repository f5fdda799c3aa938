/*
 * Translates a device property name, passed as an untyped object, into the matching
 * BacnetPropertyIds value from the System.IO.BACnet library, so other members of the partial
 * BacnetConverterHelper class can address a device property by its text name. The lookup is a
 * single switch over exact name strings, with one fallback for any name that is not listed. It
 * keeps no state, so it can be called in any order.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Each listed name maps to exactly one property id. The names use underscores and
        /// capitalised words, such as Max_APDU_Length_Accepted, so callers must pass that exact
        /// form.
        /// </summary>
        private static BacnetPropertyIds DevicePropertyId(object name)
        {
            // The argument is cast, not converted. A non-string object such as a boxed number
            // throws InvalidCastException here. Null passes the cast, matches no case label and
            // reaches the default branch.
            switch ((string)name)
            {
                // Labels are compared with ordinal, case-sensitive equality. For example,
                // "location", or "Location " with a trailing space, does not match this label and
                // falls through to the default.
                case "Location":
                    return BacnetPropertyIds.PROP_LOCATION;
                case "Local_Date":
                    return BacnetPropertyIds.PROP_LOCAL_DATE;
                case "Local_Time":
                    return BacnetPropertyIds.PROP_LOCAL_TIME;
                case "Utc_Offset":
                    return BacnetPropertyIds.PROP_UTC_OFFSET;
                case "Model_Name":
                    return BacnetPropertyIds.PROP_MODEL_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Object_List":
                    return BacnetPropertyIds.PROP_OBJECT_LIST;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Vendor_Name":
                    return BacnetPropertyIds.PROP_VENDOR_NAME;
                case "Apdu_Timeout":
                    return BacnetPropertyIds.PROP_APDU_TIMEOUT;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "System_Status":
                    return BacnetPropertyIds.PROP_SYSTEM_STATUS;
                case "Align_Intervals":
                    return BacnetPropertyIds.PROP_ALIGN_INTERVALS;
                case "Interval_Offset":
                    return BacnetPropertyIds.PROP_INTERVAL_OFFSET;
                case "Protocol_Version":
                    return BacnetPropertyIds.PROP_PROTOCOL_VERSION;
                case "Database_Revision":
                    return BacnetPropertyIds.PROP_DATABASE_REVISION;
                case "Firmware_Revision":
                    return BacnetPropertyIds.PROP_FIRMWARE_REVISION;
                case "Last_Restore_Time":
                    return BacnetPropertyIds.PROP_LAST_RESTORE_TIME;
                // This label returns the same id as the default branch. A caller therefore cannot
                // tell from the result alone whether the name was recognised or not.
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Protocol_Revision":
                    return BacnetPropertyIds.PROP_PROTOCOL_REVISION;
                case "Vendor_Identifier":
                    return BacnetPropertyIds.PROP_VENDOR_IDENTIFIER;
                case "Configuration_Files":
                    return BacnetPropertyIds.PROP_CONFIGURATION_FILES;
                case "Last_Restart_Reason":
                    return BacnetPropertyIds.PROP_LAST_RESTART_REASON;
                case "Apdu_Segment_Timeout":
                    return BacnetPropertyIds.PROP_APDU_SEGMENT_TIMEOUT;
                case "Max_Segments_Accepted":
                    return BacnetPropertyIds.PROP_MAX_SEGMENTS_ACCEPTED;
                case "Number_Of_APDU_Retries":
                    return BacnetPropertyIds.PROP_NUMBER_OF_APDU_RETRIES;
                case "Time_Of_Device_Restart":
                    return BacnetPropertyIds.PROP_TIME_OF_DEVICE_RESTART;
                case "Device_Address_Binding":
                    return BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING;
                case "Backup_Failure_Timeout":
                    return BacnetPropertyIds.PROP_BACKUP_FAILURE_TIMEOUT;
                case "Segmentation_Supported":
                    return BacnetPropertyIds.PROP_SEGMENTATION_SUPPORTED;
                case "Structured_Object_List":
                    return BacnetPropertyIds.PROP_STRUCTURED_OBJECT_LIST;
                case "Daylight_Savings_Status":
                    return BacnetPropertyIds.PROP_DAYLIGHT_SAVINGS_STATUS;
                case "Active_Cov_Subscriptions":
                    return BacnetPropertyIds.PROP_ACTIVE_COV_SUBSCRIPTIONS;
                case "Max_APDU_Length_Accepted":
                    return BacnetPropertyIds.PROP_MAX_APDU_LENGTH_ACCEPTED;
                case "Protocol_Services_Supported":
                    return BacnetPropertyIds.PROP_PROTOCOL_SERVICES_SUPPORTED;
                case "Application_Software_Version":
                    return BacnetPropertyIds.PROP_APPLICATION_SOFTWARE_VERSION;
                case "Time_Synchronization_Interval":
                    return BacnetPropertyIds.PROP_TIME_SYNCHRONIZATION_INTERVAL;
                case "Restart_Notification_Supported":
                case "Restart_Notification_Recipients":
                    return BacnetPropertyIds.PROP_RESTART_NOTIFICATION_RECIPIENTS;
                case "Protocol_Object_Types_Supported":
                    return BacnetPropertyIds.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED;
                case "Time_Synchronization_Recipients":
                    return BacnetPropertyIds.PROP_TIME_SYNCHRONIZATION_RECIPIENTS;
                case "Utc_Time_Synchronization_Recipients":
                    return BacnetPropertyIds.PROP_UTC_TIME_SYNCHRONIZATION_RECIPIENTS;
                // Unknown, misspelt or null names are not reported as errors and no exception is
                // thrown for them. Instead they resolve to PROP_OBJECT_IDENTIFIER. For example,
                // "Serial_Number" is not listed above, so it returns PROP_OBJECT_IDENTIFIER.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
