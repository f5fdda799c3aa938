using System.Collections.Generic;

namespace Kernel.Helpers
{
    public static partial class Constants
    {
        /// <summary>
        /// Byte length of each PLC data type a driver structure item can take (the sizes the Allen-Bradley driver
        /// reads its type codes with).
        /// </summary>
        public static readonly Dictionary<string, int> PlcTypesDic = new Dictionary<string, int>
        {
            { "BOOL", 1 }, { "SINT", 1 }, { "USINT", 1 }, { "INT", 2 }, { "UINT", 2 }, { "DINT", 4 }, { "UDINT", 4 },
            { "REAL", 4 }, { "DWORD", 4 }, { "LINT", 8 }, { "ULINT", 8 }, { "LREAL", 8 }
        };

        /// <summary>
        /// Driver types whose folders under the project's Drivers folder the driver editor knows.
        /// </summary>
        public static readonly string[] SupportedDrivers = { "AB", "Bacnet", "Modbus", "Mqtt", "Siemens", "Snmp", "TxRx" };
    }
}
