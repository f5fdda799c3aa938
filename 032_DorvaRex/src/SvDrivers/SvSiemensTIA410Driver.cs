/*
 * Defines plain data holders for a driver: connection settings with defaults, a per-item record of
 * address, values, status and type, and a static lookup from error codes to message text. The
 * types do not reference one another, and none of them carries any behaviour beyond storing
 * values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Net.Security;
using System.Security.Cryptography;
using Microsoft.Win32;
using Timer = System.Timers.Timer;

namespace SvDrivers
{
    /// <summary>
    /// Each property passes values straight to and from its backing field without validation, so
    /// null strings or a negative timeout are stored as given.
    /// </summary>
    public class Configuration
    {
        private string ip = "127.0.0.1";
        private string conntype = "LAN";
        private bool forcedownloadpoints = false;
        private int timeout = 500;
        private string tiaprojectpath = "";
        /// <summary>
        /// The symbol option is a string rather than a bool, defaulting to "1".
        /// </summary>
        private string getsymbols = "1";

        public string IP
        {
            get => ip;
            set => ip = value;
        }

        public string ConnType
        {
            get => conntype;
            set => conntype = value;
        }

        public bool ForceDonwloadPoints
        {
            get => forcedownloadpoints;
            set => forcedownloadpoints = value;
        }

        public int Timeout
        {
            get => timeout;
            set => timeout = value;
        }

        public string TiaProjectPath
        {
            get => tiaprojectpath;
            set => tiaprojectpath = value;
        }

        public string GetSymbols
        {
            get => getsymbols;
            set => getsymbols = value;
        }
    }

    public class DriverItem
    {
        private string address = "0.0.0";
        /// <summary>
        /// Values starts as null, so a list must be assigned before items can be added.
        /// </summary>
        private List<object> values = null;
        private int status = 0;
        private string type = "RC";

        public string Address
        { 
            get => address;
            set => address = value;
        }

        public List<object> Values
        {
            get => values;
            set => values = value;
        }

        public int Status
        {
            get => status;
            set => status = value;
        }
        public string SVType
        { 
            get => type;
            set => type = value;
        }
    }

    public class Errors
    {
        /// <summary>
        /// Keys are enum members cast to int, so lookups must cast codes the same way; the indexer
        /// throws KeyNotFoundException for any code absent here.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            { (int)ERR.ERROR, "Error..." },
            { (int)ERR.ERROR_READ, "Exception on read..." },
            { (int)ERR.ERROR_WRITE, "Exception on write..." },
            { (int)ERR.ERROR_DISCONNECT, "Exception on disconnect..." },
            { (int)ERR.ERROR_CONNECT, "Exception on connect..." },
            { (int)ERR.ERROR_PLCCONNECT, "Error on connect..." },
            { (int)ERR.ERROR_PLCREAD, "Error on read..." },
            { (int)ERR.ERROR_PLATFORM, "Plataform is not supported" }
        };
    }
}
