/*
 * Describes one connected viewer, with its web flag, id, IP and two times kept as plain strings,
 * and builds one from JSON text.
 */
using System.Text.Json.Serialization;
using System.Text.Json;

namespace Kernel.ProjectInfo
{
    public class ViewerInfo
    {
        bool isWeb;
        string id;
        string ip;
        string connectionTime;
        string lastPingTime;

        public bool IsWeb
        {
            get { return isWeb; }
            set { isWeb = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary>
        /// The JSON keys for the two times contain a space and by default must match in exact case;
        /// missing keys leave the values null.
        /// </summary>
        [JsonPropertyName("Connection Time")]
        public string ConnectionTime
        {
            get { return connectionTime; }
            set { connectionTime = value; }
        }

        [JsonPropertyName("Last Ping Time")]
        public string LastPingTime
        {
            get { return lastPingTime; }
            set { lastPingTime = value; }
        }

        /// <summary>
        /// Malformed JSON throws JsonException, and the JSON literal null returns null.
        /// </summary>
        public static ViewerInfo FromJson(string json)
        {
            return JsonSerializer.Deserialize<ViewerInfo>(json);
        }
    }
}
