/*
 * Maps a property name, passed as an object that holds a string, to the matching BACnet property
 * identifier from the System.IO.BACnet library. The lookup is a single exact switch over 28 names.
 * Any name it does not list falls back to the object identifier property, so an unknown name
 * yields a valid enum value rather than an error. The method is private and static, keeps no state
 * and serves only code inside this partial class.
 */
using System;
using System.IO.BACnet;
namespace SvDrivers
{
    //BACネット変換ヘルパークラス
    public partial class BacnetConverterHelper
    {
        //プロパティ変換
        private static BacnetPropertyIds ToPropertyId4(object str)
        {
            // The cast throws InvalidCastException when the argument is not a string, while a null
            // argument casts to a null string that matches no case and reaches the default.
            // Matching is ordinal and case-sensitive, so "present_value" or "Present_Value " with
            // a trailing space also lands in the default.
            switch ((String)str)
            {
                // Each label is the underscore-separated, capitalised form of a BACnet property
                // name and maps to the PROP_ constant with the same words in upper case.
                case "Reliability":
                    {
                        return BacnetPropertyIds.PROP_RELIABILITY;
                    }
                // This case returns the same value as the default, so the result alone cannot tell
                // an explicit "Object_Identifier" apart from an unrecognised name.
                case "Object_Identifier":
                    {
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                    }
                case "Object_Type":
                    {
                        return BacnetPropertyIds.PROP_OBJECT_TYPE;
                    }
                case "Acked_Transitions":
                    {
                        return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                    }
                case "High_Limit":
                    {
                        return BacnetPropertyIds.PROP_HIGH_LIMIT;
                    }
                case "Low_Limit":
                    {
                        return BacnetPropertyIds.PROP_LOW_LIMIT;
                    }
                case "Resolution":
                    {
                        return BacnetPropertyIds.PROP_RESOLUTION;
                    }
                case "Cov_Increment":
                    {
                        return BacnetPropertyIds.PROP_COV_INCREMENT;
                    }
                case "Status_Flags":
                    {
                        return BacnetPropertyIds.PROP_STATUS_FLAGS;
                    }
                case "Time_Delay":
                    {
                        return BacnetPropertyIds.PROP_TIME_DELAY;
                    }
                case "Device_Type":
                    {
                        return BacnetPropertyIds.PROP_DEVICE_TYPE;
                    }
                case "Notification_Class":
                    {
                        return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                    }
                case "Limit_Enable":
                    {
                        return BacnetPropertyIds.PROP_LIMIT_ENABLE;
                    }
                case "Event_Time_Stamps":
                    {
                        return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                    }
                case "Event_Enable":
                    {
                        return BacnetPropertyIds.PROP_EVENT_ENABLE;
                    }
                case "Notify_Type":
                    {
                        return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                    }
                case "Object_Name":
                    {
                        return BacnetPropertyIds.PROP_OBJECT_NAME;
                    }
                case "Description":
                    {
                        return BacnetPropertyIds.PROP_DESCRIPTION;
                    }
                case "Out_Of_Service":
                    {
                        return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                    }
                case "Relinquish_Default":
                    {
                        return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                    }
                case "Units":
                    {
                        return BacnetPropertyIds.PROP_UNITS;
                    }
                // For example, "Present_Value" returns PROP_PRESENT_VALUE, while "PresentValue"
                // without the underscore matches nothing and returns PROP_OBJECT_IDENTIFIER.
                case "Present_Value":
                    {
                        return BacnetPropertyIds.PROP_PRESENT_VALUE;
                    }
                case "Event_State":
                    {
                        return BacnetPropertyIds.PROP_EVENT_STATE;
                    }
                case "Max_Pres_Value":
                    {
                        return BacnetPropertyIds.PROP_MAX_PRES_VALUE;
                    }
                case "Min_Pres_Value":
                    {
                        return BacnetPropertyIds.PROP_MIN_PRES_VALUE;
                    }
                case "Priority_Array":
                    {
                        return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                    }
                case "Deadband":
                    {
                        return BacnetPropertyIds.PROP_DEADBAND;
                    }
                case "Profile_Name":
                    {
                        return BacnetPropertyIds.PROP_PROFILE_NAME;
                    }
                default:
                    {
                        // Unknown, empty and null names all end here and resolve to the object
                        // identifier property instead of raising an error.
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                    }
            }
        }
    }
}
