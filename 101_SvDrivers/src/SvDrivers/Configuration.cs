using System;
using System.Linq;

namespace SvDrivers
{
    /// <summary>
    /// class to be parsed as json
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Ip address from the plc
        /// </summary>
        private string ip;
        /// <summary>
        /// Ip address from the plc
        /// </summary>
        public string Ip { get => ip; set { ip = value; } }
        /// <summary>
        /// Timeout in ms
        /// </summary>
        private Int32 timeout;
        /// <summary>
        /// Timeout in ms
        /// </summary>
        public Int32 Timeout { get => timeout; set { timeout = value; } }
        /// <summary>
        /// device model
        /// </summary>
        private string model;
        /// <summary>
        /// device model
        /// </summary>
        public string Model { get => model; set { model = value; } }
        /// <summary>
        /// Flag for automatic reading. It is a plain bool, so it stays false when the json document
        /// leaves it out.
        /// </summary>
        private bool autoRead;
        public bool AutoRead { get => autoRead; set { autoRead = value; } }
    }
}
