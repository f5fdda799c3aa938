/*
 * Describes one connected viewer (web flag, id, IP, and connection and last ping times kept as
 * strings) and builds one from JSON.
 */
using System.Text.Json.Serialization;

namespace Kernel.ProjectInfo
{
    public class ViewerInfo
    {
        private bool m_bIsWeb;
        private string m_sId;
        private string m_sIp;

        private string m_sConnectionTime;

        private string m_sLastPingTime;

        public bool IsWeb { get => m_bIsWeb; set => m_bIsWeb = value; }
        public string Id { get => m_sId; set => m_sId = value; }
        public string Ip { get => m_sIp; set => m_sIp = value; }
        /// <summary>
        /// The JSON keys for the two time properties contain spaces; the other properties use their
        /// own names.
        /// </summary>
        [JsonPropertyName("Connection Time")]
        public string ConnectionTime { get => m_sConnectionTime; set => m_sConnectionTime = value; }
        [JsonPropertyName("Last Ping Time")]
        public string LastPingTime { get => m_sLastPingTime; set => m_sLastPingTime = value; }

        /// <summary>
        /// Returns null for a JSON null literal and throws JsonException on malformed input.
        /// </summary>
        public static ViewerInfo FromJson(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<ViewerInfo>(json);
        }
    }
}
