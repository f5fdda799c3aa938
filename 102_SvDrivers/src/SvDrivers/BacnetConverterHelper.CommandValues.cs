/*
 * Maps a BACnet command-object property value, keyed by property name, to a .NET value: UInt32 for
 * numbers, Boolean for flags, string for text, and null for unknown names.
 */
using System;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Returns object that has been converted to a native .NET type.
        /// </summary>
        private static object ConvertCommandValue(object itemId, object outputObject)
        {
            try
            {
                // Null short-circuits before the cast, so any itemId returns null here.
                if (outputObject == null)
                {
                    return null;
                }

                // Throws InvalidCastException when itemId is not a string, and matching is
                // case-sensitive.
                switch ((string)itemId)
                {
                    case "Present_Value":
                        {
                            // A double 3.7 rounds to 4, and negative input throws
                            // OverflowException.
                            return System.Convert.ToUInt32(outputObject);
                        }
                    case "In_Process":
                    case "All_Writes_Successful":
                    {
                        // Nonzero numbers give true, and strings must parse as "True" or "False".
                        return System.Convert.ToBoolean(outputObject);
                    }
                    case "Object_Identifier":
                    case "Profile_Name":
                    case "Description":
                    {
                        return outputObject.ToString();
                    }
                    case "Object_Name":
                    {
                        return outputObject.ToString();
                    }
                    case "Object_Type":
                        {
                            return System.Convert.ToUInt32(outputObject);
                        }
                    case "Action":
                    {
                        return outputObject.ToString();
                    }
                    case "Action_Text":
                    {
                        return outputObject.ToString();
                    }
                }
            }
            catch (System.Exception)
            {
                // Rethrows with the original stack trace.
                throw;
            }

            // Reached for any unlisted property name.
            return null;
        }
    }
}
