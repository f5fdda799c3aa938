/*
 * Translates a textual property name of a BACnet Program object into the matching property
 * identifier enum value from the System.IO.BACnet library.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Accepts an object but treats it as a string name such as "Program_State", returning the
        /// corresponding identifier.
        /// </summary>
        private static BacnetPropertyIds ProgramPropertyId(object i)
        {
            // The cast throws InvalidCastException when the argument is a non-string object, while
            // null passes through to the default branch; matching is exact and case-sensitive.
            switch ((string)i)
            {
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Description_Of_Halt":
                    return BacnetPropertyIds.PROP_DESCRIPTION_OF_HALT;
                case "Instance_Of":
                    return BacnetPropertyIds.PROP_INSTANCE_OF;
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Program_Change":
                    return BacnetPropertyIds.PROP_PROGRAM_CHANGE;
                case "Program_Location":
                    return BacnetPropertyIds.PROP_PROGRAM_LOCATION;
                case "Program_State":
                    return BacnetPropertyIds.PROP_PROGRAM_STATE;
                case "Reason_For_Halt":
                    return BacnetPropertyIds.PROP_REASON_FOR_HALT;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                // Any unrecognised name, including a different casing like "program_state", yields
                // the object identifier property.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
