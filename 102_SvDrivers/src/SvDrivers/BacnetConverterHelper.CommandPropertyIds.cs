/*
 * Turns a property name string into the BACnet property id it stands for, covering the properties
 * of a Command object and falling back to Object_Identifier for any other name.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Casting the argument to string throws InvalidCastException for any non-string object,
        /// while null passes the cast and reaches the default branch.
        /// </summary>
        private static BacnetPropertyIds ToPropertyId(object i)
        {
            switch ((string)i)
            {
                case "Action":
                    return BacnetPropertyIds.PROP_ACTION;
                case "Action_Text":
                    return BacnetPropertyIds.PROP_ACTION_TEXT;
                case "All_Writes_Successful":
                    return BacnetPropertyIds.PROP_ALL_WRITES_SUCCESSFUL;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "In_Process":
                    return BacnetPropertyIds.PROP_IN_PROCESS;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                // Matching is exact and case-sensitive, so "present_value", a typo or null all
                // return Object_Identifier and the error goes unreported.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
