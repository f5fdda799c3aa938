using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Maps a property name to its identifier; matching is exact and case-sensitive, so
        /// "present_value" falls to the default.
        /// </summary>
        private static BacnetPropertyIds ParsePropertyId(object name)
        {
            // A null name casts to null and reaches the default; a non-string name throws
            // InvalidCastException here.
            switch ((string)name)
            {
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Weekly_Schedule":
                    return BacnetPropertyIds.PROP_WEEKLY_SCHEDULE;
                case "Effective_Period":
                    return BacnetPropertyIds.PROP_EFFECTIVE_PERIOD;
                case "Schedule_Default":
                    return BacnetPropertyIds.PROP_SCHEDULE_DEFAULT;
                case "Exception_Schedule":
                    return BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE;
                case "Priority_For_Writing":
                    return BacnetPropertyIds.PROP_PRIORITY_FOR_WRITING;
                case "List_Of_Object_Property_References":
                    return BacnetPropertyIds.PROP_LIST_OF_OBJECT_PROPERTY_REFERENCES;
                // Any unlisted, misspelled or null name yields the object identifier rather than
                // an error.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
