/*
 * Holds Runtime state shared across its partial class files: configuration, an S7CommPlus
 * connection, a symbol source string and a datablock list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public partial class Runtime
    {

        private Configuration config;

        private S7CommPlusDriver.S7CommPlusConnection connection;

        private string symbolSource;

        /// <summary>
        /// Holds the driver's own nested DatablockInfo records, and stays null until assigned
        /// because it has no initializer.
        /// </summary>
        private List<S7CommPlusDriver.S7CommPlusConnection.DatablockInfo> datablocks;

    }

}
