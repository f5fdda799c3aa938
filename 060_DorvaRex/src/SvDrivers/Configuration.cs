/*
 * Carries the connection settings a driver needs: a connection type name, an IP, a port and a
 * timeout, each exposed through a plain property over a private field.
 */
using System;
using ErrorCodes;

namespace SvDrivers
{
    public class Configuration
    {
        private string type;
        private string ip;
        private int port;
        private int timeout;
        /// <summary>
        /// Setters store values unchanged, with no null, format or range check, so any validation
        /// must happen where the configuration is read.
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public string Ip
        {
            get
            {
                return ip;
            }
            set
            {
                ip = value;
            }
        }
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }
    }
}
