/*
 * Connects a short-lived MQTT client to a broker, subscribes to Sparkplug B birth, data and death
 * topics narrowed by a group, node and device filter, and passes every received message to a
 * SparkplugCatalogBuilder. Browse validates the connection and copies it with defaults filled in.
 * It then derives the filter from the request scope and the connection ids, connects, subscribes
 * and blocks while waiting. The message handler and the wait loop share the catalog: the handler
 * adds messages as they arrive, while the loop polls MessageCount to decide when to stop. Failures
 * become an unsuccessful result rather than an exception, and the client, once created, is
 * disposed on every path.
 */
using System;
using System.Net.Sockets;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Browses Sparkplug B topics on an MQTT broker for a short window and
    /// builds a catalog of the groups, edge nodes and devices it sees.
    /// </summary>
    public sealed class MqttSparkplugNamespaceBrowser : IDataExchangeNamespaceBrowser
    {
        /// <summary>
        /// Bounds the connect and subscribe calls and the client's own timeout; it is separate from
        /// the wait budget from ResolveTimeout, which can reach 30000 ms.
        /// </summary>
        private static readonly TimeSpan BrowseWindow = TimeSpan.FromSeconds(10);
        private readonly MqttClientFactory _factory = new MqttClientFactory();

        /// <summary>
        /// Returns an error result instead of throwing for a null, disabled or non-Sparkplug
        /// connection; a null request is replaced by a default request, so scope and filters fall
        /// back to the defaults in ParseFilter.
        /// </summary>
        public DataExchangeBrowseResult Browse(BrokerConnectionInfo connection, DataExchangeBrowseRequest request)
        {
            if (connection == null)
                return Error("MQTT/Sparkplug connection is required.");

            if (request == null)
                request = new DataExchangeBrowseRequest();

            if (!connection.Enabled)
                return Error("MQTT/Sparkplug connection is disabled.");

            if (!string.Equals(connection.Protocol, "MqttSparkplug", StringComparison.OrdinalIgnoreCase))
                return Error("Protocol '" + connection.Protocol + "' is not supported by the MQTT/Sparkplug catalog browser.");

            BrokerConnectionInfo effective = CopyConnection(connection);
            ParsedFilter filter = ParseFilter(effective, request);
            SparkplugCatalogBuilder catalog = new SparkplugCatalogBuilder(filter.Group, filter.Node, filter.Device);
            IMqttClient client = null;

            try
            {
                client = _factory.CreateMqttClient();

                // The handler is attached before subscribing, so retained messages the broker
                // sends right after the subscription are not lost.
                client.ApplicationMessageReceivedAsync += args =>
                {
                    MqttApplicationMessage message = args?.ApplicationMessage;
                    if (message == null)
                        return Task.CompletedTask;

                    // The receive time is stamped here, and the Retain flag is passed through with
                    // the topic and payload.
                    catalog.ApplyMessage(
                        message.Topic,
                        GetPayload(message),
                        message.Retain,
                        DateTime.UtcNow);
                    return Task.CompletedTask;
                };

                // The token only covers connect and subscribe; the wait below uses its own clock.
                using (CancellationTokenSource timeout = new CancellationTokenSource(BrowseWindow))
                {
                    client.ConnectAsync(BuildClientOptions(effective), timeout.Token).GetAwaiter().GetResult();
                    client.SubscribeAsync(BuildSubscribeOptions(effective, filter), timeout.Token).GetAwaiter().GetResult();

                    // waitedMs is the budget, not the measured time; in SelectedSource scope the
                    // wait may end earlier, yet the diagnostic still reports this figure.
                    int waitedMs = ResolveTimeout(request.BrowseTimeoutMs, filter.Scope);
                    WaitForQuietOrTimeout(catalog, waitedMs, IsSelectedSource(filter.Scope));

                    DataExchangeBrowseResult result = catalog.BuildResult(request);
                    result.Diagnostics.Insert(0, "MQTT/Sparkplug browse " + BrokerKey(effective) + " scope " + filter.Scope + " waited " + waitedMs + " ms.");
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Covers connect failures, subscribe failures and cancellation by the token,
                // reducing each to a short message.
                return Error(NormalizeConnectionError(ex));
            }
            finally
            {
                if (client != null)
                {
                    try
                    {
                        // Disconnect errors are swallowed so that Dispose still runs and the
                        // result already chosen is not replaced.
                        if (client.IsConnected)
                            client.DisconnectAsync(new MqttClientDisconnectOptions(), CancellationToken.None).GetAwaiter().GetResult();
                    }
                    catch
                    {
                    }
                    client.Dispose();
                }
            }
        }

        /// <summary>
        /// The configured ClientId is not used; each browse gets a fresh random id. The keep-alive
        /// has a floor of 5 seconds. Credentials are added only when the helper reports user name
        /// and password mode and the user name is not blank, and a null password is sent as empty.
        /// </summary>
        private MqttClientOptions BuildClientOptions(BrokerConnectionInfo connection)
        {
            var options = _factory.CreateClientOptionsBuilder()
                .WithClientId(MakeClientId())
                .WithTcpServer(connection.Host, connection.Port)
                .WithCleanStart(true)
                .WithKeepAlivePeriod(TimeSpan.FromSeconds(Math.Max(5, connection.KeepAliveSeconds)))
                .WithTimeout(BrowseWindow);

            if (MqttDataExchangeSecurityHelper.UsesUserNamePassword(connection) && !string.IsNullOrWhiteSpace(connection.UserName))
                options = options.WithCredentials(connection.UserName, connection.Password ?? "");

            if (connection.UseTls)
                options = options.WithTlsOptions(tls => MqttDataExchangeSecurityHelper.ConfigureTlsOptions(tls, connection));

            return options.Build();
        }

        /// <summary>
        /// A non-blank GroupFilter wins. Node and device filters are tested only for null, so an
        /// empty string passed in the request is kept as is. Example: SelectedSource scope with no
        /// filters yields the connection's GroupId, NodeId and DeviceId. AllGroups yields "+", ""
        /// and "", and any other scope yields "+" for all three.
        /// </summary>
        private static ParsedFilter ParseFilter(BrokerConnectionInfo connection, DataExchangeBrowseRequest request)
        {
            string scope = DataExchangeBrowseScopes.Normalize(request.BrowseScope);

            string group =
                !string.IsNullOrWhiteSpace(request.GroupFilter) ? request.GroupFilter :
                string.Equals(scope, "SelectedSource", StringComparison.OrdinalIgnoreCase) ? connection.GroupId :
                "+";

            string node;
            if (request.NodeFilter != null)
                node = request.NodeFilter;
            else if (string.Equals(scope, "SelectedSource", StringComparison.OrdinalIgnoreCase))
                node = connection.NodeId;
            else if (string.Equals(scope, "AllGroups", StringComparison.OrdinalIgnoreCase))
                node = "";
            else
                node = "+";

            string device;
            if (request.DeviceFilter != null)
                device = request.DeviceFilter;
            else if (string.Equals(scope, "SelectedSource", StringComparison.OrdinalIgnoreCase))
                device = connection.DeviceId;
            else if (string.Equals(scope, "AllGroups", StringComparison.OrdinalIgnoreCase))
                device = "";
            else
                device = "+";

            return new ParsedFilter
            {
                Scope = scope,
                Group = group ?? "",
                Node = node ?? "",
                Device = device ?? ""
            };
        }

        /// <summary>
        /// Builds six filters: node-level topics have four segments and device-level topics five.
        /// Example: group "Plant1" with empty node and device gives "spBv1.0/Plant1/DDATA/+/+",
        /// because Segment turns blanks into wildcards.
        /// </summary>
        private MqttClientSubscribeOptions BuildSubscribeOptions(BrokerConnectionInfo connection, ParsedFilter filter)
        {
            MqttQualityOfServiceLevel qos = ToQos(connection.QoS);

            string group = Segment(filter.Group);
            string node = Segment(filter.Node);
            string device = Segment(filter.Device);

            return _factory.CreateSubscribeOptionsBuilder()
                .WithTopicFilter("spBv1.0/" + group + "/NBIRTH/" + node, qos)
                .WithTopicFilter("spBv1.0/" + group + "/NDATA/" + node, qos)
                .WithTopicFilter("spBv1.0/" + group + "/NDEATH/" + node, qos)
                .WithTopicFilter("spBv1.0/" + group + "/DBIRTH/" + node + "/" + device, qos)
                .WithTopicFilter("spBv1.0/" + group + "/DDATA/" + node + "/" + device, qos)
                .WithTopicFilter("spBv1.0/" + group + "/DDEATH/" + node + "/" + device, qos)
                .Build();
        }

        /// <summary>
        /// A blank value becomes the single-level wildcard; anything else goes through
        /// SanitizeSegment.
        /// </summary>
        private static string Segment(string value)
        {
            bool empty = string.IsNullOrWhiteSpace(value);
            return empty ? "+" : Bellatro95NamespaceHelper.SanitizeSegment(value);
        }

        private static BrokerConnectionInfo CopyConnection(BrokerConnectionInfo connection)
        {
            return new BrokerConnectionInfo
            {
                Name = string.IsNullOrWhiteSpace(connection.Name) ? "MqttSparkplug" : connection.Name.Trim(),
                Host = string.IsNullOrWhiteSpace(connection.Host) ? "127.0.0.1" : connection.Host.Trim(),
                Port = connection.Port > 0 ? connection.Port : (connection.UseTls ? 8883 : 1883),
                Enabled = connection.Enabled,
                UseTls = connection.UseTls,
                Protocol = "MqttSparkplug",
                ClientId = connection.ClientId ?? "",
                GroupId = connection.GroupId ?? "",
                NodeId = connection.NodeId ?? "",
                DeviceId = connection.DeviceId ?? "",
                UserName = connection.UserName ?? "",
                Password = connection.Password ?? "",
                QoS = connection.QoS,
                KeepAliveSeconds = connection.KeepAliveSeconds > 0 ? connection.KeepAliveSeconds : 30,
                CleanStart = true,
                MqttTlsServerValidationMode = connection.MqttTlsServerValidationMode,
                MqttTlsCustomCaPath = connection.MqttTlsCustomCaPath,
                MqttAuthenticationMode = connection.MqttAuthenticationMode,
                MqttClientCertificateMode = connection.MqttClientCertificateMode,
                MqttClientCertificatePath = connection.MqttClientCertificatePath,
                MqttClientCertificatePassword = connection.MqttClientCertificatePassword,
                MqttClientCertificatePasswordProtectedAtRest = connection.MqttClientCertificatePasswordProtectedAtRest,
                MqttClientCertificatePasswordProtectionError = connection.MqttClientCertificatePasswordProtectionError
            };
        }

        /// <summary>
        /// "SVCAT" plus 18 hex characters of a GUID gives 23 characters, the client id length an
        /// MQTT 3.1.1 broker must accept.
        /// </summary>
        private static string MakeClientId()
        {
            return ("SVCAT" + Guid.NewGuid().ToString("N").Substring(0, 18));
        }

        /// <summary>
        /// A zero or negative request picks 2500 ms for SelectedSource and 5000 ms otherwise, then
        /// the result is clamped to 250–30000. Example: 60000 becomes 30000, and 100 becomes 250.
        /// </summary>
        private static int ResolveTimeout(int requestedTimeoutMs, string scope)
        {
            int timeout = requestedTimeoutMs > 0 ? requestedTimeoutMs : (IsSelectedSource(scope) ? 2500 : 5000);
            return Math.Max(250, Math.Min(30000, timeout));
        }

        private static bool IsSelectedSource(string scope)
        {
            return string.Equals(DataExchangeBrowseScopes.Normalize(scope), "SelectedSource", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Polls every 100 ms until the timeout. Only in SelectedSource scope can it end early:
        /// after at least one message, at least 250 ms elapsed, and 1500 ms with no new message.
        /// Example: if messages stop at 800 ms, it returns at about 2300 ms. lastCount starts at
        /// -1, so the first poll counts as a change.
        /// </summary>
        private static void WaitForQuietOrTimeout(SparkplugCatalogBuilder catalog, int timeout, bool selectedSource)
        {
            DateTime start = DateTime.UtcNow;
            DateTime lastChange = start;
            int lastCount = -1;

            const int quietRequiredMs = 1500;
            const int pollMs = 100;

            while (true)
            {
                DateTime now = DateTime.UtcNow;
                int count = catalog == null ? 0 : catalog.MessageCount;

                if (count != lastCount)
                {
                    lastCount = count;
                    lastChange = now;
                }

                TimeSpan elapsed = now - start;
                double elapsedMs = elapsed.TotalMilliseconds;

                if (elapsedMs >= timeout)
                    return;

                if (selectedSource && count > 0 && elapsedMs >= 250 && (now - lastChange).TotalMilliseconds >= quietRequiredMs)
                    return;

                int remaining = Math.Max(1, timeout - (int)elapsedMs);
                // Sleeps at most the remaining budget so the final poll does not overshoot, and at
                // least 1 ms.
                Task.Delay(Math.Min(pollMs, remaining)).GetAwaiter().GetResult();
            }
        }

        private static byte[] GetPayload(MqttApplicationMessage message)
        {
            // Copies the payload sequence into its own array, so the byte[] handed to the catalog
            // is not tied to the client's buffer; an empty payload maps to the shared empty array.
            ArraySegment<byte> segment = new ArraySegment<byte>(System.Buffers.BuffersExtensions.ToArray(message.Payload));
            if (segment.Array == null)
                return Array.Empty<byte>();

            bool isStandalone = segment.Offset == 0 && segment.Count == segment.Array.Length;
            return isStandalone
                ? segment.Count == 0
                    ? Array.Empty<byte>()
                    : segment.Array
                : segment.ToArray();
        }

        /// <summary>
        /// Any value other than 1 or 2, including zero and negatives, falls back to at-most-once
        /// delivery.
        /// </summary>
        private static MqttQualityOfServiceLevel ToQos(int qos)
        {
            switch (qos)
            {
                case 1:
                    return MqttQualityOfServiceLevel.AtLeastOnce;
                case 2:
                    return MqttQualityOfServiceLevel.ExactlyOnce;
                default:
                    return MqttQualityOfServiceLevel.AtMostOnce;
            }
        }

        /// <summary>
        /// Used only in the diagnostic line; it holds scheme, host and port, with no credentials.
        /// </summary>
        private static string BrokerKey(BrokerConnectionInfo connection)
        {
            return (connection.UseTls ? "mqtts://" : "mqtt://") + connection.Host + ":" + connection.Port;
        }

        private static DataExchangeBrowseResult Error(string error)
        {
            return new DataExchangeBrowseResult { Success = false, ErrorMessage = error ?? "unknown MQTT/Sparkplug browse error", SnapshotUtc = DateTime.UtcNow };
        }

        /// <summary>
        /// Searches the full ToString text, including inner exceptions. Certificate and
        /// authentication are checked first, so text that contains both "certificate" and "timed
        /// out" is reported as a TLS problem. Unmatched errors fall back to the exception's
        /// Message.
        /// </summary>
        private static string NormalizeConnectionError(Exception x)
        {
            string text = x == null ? "" : x.ToString() ?? "";

            if (text.IndexOf("certificate", StringComparison.OrdinalIgnoreCase) >= 0 ||
                text.IndexOf("authentication", StringComparison.OrdinalIgnoreCase) >= 0)
                return "MQTT TLS/certificate authentication failed. Verify broker TLS settings, certificates, and port.";

            if (text.IndexOf("refused", StringComparison.OrdinalIgnoreCase) >= 0 ||
                text.IndexOf("No connection could be made", StringComparison.OrdinalIgnoreCase) >= 0 ||
                text.IndexOf("timed out", StringComparison.OrdinalIgnoreCase) >= 0)
                return "MQTT broker is unreachable. Verify host, port, firewall, and broker listener.";

            return x?.Message ?? "unknown MQTT/Sparkplug browse error";
        }

        /// <summary>
        /// After ParseFilter, Group, Node and Device are never null; an empty Node or Device still
        /// subscribes with a wildcard through Segment.
        /// </summary>
        private sealed class ParsedFilter
        {
            public string Scope { get; set; } = "Group";
            public string Group { get; set; } = "";
            public string Node { get; set; } = "";
            public string Device { get; set; } = "";
        }
    }
}
