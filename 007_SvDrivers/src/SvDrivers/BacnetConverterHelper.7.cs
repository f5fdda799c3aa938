/*
 * Translates a property name, spelled as in the BACnet standard, into the matching
 * BacnetPropertyIds value by exact string comparison, for a fixed set of ten names.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    /// <summary>
    /// Bacnet converter.
    /// </summary>
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Get bacnet property id from its name; unknown names give the object identifier.
        /// </summary>
        private static BacnetPropertyIds ToPropertyId3(object i)
        {
            // The cast throws if i is not a string; a null reference matches no case and reaches
            // default. Comparison is case-sensitive, so "present_value" also falls to default.
            switch ((string)i)
            {
                case "Action": return BacnetPropertyIds.PROP_ACTION;
                case "Action_Text": return BacnetPropertyIds.PROP_ACTION_TEXT;
                case "All_Writes_Successful": return BacnetPropertyIds.PROP_ALL_WRITES_SUCCESSFUL;
                case "Description": return BacnetPropertyIds.PROP_DESCRIPTION;
                case "In_Process": return BacnetPropertyIds.PROP_IN_PROCESS;
                case "Object_Identifier": return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name": return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type": return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Present_Value": return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Profile_Name": return BacnetPropertyIds.PROP_PROFILE_NAME;
                // Unmatched names return the same value as "Object_Identifier", so a caller cannot
                // tell the two apart from the result alone.
                default: return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
