/*
 * Translates the text name of an Analog Output property into the matching BacnetPropertyIds value
 * of the System.IO.BACnet library, so a property named as a string can be used where the library
 * expects an id.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The argument is cast, not converted, so a non-string object throws InvalidCastException,
        /// while a null reference passes the cast, matches no case and reaches the default branch.
        /// </summary>
        private static BacnetPropertyIds AnalogOutputPropertyId(object i)
        {
            // Matching is exact and case-sensitive, underscores included, so "Present_Value" is
            // found but "present_value" or "PresentValue" is not.
            switch ((string)i)
            {
                // Cases run in alphabetical order; a property not listed here falls to the default
                // branch until a case is added for it.
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Cov_Increment":
                    return BacnetPropertyIds.PROP_COV_INCREMENT;
                case "Deadband":
                    return BacnetPropertyIds.PROP_DEADBAND;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Device_Type":
                    return BacnetPropertyIds.PROP_DEVICE_TYPE;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "High_Limit":
                    return BacnetPropertyIds.PROP_HIGH_LIMIT;
                case "Limit_Enable":
                    return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                case "Low_Limit":
                    return BacnetPropertyIds.PROP_LOW_LIMIT;
                case "Max_Pres_Value":
                    return BacnetPropertyIds.PROP_MAX_PRES_VALUE;
                case "Min_Pres_Value":
                    return BacnetPropertyIds.PROP_MIN_PRES_VALUE;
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
                case "Priority_Array":
                    return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Relinquish_Default":
                    return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                case "Resolution":
                    return BacnetPropertyIds.PROP_RESOLUTION;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Units":
                    return BacnetPropertyIds.PROP_UNITS;
                // Any unlisted name, including a case variant of a listed one, yields
                // PROP_OBJECT_IDENTIFIER instead of an error, so the result alone cannot tell an
                // unknown name from a real "Object_Identifier" request.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }

    }
}
