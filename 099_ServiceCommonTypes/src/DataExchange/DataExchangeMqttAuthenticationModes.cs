using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// How an MQTT/Sparkplug connection authenticates: "None", "UsernamePassword", "ClientCertificate" or
    /// "UsernamePasswordAndClientCertificate".
    /// </summary>
    public static class DataExchangeMqttAuthenticationModes
    {
        private static readonly string[] Modes =
        {
            "None", "UsernamePassword", "ClientCertificate", "UsernamePasswordAndClientCertificate"
        };

        /// <summary>
        /// Gives a known mode in its declared spelling. A blank or unknown mode gives "UsernamePassword" when
        /// hasUserNamePassword says credentials are set, otherwise "None".
        /// </summary>
        public static string Normalize(string mode, bool hasUserNamePassword)
        {
            string trimmed = (mode ?? "").Trim();
            foreach (string known in Modes)
            {
                if (string.Equals(known, trimmed, StringComparison.OrdinalIgnoreCase))
                    return known;
            }

            return hasUserNamePassword ? "UsernamePassword" : "None";
        }

        public static bool UsesUserNamePassword(string mode)
        {
            return string.Equals(mode, "UsernamePassword", StringComparison.OrdinalIgnoreCase)
                || string.Equals(mode, "UsernamePasswordAndClientCertificate", StringComparison.OrdinalIgnoreCase);
        }

        public static bool UsesClientCertificate(string mode)
        {
            return string.Equals(mode, "ClientCertificate", StringComparison.OrdinalIgnoreCase)
                || string.Equals(mode, "UsernamePasswordAndClientCertificate", StringComparison.OrdinalIgnoreCase);
        }
    }
}
