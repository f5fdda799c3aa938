namespace DorvaRex
{
    /// <summary>
    /// Connection settings for one device. Every field has a default, so a new instance is usable
    /// without setting any property.
    /// </summary>
    public class Configuration
    {
        string _type = "UDP";
        string _ip = "192.168.0.1";
        int _port = 9600;
        int _timeout = 500; // in Milliseconds
        /// <summary>
        /// Connection type as text. It defaults to "UDP".
        /// </summary>
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }

        /// <summary>
        /// IP of device
        /// </summary>
        public string Ip
        {
            set { _ip = value; }
            get { return _ip; }
        }

        /// <summary>
        /// Port of device
        /// </summary>
        public int Port
        {
            set { _port = value; }
            get { return _port; }
        }

        /// <summary>
        /// Timeout in ms
        /// </summary>
        public int Timeout
        {
            set { _timeout = value; }
            get { return _timeout; }
        }
    }
}
