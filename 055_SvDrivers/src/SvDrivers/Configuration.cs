/*
 * Holds connection settings as three plain properties: an address string, an integer timeout and a
 * model name. None of them is validated, so null, empty or negative values are stored as given,
 * and they stay null or 0 until set.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace SvDrivers
{
    public class Configuration
    {
        private string ip;
        /// <summary>
        /// No unit is fixed here, and the value is returned exactly as it was set.
        /// </summary>
        private int timeout;
        private string model;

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
        public int Timeout
        {
            get
            {
                int result;





                result = timeout;

                return result;
            }
            set
            {
                timeout = value;
            }
        }
        public string Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        public Configuration()
        {
        }
    }
}
