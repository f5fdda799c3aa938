/*
 * Maps a raw BACnet property value to the .NET type its property name calls for: text and
 * identifiers become strings, Out_Of_Service a bool, states and enumerations integers, and
 * Status_Flags a bit string.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    #region Bacnet Converter Helper

    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue15(object propertyName, object value)
        {
            object result = null;
            // A null value returns null before the name is examined.
            if (value == null)
                return null;
            try
            {
                // A name that is not a string throws on the cast; a null or unlisted name matches
                // no case and leaves result null.
                switch ((string)propertyName)
                {
                    case "Profile_Name":
                    case "Program_Location":
                    case "Description_Of_Halt":
                    case "Description":
                    case "Object_Identifier":
                    case "Object_Name":
                        result = value.ToString();
                        break;
                    case "Instance_Of":
                        result = value.ToString();
                        break;
                    case "Out_Of_Service":
                        result = Convert.ToBoolean(value);
                        break;
                    case "Program_State":
                    case "Reason_For_Halt":
                    case "Program_Change":
                        // Text that is not a number throws FormatException, and a number out of
                        // range throws OverflowException; both reach the caller.
                        result = Convert.ToInt32(value);
                        break;
                    case "Object_Type":
                    case "Reliability":
                        result = Convert.ToUInt32(value);
                        break;
                    case "Status_Flags":
                        // Parsing works from the value's text form.
                        result = BacnetBitString.Parse(value.ToString());
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }
    }

    #endregion
}
