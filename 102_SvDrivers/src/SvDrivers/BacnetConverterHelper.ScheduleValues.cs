/*
 * Turns a raw input value into the typed value a schedule property expects, picking the conversion
 * by the property's name. Null input, a null name or an unlisted name gives null. Failed
 * conversions propagate to the caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertScheduleValue(object strPropertyIdentifier, object strInput)
        {
            object converted;
            // A null input returns null before the name is checked, so even an unknown name gives
            // null here.
            if (strInput == null) return null;
            try
            {
                if (strPropertyIdentifier != null)
                {
                    // A non-string identifier fails this cast with InvalidCastException, which is
                    // rethrown.
                    switch ((string)strPropertyIdentifier)
                    {
                        case "Reliability":
                        case "Object_Type":
                        case "Priority_For_Writing":
                            // Negative or non-numeric input throws, for example "-1" raises
                            // OverflowException.
                            converted = Convert.ToUInt32(strInput);
                            break;
                        case "Description":
                        case "Object_Name":
                        case "Profile_Name":
                        case "Weekly_Schedule":
                        case "Effective_Period":
                        case "Schedule_Default":
                        case "Object_Identifier":
                        case "Exception_Schedule":
                        case "List_Of_Object_Property_References":
                            // These are passed through as text with no parsing.
                            converted = strInput.ToString();
                            break;
                        case "Status_Flags":
                            converted = System.IO.BACnet.BacnetBitString.Parse(strInput.ToString());
                            break;
                        case "Present_Value":
                            converted = Convert.ToSingle(strInput);
                            break;
                        case "Out_Of_Service":
                            converted = Convert.ToBoolean(strInput);
                            break;
                        default:
                            // Unlisted names return null instead of throwing.
                            return null;
                    }
                    return converted;
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only when the identifier is null.
            return null;
        }
    }
}
