/*
 * Turns a property name given as text, such as "Present_Value", into the matching BACnet property
 * identifier, and falls back to the object identifier for any name it does not list.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        #region BACnetPropertyIdConverter

        /// <summary>
        /// The argument is cast straight to string, so a non-string value throws
        /// InvalidCastException, while null matches no case and reaches the default.
        /// </summary>
        private static BacnetPropertyIds ToBacnetPropertyId(object i)
        {
            switch (((string)i))
            {
                // Matching is exact and case-sensitive: "Object_Name" gives PROP_OBJECT_NAME, but
                // "object_name" or "Object Name" matches nothing and falls through to the default.
                case "Object_Identifier":return 	BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
				case "Object_Name":return	BacnetPropertyIds.PROP_OBJECT_NAME;
				case "Object_Type":return	BacnetPropertyIds.PROP_OBJECT_TYPE;
				case "Present_Value":return	BacnetPropertyIds.PROP_PRESENT_VALUE;
				case "Description":return	BacnetPropertyIds.PROP_DESCRIPTION;
				case "Device_Type":return	BacnetPropertyIds.PROP_DEVICE_TYPE;
				case "Alarm_Value":return	BacnetPropertyIds.PROP_ALARM_VALUE;
				case "Active_Text":return	BacnetPropertyIds.PROP_ACTIVE_TEXT;
				case "Inactive_Text":return	BacnetPropertyIds.PROP_INACTIVE_TEXT;
				case "Notification_Class":return	BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
				case "Notify_Type":return	BacnetPropertyIds.PROP_NOTIFY_TYPE;
				case "Profile_Name":return	BacnetPropertyIds.PROP_PROFILE_NAME;
				case "Event_Message_Texts":return 	BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
				case "Event_Message_Texts_Config":	return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
				case "Time_Delay":return	BacnetPropertyIds.PROP_TIME_DELAY;
				case "Event_Time_Stamps":return	BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
				case "Event_Enable":return	BacnetPropertyIds.PROP_EVENT_ENABLE;
				case "Out_Of_Service":return	BacnetPropertyIds.PROP_OUT_OF_SERVICE;
				case "Status_Flags":return	BacnetPropertyIds.PROP_STATUS_FLAGS;
				case "Time_Delay_Normal":	return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
				case "Elapsed_Active_Time":	return BacnetPropertyIds.PROP_ELAPSED_ACTIVE_TIME;
				case "Change_Of_State_Time":	return BacnetPropertyIds.PROP_CHANGE_OF_STATE_TIME;
				case "Change_Of_State_Count":	return BacnetPropertyIds.PROP_CHANGE_OF_STATE_COUNT;
				case "Time_Of_State_Count_Reset":	return BacnetPropertyIds.PROP_TIME_OF_STATE_COUNT_RESET;
				case "Time_Of_Active_Time_Reset":return	BacnetPropertyIds.PROP_TIME_OF_ACTIVE_TIME_RESET;
				case "Event_Detection_Enable":	return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
				case "Polarity":return	BacnetPropertyIds.PROP_POLARITY;
				case "Event_State":return	BacnetPropertyIds.PROP_EVENT_STATE;
				case "Reliability":return	BacnetPropertyIds.PROP_RELIABILITY;
				case "Acked_Transitions":return	BacnetPropertyIds.PROP_ACKED_TRANSITIONS;

				// Any name not listed returns the same value as "Object_Identifier". A caller
				// therefore cannot tell an unknown name apart from a real request for the object
				// identifier. For example, "Units" yields PROP_OBJECT_IDENTIFIER.
				default: return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
        #endregion

    }
}
