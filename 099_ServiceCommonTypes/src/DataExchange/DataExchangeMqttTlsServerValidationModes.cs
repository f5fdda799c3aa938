using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// How an MQTT/Sparkplug connection checks the broker's TLS certificate: "OsTrustStore" or "CustomCa"
    /// (against a CA certificate file).
    /// </summary>
    public static class DataExchangeMqttTlsServerValidationModes
    {
        /// <summary>
        /// "CustomCa" in any case gives "CustomCa"; anything else, blank included, gives "OsTrustStore".
        /// </summary>
        public static string Normalize(string mode)
        {
            return string.Equals((mode ?? "").Trim(), "CustomCa", StringComparison.OrdinalIgnoreCase) ? "CustomCa" : "OsTrustStore";
        }
    }
}
