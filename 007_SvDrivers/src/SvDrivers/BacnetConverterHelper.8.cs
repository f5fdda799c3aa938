/*
 * Turns a textual BACnet property key into the matching BacnetPropertyIds value from
 * System.IO.BACnet. It does this by testing the key against a fixed chain of exact string
 * comparisons. Any key that matches none of them resolves to PROP_OBJECT_IDENTIFIER. The method is
 * private and static inside a partial class, so only code in this class can call it, and it holds
 * no state between calls.
 */
namespace SvDrivers
{
    using System.IO.BACnet;

    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Takes the key as an object and casts it to string. The first equal literal in the chain
        /// decides the result, so the order of the branches only matters for speed, not for which
        /// value is returned. A non-string argument makes the cast throw InvalidCastException. A
        /// null argument passes the cast, matches no literal and reaches the final fallback.
        /// </summary>
        private static BacnetPropertyIds ResolvePropertyId(object me)
        {
            // The == operator on strings compares ordinally and is case-sensitive, so the caller
            // must supply keys in exactly this casing with underscores. For example,
            // "apdu_timeout" or "Apdu Timeout" match nothing and return PROP_OBJECT_IDENTIFIER.
            var casedKey = (string)me;
            if (casedKey == "Apdu_Segment_Timeout")
            {
                return BacnetPropertyIds.PROP_APDU_SEGMENT_TIMEOUT;
            }
            else if (casedKey == "Apdu_Timeout")
            {
                return BacnetPropertyIds.PROP_APDU_TIMEOUT;
            }
            else if (casedKey == "Align_Intervals")
            {
                return BacnetPropertyIds.PROP_ALIGN_INTERVALS;
            }
            else if (casedKey == "Application_Software_Version")
            {
                return BacnetPropertyIds.PROP_APPLICATION_SOFTWARE_VERSION;
            }
            else if (casedKey == "Daylight_Savings_Status")
            {
                return BacnetPropertyIds.PROP_DAYLIGHT_SAVINGS_STATUS;
            }
            else if (casedKey == "Description")
            {
                return BacnetPropertyIds.PROP_DESCRIPTION;
            }
            else if (casedKey == "Firmware_Revision")
            {
                return BacnetPropertyIds.PROP_FIRMWARE_REVISION;
            }
            else if (casedKey == "Interval_Offset")
            {
                return BacnetPropertyIds.PROP_INTERVAL_OFFSET;
            }
            else if (casedKey == "Last_Restart_Reason")
            {
                return BacnetPropertyIds.PROP_LAST_RESTART_REASON;
            }
            else if (casedKey == "Last_Restore_Time")
            {
                return BacnetPropertyIds.PROP_LAST_RESTORE_TIME;
            }
            else if (casedKey == "Local_Date")
            {
                return BacnetPropertyIds.PROP_LOCAL_DATE;
            }
            else if (casedKey == "Local_Time")
            {
                return BacnetPropertyIds.PROP_LOCAL_TIME;
            }
            else if (casedKey == "Location")
            {
                return BacnetPropertyIds.PROP_LOCATION;
            }
            else if (casedKey == "Max_APDU_Length_Accepted")
            {
                // The key spells APDU in upper case here and in Number_Of_APDU_Retries, but in
                // title case in Apdu_Timeout and Apdu_Segment_Timeout, so each key must be written
                // exactly as its own literal.
                return BacnetPropertyIds.PROP_MAX_APDU_LENGTH_ACCEPTED;
            }
            else if (casedKey == "Max_Segments_Accepted")
            {
                return BacnetPropertyIds.PROP_MAX_SEGMENTS_ACCEPTED;
            }
            else if (casedKey == "Model_Name")
            {
                return BacnetPropertyIds.PROP_MODEL_NAME;
            }
            else if (casedKey == "Number_Of_APDU_Retries")
            {
                return BacnetPropertyIds.PROP_NUMBER_OF_APDU_RETRIES;
            }
            else if (casedKey == "Object_Identifier")
            {
                // This branch returns the same value as the final fallback, so a caller cannot
                // tell a real Object_Identifier request from an unrecognised key by the result
                // alone.
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
            else if (casedKey == "Object_List")
            {
                return BacnetPropertyIds.PROP_OBJECT_LIST;
            }
            else if (casedKey == "Object_Name")
            {
                return BacnetPropertyIds.PROP_OBJECT_NAME;
            }
            else if (casedKey == "Object_Type")
            {
                return BacnetPropertyIds.PROP_OBJECT_TYPE;
            }
            else if (casedKey == "Protocol_Version")
            {
                // Protocol_Version and Protocol_Revision are separate keys and resolve to two
                // different property identifiers.
                return BacnetPropertyIds.PROP_PROTOCOL_VERSION;
            }
            else if (casedKey == "Protocol_Revision")
            {
                return BacnetPropertyIds.PROP_PROTOCOL_REVISION;
            }
            else if (casedKey == "Protocol_Services_Supported")
            {
                return BacnetPropertyIds.PROP_PROTOCOL_SERVICES_SUPPORTED;
            }
            else if (casedKey == "Profile_Name")
            {
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            }
            else if(casedKey == "System_Status")
            {
                return BacnetPropertyIds.PROP_SYSTEM_STATUS;
            }
            else if(casedKey == "Utc_Offset")
            {
                // Unlike the other keys, this literal writes Utc in mixed case, so "UTC_Offset"
                // does not match it and falls through to PROP_OBJECT_IDENTIFIER. The same holds
                // for Utc_Time_Synchronization_Recipients.
                return BacnetPropertyIds.PROP_UTC_OFFSET;
            }
            else if(casedKey == "Active_Cov_Subscriptions")
            {
                return BacnetPropertyIds.PROP_ACTIVE_COV_SUBSCRIPTIONS;
            }
            else if(casedKey == "Configuration_Files")
            {
                return BacnetPropertyIds.PROP_CONFIGURATION_FILES;
            }
            else if(casedKey == "Database_Revision")
            {
                return BacnetPropertyIds.PROP_DATABASE_REVISION;
            }
            else if(casedKey == "Device_Address_Binding")
            {
                return BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING;
            }
            else if (casedKey == "Protocol_Object_Types_Supported")
            {
                return BacnetPropertyIds.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED;
            }
            else if (casedKey == "Restart_Notification_Supported" || casedKey == "Restart_Notification_Recipients")
            {
                // Two different keys reach this branch. Both Restart_Notification_Supported and
                // Restart_Notification_Recipients resolve to PROP_RESTART_NOTIFICATION_RECIPIENTS,
                // so the mapping from key to identifier is many-to-one here.
                return BacnetPropertyIds.PROP_RESTART_NOTIFICATION_RECIPIENTS;
            }
            else if (casedKey == "Segmentation_Supported")
            {
                return BacnetPropertyIds.PROP_SEGMENTATION_SUPPORTED;
            } 
            else if (casedKey == "Structured_Object_List")
            {
                return BacnetPropertyIds.PROP_STRUCTURED_OBJECT_LIST;
            }
            else if (casedKey == "Time_Of_Device_Restart")
            {
                return BacnetPropertyIds.PROP_TIME_OF_DEVICE_RESTART;
            }
            else if (casedKey == "Time_Synchronization_Interval")
            {
                return BacnetPropertyIds.PROP_TIME_SYNCHRONIZATION_INTERVAL;
            }
            else if (casedKey == "Time_Synchronization_Recipients")
            {
                return BacnetPropertyIds.PROP_TIME_SYNCHRONIZATION_RECIPIENTS;
            }
            else if (casedKey == "Utc_Time_Synchronization_Recipients")
            {
                return BacnetPropertyIds.PROP_UTC_TIME_SYNCHRONIZATION_RECIPIENTS;
            }
            else if (casedKey == "Vendor_Identifier")
            {
                return BacnetPropertyIds.PROP_VENDOR_IDENTIFIER;
            }
            else if (casedKey == "Vendor_Name")
            {
                return BacnetPropertyIds.PROP_VENDOR_NAME;
            }
            else if (casedKey == "Backup_Failure_Timeout")
            {
                return BacnetPropertyIds.PROP_BACKUP_FAILURE_TIMEOUT;
            }
            else
            {
                // This is the fallback for every key that matched no branch above, including null
                // and the empty string, so the method never throws for a string input. For
                // example, "Present_Value" returns PROP_OBJECT_IDENTIFIER.
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
