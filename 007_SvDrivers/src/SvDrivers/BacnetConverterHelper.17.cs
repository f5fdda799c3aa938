/*
 * Converts a raw value to the type its named BACnet property needs: each listed name picks an
 * unsigned, float or int conversion, plain text, or a parsed object-property reference, and
 * anything else yields null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue5(object propertyId, object value)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                if (propertyId != null)
                {
                    // The name is cast, not converted, so a non-string propertyId throws
                    // InvalidCastException, which the handler below rethrows.
                    switch ((string)propertyId)
                    {
                        case "Object_Type":
                        case "Window_Interval":
                        case "Window_Sample":
                            // Negative or oversized input such as -1 makes Convert.ToUInt32 throw
                            // OverflowException, which reaches the caller.
                            return System.Convert.ToUInt32(value);
                        case "Average_Value":
                        case "Maximum_Value":
                        case "Minimum_Value":
                        case "Valid_Samples":
                        case "Variance_Value":
                            return System.Convert.ToSingle(value);
                        case "Attempted_Samples":
                            return System.Convert.ToInt32(value);
                        case "Object_Name":
                        case "Profile_Name":
                        case "Object_Identifier":
                        case "Maximum_Value_Timestamp":
                        case "Minimum_Value_Timestamp":
                            // Timestamps come back as their ToString text, not parsed.
                            return value.ToString();
                        case "Object_Property_Reference":
                            return BacnetDeviceObjectPropertyReference.Parse(value.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
            // Reached for a null propertyId or any unlisted name.
            return null;
        }
    }
}
