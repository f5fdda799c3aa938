/*
 * Turns property names given as strings into BACnet property identifiers from System.IO.BACnet,
 * using two private lookup methods of the partial converter class. The two tables share several
 * names and give the same identifier for each shared name. Each method falls back to the object
 * identifier property for any name it does not list.
 */
using System.IO.BACnet;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// Maps a small set of names. Matching is exact and case-sensitive, so "present_value" or a
    /// name with extra spaces is not matched and yields PROP_OBJECT_IDENTIFIER.
    /// </summary>
    private static BacnetPropertyIds ParseCommonPropertyId(object input)
    {
        // The cast throws InvalidCastException when input is not a string. A null input casts to
        // null, matches no case and reaches the default.
        switch ((string)input)
        {
            case "Description":
                return BacnetPropertyIds.PROP_DESCRIPTION;
            case "Object_Name":
                return BacnetPropertyIds.PROP_OBJECT_NAME;
            case "Object_Type":
                return BacnetPropertyIds.PROP_OBJECT_TYPE;
            case "Profile_Name":
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            case "Present_Value":
                return BacnetPropertyIds.PROP_PRESENT_VALUE;
            case "List_Of_Group_Members":
                return BacnetPropertyIds.PROP_LIST_OF_GROUP_MEMBERS;
            // An unrecognised name returns the object identifier instead of throwing, so the
            // result alone does not show whether the name was known.
            default:
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
    }

    /// <summary>
    /// Covers a wider table than ParseCommonPropertyId. List_Of_Group_Members is absent here, so it
    /// falls to the default, while the other names shared with the common lookup map to the same
    /// identifiers.
    /// </summary>
    private static BacnetPropertyIds ParseExtendedPropertyId(object input)
    {
        switch ((string)input)
        {
            case "Mode":
                return BacnetPropertyIds.PROP_MODE;
            case "Units":
                return BacnetPropertyIds.PROP_UNITS;
            case "Setting":
                return BacnetPropertyIds.PROP_SETTING;
            case "Silenced":
                return BacnetPropertyIds.PROP_SILENCED;
            case "Member_Of":
                return BacnetPropertyIds.PROP_MEMBER_OF;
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
            case "Alarm_Values":
                return BacnetPropertyIds.PROP_ALARM_VALUES;
            case "Event_Enable":
                return BacnetPropertyIds.PROP_EVENT_ENABLE;
            case "Fault_Values":
                return BacnetPropertyIds.PROP_FAULT_VALUES;
            case "Profile_Name":
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            case "Status_Flags":
                return BacnetPropertyIds.PROP_STATUS_FLAGS;
            case "Present_Value":
                return BacnetPropertyIds.PROP_PRESENT_VALUE;
            case "Accepted_Modes":
                return BacnetPropertyIds.PROP_ACCEPTED_MODES;
            case "Direct_Reading":
                return BacnetPropertyIds.PROP_DIRECT_READING;
            case "Tracking_Value":
                return BacnetPropertyIds.PROP_TRACKING_VALUE;
            // Both spellings map to the same identifier, so either form of the name is accepted.
            case "Out_Of_Service":
            case "Out_Of_Services":
                return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
            case "Acked_Transitions":
                return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
            case "Event_Time_Stamps":
                return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
            case "Notification_Class":
                return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
            case "Operation_Expected":
                return BacnetPropertyIds.PROP_OPERATION_EXPECTED;
            case "Maintenance_Required":
                return BacnetPropertyIds.PROP_MAINTENANCE_REQUIRED;
            case "Life_Safety_Alarm_Values":
                return BacnetPropertyIds.PROP_LIFE_SAFETY_ALARM_VALUES;
            // Uses the same fallback as the common lookup: any unlisted name, including null,
            // gives the object identifier.
            default:
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
    }
}
