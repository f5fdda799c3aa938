namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Settings of one data exchange connection (gRPC broker or MQTT/Sparkplug), as the clients use them.
    /// </summary>
    public class BrokerConnectionInfo
    {
        public string Name { get; set; } = "";

        public string Host { get; set; } = "";

        public int Port { get; set; }

        public bool Enabled { get; set; }

        public bool UseTls { get; set; }

        public string Protocol { get; set; } = "";

        public string ClientId { get; set; } = "";

        public string GroupId { get; set; } = "";

        public string NodeId { get; set; } = "";

        public string DeviceId { get; set; } = "";

        public string UserName { get; set; } = "";

        public string Password { get; set; } = "";

        public int QoS { get; set; }

        public int DataQoS { get; set; }

        public int CommandQoS { get; set; }

        public int AckQoS { get; set; }

        public int KeepAliveSeconds { get; set; }

        public bool CleanStart { get; set; }

        public bool PasswordProtectedAtRest { get; set; }

        /// <summary>
        /// True when the stored password could not be decrypted.
        /// </summary>
        public bool PasswordProtectionError { get; set; }

        public string MqttTlsServerValidationMode { get; set; } = "";

        public string MqttTlsCustomCaPath { get; set; } = "";

        public string MqttAuthenticationMode { get; set; } = "";

        public string MqttClientCertificateMode { get; set; } = "";

        public string MqttClientCertificatePath { get; set; } = "";

        public string MqttClientCertificatePassword { get; set; } = "";

        public bool MqttClientCertificatePasswordProtectedAtRest { get; set; }

        /// <summary>
        /// True when the stored client certificate password could not be decrypted.
        /// </summary>
        public bool MqttClientCertificatePasswordProtectionError { get; set; }
    }
}
