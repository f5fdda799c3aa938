namespace SvDrivers
{
    /// <summary>
    /// Broker connection settings of the MQTT driver, as Runtime.Connect reads them. The engine sets each property from
    /// the driver document property of the same name (see DriversConfiguration/Mqtt.json).
    /// </summary>
    public class Configuration
    {
        public string Ip { get; set; }

        public int Port { get; set; }

        /// <summary>Empty: a random client id is generated on connect.</summary>
        public string ClientId { get; set; }

        /// <summary>Empty: no credentials are sent.</summary>
        public string User { get; set; }

        public string Password { get; set; }

        /// <summary>Path of a client certificate; when set the connection uses TLS 1.2.</summary>
        public string ClientCert { get; set; }

        public string ClientCertPassword { get; set; }

        public bool WillEnabled { get; set; }

        public bool WillRetain { get; set; }

        public int WillQosLevel { get; set; }

        public string WillTopic { get; set; }

        public string WillMessage { get; set; }
    }
}
