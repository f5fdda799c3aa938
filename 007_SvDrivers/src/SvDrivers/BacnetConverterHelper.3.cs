/*
 * Turns a BACnet property name, passed as an object, into the matching BacnetPropertyIds value
 * through one private static lookup that other parts of the partial BacnetConverterHelper class
 * can call.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The argument is cast to string, so any non-string object throws InvalidCastException,
        /// while null passes the cast and reaches the default branch; names must match exactly,
        /// including case and underscores, so "object_name" is not recognized.
        /// </summary>
        private static BacnetPropertyIds GetPropertyId(object obj)
        {
            switch ((string)obj)
            {
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Object_Property_Reference":
                    return BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE;
                case "Attempted_Samples":
                    return BacnetPropertyIds.PROP_ATTEMPTED_SAMPLES;
                case "Average_Value":
                    return BacnetPropertyIds.PROP_AVERAGE_VALUE;
                case "Maximum_Value":
                    return BacnetPropertyIds.PROP_MAXIMUM_VALUE;
                case "Maximum_Value_Timestamp":
                    return BacnetPropertyIds.PROP_MAXIMUM_VALUE_TIMESTAMP;
                case "Minimum_Value":
                    return BacnetPropertyIds.PROP_MINIMUM_VALUE;
                case "Minimum_Value_Timestamp":
                    return BacnetPropertyIds.PROP_MINIMUM_VALUE_TIMESTAMP;
                case "Valid_Samples":
                    return BacnetPropertyIds.PROP_VALID_SAMPLES;
                case "Variance_Value":
                    return BacnetPropertyIds.PROP_VARIANCE_VALUE;
                case "Window_Interval":
                    return BacnetPropertyIds.PROP_WINDOW_INTERVAL;
                // Both the standard plural text and the singular text match.
                case "Window_Sample":
                case "Window_Samples":
                    return BacnetPropertyIds.PROP_WINDOW_SAMPLES;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                // Unknown names and null both yield PROP_OBJECT_IDENTIFIER instead of an error, so
                // the result alone cannot tell a misspelled name from a real "Object_Identifier"
                // request.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
