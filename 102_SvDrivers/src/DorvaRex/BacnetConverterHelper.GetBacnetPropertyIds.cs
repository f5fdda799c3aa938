/*
 * Maps a configured property name to its BACnet property identifier, returning
 * PROP_OBJECT_IDENTIFIER for any name it does not list. The 28 names listed are the same set that
 * ConvertAccumulatorValue converts, so the same name can be used both to pick the property and to
 * type its value.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    /// <summary>
    /// defines the <see cref="BacnetConverterHelper" />
    /// </summary>
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The GetBacnetPropertyIds
        /// </summary>
        /// <param name="propertyName">The <see cref="object"/></param>
        /// <returns>The <see cref="BacnetPropertyIds"/></returns>
        private static BacnetPropertyIds GetBacnetPropertyIds(object propertyName)
        {
            // The cast throws InvalidCastException for a non-string argument, while a null
            // reference casts to a null string and reaches the default. Matching is exact and
            // case-sensitive, so "present_value" or "Present Value" also falls through.
            switch ((string)propertyName)
            {
                // Order of cases does not matter because each label is a distinct constant; a new
                // name needs its own case here or it silently maps to the default.
                case "Reliability": return BacnetPropertyIds.PROP_RELIABILITY;
                case "Object_Type": return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Event_Enable": return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Value_Set": return BacnetPropertyIds.PROP_VALUE_SET;
                case "Description": return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Out_Of_Service": return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Prescale": return BacnetPropertyIds.PROP_PRESCALE;
                case "Present_Value": return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Value_Change_Time": return BacnetPropertyIds.PROP_VALUE_CHANGE_TIME;
                case "Profile_Name": return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Object_Name": return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "High_Limit": return BacnetPropertyIds.PROP_HIGH_LIMIT;
                case "Device_Type": return BacnetPropertyIds.PROP_DEVICE_TYPE;
                case "Scale": return BacnetPropertyIds.PROP_SCALE;
                case "Notification_Class": return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Status_Flags": return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay": return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Units": return BacnetPropertyIds.PROP_UNITS;
                case "Notify_Type": return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                case "Acked_Transitions": return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Max_Pres_Value": return BacnetPropertyIds.PROP_MAX_PRES_VALUE;
                case "Object_Identifier": return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Limit_Enable": return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                case "Value_Before_Change": return BacnetPropertyIds.PROP_VALUE_BEFORE_CHANGE;
                case "Limit_Monitoring_Interval": return BacnetPropertyIds.PROP_LIMIT_MONITORING_INTERVAL;
                case "Event_State": return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps": return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Pulse_Rate": return BacnetPropertyIds.PROP_PULSE_RATE;
                // Unknown, misspelled, null or empty names give the same result as
                // "Object_Identifier", so a caller cannot tell a configuration typo from an
                // intended identifier read.
                default: return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
