using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Client certificate source of an MQTT/Sparkplug connection: "None" or "Pfx" (a PFX file).
    /// </summary>
    public static class DataExchangeMqttClientCertificateModes
    {
        /// <summary>
        /// "Pfx" in any case gives "Pfx"; anything else, blank included, gives "None".
        /// </summary>
        public static string Normalize(string mode)
        {
            return string.Equals((mode ?? "").Trim(), "Pfx", StringComparison.OrdinalIgnoreCase) ? "Pfx" : "None";
        }
    }
}
