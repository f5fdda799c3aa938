/*
 * Converts a raw value into the typed object expected for a named BACnet Program object property,
 * such as a string, integer, boolean or bit string. Property names are matched by their length
 * first and then by exact comparison, and any name not matched leaves the result null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The property name must arrive as a string, since the cast below throws for any other
        /// type. The result is null when the value is null, when the name is null, or when the name
        /// is not matched.
        /// </summary>
        private static Object ConvertBacnetValue(Object processVariableObject, Object _val)
        {
            // A null value returns null before the name is inspected.
            if (_val == null)
            {
                return null;
            }
            try
            {
                Object Val = null;
                if (processVariableObject == null)
                {
                    return Val;
                }
                string i = (string)processVariableObject;
                // Length narrows the candidates before the exact comparisons. For example,
                // "Program_State" has 13 characters and reaches only case 13.
                switch (i.Length)
                {
                    case 11:
                        if (i == "Object_Name" || i == "Instance_Of" || i == "Description")
                        {
                            Val = _val.ToString();
                        }
                        else if (i == "Object_Type" || i == "Reliability")
                        {
                            // These properties are converted to unsigned integers, so a negative
                            // or non-numeric value throws.
                            Val = (Object)Convert.ToUInt32(_val);
                        }
                        break;
                    case 12:
                        if (i != "Status_Flags")
                        {
                            if (i != "Profile_Name")
                            {
                                break;
                            }
                            Val = _val.ToString();
                        }
                        else
                        {
                            // The value's string form is parsed into a bit string.
                            Val = (Object)BacnetBitString.Parse(_val.ToString());
                        }
                        break;
                    case 13:
                        if (i != "Program_State")
                        {
                            break;
                        }
                        Val = (Object)System.Convert.ToInt32(_val);
                        break;
                    case 14:
                        if (i != "Program_Change")
                        {
                            if (i != "Out_Of_Service")
                            {
                                break;
                            }
                            // Convert.ToBoolean accepts "True" or "False" strings or numbers, and
                            // throws a FormatException on other text.
                            Val = (Object)Convert.ToBoolean(_val);
                        }
                        else
                        {
                            Val = (Object)System.Convert.ToInt32(_val);
                        }
                        break;
                    case 15:
                        if (i != "Reason_For_Halt")
                        {
                            break;
                        }
                        Val = (Object)System.Convert.ToInt32(_val);
                        break;
                    case 16:
                        if (i != "Program_Location")
                        {
                            break;
                        }
                        Val = (Object)_val.ToString();
                        break;
                    case 17:
                        if (i != "Object_Identifier")
                        {
                            break;
                        }
                        Val = (Object)_val.ToString();
                        break;
                    case 19:
                        if (i != "Description_Of_Halt")
                        {
                            break;
                        }
                        Val = _val.ToString();
                        break;
                    // Any other length leaves the result null.
                    default:
                        break;
                }
                return Val;
            }
            catch (Exception)
            {
                // The rethrow passes conversion errors to the caller with their original stack
                // trace.
                throw;
            }
        }

    }
}
