/*
 * Turns short string codes into the numbers and names used for PLC tags: connection names become
 * integers, numeric type codes become type names, type names become byte sizes, and slash-suffixed
 * tag addresses become numeric codes. The methods share no state and depend only on their
 * arguments, so they can be called in any order. A type name from GetPlcTypeName can be passed
 * straight to GetTypeSize, so "3" gives "DINT" and then 4.
 */
using libplctag;
using libplctag.DataTypes;
using libplctag.NativeImport;
using System;
using System.Linq;

namespace DorvaRex
{
    public partial class Runtime
    {

        /// <summary>
        /// A numeric string is returned as its own value, so "7" gives 7 even though no name maps
        /// to 7.
        /// </summary>
        private int MapCodeToInt(string code)
        {
            if (int.TryParse(code, out int value))
            {
                return value;
            }

            switch (code)
            {
                case "CSP":
                    return 0;
                case "EIP":
                    return 1;
                case "ENI":
                    return 2;
                case "CLG DH":
                    return 3;
                // Null, unknown names and "CSP" all give 0, so a result of 0 does not show whether
                // the name was recognised.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only "0" through "12" are translated; any other input, such as a name that is already
        /// "DINT", is returned unchanged, and null stays null.
        /// </summary>
        private string GetPlcTypeName(string code)
        {
            switch (code)
            {
                case "0":
                    return "BOOL";
                case "1":
                    return "SINT";
                case "2":
                    return "INT";
                case "3":
                    return "DINT";
                case "4":
                    return "REAL";
                case "5":
                    return "STRING";
                case "6":
                    return "LINT";
                case "7":
                    return "USINT";
                case "8":
                    return "UINT";
                case "9":
                    return "UDINT";
                case "10":
                    return "ULINT";
                case "11":
                    return "LREAL";
                case "12":
                    return "DWORD";
                default:
                    return code;
            }
        }

        /// <summary>
        /// Null, "INT", "UINT", "STRING" and any unlisted name fall through to 2 bytes.
        /// </summary>
        private int GetTypeSize(string typeName, int plcKind, bool useDword)
        {
            if (typeName == null)
            {
                return 2;
            }

            switch (typeName)
            {
                case "BOOL":
                    // Only BOOL depends on the other arguments: plcKind 0 gives 4 with useDword
                    // set and 2 without, plcKind 1 gives 1, and any other plcKind gives 2.
                    if (plcKind == 0)
                    {
                        return useDword ? 4 : 2;
                    }

                    return plcKind == 1 ? 1 : 2;
                case "SINT":
                case "USINT":
                    return 1;
                case "DINT":
                case "REAL":
                case "UDINT":
                case "DWORD":
                    return 4;
                case "LINT":
                case "ULINT":
                case "LREAL":
                    return 8;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Returns 0 when there is no slash, the numeric suffix when there is one, a number from 8
        /// to 15 for a known T, C or R suffix, and -1 for an unknown one.
        /// </summary>
        private int ClassifyTagKind(string tagName)
        {
            int result = 0;

            if (tagName == null || !tagName.Contains("/"))
            {
                return result;
            }

            string[] parts = tagName.Split('/', StringSplitOptions.None);
            // Only the text after the last slash counts, so "A/B/EN" is judged by "EN".
            string suffix = parts[parts.Length - 1];

            // "N7:0/5" returns 5; when parsing fails, result is reset to 0.
            if (int.TryParse(suffix, out result))
            {
                return result;
            }

            string upperName = tagName.ToUpper();
            string bit = suffix.ToUpper();

            // The first letter of the whole upper-cased tag picks the table, so "t4:0/dn" gives
            // 13, and an empty suffix gives -1.
            if (upperName.StartsWith("T"))
            {
                switch (bit)
                {
                    case "EN":
                        return 15;
                    case "TT":
                        return 14;
                    case "DN":
                        return 13;
                    default:
                        return -1;
                }
            }

            if (upperName.StartsWith("C"))
            {
                switch (bit)
                {
                    case "CU":
                        return 15;
                    case "CD":
                        return 14;
                    case "DN":
                        return 13;
                    case "OV":
                        return 12;
                    case "UN":
                        return 11;
                    case "UA":
                        return 10;
                    default:
                        return -1;
                }
            }

            if (upperName.StartsWith("R"))
            {
                switch (bit)
                {
                    case "FD":
                        return 8;
                    case "IN":
                        return 9;
                    case "UL":
                        return 10;
                    case "ER":
                        return 11;
                    case "EM":
                        return 12;
                    case "DN":
                        return 13;
                    case "EU":
                        return 14;
                    case "EN":
                        return 15;
                    default:
                        return -1;
                }
            }

            // This is reached only by tags that start with some other letter, and result is then 0
            // from the failed parse.
            return result;
        }
    }
}
