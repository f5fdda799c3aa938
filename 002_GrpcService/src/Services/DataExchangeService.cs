using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.DataExchange;
using ServiceCommonTypes.DataExchange;
using System.Globalization;
using ServiceGrpcStatusMapper = Kernel.DataExchange.DataExchangeGrpcStatusMapper;
namespace GrpcService.Services
{
    public class DataExchangeService
        : GrpcProto.Protos.DataExchange.DataExchangeBase
    {
        /// <summary>
        /// Reference to the singleton instance of the InMemoryDataExchangeBroker.
        /// </summary>
        private static readonly InMemoryDataExchangeBroker _broker = InMemoryDataExchangeBroker.Instance;
        #region RegisterApplication
        /// <summary>
        /// Handles RPC call to register a new application with the data exchange service.
        /// </summary>
        /// <param name="request">Contains application name, machine name, etc.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="RegisterApplicationReply"/>.</returns>
        public override Task<RegisterApplicationReply> RegisterApplication(RegisterApplicationRequest request, ServerCallContext context)
        {
            // If broker is disabled, reject immediately.
            if (!ProjectSettingsHandler.DataExchangeBrokerEnabled)
            {
                return Task.FromResult(new RegisterApplicationReply
                {
                    Accepted = false,
                    Message = "Data Exchange broker is disabled on this runtime."
                });
            }
            var sessionId = _broker.RegisterApplication(request.ApplicationName, request.MachineName);
            return Task.FromResult(new RegisterApplicationReply
            {
                Accepted = true,
                SessionId = sessionId,
                Message = "Connected."
            });
        }
        #endregion
        #region DisconnectApplication
        /// <summary>
        /// Handles RPC call to disconnect an application from the data exchange service.
        /// </summary>
        /// <param name="request">Contains session ID.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DataExchangeOperationReply"/>; always reports success.</returns>
        public override Task<DataExchangeOperationReply> DisconnectApplication(DisconnectApplicationRequest request, ServerCallContext context)
        {
            _broker.DisconnectApplication(request.SessionId);
            return Task.FromResult(new DataExchangeOperationReply { Success = true });
        }
        #endregion
        #region UpsertPublishedTags
        /// <summary>
        /// Handles RPC call to upsert published tags for a session.
        /// </summary>
        /// <param name="request">Contains session ID, list of tags, and synchronization flags.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DataExchangeOperationReply"/> indicating success or failure.</returns>
        public override Task<DataExchangeOperationReply> UpsertPublishedTags(UpsertPublishedTagsRequest request, ServerCallContext context)
        {
            // If broker is disabled, reject immediately.
            if (!ProjectSettingsHandler.DataExchangeBrokerEnabled)
            {
                return Task.FromResult(new DataExchangeOperationReply
                {
                    Success = false,
                    Message = "Broker disabled."
                });
            }
            try
            {
                // Convert incoming protobuf message tags to domain-level PublishedTagDescriptor objects.
                var tags = request.Tags.Select(t => new PublishedTagDescriptor
                {
                    NamespacePath = t.NamespacePath,
                    SourceApplicationName = t.SourceApplicationName,
                    SourceMachineName = t.SourceMachineName,
                    SourceTagName = t.SourceTagName,
                    DataType = t.DataType,
                    AccessMode = (PublishAccess)t.AccessMode,
                    PublishOnChange = t.PublishOnChange,
                    PublishIntervalMs = t.PublishIntervalMs,
                    PublishDeadband = t.HasDeadband ? t.PublishDeadband : null,
                    PublishQuality = t.PublishQuality,
                    PublishTimestamp = t.PublishTimestamp,
                    Description = t.Description,
                    EngineeringUnit = t.EngineeringUnit,
                    NamespaceProfile = t.NamespaceProfile
                }).ToList();
                // Either replace all tags for this session (when ReplaceSessionTags is set),
                // or add/update them individually.
                if (request.ReplaceSessionTags)
                    _broker.SyncPublishedTags(request.SessionId, request.SyncId, tags, request.SyncComplete);
                else
                    foreach (var tag in tags)
                        _broker.RegisterPublishedTag(request.SessionId, tag);
                return Task.FromResult(new DataExchangeOperationReply { Success = true });
            }
            catch (Exception ex)
            {
                // Any exception during upsert is reported back to the caller.
                return Task.FromResult(new DataExchangeOperationReply { Success = false, Message = ex.Message });
            }
        }
        #endregion
        #region PublishValues
        /// <summary>
        /// Handles RPC call to publish a batch of values for a session.
        /// </summary>
        /// <param name="request">Contains session ID and list of values to publish.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DataExchangeOperationReply"/> indicating success or failure.</returns>
        public override Task<DataExchangeOperationReply> PublishValues(PublishValuesRequest request, ServerCallContext context)
        {
            // If broker is disabled, reject immediately.
            if (!ProjectSettingsHandler.DataExchangeBrokerEnabled)
            {
                return Task.FromResult(new DataExchangeOperationReply
                {
                    Success = false,
                    Message = "Broker disabled."
                });
            }
            // Record batch metrics for diagnostics/status reporting.
            _broker.RecordPublishBatch(request.SessionId, request.Values.Count);
            foreach (var value in request.Values)
            {
                // Parse the client-supplied timestamp as a round-trip value; fall back to UtcNow on parse failure.
                var ts = DateTime.TryParse(
                    value.TimestampUtc,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.RoundtripKind,
                    out var parsed)
                    ? parsed.ToUniversalTime()
                    : DateTime.UtcNow;
                // Forward the value (with all metadata) to the broker.
                _broker.PublishValue(request.SessionId, new DataExchangeValuePayload
                {
                    NamespacePath = value.NamespacePath,   // Hierarchical namespace path.
                    Value = value.Value,                    // The actual value being published.
                    DataType = value.DataType,
                    Quality = value.Quality,
                    QualityCode = value.QualityCode,
                    TimestampUtc = ts,                          // UTC timestamp.
                    SourceApplicationName = value.SourceApplicationName, // Originating application name.
                    SourceMachineName = value.SourceMachineName,    // Originating machine/host name.
                    SourceTagName = value.SourceTagName,           // Source tag name in the source application.
                    SourceAddress = value.SourceAddress,
                    AccessMode = (PublishAccess)value.AccessMode,
                    SequenceNumber = value.SequenceNumber,
                    HasValue = value.HasValue
                });
            }
            return Task.FromResult(new DataExchangeOperationReply { Success = true });
        }
        #endregion
        #region BrowseNamespace
        /// <summary>
        /// Handles RPC call to browse namespace nodes under a given prefix.
        /// </summary>
        /// <param name="request">Contains namespace path prefix to browse.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="BrowseNamespaceReply"/> with matching nodes.</returns>
        /// <exception cref="RpcException">Thrown if broker is disabled.</exception>
        public override Task<BrowseNamespaceReply> BrowseNamespace(BrowseNamespaceRequest request, ServerCallContext context)
        {
            // Browsing requires the broker to be enabled.
            if (!ProjectSettingsHandler.DataExchangeBrokerEnabled)
                throw new RpcException(new Grpc.Core.Status(StatusCode.FailedPrecondition, "Data Exchange broker is disabled on this runtime."));
            // Query the namespace tree for nodes matching the given prefix.
            var nodes = _broker.BrowseNamespace(request.PathPrefix);
            var reply = new BrowseNamespaceReply();
            reply.Nodes.AddRange(nodes.Select(MapNode));
            return Task.FromResult(reply);
        }
        #endregion
        #region GetSnapshots
        /// <summary>
        /// Handles RPC call to get snapshots for given namespace paths and session.
        /// </summary>
        /// <param name="request">Contains session ID and list of namespace paths.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="GetSnapshotsReply"/> with snapshot values.</returns>
        public override Task<GetSnapshotsReply> GetSnapshots(GetSnapshotsRequest request, ServerCallContext context)
        {
            // Retrieve the latest snapshot values for the requested namespace paths.
            var snapshots = _broker.GetSnapshots(request.SessionId, request.NamespacePaths.ToList());
            var reply = new GetSnapshotsReply();
            reply.Values.AddRange(snapshots.Select(v => new DataExchangeValueMessage
            {
                NamespacePath = v.NamespacePath,
                Value = v.Value ?? "",
                DataType = v.DataType ?? "",
                Quality = v.Quality ?? "",
                QualityCode = v.QualityCode,
                TimestampUtc = v.TimestampUtc.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture),
                SourceApplicationName = v.SourceApplicationName ?? "",
                SourceMachineName = v.SourceMachineName ?? "",
                SourceTagName = v.SourceTagName ?? "",
                SourceAddress = v.SourceAddress ?? "",
                AccessMode = (int)v.AccessMode,
                SequenceNumber = v.SequenceNumber,
                HasValue = v.HasValue
            }));
            return Task.FromResult(reply);
        }
        #endregion
        #region RequestWrite
        /// <summary>
        /// Handles RPC call to request a write operation (from subscriber to broker).
        /// </summary>
        /// <param name="request">Contains the write request details.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DataExchangeWriteReply"/> with the result.</returns>
        public override Task<DataExchangeWriteReply> RequestWrite(RequestWriteRequest request, ServerCallContext context)
        {
            // Submit the write request to the broker.
            var result = _broker.RequestWrite(new DataExchangeWriteRequest
            {
                RequestId = string.IsNullOrWhiteSpace(request.RequestId) ? Guid.NewGuid().ToString("N") : request.RequestId,
                NamespacePath = request.NamespacePath,
                RequestedValue = request.RequestedValue,
                RequestedByApplicationName = request.RequestedByApplicationName,
                RequestedByMachineName = request.RequestedByMachineName,
                SourceAddress = request.SourceAddress,
                RequesterSessionId = request.SessionId,
                RequesterConnectionName = request.RequesterConnectionName
            });
            // Map the internal write result to the gRPC reply type.
            return Task.FromResult(ServiceGrpcStatusMapper.ToWriteReply(result));
        }
        #endregion
        #region DequeueWrites
        /// <summary>
        /// Handles RPC call to dequeue write requests for the source application side.
        /// </summary>
        /// <param name="request">Contains session ID and max count for dequeue.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DequeueWritesReply"/> with the write requests.</returns>
        public override Task<DequeueWritesReply> DequeueWrites(DequeueWritesRequest request, ServerCallContext context)
        {
            // Retrieve pending write requests destined for this source application.
            var items = _broker.DequeueWrites(request.SessionId, request.MaxCount);
            var reply = new DequeueWritesReply();
            reply.Writes.AddRange(items.Select(item => new DataExchangeWriteRequestMessage
            {
                RequestId = item.RequestId,
                NamespacePath = item.NamespacePath,
                RequestedValue = item.RequestedValue,
                RequestedByApplicationName = item.RequestedByApplicationName,
                RequestedByMachineName = item.RequestedByMachineName,
                RequestedAtUtc = item.RequestedAtUtc.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture),
                SourceAddress = item.SourceAddress,
                RequesterConnectionName = item.RequesterConnectionName
            }));
            return Task.FromResult(reply);
        }
        #endregion
        #region CompleteWrite
        /// <summary>
        /// Handles RPC call to complete a write operation (from source application side).
        /// </summary>
        /// <param name="request">Contains the result of the write attempt.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DataExchangeOperationReply"/>.</returns>
        public override Task<DataExchangeOperationReply> CompleteWrite(CompleteWriteRequest request, ServerCallContext context)
        {
            // Report success or failure of the write back to the broker.
            _broker.CompleteWrite(ServiceGrpcStatusMapper.FromCompleteWriteRequest(request));
            return Task.FromResult(new DataExchangeOperationReply { Success = true });
        }
        #endregion
        #region DequeueWriteResults
        /// <summary>
        /// Handles RPC call to dequeue write results for the source application.
        /// </summary>
        /// <param name="request">Contains session ID and max count.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="DequeueWriteResultsReply"/> with write results.</returns>
        public override Task<DequeueWriteResultsReply> DequeueWriteResults(DequeueWriteResultsRequest request, ServerCallContext context)
        {
            var results = _broker.DequeueWriteResults(request.SessionId, request.MaxCount);
            var reply = new DequeueWriteResultsReply();
            reply.Results.AddRange(results.Select(ServiceGrpcStatusMapper.ToWriteResultMessage));
            return Task.FromResult(reply);
        }
        #endregion
        #region GetStatus
        /// <summary>
        /// Handles RPC call to get the current status of the data exchange service.
        /// </summary>
        /// <param name="request">Empty request.</param>
        /// <param name="context">gRPC ServerCallContext.</param>
        /// <returns>Task containing <see cref="GetStatusReply"/> with current status metrics and per-application statistics.</returns>
        public override Task<GetStatusReply> GetStatus(GetStatusRequest request, ServerCallContext context)
        {
            try
            {
                // Broker disabled: return a minimal disabled-status reply.
                if (!ProjectSettingsHandler.DataExchangeBrokerEnabled)
                {
                    var disabledReply = new GetStatusReply
                    {
                        Connected = false,
                        LastUpdateUtc = DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)
                    };
                    disabledReply.Diagnostics.Add("Data Exchange broker is disabled on this runtime.");
                    return Task.FromResult(disabledReply);
                }
                // Pull detailed status from the broker and enrich it with connection status from the local registry.
                var status = _broker.GetStatus();
                status.Connections.AddRange(DataExchangeRuntimeStatusRegistry.GetConnections());
                return Task.FromResult(ServiceGrpcStatusMapper.ToReply(status));
            }
            catch (Exception ex)
            {
                // On any exception, return a minimal diagnostics reply
                // instead of rethrowing, so the error is reported to the caller.
                var errReply = new GetStatusReply
                {
                    Connected = false,
                    LastUpdateUtc = DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)
                };
                errReply.Diagnostics.Add(
                     "GetStatus failed: " + ex.GetType().Name + ": " + ex.Message);
                return Task.FromResult(errReply);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps a <see cref="NamespaceNodeMetadata"/> to a protobuf <see cref="NamespaceNodeMessage"/>.
        /// </summary>
        /// <param name="source">The source namespace node metadata.</param>
        /// <returns>The mapped message, including its children.</returns>
        private static NamespaceNodeMessage MapNode(NamespaceNodeMetadata source)
            => new()
            {
                Name = source.Name,
                FullPath = source.FullPath,
                NodeType = (int)source.NodeType,
                DataType = source.DataType ?? "",
                SourceApplicationName = source.SourceApplicationName ?? "",
                SourceMachineName = source.SourceMachineName ?? "",
                SourceTagName = source.SourceTagName ?? "",
                AccessMode = (int)source.AccessMode,
                Quality = source.Quality ?? "",
                LastTimestampUtc = source.LastTimestampUtc?.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture) ?? "",
                HasValue = source.HasValue,
                Description = source.Description ?? "",
                EngineeringUnit = source.EngineeringUnit ?? "",
                NamespaceProfile = source.NamespaceProfile ?? "",
                Protocol = string.IsNullOrWhiteSpace(source.Protocol) ? "GrpcSmartView" : source.Protocol,
                SourceAddress = source.SourceAddress ?? "",
                IsOnline = source.IsOnline,
                IsWritable = source.IsWritable,
                SourceGroupId = source.SourceGroupId ?? "",
                SourceNodeId = source.SourceNodeId ?? "",
                SourceDeviceId = source.SourceDeviceId ?? "",
                EndpointKey = source.EndpointKey ?? "",
                LastBirthUtc = source.LastBirthUtc?.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture) ?? "",
                LastDeathUtc = source.LastDeathUtc?.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture) ?? "",
                LastDataUtc = source.LastDataUtc?.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture) ?? "",
                IsRetained = source.IsRetained,
                Children = { source.Children.Select(MapNode) }
            };
        #endregion
    }
}
