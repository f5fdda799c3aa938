/*
 * Holds the Runtime partial class's shared state: an S7CommPlus connection, tables mapping numeric
 * ids or strings to names, UDT information keyed by name, and a flag.
 */
using S7CommPlusDriver;
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    public partial class Runtime
    {
        private S7CommPlusConnection connection;
        private Dictionary<uint, string> BlockNamesById;
        private Dictionary<uint, string> ObjectNamesById;
        private Dictionary<string, string> AliasMap;
        private Dictionary<string, string> LooseShapeNames;
        private Dictionary<string, S7CommPlusConnection.UdtInfo> udtsByName;
        private bool HasPartialUdtLoad;
    }
}
