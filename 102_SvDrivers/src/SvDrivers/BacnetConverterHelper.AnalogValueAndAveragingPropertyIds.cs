/*
 * Translates property names, spelled with underscores as in the BACnet standard's property
 * identifiers, into BacnetPropertyIds values for two object kinds: analog value objects and
 * averaging objects. Each of the two private static lookups is a pure string switch with no shared
 * state, so they can be called in any order and from any thread. A name that no case lists yields
 * PROP_OBJECT_IDENTIFIER rather than an error, so a misspelled name silently reads or writes the
 * object identifier.
 */
using System.IO.BACnet;
namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Maps an analog value property name to its identifier by exact, case-sensitive
        /// comparison; for example "present_value" in lower case misses the "Present_Value" case
        /// and falls through to the default.
        /// </summary>
        private static BacnetPropertyIds AnalogValuePropertyId(object propertyName)
        {
            // The argument must be a string or null: any other boxed type makes this cast throw
            // InvalidCastException. A null string matches no case and reaches the default branch.
            switch ((string)propertyName)
            {
                case "Units":
                    return BacnetPropertyIds.PROP_UNITS;
                case "Deadband":
                    return BacnetPropertyIds.PROP_DEADBAND;
                case "Low_Limit":
                    return BacnetPropertyIds.PROP_LOW_LIMIT;
                case "High_Limit":
                    return BacnetPropertyIds.PROP_HIGH_LIMIT;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Device_Type":
                    return BacnetPropertyIds.PROP_DEVICE_TYPE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Limit_Enable":
                    return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                case "Cov_Increment":
                    return BacnetPropertyIds.PROP_COV_INCREMENT;
                // Reading "Present_Value" returns PROP_PRESENT_VALUE; a leading or trailing space
                // would miss this case.
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Priority_Array":
                    return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Relinquish_Default":
                    return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                // Unknown names, null included, are reported as PROP_OBJECT_IDENTIFIER, the same
                // result as the explicit "Object_Identifier" case, so callers cannot tell the two
                // apart.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }

        /// <summary>
        /// Maps an averaging object property name the same way as the analog value lookup, with the
        /// same cast rule, case sensitivity and default; names such as "Units" that only the analog
        /// value lookup knows fall to the default here.
        /// </summary>
        private static BacnetPropertyIds ParseAveragingPropertyId(object propertyName)
        {
            switch ((string)propertyName)
            {
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Average_Value":
                    return BacnetPropertyIds.PROP_AVERAGE_VALUE;
                case "Maximum_Value":
                    return BacnetPropertyIds.PROP_MAXIMUM_VALUE;
                case "Minimum_Value":
                    return BacnetPropertyIds.PROP_MINIMUM_VALUE;
                case "Valid_Samples":
                    return BacnetPropertyIds.PROP_VALID_SAMPLES;
                // Both the singular and plural spellings are accepted and give the same
                // identifier, so either form reaches PROP_WINDOW_SAMPLES.
                case "Window_Sample":
                case "Window_Samples":
                    return BacnetPropertyIds.PROP_WINDOW_SAMPLES;
                case "Variance_Value":
                    return BacnetPropertyIds.PROP_VARIANCE_VALUE;
                case "Window_Interval":
                    return BacnetPropertyIds.PROP_WINDOW_INTERVAL;
                case "Attempted_Samples":
                    return BacnetPropertyIds.PROP_ATTEMPTED_SAMPLES;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Maximum_Value_Timestamp":
                    return BacnetPropertyIds.PROP_MAXIMUM_VALUE_TIMESTAMP;
                case "Minimum_Value_Timestamp":
                    return BacnetPropertyIds.PROP_MINIMUM_VALUE_TIMESTAMP;
                case "Object_Property_Reference":
                    return BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE;
                // As above, an unlisted or null name becomes PROP_OBJECT_IDENTIFIER instead of
                // raising an exception.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
