/*
 * Looks up the namespace tree of a Data Exchange connection through a browser chosen by the
 * connection's protocol, and implements that lookup for the SmartView gRPC protocol.
 * DataExchangeNamespaceClient picks one of two shared static browsers from the connection's
 * Protocol text and passes the call on. GrpcSmartViewNamespaceBrowser checks the connection, then
 * makes a single BrowseNamespace call over a TLS channel with a 20-second deadline. It maps the
 * returned message tree into NamespaceNodeMetadata recursively and reports any check failure or
 * thrown exception as a result with Success false instead of throwing.
 */
using System.Linq;

namespace Kernel.DataExchange
{
    public abstract class DataExchangeNamespaceClient
    {
        /// <summary>
        /// Created once and shared by every caller; GrpcSmartViewNamespaceBrowser has no fields, so
        /// concurrent calls share no state through it.
        /// </summary>
        private static readonly ServiceCommonTypes.DataExchange.IDataExchangeNamespaceBrowser GrpcSmartView =
            new GrpcSmartViewNamespaceBrowser();

        private static readonly ServiceCommonTypes.DataExchange.IDataExchangeNamespaceBrowser MqttSparkplug =
            new MqttSparkplugNamespaceBrowser();

        /// <summary>
        /// Wraps the prefix in a request, with null becoming an empty prefix, and calls the request
        /// overload. It then splits the result into its node list and an out error message; a
        /// successful gRPC browse never sets ErrorMessage.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<ServiceCommonTypes.DataExchange.NamespaceNodeMetadata> BrowseNamespace(
            ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection,
            string pathPrefix,
            out string errorMessage)
        {
            var result = BrowseNamespace(
                connection,
                new ServiceCommonTypes.DataExchange.DataExchangeBrowseRequest
                {
                    PathPrefix = pathPrefix ?? ""
                });
            errorMessage = result.ErrorMessage;
            return result.Nodes;
        }

        public static ServiceCommonTypes.DataExchange.DataExchangeBrowseResult BrowseNamespace(
            ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection,
            ServiceCommonTypes.DataExchange.DataExchangeBrowseRequest request)
        {
            // A null request is replaced with an empty one, so browsers get a request object even
            // when the caller passes null.
            return GetBrowser(connection).Browse(
                connection,
                request ?? new ServiceCommonTypes.DataExchange.DataExchangeBrowseRequest());
        }

        /// <summary>
        /// Example: Protocol " mqttsparkplug " is trimmed and matched case-insensitively, so it
        /// selects MqttSparkplug. A null connection, a blank protocol or any other value such as
        /// "Opc" selects GrpcSmartView. That browser then rejects every protocol except
        /// GrpcSmartView, so an unknown protocol ends as a failure result naming it, not as an
        /// exception.
        /// </summary>
        private static ServiceCommonTypes.DataExchange.IDataExchangeNamespaceBrowser GetBrowser(
            ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection)
        {
            var protocol = connection == null
                ? null
                : connection.Protocol;
            if (string.IsNullOrWhiteSpace(protocol))
            {
                protocol = "GrpcSmartView";
            }
            else
            {
                protocol = protocol.Trim();
            }

            if (string.Equals(protocol, "MqttSparkplug", System.StringComparison.OrdinalIgnoreCase))
            {
                return MqttSparkplug;
            }

            return GrpcSmartView;
        }
    }

    public sealed class GrpcSmartViewNamespaceBrowser : ServiceCommonTypes.DataExchange.IDataExchangeNamespaceBrowser
    {
        public ServiceCommonTypes.DataExchange.DataExchangeBrowseResult Browse(
            ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection,
            ServiceCommonTypes.DataExchange.DataExchangeBrowseRequest request)
        {
            // Repeated here because Browse is public and may be called without going through
            // DataExchangeNamespaceClient.
            if (request == null)
            {
                request = new ServiceCommonTypes.DataExchange.DataExchangeBrowseRequest();
            }

            // The protocol check runs before the null check. A null connection normalizes to
            // "GrpcSmartView", passes this check and is reported by the null check below.
            var protocol = NormalizeProtocol(connection == null
                ? null
                : connection.Protocol);
            if (!string.Equals(protocol, "GrpcSmartView", System.StringComparison.OrdinalIgnoreCase))
            {
                return Failure("Namespace browse for protocol '" + protocol + "' is not supported by the SmartView gRPC browser.");
            }

            if (connection == null)
            {
                return Failure("Data Exchange connection is required.");
            }

            if (!connection.Enabled)
            {
                return Failure("Data Exchange connection is disabled.");
            }

            // A connection without TLS is refused before any channel is opened.
            if (!connection.UseTls)
            {
                return Failure("SmartView gRPC Data Exchange browse requires TLS and client certificates.");
            }

            try
            {
                // Retries are off and the channel timeout is 20 seconds; the address comes from
                // the connection through DataExchangeStatusClient.BuildAddress.
                var grpcChannel = Kernel.Helpers.GrpcCertificateHelper.CreateGrpcChannel(
                    DataExchangeStatusClient.BuildAddress(connection),
                    retry: false,
                    timeout: System.TimeSpan.FromSeconds(20));
                // The inner finally disposes the channel whether the call or the mapping throws.
                // The outer catch turns any exception, including one from creating the channel,
                // into a failure result.
                try
                {
                    var grpcClient = new GrpcProto.Protos.DataExchange.DataExchangeClient(grpcChannel);
                    // Null filters become empty strings because generated protobuf string setters
                    // throw on null.
                    var grpcRequest = new GrpcProto.Protos.BrowseNamespaceRequest
                    {
                        PathPrefix = request.PathPrefix ?? "",
                        BrowseScope = request.BrowseScope ?? "",
                        GroupFilter = request.GroupFilter ?? "",
                        NodeFilter = request.NodeFilter ?? "",
                        DeviceFilter = request.DeviceFilter ?? ""
                    };
                    // This per-call deadline is taken from the clock just before the call and is
                    // set separately from the channel timeout.
                    var grpcResponse = grpcClient.BrowseNamespace(
                        grpcRequest,
                        deadline: System.DateTime.UtcNow.AddSeconds(20));

                    // ToList forces the mapping here, inside the try and before the finally
                    // disposes the channel, so a mapping error is caught and reported like a call
                    // error.
                    return new ServiceCommonTypes.DataExchange.DataExchangeBrowseResult
                    {
                        Success = true,
                        SnapshotUtc = System.DateTime.UtcNow,
                        Nodes = grpcResponse.Nodes
                            .Select(node => ToNode(node, connection))
                            .ToList()
                    };
                }
                finally
                {
                    if (grpcChannel != null)
                    {
                        grpcChannel.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                return Failure(DescribeGrpcFailure(ex));
            }
        }

        /// <summary>
        /// Copies one message and, recursively, its children. The enum casts pass unknown numbers
        /// through unchanged, since C# does not check casts to an enum. Timestamps are parsed with
        /// the invariant culture and RoundtripKind, and empty or unparsable text gives null. A
        /// value with Z or an offset converts to UTC correctly. A value with neither is
        /// Unspecified, and ToUniversalTime treats it as local time and shifts it.
        /// </summary>
        private static ServiceCommonTypes.DataExchange.NamespaceNodeMetadata ToNode(
            GrpcProto.Protos.NamespaceNodeMessage node,
            ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection)
        {
            // Some fields are derived rather than copied. IsOnline is true if the server says so,
            // if the node has a value, or if it names a source application. IsWritable is true if
            // the flag is set or the access mode is ReadWrite. A blank profile becomes "Custom", a
            // blank protocol becomes "GrpcSmartView", and a blank SourceAddress is built from the
            // connection and path.
            var result = new ServiceCommonTypes.DataExchange.NamespaceNodeMetadata
            {
                Name = node.Name,
                FullPath = node.FullPath,
                NodeType = (ServiceCommonTypes.DataExchange.NamespaceNodeType)node.NodeType,
                DataType = node.DataType,
                SourceApplicationName = node.SourceApplicationName,
                SourceMachineName = node.SourceMachineName,
                SourceTagName = node.SourceTagName,
                AccessMode = (ServiceCommonTypes.DataExchange.PublishAccess)node.AccessMode,
                Quality = node.Quality,
                LastTimestampUtc = System.DateTime.TryParse(node.LastTimestampUtc, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var lastTimestampUtc)
                    ? lastTimestampUtc.ToUniversalTime()
                    : (System.DateTime?)null,
                HasValue = node.HasValue,
                Description = node.Description,
                EngineeringUnit = node.EngineeringUnit,
                NamespaceProfile = string.IsNullOrWhiteSpace(node.NamespaceProfile) ? "Custom" : node.NamespaceProfile,
                Protocol = string.IsNullOrWhiteSpace(node.Protocol) ? "GrpcSmartView" : node.Protocol,
                SourceAddress = string.IsNullOrWhiteSpace(node.SourceAddress)
                    ? BuildOpcAddress(connection, node.FullPath)
                    : node.SourceAddress,
                IsOnline = node.IsOnline || node.HasValue || !string.IsNullOrWhiteSpace(node.SourceApplicationName),
                IsWritable = node.IsWritable || node.AccessMode == (int)ServiceCommonTypes.DataExchange.PublishAccess.ReadWrite,
                SourceGroupId = node.SourceGroupId,
                SourceNodeId = node.SourceNodeId,
                SourceDeviceId = node.SourceDeviceId,
                EndpointKey = node.EndpointKey,
                LastBirthUtc = System.DateTime.TryParse(node.LastBirthUtc, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var lastBirthUtc)
                    ? lastBirthUtc.ToUniversalTime()
                    : (System.DateTime?)null,
                LastDeathUtc = System.DateTime.TryParse(node.LastDeathUtc, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var lastDeathUtc)
                    ? lastDeathUtc.ToUniversalTime()
                    : (System.DateTime?)null,
                LastDataUtc = System.DateTime.TryParse(node.LastDataUtc, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var lastDataUtc)
                    ? lastDataUtc.ToUniversalTime()
                    : (System.DateTime?)null,
                IsRetained = node.IsRetained
            };

            foreach (var child in node.Children)
            {
                // Each child is mapped with the same connection, so fallback addresses in the
                // whole tree share the host and port.
                result.Children.Add(ToNode(child, connection));
            }

            return result;
        }

        /// <summary>
        /// A null message is replaced with generic text, and SnapshotUtc is stamped so failures
        /// carry a time like successes do.
        /// </summary>
        private static ServiceCommonTypes.DataExchange.DataExchangeBrowseResult Failure(string errorMessage)
        {
            return new ServiceCommonTypes.DataExchange.DataExchangeBrowseResult
            {
                Success = false,
                ErrorMessage = errorMessage ?? "unknown namespace browse error",
                SnapshotUtc = System.DateTime.UtcNow
            };
        }

        /// <summary>
        /// Uses the same default as GetBrowser, so a blank protocol counts as SmartView gRPC in
        /// both places and passes the protocol check.
        /// </summary>
        private static string NormalizeProtocol(string protocol)
        {
            return string.IsNullOrWhiteSpace(protocol)
                ? "GrpcSmartView"
                : protocol.Trim();
        }

        /// <summary>
        /// Example: Host " hostA " and Port 50051 give "hostA:50051/" followed by the normalized
        /// path. A port of zero or less drops the port, giving "hostA/" followed by the path. A
        /// null connection or blank host uses "localhost".
        /// </summary>
        private static string BuildOpcAddress(ServiceCommonTypes.DataExchange.BrokerConnectionInfo connection, string path)
        {
            var host = connection != null && !string.IsNullOrWhiteSpace(connection.Host)
                ? connection.Host.Trim()
                : "localhost";
            var port = connection == null || connection.Port <= 0
                ? 0
                : connection.Port;
            var normalizedPath = ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(path);
            if (port > 0)
            {
                return $"{host}:{port}/{normalizedPath}";
            }

            return host + "/" + normalizedPath;
        }

        /// <summary>
        /// Checks run in order. FailedPrecondition returns the server's detail, or the exception
        /// message if the detail is blank. Other RPC status codes fall through to matching text in
        /// the full ToString, which includes inner exceptions. The handshake test comes first, so
        /// text that matches both tests gets the handshake message. Otherwise the exception's own
        /// Message is returned, and a null exception gives generic text.
        /// </summary>
        private static string DescribeGrpcFailure(System.Exception exception)
        {
            if (exception is Grpc.Core.RpcException rpcException)
            {
                var status = rpcException.Status;
                var detail = string.IsNullOrWhiteSpace(status.Detail)
                    ? rpcException.Message
                    : status.Detail;
                if (rpcException.StatusCode == Grpc.Core.StatusCode.FailedPrecondition)
                {
                    return detail;
                }
            }

            var message = exception?.ToString() ?? "";
            if (message.IndexOf("HTTP/2 handshake", System.StringComparison.OrdinalIgnoreCase) >= 0
                || message.IndexOf("InvalidResponse", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "gRPC HTTP/2 handshake failed. Verify TLS is enabled and the target port is the SmartView gRPC endpoint.";
            }

            if (message.IndexOf("authentication", System.StringComparison.OrdinalIgnoreCase) >= 0
                || message.IndexOf("certificate", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "gRPC TLS/certificate authentication failed. Verify SmartView certificates and trust configuration.";
            }

            return exception?.Message ?? "unknown namespace browse error";
        }
    }
}
