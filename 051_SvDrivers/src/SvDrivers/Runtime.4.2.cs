/*
 * Translates numeric type codes read from a controller into the driver's type names, picks the
 * libplctag controller family from the configured model, and starts periodic reading. MapTypeCode
 * keeps only the low byte of four-hex-digit codes and maps it to a name. It reports each type it
 * drops or substitutes through logHandler, and an empty string means no usable type. GetPlcType
 * falls back to ControlLogix when no configuration is set. InitializeAutoRead hands the work to
 * InitializeAutoReadAsync only when the configuration asks for auto-read.
 */
using SvDrivers.DriverDataBaseNameSpace;
using System.Collections.Concurrent;

namespace SvDrivers
{
    /// <summary>
    /// Main class for Allen-Bradley driver
    /// </summary>
    public partial class Runtime
    {
        /// <summary>
        /// Returns "" for codes with no supported equivalent, whether or not a message is logged
        /// for them.
        /// </summary>
        private string MapTypeCode(uint tag)
        {
            string result = "";
            // Produces uppercase hex with no leading zeros, so 0xC4 gives "C4" and 0x1C1 gives
            // "1C1".
            string str = tag.ToString("X");
            // Four-digit codes are cut to their last two digits, so 0x8FC4 gives "8FC4", then
            // "C4", then DINT. Three-digit codes stay whole and can only match the 1C1 to 9C1
            // cases. Codes of five or more digits are never shortened and fall through to "".
            if (str.Length == 4)
            {
                str = str.Substring(2, 2);
            }

            switch (str)
            {
                case "C1":
                    result = "BOOL";
                    break;
                case "C2":
                    result = "SINT";
                    break;
                case "C3":
                    result = "INT";
                    break;
                case "C4":
                    result = "DINT";
                    break;
                case "C5":
                    result = "LINT";
                    break;
                case "C6":
                    result = "USINT";
                    break;
                case "C7":
                    result = "UINT";
                    break;
                case "C8":
                    result = "UDINT";
                    break;
                case "C9":
                    result = "ULINT";
                    break;
                case "CA":
                    result = "REAL";
                    break;
                case "CB":
                    result = "LREAL";
                    break;
                case "CC":
                    // Unsupported types log a message and leave result empty, so callers see the
                    // same "" as for an unknown code.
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
                    result = "STRING";
                    break;
                case "D1":
                    // Substitutes a type the driver handles and logs the substitution so the
                    // change is visible to the user.
                    LogTypeChanged("BYTE", "SINT");
                    result = "SINT";
                    break;
                case "D2":
                    LogTypeChanged("WORD", "INT");
                    result = "INT";
                    break;
                case "D3":
                    result = "DWORD";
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
                    LogTypeChanged("STRINGN", "STRING");
                    result = "STRING";
                    break;
                case "DA":
                    LogTypeChanged("STRINGI", "STRING");
                    result = "STRING";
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
                    LogTypeChanged("STRINGI", "STRING");
                    result = "STRING";
                    break;
                // Three-digit codes ending in C1 are treated as BOOL, whatever the leading digit.
                case "1C1":
                case "2C1":
                case "3C1":
                case "4C1":
                case "5C1":
                case "6C1":
                case "7C1":
                case "8C1":
                case "9C1":
                    result = "BOOL";
                    break;
            }

            return result;
        }

        private void LogUnsupportedType(string s)
        {
            // Copying the delegate to a local means that if another thread sets logHandler to null
            // after the check, the call still cannot be made on null.
            var action = logHandler;
            if (action != null)
            {
                // Level 1 is passed to the handler for every unsupported or substituted type
                // message.
                action(1, string.Format("GetPLCTag - The type '{0}' is not treated by QUAMELIN SmartView, so choose another type for it", s));
            }
        }

        private void LogTypeChanged(string s, string newType)
        {
            var action = logHandler;
            if (action != null)
            {
                action(1, string.Format("GetPLCTag - The type '{0}' is not treated by QUAMELIN SmartView, so it was changed by '{1}'", s, newType));
            }
        }

        private libplctag.PlcType GetPlcType()
        {
            // ControlLogix is the result whenever config is null.
            libplctag.PlcType result = libplctag.PlcType.ControlLogix;
            if (config != null)
            {
                // Codes 0, 1 and 2 select specific controller families, and any other code selects
                // Slc500.
                switch (ModelToCode(config.Model))
                {
                    case 0:
                        result = libplctag.PlcType.ControlLogix;
                        break;
                    case 1:
                        result = libplctag.PlcType.Micro800;
                        break;
                    case 2:
                        result = libplctag.PlcType.Plc5;
                        break;
                    default:
                        result = libplctag.PlcType.Slc500;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Start refresh data
        /// </summary>
        /// <param name="config">Driver configuration</param>
        /// <param name="items">Driver data points</param>
        /// <param name="autoReadInterval">Interval values refresh</param>
        /// <param name="readOnScreen">Auto-refresh data only when the screen is opened</param>
        /// <returns>Result code</returns>
        public int InitializeAutoRead(Configuration config, List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            // Without a configuration, or with AutoRead off, nothing is started.
            if (config != null && config.AutoRead)
            {
                // The result of this call, if any, is not used here.
                InitializeAutoReadAsync(config, items, autoReadInterval, readOnScreen);
            }

            // Returns 0 in every case, so the return value does not show whether refresh was
            // started.
            return 0;
        }
    }
}
