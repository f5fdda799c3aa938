/*
 * Converts a value into the type a BACnet property expects, chosen by the property's name: text,
 * unsigned integer, bit string, float or boolean.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// propertyId must be a string or null, since any other type makes the cast below throw
    /// InvalidCastException.
    /// </summary>
    private static object ConvertPropertyValue7(object propertyId, object value)
    {
        if (value == null) return null;

        try
        {
            if (propertyId != null)
            {
                switch ((string)propertyId)
                {
                    case "Object_Name":
                    case "Description":
                    case "Profile_Name":
                    case "Weekly_Schedule":
                    case "Effective_Period":
                    case "Schedule_Default":
                    case "Object_Identifier":
                    case "Exception_Schedule":
                    case "List_Of_Object_Property_References":
                        return value.ToString();

                    case "Object_Type":
                    case "Reliability":
                    case "Priority_For_Writing":
                        // Convert.ToUInt32 throws OverflowException for negatives such as -1.
                        return Convert.ToUInt32(value);

                    case "Status_Flags":
                        // Parsing goes through the value's text form.
                        return BacnetBitString.Parse(value.ToString());

                    case "Present_Value":
                        // Text such as "21.5" becomes 21.5f, read with the current culture.
                        return Convert.ToSingle(value);

                    case "Out_Of_Service":
                        return Convert.ToBoolean(value);
                }
            }
        }
        catch (Exception)
        {
            // Conversion errors still reach the caller.
            throw;
        }

        // A null propertyId or an unlisted name yields null, not the original value.
        return null;
    }
}
