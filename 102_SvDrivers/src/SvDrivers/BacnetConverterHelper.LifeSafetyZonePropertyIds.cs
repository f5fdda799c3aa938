/*
 * Translates BACnet property identifiers between two text forms and the library's property enum.
 * GetShortPropId takes the enum member's own name, as produced by nameof, such as
 * "PROP_PRESENT_VALUE", and returns a compact label such as "Pres-Val". ResolvePropertyId takes a
 * Title_Case name such as "Present_Value" and returns the matching BacnetPropertyIds value.
 * Because the two methods expect different spellings, passing a string meant for one into the
 * other finds no case and takes that method's fallback.
 */
using System.IO.BACnet;
using System.Net.Sockets;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// The result is either a fixed label for one of the listed properties or the input string
    /// itself, so callers always get something they can display for any non-null input.
    /// </summary>
    public static string? GetShortPropId(string prop)
    {
        // A null input returns null here, which is why the return type is nullable.
        if (prop == null)
        {
            return null;
        }

        // Matching is ordinal and case-sensitive on the full enum name, so "prop_present_value" or
        // "Present_Value" finds no case and is returned as given.
        switch (prop)
        {
            // Each case label is the compile-time string of the enum member, so renaming a member
            // in the enum would change the expected input and keep these cases in step with the
            // library.
            case nameof(BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING):
                return "L2-Addrs";
            case nameof(BacnetPropertyIds.PROP_OBJECT_IDENTIFIER):
                return "Obj-Id";
            case nameof(BacnetPropertyIds.PROP_OBJECT_LIST):
                return "Obj-List";
            case nameof(BacnetPropertyIds.PROP_MODEL_NAME):
                return "Mod-Name";
            case nameof(BacnetPropertyIds.PROP_VENDOR_NAME):
                return "Vend-Name";
            case nameof(BacnetPropertyIds.PROP_OBJECT_NAME):
                return "Obj-Name";
            case nameof(BacnetPropertyIds.PROP_OBJECT_TYPE):
                return "Type";
            case nameof(BacnetPropertyIds.PROP_PRESENT_VALUE):
                return "Pres-Val";
            case nameof(BacnetPropertyIds.PROP_RELIABILITY):
                return "Relia";
            case nameof(BacnetPropertyIds.PROP_STATUS_FLAGS):
                return "Status";
            case nameof(BacnetPropertyIds.PROP_EVENT_STATE):
                return "Evnt-Stat";
            case nameof(BacnetPropertyIds.PROP_OUT_OF_SERVICE):
                return "Out-Serv";
            case nameof(BacnetPropertyIds.PROP_TIME_DELAY):
                return "Time-Dly";
            case nameof(BacnetPropertyIds.PROP_EVENT_ENABLE):
                return "Evnt-En";
            case nameof(BacnetPropertyIds.PROP_ACKED_TRANSITIONS):
                return "Ack-Trns";
            case nameof(BacnetPropertyIds.PROP_PROFILE_NAME):
                return "Prof-Nam";
            case nameof(BacnetPropertyIds.PROP_EVENT_TIME_STAMPS):
                return "Evnt-Time";
            case nameof(BacnetPropertyIds.PROP_NOTIFY_TYPE):
                return "Notify-Type";
            case nameof(BacnetPropertyIds.PROP_NOTIFICATION_CLASS):
                return "Notific-Class";
            case nameof(BacnetPropertyIds.PROP_SILENCED):
                return "Silne";
            case nameof(BacnetPropertyIds.PROP_MEMBER_OF):
                return "Memb-Of";
            case nameof(BacnetPropertyIds.PROP_CURRENT_COMMAND_PRIORITY):
                return "Now-Pri";
            case nameof(BacnetPropertyIds.PROP_ZONE_MEMBERS):
                return "Zone-Mem";
            case nameof(BacnetPropertyIds.PROP_ALARM_VALUES):
                return "Alar-Val";
            case nameof(BacnetPropertyIds.PROP_FAULT_VALUES):
                return "Faul-Val";
            case nameof(BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS):
                return "Mess-Txt";
            case nameof(BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG):
                return "Txt-Conf";
            case nameof(BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE):
                return "Enable";
            case nameof(BacnetPropertyIds.PROP_TRACKING_VALUE):
                return "Track-Val";
            case nameof(BacnetPropertyIds.PROP_LIFE_SAFETY_ALARM_VALUES):
                return "Life-Val";
            case nameof(BacnetPropertyIds.PROP_MAINTENANCE_REQUIRED):
                return "Maint-Req";
            case nameof(BacnetPropertyIds.PROP_CURRENT_NOTIFY_TIME):
                return "Cur-Not-Time";
            // This label is lower-case, unlike the capitalised labels above, so it is returned
            // exactly as "mode".
            case nameof(BacnetPropertyIds.PROP_MODE):
                return "mode";
        }
        // Unlisted properties pass through untouched; for example "PROP_DESCRIPTION" has no case
        // here and is returned as "PROP_DESCRIPTION", even though ResolvePropertyId does accept
        // "Description".
        return prop;
    }

    /// <summary>
    /// The parameter is typed object but is used only as a string; a non-string argument makes the
    /// cast below throw InvalidCastException.
    /// </summary>
    private static BacnetPropertyIds ResolvePropertyId(object propertyName)
    {
        // A null argument casts to a null string, matches no case and falls through to the default
        // at the end.
        switch ((string)propertyName)
        {
            // Names are matched case-sensitively with underscores, so "Mode" resolves but "mode"
            // or "MODE" does not.
            case "Mode":
                return BacnetPropertyIds.PROP_MODE;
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
            case "Profile_Name":
                return BacnetPropertyIds.PROP_PROFILE_NAME;
            case "Status_Flags":
                return BacnetPropertyIds.PROP_STATUS_FLAGS;
            case "Zone_Members":
                return BacnetPropertyIds.PROP_ZONE_MEMBERS;
            case "Alarm_Values":
                return BacnetPropertyIds.PROP_ALARM_VALUES;
            case "Event_Enable":
                return BacnetPropertyIds.PROP_EVENT_ENABLE;
            case "Fault_Values":
                return BacnetPropertyIds.PROP_FAULT_VALUES;
            case "Present_Value":
                return BacnetPropertyIds.PROP_PRESENT_VALUE;
            case "Accepted_Modes":
                return BacnetPropertyIds.PROP_ACCEPTED_MODES;
            case "Out_Of_Service":
                return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
            case "Tracking_Value":
                return BacnetPropertyIds.PROP_TRACKING_VALUE;
            case "Acked_Transitions":
                return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
            case "Event_Time_Stamps":
                return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
            case "Object_Identifier":
                return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            case "Time_Delay_Normal":
                return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
            case "Operation_Expected":
                return BacnetPropertyIds.PROP_OPERATION_EXPECTED;
            case "Notification_Class":
                return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
            case "Event_Message_Texts":
                return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
            case "Maintenance_Required":
                return BacnetPropertyIds.PROP_MAINTENANCE_REQUIRED;
            case "Event_Detection_Enable":
                return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
            case "Life_Safety_Alarm_Values":
                return BacnetPropertyIds.PROP_LIFE_SAFETY_ALARM_VALUES;
            case "Event_Message_Texts_Config":
                return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
        }
        // Any unmatched name resolves to PROP_OBJECT_IDENTIFIER, the same value
        // "Object_Identifier" gives, so the result alone cannot tell a caller whether the name was
        // recognised; for example "Present_Val" returns PROP_OBJECT_IDENTIFIER rather than
        // PROP_PRESENT_VALUE.
        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
    }
}
