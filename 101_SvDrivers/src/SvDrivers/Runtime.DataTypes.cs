/*
 * Maps numeric PLC data-type codes to type names and picks the libplctag PLC family for this
 * driver runtime. MapDataTypeCode reduces a code to a hex string, matches it against known codes
 * and returns a type name or an empty string, logging through sendLog for types it rejects or
 * replaces. InitializeAutoRead starts auto-reading only when the configuration asks for it.
 * GetPlcType reads the shared configuration field to choose a PlcType.
 */
using System.Collections.Generic;

using libplctag;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Reports a type code that has no mapping, at error level. Nothing is sent when sendLog is
        /// null, so mapping still works with no logger attached.
        /// </summary>
        private void LogUnsupportedType(string typeName)
        {
            if (sendLog != null)
                sendLog(MessageType.ERROR, string.Format("GetPLCTag - The type \u0027{0}\u0027 is not treated by QUAMELIN SmartView, so choose another type for it", typeName));
        }

        /// <summary>
        /// Reports that a type was replaced by a handled one. This is also logged at error level
        /// and skipped when sendLog is null.
        /// </summary>
        private void LogTypeSubstitution(string typeName, string replacement)
        {
            if (sendLog != null)
                sendLog(MessageType.ERROR, string.Format("GetPLCTag - The type \u0027{0}\u0027 is not treated by QUAMELIN SmartView, so it was changed by \u0027{1}\u0027", typeName, replacement));
        }

        /// <summary>
        /// Returns a type name, or an empty string for rejected or unknown codes, so callers can
        /// test the result against "".
        /// </summary>
        private string MapDataTypeCode(uint code)
        {
            string typeName = "";
            // "X" gives uppercase hex with no leading zeros, so 0xC4 becomes "C4" and 0x2C1
            // becomes "2C1", matching the case labels.
            string hex = code.ToString("X");

            // Four-digit codes keep only their low byte: 0x80C4 gives "80C4", then "C4", which
            // maps to DINT. Three-digit codes such as "3C1" are left whole and are matched by the
            // BOOL labels below.
            if (hex.Length == 4)
                hex = hex.Substring(2, 2);

            switch (hex)
            {
                // The three-digit forms with a leading 1 to 9 all map to BOOL, as does plain C1.
                case "1C1":
                case "2C1":
                case "3C1":
                case "4C1":
                case "5C1":
                case "6C1":
                case "7C1":
                case "8C1":
                case "9C1":
                case "C1":
                    typeName = "BOOL";
                    break;
                case "C2":
                    typeName = "SINT";
                    break;
                case "C3":
                    typeName = "INT";
                    break;
                case "C4":
                    typeName = "DINT";
                    break;
                case "C5":
                    typeName = "LINT";
                    break;
                case "C6":
                    typeName = "USINT";
                    break;
                case "C7":
                    typeName = "UINT";
                    break;
                case "C8":
                    typeName = "UDINT";
                    break;
                case "C9":
                    typeName = "ULINT";
                    break;
                case "CA":
                    typeName = "REAL";
                    break;
                case "CB":
                    typeName = "LREAL";
                    break;
                // Rejected types only log and leave typeName empty.
                case "CC":
                    LogUnsupportedType("STIME");
                    break;
                case "CD":
                    LogUnsupportedType("DATE");
                    break;
                case "CE":
                    LogUnsupportedType("TIME_OF_DAY");
                    break;
                case "CF":
                    LogUnsupportedType("DATE_AND_TIME");
                    break;
                case "D0":
                    typeName = "STRING";
                    break;
                // Substituted types log the change and still return a usable name.
                case "D1":
                    LogTypeSubstitution("BYTE", "SINT");
                    typeName = "SINT";
                    break;
                case "D2":
                    LogTypeSubstitution("WORD", "INT");
                    typeName = "INT";
                    break;
                case "D3":
                    typeName = "DWORD";
                    break;
                case "D4":
                    LogUnsupportedType("LWORD");
                    break;
                case "D5":
                    LogUnsupportedType("STRING2");
                    break;
                case "D6":
                    LogUnsupportedType("FTIME");
                    break;
                case "D7":
                    LogUnsupportedType("LTIME");
                    break;
                case "D8":
                    LogUnsupportedType("ITIME");
                    break;
                case "D9":
                    LogTypeSubstitution("STRINGN", "STRING");
                    typeName = "STRING";
                    break;
                case "DA":
                    LogTypeSubstitution("STRINGI", "STRING");
                    typeName = "STRING";
                    break;
                case "DB":
                    LogUnsupportedType("TIME");
                    break;
                case "DC":
                    LogUnsupportedType("EPATH");
                    break;
                case "DD":
                    LogUnsupportedType("ENGUNIT");
                    break;
                case "DE":
                    LogTypeSubstitution("STRINGI", "STRING");
                    typeName = "STRING";
                    break;
            }

            // Codes that match no label, such as "C0" or any five-digit hex, also yield "" but
            // write no log.
            return typeName;
        }

        /// <summary>
        /// Always returns 0, whether or not auto-read was started. A null config or AutoRead set to
        /// false skips the start entirely.
        /// </summary>
        public int InitializeAutoRead(Configuration config, List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            if (config != null && config.AutoRead)
            {
                InitializeAutoReadAsync(config, items, autoReadInterval, readOnScreen);
            }
            return 0;
        }

        private libplctag.PlcType GetPlcType()
        {
            // ControlLogix is the value returned when no configuration is set.
            libplctag.PlcType plcType = libplctag.PlcType.ControlLogix;

            if (configuration == null)
                return plcType;

            // GetPlcModelCode turns the configured model into a number. Codes 0, 1 and 2 select
            // ControlLogix, Micro800 and Plc5, and 3 or any other value falls through to Slc500.
            switch (GetPlcModelCode(configuration.Model))
            {
                case 0:
                    plcType = libplctag.PlcType.ControlLogix;
                    break;
                case 1:
                    plcType = libplctag.PlcType.Micro800;
                    break;
                case 2:
                    plcType = libplctag.PlcType.Plc5;
                    break;
                case 3:
                default:
                    plcType = libplctag.PlcType.Slc500;
                    break;
            }

            return plcType;
        }
    }
}
