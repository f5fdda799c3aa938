/*
 * Converts a raw property value into a typed object chosen by its BACnet property name. One method
 * covers general object properties such as names, event and fault reporting, and notification
 * settings; the other covers file object properties. Both cast the name to string, narrow the
 * candidates by length and then by one character, and confirm with a full string comparison before
 * converting. The conversion is Convert, ToString, or a BACnet Parse method. A null name, a null
 * value or an unrecognized name gives null, and conversion errors reach the caller unchanged.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex
{
    /// <summary>
    /// Represents a helper class for converting values to the specified BACnet value type. It is supposed to be used by the BACnet devices.
    /// </summary>
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Returns a boxed int, uint, bool or string, a BacnetBitString, or a
        /// BacnetDeviceObjectPropertyReference, depending on the name in i; o is the raw value to
        /// convert.
        /// </summary>
        private static object ParseObjectPropertyValue(object i, object o)
        {
            // A null value is checked before the name, so a null o yields null even when i is not
            // a string and would otherwise fail the cast.
            if (o == null)
            {
                return null;
            }

            try
            {
                // i is cast to string each time it is used, so a non-string, non-null name throws
                // InvalidCastException rather than returning null.
                if (i != null)
                {
                    int length = ((string)i).Length;
                    // Switching on length first, then on one character, means each name reaches
                    // only a few string comparisons; a length with no case falls through to the
                    // final null.
                    switch (length)
                    {
                        case 10:
                            {
                                char first = ((string)i)[0];
                                switch (first)
                                {
                                    case 'E':
                                        // For example, i = "Event_Type" and o = "3" has length 10
                                        // and first char 'E', so this returns the boxed int 3;
                                        // text that is not a number makes Convert throw
                                        // FormatException.
                                        if ((string)i == "Event_Type") return Convert.ToInt32(o);
                                        break;
                                    case 'F':
                                        if ((string)i == "Fault_Type") return Convert.ToInt32(o);
                                        break;
                                }
                            }
                            break;
                        case 11:
                            {
                                char first = ((string)i)[0];
                                switch (first)
                                {
                                    case 'D':
                                        if ((string)i == "Description") return o.ToString();
                                        break;
                                    case 'E':
                                        // ToUInt32 rejects negative numbers with
                                        // OverflowException, unlike the ToInt32 branches such as
                                        // Event_Type.
                                        if ((string)i == "Event_State") return Convert.ToUInt32(o);
                                        break;
                                    case 'N':
                                        if ((string)i == "Notify_Type") return Convert.ToUInt32(o);
                                        break;
                                    // Object_Name and Object_Type share both length and first
                                    // letter, so both comparisons are needed under this one
                                    // character.
                                    case 'O':
                                        if ((string)i == "Object_Name") return o.ToString();
                                        if ((string)i == "Object_Type") return Convert.ToUInt32(o);
                                        break;
                                    case 'R':
                                        if ((string)i == "Reliability") return Convert.ToUInt32(o);
                                        break;
                                }
                            }
                            break;
                        case 12:
                            {
                                char first = ((string)i)[0];
                                switch (first)
                                {
                                    case 'E':
                                        // Bit-string properties are parsed from the value's string
                                        // form, so o can be any object whose ToString gives text
                                        // that BacnetBitString.Parse accepts.
                                        if ((string)i == "Event_Enable") return System.IO.BACnet.BacnetBitString.Parse(o.ToString());
                                        break;
                                    case 'P':
                                        if ((string)i == "Profile_Name") return o.ToString();
                                        break;
                                    case 'S':
                                        if ((string)i == "Status_Flags") return System.IO.BACnet.BacnetBitString.Parse(o.ToString());
                                        break;
                                }
                            }
                            break;
                        case 16:
                            {
                                char first = ((string)i)[0];
                                switch (first)
                                {
                                    case 'E':
                                        if ((string)i == "Event_Parameters") return o.ToString();
                                        break;
                                    case 'F':
                                        if ((string)i == "Fault_Parameters") return o.ToString();
                                        break;
                                }
                            }
                            break;
                        case 17:
                            {
                                char first = ((string)i)[0];
                                switch (first)
                                {
                                    case 'A':
                                        if ((string)i == "Acked_Transitions") return BacnetBitString.Parse(o.ToString());
                                        break;
                                    case 'E':
                                        if ((string)i == "Event_Time_Stamps") return o.ToString();
                                        break;
                                    case 'O':
                                        if ((string)i == "Object_Identifier") return o.ToString();
                                        break;
                                    case 'T':
                                        // Time_Delay_Normal is converted to a signed int here,
                                        // while Notification_Class below is converted to uint.
                                        if ((string)i == "Time_Delay_Normal") return Convert.ToInt32(o);
                                        break;
                                }
                            }
                            break;
                        case 18:
                            if ((string)i == "Notification_Class") return System.Convert.ToUInt32(o);
                            break;
                        case 19:
                            if ((string)i == "Event_Message_Texts") return o.ToString();
                            break;
                        case 22:
                            // Convert.ToBoolean accepts "True"/"False" text in any letter case,
                            // and for numeric input treats any nonzero value as true.
                            if ((string)i == "Event_Detection_Enable") return System.Convert.ToBoolean(o);
                            break;
                        case 25:
                            // The reference is built by the library's parser from o's string form;
                            // any error it raises is passed up by the catch below.
                            if ((string)i == "Object_Property_Reference") return BacnetDeviceObjectPropertyReference.Parse(o.ToString());
                            break;
                        case 26:
                            if ((string)i == "Event_Message_Texts_Config") return o.ToString();
                            break;
                    }
                }

                // Reached for a null name, an unlisted length, or a length and character that
                // match but a full name that differs.
                return null;
            }
            catch (System.Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace, so callers see the
                // Convert or Parse failure as it happened.
                throw;
            }
        }

        /// <summary>
        /// Works the same way as ParseObjectPropertyValue but for file object property names;
        /// shared names such as Object_Name give the same result types in both methods.
        /// </summary>
        private static object ParseFilePropertyValue(object i, object o)
        {
            if (o == null)
            {
                return null;
            }

            try
            {
                if (i != null)
                {
                    int length = ((string)i).Length;
                    switch (length)
                    {
                        case 7:
                            // Archive is the only listed name of length 7, so it needs no
                            // character check.
                            if ((string)i == "Archive") return Convert.ToBoolean(o);
                            break;
                        case 9:
                            {
                                // Index 5 is the first position where the three 9-letter names
                                // differ: "Read_Only" has 'O', "File_Size" 'S', and "File_Type"
                                // 'T'.
                                char key = ((string)i)[5];
                                switch (key)
                                {
                                    case 'O':
                                        if ((string)i == "Read_Only") return Convert.ToBoolean(o);
                                        break;
                                    case 'S':
                                        if ((string)i == "File_Size") return Convert.ToInt32(o);
                                        break;
                                    case 'T':
                                        if ((string)i == "File_Type") return o.ToString();
                                        break;
                                }
                            }
                            break;
                        case 11:
                            {
                                // Index 7 separates the 11-letter names: 'N' in "Object_Name", 'T'
                                // in "Object_Type", and lowercase 't' in "Description". The match
                                // is case-sensitive, so 'T' and 't' are distinct cases.
                                char key = ((string)i)[7];
                                switch (key)
                                {
                                    case 'N':
                                        if ((string)i == "Object_Name") return o.ToString();
                                        break;
                                    case 'T':
                                        if ((string)i == "Object_Type") return Convert.ToUInt32(o);
                                        break;
                                    case 't':
                                        if ((string)i == "Description") return o.ToString();
                                        break;
                                }
                            }
                            break;
                        case 12:
                            {
                                // Here the first character is enough, because "Profile_Name" and
                                // "Record_Count" differ at index 0.
                                char key = ((string)i)[0];
                                switch (key)
                                {
                                    case 'P':
                                        if ((string)i == "Profile_Name") return o.ToString();
                                        break;
                                    case 'R':
                                        if ((string)i == "Record_Count") return Convert.ToInt32(o);
                                        break;
                                }
                            }
                            break;
                        case 17:
                            {
                                char key = ((string)i)[0];
                                switch (key)
                                {
                                    case 'M':
                                        // Modification_Date is kept as the value's text, not
                                        // parsed into a date.
                                        if ((string)i == "Modification_Date") return o.ToString();
                                        break;
                                    case 'O':
                                        if ((string)i == "Object_Identifier") return o.ToString();
                                        break;
                                }
                            }
                            break;
                        case 18:
                            // File_Access_Method is returned as a signed int, unlike Object_Type,
                            // which is returned as a uint.
                            if ((string)i == "File_Access_Method") return Convert.ToInt32(o);
                            break;
                    }
                }

                // As in the object method, an unknown or null name gives null, so a null result
                // cannot tell a missing value apart from an unrecognized property.
                return null;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
