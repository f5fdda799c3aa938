/*
 * Translates a binary output property name, given as a string inside an object, into the matching
 * BACnet property identifier enum value used by the System.IO.BACnet library. It is one private
 * static member of the partial converter helper, and it keeps no state, so repeated calls with the
 * same name give the same result. Names are matched exactly as written, and any name not listed
 * gets the object identifier property.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    //Converter things
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The argument is cast to string before matching, so a boxed non-string value throws
        /// InvalidCastException. A null reference passes the cast and reaches the default branch.
        /// </summary>
        private static BacnetPropertyIds BinaryOutputPropertyId(object propName)
        {
            // A C# string switch compares ordinally and is case-sensitive, so "present_value" or
            // "Present_Value " with a trailing space will not match "Present_Value" and falls to
            // the default branch.
            switch ((string)propName)
            {
                // Each key is the property name written with underscores and capitalised words,
                // and maps to the PROP_ constant with the same words in upper case.
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Active_Text":
                    return BacnetPropertyIds.PROP_ACTIVE_TEXT;
                case "Change_Of_State_Count":
                    return BacnetPropertyIds.PROP_CHANGE_OF_STATE_COUNT;
                case "Change_Of_State_Time":
                    return BacnetPropertyIds.PROP_CHANGE_OF_STATE_TIME;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Device_Type":
                    return BacnetPropertyIds.PROP_DEVICE_TYPE;
                case "Elapsed_Active_Time":
                    return BacnetPropertyIds.PROP_ELAPSED_ACTIVE_TIME;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Feedback_Value":
                    return BacnetPropertyIds.PROP_FEEDBACK_VALUE;
                case "Inactive_Text":
                    return BacnetPropertyIds.PROP_INACTIVE_TEXT;
                case "Minimum_Off_Time":
                    return BacnetPropertyIds.PROP_MINIMUM_OFF_TIME;
                case "Minimum_On_Time":
                    return BacnetPropertyIds.PROP_MINIMUM_ON_TIME;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                // This explicit case returns the same value as the default branch, so a caller
                // cannot tell a real "Object_Identifier" request from an unrecognised name by the
                // result alone.
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Polarity":
                    return BacnetPropertyIds.PROP_POLARITY;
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
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Time_Delay_Normal":
                    return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                case "Time_Of_Active_Time_Reset":
                    return BacnetPropertyIds.PROP_TIME_OF_ACTIVE_TIME_RESET;
                case "Time_Of_State_Count_Reset":
                    return BacnetPropertyIds.PROP_TIME_OF_STATE_COUNT_RESET;
                // Unknown names return PROP_OBJECT_IDENTIFIER instead of throwing. For example,
                // "Low_Limit", which has no case here, yields PROP_OBJECT_IDENTIFIER.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
