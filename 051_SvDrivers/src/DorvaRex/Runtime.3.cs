/*
 * Turns CIP type codes found while browsing into type-name strings, reports codes it drops or
 * remaps, picks the libplctag PlcType from the configured model, and starts auto-read only when
 * the configuration asks for it. GetDataTypeName uses the two logging helpers, which both write
 * under the "Browse" category through LogError.
 */
using System;
using System.Collections.Generic;
using libplctag;

namespace DorvaRex
{
    public partial class Runtime
    {
        private string GetDataTypeName(uint cipType)
        {
            string cipTypeString = "";
            // Format "X" gives uppercase hex with no padding, so 0xC4 becomes "C4" and 0x1C1
            // becomes "1C1".
            string hwString = cipType.ToString("X");

            // A four-digit code keeps only its low byte: 0x10C4 gives "10C4", then "C4", which
            // maps to DINT. Three-digit codes stay whole for the "1C1" to "9C1" cases, and five or
            // more digits reach default.
            if (hwString.Length == 4)
            {
                hwString = hwString.Substring(2, 2);
            }

            // Unsupported codes are logged but leave cipTypeString empty, the same result as the
            // default case, so callers cannot tell an unsupported code from an unknown one by the
            // return value.
            switch (hwString)
            {
                case "C1": cipTypeString = "BOOL"; break;
                case "C2": cipTypeString = "SINT"; break;
                case "C3": cipTypeString = "INT"; break;
                case "C4": cipTypeString = "DINT"; break;
                case "C5": cipTypeString = "LINT"; break;
                case "C6": cipTypeString = "USINT"; break;
                case "C7": cipTypeString = "UINT"; break;
                case "C8": cipTypeString = "UDINT"; break;
                case "C9": cipTypeString = "ULINT"; break;
                case "CA": cipTypeString = "REAL"; break;
                case "CB": cipTypeString = "LREAL"; break;
                case "CC": LogTypeNotSupported("STIME"); break;
                case "CD": LogTypeNotSupported("DATE"); break;
                case "CE": LogTypeNotSupported("TIME_OF_DAY"); break;
                case "CF": LogTypeNotSupported("DATE_AND_TIME"); break;
                case "D0": cipTypeString = "STRING"; break;
                // Remapped codes return the substitute name and also log the change, so the caller
                // receives a usable type.
                case "D1":
                    LogTypeChanged("BYTE", "SINT");
                    cipTypeString = "SINT"; break;
                case "D2":
                    LogTypeChanged("WORD", "INT");
                    cipTypeString = "INT"; break;
                case "D3": cipTypeString = "DWORD"; break;
                case "D4": LogTypeNotSupported("LWORD"); break;
                case "D5": LogTypeNotSupported("STRING2"); break;
                case "D6": LogTypeNotSupported("FTIME"); break;
                case "D7": LogTypeNotSupported("LTIME"); break;
                case "D8": LogTypeNotSupported("ITIME"); break;
                case "D9":
                    LogTypeChanged("STRINGN", "STRING");
                    cipTypeString = "STRING"; break;
                case "DA":
                    LogTypeChanged("STRINGI", "STRING");
                    cipTypeString = "STRING"; break;
                case "DB": LogTypeNotSupported("TIME"); break;
                case "DC": LogTypeNotSupported("EPATH"); break;
                case "DD": LogTypeNotSupported("ENGUNIT"); break;
                case "DE":
                    LogTypeChanged("STRINGI", "STRING");
                    cipTypeString = "STRING"; break;
                // Only three-digit codes from 0x1C1 to 0x9C1 reach these cases, because four-digit
                // codes are cut to their low byte above. Each of them maps to BOOL.
                case "1C1": cipTypeString = "BOOL"; break;
                case "2C1": cipTypeString = "BOOL"; break;
                case "3C1": cipTypeString = "BOOL"; break;
                case "4C1": cipTypeString = "BOOL"; break;
                case "5C1": cipTypeString = "BOOL"; break;
                case "6C1": cipTypeString = "BOOL"; break;
                case "7C1": cipTypeString = "BOOL"; break;
                case "8C1": cipTypeString = "BOOL"; break;
                case "9C1": cipTypeString = "BOOL"; break;
                default:
                    cipTypeString = ""; break;
            }
            return cipTypeString;
        }

        private void LogTypeNotSupported(string type)
        {
            // Unsupported types are written at error level, even though browsing continues with an
            // empty type name.
            LogError("Browse", "TypeNotSupported - Type: '" + type + "'");
        }

        private void LogTypeChanged(string fromType, string toType)
        {
            LogError("Browse", $"TypeChanged - From: '{fromType}' - To: '{toType}'");
        }

        private PlcType GetPlcType()
        {
            // ControlLogix is used only when configuration is null.
            PlcType plcType = PlcType.ControlLogix;
            if (configuration != null)
            {
                int intPlcType = ParseControllerType(configuration.Model);
                switch (intPlcType)
                {
                    case 0: plcType = PlcType.ControlLogix; break;
                    case 1: plcType = PlcType.Micro800; break;
                    case 2: plcType = PlcType.Plc5; break;
                    case 3: plcType = PlcType.Slc500; break;
                    // Any parsed model outside 0 to 3 falls back to Slc500, not to the
                    // ControlLogix default set above.
                    default: plcType = PlcType.Slc500; break;
                }
            }
            return plcType;
        }

        public int InitializeAutoRead(Configuration config, List<DriverItem> items
            , int autoReadInterval, bool readOnScreen)
        {
            // A null config or AutoRead set to false skips startup. Items, interval and
            // readOnScreen are passed on unchanged.
            if (config != null && config.AutoRead)
            {
                InitializeAutoReadAsync(config, items, autoReadInterval, readOnScreen);
            }
            // The method returns 0 whether or not auto-read was started, so callers cannot learn
            // from it which path ran.
            return 0;
        }
    }
}
