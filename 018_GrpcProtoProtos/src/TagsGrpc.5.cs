/*
 * Connects two gRPC services from the TagsReflection descriptor to the Grpc.Core API: a main
 * service at Services[0] and an init service at Services[1]. Static marshallers pair one shared
 * serializer with each message type's parser. Static Method objects bind each RPC's wire name,
 * call type and request/response marshallers to one of the two service names. Server code derives
 * from TagsBase or TagsInitBase and overrides the RPCs it handles, while callers use TagsClient or
 * TagsInitClient, whose overloads all lead to the CallInvoker with the matching Method. C# runs
 * static field initializers in textual order, so each Method must stay below the service-name and
 * marshaller fields it reads, or it would be built with null references.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>
    /// Reads the package-qualified full name of the first service in the descriptor. Every Method
    /// below except the two Init ones joins this name with its RPC name into the call path
    /// "/{service}/{method}", so client and server must agree on this exact string. The Descriptor
    /// property further down indexes the same Services[0], which keeps the two in step.
    /// </summary>
    static readonly string __ServiceName = global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0].FullName;
    /// <summary>
    /// Takes the second service's full name, which only the two Init methods use, so those RPCs
    /// travel under a different path from all the rest. The descriptor must declare at least two
    /// services. With fewer, this index throws during static initialization, and every later use of
    /// Tags fails with a TypeInitializationException.
    /// </summary>
    static readonly string __ServiceNameInit = global::GrpcProto.Protos.TagsReflection.Descriptor.Services[1].FullName;

    /// <summary>
    /// Each marshaller pairs the shared serializer with its message type's parser, with ParseFrom
    /// bound as the byte-array deserializer. A payload the parser cannot read throws instead of
    /// producing a half-filled message, so the call fails. Each marshaller is built once and reused
    /// by every Method that names its type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsRequest> __Marshaller_grpcproto_protos_RetrieveTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsRequest.Parser.ParseFrom);
    /// <summary>
    /// The response marshaller for RetrieveTags; it is the only Method that uses it, unlike several
    /// result marshallers below that serve two calls.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsResponse> __Marshaller_grpcproto_protos_RetrieveTagsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_grpcproto_protos_CreateTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagResult> __Marshaller_grpcproto_protos_CreateTagResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagResult.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTimeSeriesRequest> __Marshaller_grpcproto_protos_CreateTimeSeriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTimeSeriesRequest.Parser.ParseFrom);
    /// <summary>
    /// CreateTimeSeries gets its own request and result pair, separate from CreateTag, so the two
    /// creation calls can evolve their messages independently.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTimeSeriesResult> __Marshaller_grpcproto_protos_CreateTimeSeriesResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTimeSeriesResult.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPointsRequest> __Marshaller_grpcproto_protos_RetrieveTagsPointsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPointsRequest.Parser.ParseFrom);
    /// <summary>
    /// This is the only marshaller here for a type from the GrpcProto.Points namespace.
    /// RetrieveTagsPoints and RetrieveTagsPointsCircular both return this type, so one instance
    /// serves the response side of both calls.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Points.RetrieveTagsPointsResult> __Marshaller_grpcproto_points_RetrieveTagsPointsResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Points.RetrieveTagsPointsResult.Parser.ParseFrom);
    /// <summary>
    /// The circular request type differs from the plain points request, and the server sees only
    /// the message type its Method declares. A client therefore cannot send one request shape to
    /// the other RPC.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest> __Marshaller_grpcproto_protos_RetrieveTagsPointsCircularRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest.Parser.ParseFrom);
    /// <summary>
    /// SendTagsPointsRequest serves only the unary SendTagsPoints call; the bulk request below is
    /// the type carried on the two duplex streams.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagsPointsRequest> __Marshaller_grpcproto_protos_SendTagsPointsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagsPointsRequest.Parser.ParseFrom);
    /// <summary>
    /// A single marshaller for the bulk request encodes every streamed message of both duplex
    /// methods. Each item a client writes to either stream is serialized separately with it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagsPointsBulkRequest> __Marshaller_grpcproto_protos_SendTagsPointsBulkRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagsPointsBulkRequest.Parser.ParseFrom);
    /// <summary>
    /// SendTagsPointsResult is the reply of the unary SendTagsPoints and also the item type
    /// streamed back by SendTagsPointsBulkDuplex, so changing this message affects both calls.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagsPointsResult> __Marshaller_grpcproto_protos_SendTagsPointsResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagsPointsResult.Parser.ParseFrom);
    /// <summary>
    /// Only SendTagsPointsBulkDuplexExpress uses this tag-name result type as its streamed reply,
    /// in place of SendTagsPointsResult.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagsPointsTagNameResult> __Marshaller_grpcproto_protos_SendTagsPointsTagNameResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagsPointsTagNameResult.Parser.ParseFrom);
    /// <summary>
    /// Each BypassCoreSecurity variant gets its own request marshaller. Its result marshaller is
    /// shared with the plain call of the same family, as the Method fields below show for the
    /// Multiple, PropertiesMultiple and ValueMultiple pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest> __Marshaller_grpcproto_protos_RetrieveTagsMultipleBypassCoreSecurityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsMultipleRequest> __Marshaller_grpcproto_protos_RetrieveTagsMultipleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsMultipleRequest.Parser.ParseFrom);
    /// <summary>
    /// Used as the response by both RetrieveTagsMultiple and
    /// RetrieveTagsMultipleBypassCoreSecurity; the type name ends in Results and is kept as it
    /// stands.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsMultipleResults> __Marshaller_grpcproto_protos_RetrieveTagsMultipleResults = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsMultipleResults.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPropertiesRequest> __Marshaller_grpcproto_protos_RetrieveTagsPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPropertiesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPropertiesResult> __Marshaller_grpcproto_protos_RetrieveTagsPropertiesResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPropertiesResult.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest> __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest> __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest.Parser.ParseFrom);
    /// <summary>
    /// Shared by RetrieveTagsPropertiesMultiple and its BypassCoreSecurity variant, which differ
    /// only in request type and wire name.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult.Parser.ParseFrom);
    /// <summary>
    /// The Init request types for the branch and manager listings have their own marshallers. Each
    /// Init call answers with the same result type as its non-Init counterpart, so the branch
    /// result marshaller two fields below serves Methods on both services.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest> __Marshaller_grpcproto_protos_InitRetrieveTagsNameTypeByBranchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest> __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByBranchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest.Parser.ParseFrom);
    /// <summary>
    /// Referenced by RetrieveTagsNameTypeByBranchInit on the init service and by
    /// RetrieveTagsNameTypeByBranch on the main service.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByBranchResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsValueRequest> __Marshaller_grpcproto_protos_RetrieveTagsValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsValueRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsValueResult> __Marshaller_grpcproto_protos_RetrieveTagsValueResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsValueResult.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest> __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleBypassCoreSecurityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest> __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest.Parser.ParseFrom);
    /// <summary>
    /// Shared by RetrieveTagsValueMultiple and RetrieveTagsValueMultipleBypassCoreSecurity.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsValueMultipleResult.Parser.ParseFrom);
    /// <summary>
    /// The manager counterpart of the branch Init request. Its result marshaller, two fields below,
    /// is likewise shared between the init and main services.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest> __Marshaller_grpcproto_protos_InitRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest> __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByManagerResult = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult.Parser.ParseFrom);

    /// <summary>
    /// A unary RPC: one request message in, one response out. The string literal is the wire method
    /// name and must match the service definition. Renaming the C# field changes nothing on the
    /// wire, but editing the literal breaks calls with any peer that still uses the old name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsRequest, global::GrpcProto.Protos.RetrieveTagsResponse> __Method_RetrieveTags = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsRequest, global::GrpcProto.Protos.RetrieveTagsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTags",
        __Marshaller_grpcproto_protos_RetrieveTagsRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsResponse);

    /// <summary>
    /// A unary create call on the main service. The client waits for a single CreateTagResult, and
    /// the server handler must return exactly one.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagResult> __Method_CreateTag = new grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTag",
        __Marshaller_grpcproto_protos_CreateTagRequest,
        __Marshaller_grpcproto_protos_CreateTagResult);

    /// <summary>
    /// A unary call on the main service with its own request and result marshallers. It has the
    /// same shape as CreateTag but is routed to a separate handler by its wire name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTimeSeriesRequest, global::GrpcProto.Protos.CreateTimeSeriesResult> __Method_CreateTimeSeries = new grpc::Method<global::GrpcProto.Protos.CreateTimeSeriesRequest, global::GrpcProto.Protos.CreateTimeSeriesResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTimeSeries",
        __Marshaller_grpcproto_protos_CreateTimeSeriesRequest,
        __Marshaller_grpcproto_protos_CreateTimeSeriesResult);

    /// <summary>
    /// The request comes from GrpcProto.Protos and the response from GrpcProto.Points, so this
    /// Method is where the two namespaces meet on the wire.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsPointsRequest, global::GrpcProto.Points.RetrieveTagsPointsResult> __Method_RetrieveTagsPoints = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsPointsRequest, global::GrpcProto.Points.RetrieveTagsPointsResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsPoints",
        __Marshaller_grpcproto_protos_RetrieveTagsPointsRequest,
        __Marshaller_grpcproto_points_RetrieveTagsPointsResult);

    /// <summary>
    /// Differs from RetrieveTagsPoints only in request type and wire name. The response marshaller
    /// is the same object, so both calls decode replies identically.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest, global::GrpcProto.Points.RetrieveTagsPointsResult> __Method_RetrieveTagsPointsCircular = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest, global::GrpcProto.Points.RetrieveTagsPointsResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsPointsCircular",
        __Marshaller_grpcproto_protos_RetrieveTagsPointsCircularRequest,
        __Marshaller_grpcproto_points_RetrieveTagsPointsResult);

    /// <summary>
    /// The single-shot way to send points. The client sends one SendTagsPointsRequest and gets one
    /// SendTagsPointsResult; the two duplex methods below carry bulk requests instead.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagsPointsRequest, global::GrpcProto.Protos.SendTagsPointsResult> __Method_SendTagsPoints = new grpc::Method<global::GrpcProto.Protos.SendTagsPointsRequest, global::GrpcProto.Protos.SendTagsPointsResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagsPoints",
        __Marshaller_grpcproto_protos_SendTagsPointsRequest,
        __Marshaller_grpcproto_protos_SendTagsPointsResult);

    /// <summary>
    /// DuplexStreaming means the client and server each send a stream of messages on one call. Here
    /// the client streams SendTagsPointsBulkRequest items and the server streams
    /// SendTagsPointsResult items. The two directions are independent, so nothing in this Method
    /// ties a given reply to a given request or fixes how many replies follow.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsResult> __Method_SendTagsPointsBulkDuplex = new grpc::Method<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsResult>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "SendTagsPointsBulkDuplex",
        __Marshaller_grpcproto_protos_SendTagsPointsBulkRequest,
        __Marshaller_grpcproto_protos_SendTagsPointsResult);

    /// <summary>
    /// Uses the same request stream type as SendTagsPointsBulkDuplex, but the server answers with
    /// SendTagsPointsTagNameResult items under its own wire name. A server must implement the two
    /// duplex handlers separately.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsTagNameResult> __Method_SendTagsPointsBulkDuplexExpress = new grpc::Method<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsTagNameResult>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "SendTagsPointsBulkDuplexExpress",
        __Marshaller_grpcproto_protos_SendTagsPointsBulkRequest,
        __Marshaller_grpcproto_protos_SendTagsPointsTagNameResult);

    /// <summary>
    /// Has the same response type as RetrieveTagsMultiple but a different request type and wire
    /// name. The server therefore dispatches the two to separate handlers even though their replies
    /// look alike.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsMultipleResults> __Method_RetrieveTagsMultipleBypassCoreSecurity = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsMultipleResults>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsMultipleBypassCoreSecurity",
        __Marshaller_grpcproto_protos_RetrieveTagsMultipleBypassCoreSecurityRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsMultipleResults);

    /// <summary>
    /// The plain multiple-tag retrieval on the main service; its reply marshaller is the one shared
    /// with the BypassCoreSecurity variant above.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsMultipleRequest, global::GrpcProto.Protos.RetrieveTagsMultipleResults> __Method_RetrieveTagsMultiple = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsMultipleRequest, global::GrpcProto.Protos.RetrieveTagsMultipleResults>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsMultiple",
        __Marshaller_grpcproto_protos_RetrieveTagsMultipleRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsMultipleResults);

    /// <summary>
    /// A single-request property lookup. Its result type is distinct from the Multiple result used
    /// by the next two Methods.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesResult> __Method_RetrieveTagsProperties = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsProperties",
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesResult);

    /// <summary>
    /// Pairs its own request type with RetrieveTagsPropertiesMultipleResult, the same response type
    /// as RetrieveTagsPropertiesMultiple just below.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> __Method_RetrieveTagsPropertiesMultipleBypassCoreSecurity = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsPropertiesMultipleBypassCoreSecurity",
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleResult);

    /// <summary>
    /// The plain multiple-properties retrieval, routed by its wire name to a handler separate from
    /// the BypassCoreSecurity one.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> __Method_RetrieveTagsPropertiesMultiple = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest, global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsPropertiesMultiple",
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsPropertiesMultipleResult);

    /// <summary>
    /// Registered under __ServiceNameInit rather than __ServiceName, so its path carries the second
    /// service's name. It is reachable through TagsInitClient and TagsInitBase, not TagsClient or
    /// TagsBase. Its reply type matches RetrieveTagsNameTypeByBranch.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> __Method_RetrieveTagsNameTypeByBranchInit = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult>(
        grpc::MethodType.Unary,
        __ServiceNameInit,
        "RetrieveTagsNameTypeByBranchInit",
        __Marshaller_grpcproto_protos_InitRetrieveTagsNameTypeByBranchRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByBranchResult);

    /// <summary>
    /// The non-Init branch listing on the main service. It shares its result type with the Init
    /// call above but takes a different request message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> __Method_RetrieveTagsNameTypeByBranch = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsNameTypeByBranch",
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByBranchRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByBranchResult);

    /// <summary>
    /// A single-request value lookup on the main service, with a result type distinct from the
    /// Multiple value result used by the next two Methods.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueRequest, global::GrpcProto.Protos.RetrieveTagsValueResult> __Method_RetrieveTagsValue = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueRequest, global::GrpcProto.Protos.RetrieveTagsValueResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsValue",
        __Marshaller_grpcproto_protos_RetrieveTagsValueRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsValueResult);

    /// <summary>
    /// Uses its own request type but the same RetrieveTagsValueMultipleResult as
    /// RetrieveTagsValueMultiple, so callers of either decode the reply the same way.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> __Method_RetrieveTagsValueMultipleBypassCoreSecurity = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest, global::GrpcProto.Protos.RetrieveTagsValueMultipleResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsValueMultipleBypassCoreSecurity",
        __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleBypassCoreSecurityRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleResult);

    /// <summary>
    /// The plain multiple-value retrieval, routed separately from the BypassCoreSecurity variant by
    /// its wire name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest, global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> __Method_RetrieveTagsValueMultiple = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest, global::GrpcProto.Protos.RetrieveTagsValueMultipleResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsValueMultiple",
        __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsValueMultipleResult);

    /// <summary>
    /// The second Method bound to the init service name. Like the branch Init call, it answers with
    /// the same result type as its main-service counterpart below.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> __Method_RetrieveTagsNameTypeByManagerInit = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult>(
        grpc::MethodType.Unary,
        __ServiceNameInit,
        "RetrieveTagsNameTypeByManagerInit",
        __Marshaller_grpcproto_protos_InitRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByManagerResult);

    /// <summary>
    /// The non-Init manager listing on the main service, with a different request type from
    /// RetrieveTagsNameTypeByManagerInit but the same result type.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> __Method_RetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveTagsNameTypeByManager",
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByManagerRequest,
        __Marshaller_grpcproto_protos_RetrieveTagsNameTypeByManagerResult);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns Services[0], the same service whose name __ServiceName holds. The init service at
      // Services[1] cannot be reached through this property.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Tags</summary>
    [grpc::BindServiceMethod(typeof(Tags), "BindService")]
    public abstract partial class TagsBase
    {
      /// <summary>
      /// The default handler. TagsBase declares no abstract members, so a subclass compiles even if
      /// it overrides nothing. Every RPC it leaves alone answers the client with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsResponse> RetrieveTags(global::GrpcProto.Protos.RetrieveTagsRequest request, grpc::ServerCallContext context)
      {
        // Throws synchronously instead of returning a faulted task. The server turns the
        // RpcException into a status with code Unimplemented and an empty detail string, and a
        // client sees that as an RpcException carrying the same code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to handle CreateTag. The request arrives already parsed by its marshaller, and
      /// the result of the returned task is serialized as the single reply.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTagResult> CreateTag(global::GrpcProto.Protos.CreateTagRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to handle CreateTimeSeries. Until it is overridden, clients calling this RPC get
      /// Unimplemented rather than a default result.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTimeSeriesResult> CreateTimeSeries(global::GrpcProto.Protos.CreateTimeSeriesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to serve point retrieval. The returned RetrieveTagsPointsResult comes from the
      /// GrpcProto.Points namespace, as in the Method definition.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPoints(global::GrpcProto.Protos.RetrieveTagsPointsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A separate override point from RetrieveTagsPoints, although both return the same result
      /// type. Overriding one does not make the other respond.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPointsCircular(global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for the unary point send. It is unrelated to the two duplex handlers, which read
      /// bulk requests from a stream.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendTagsPointsResult> SendTagsPoints(global::GrpcProto.Protos.SendTagsPointsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The duplex method is registered as bidirectional streaming, so this base signature takes
      /// a request reader and a response writer.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task SendTagsPointsBulkDuplex(grpc::IAsyncStreamReader<global::GrpcProto.Protos.SendTagsPointsBulkRequest> requestStream, grpc::IServerStreamWriter<global::GrpcProto.Protos.SendTagsPointsResult> responseStream, grpc::ServerCallContext context)
      {
        // Without an override, the call fails before any message is read from requestStream or
        // written to responseStream.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override reads SendTagsPointsBulkRequest items from requestStream and writes
      /// SendTagsPointsTagNameResult items to responseStream. The call ends when the returned task
      /// completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task SendTagsPointsBulkDuplexExpress(grpc::IAsyncStreamReader<global::GrpcProto.Protos.SendTagsPointsBulkRequest> requestStream, grpc::IServerStreamWriter<global::GrpcProto.Protos.SendTagsPointsTagNameResult> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overriding RetrieveTagsMultiple does not cover this handler. Each needs its own override,
      /// although both return RetrieveTagsMultipleResults.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for the plain multiple-tag lookup, answered with the same result type as the
      /// BypassCoreSecurity variant above.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultiple(global::GrpcProto.Protos.RetrieveTagsMultipleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for single property lookup; its reply is RetrieveTagsPropertiesResult, not the
      /// Multiple result.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsPropertiesResult> RetrieveTagsProperties(global::GrpcProto.Protos.RetrieveTagsPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Without its own override, this variant answers Unimplemented even when
      /// RetrieveTagsPropertiesMultiple is implemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for the plain multiple-properties lookup.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultiple(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Only the non-Init branch listing is here. The Init counterpart lives on TagsInitBase
      /// because its Method uses the init service name.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranch(global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for single value lookup, returning RetrieveTagsValueResult.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsValueResult> RetrieveTagsValue(global::GrpcProto.Protos.RetrieveTagsValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A separate override point from RetrieveTagsValueMultiple, with the same
      /// RetrieveTagsValueMultipleResult reply type.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override for the plain multiple-value lookup.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultiple(global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The non-Init manager listing. Like the branch one, its Init counterpart is declared on
      /// TagsInitBase.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManager(global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Base class for server-side implementations of TagsInit</summary>
    [grpc::BindServiceMethod(typeof(Tags), "BindService")]
    public abstract partial class TagsInitBase
    {
      /// <summary>
      /// The Init handlers have their own base class because their Method objects use the second
      /// service name. A server offering both services needs one class derived from each base.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranchInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented, like the TagsBase defaults, until a subclass overrides it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The manager counterpart of the branch Init handler. It replies with
      /// RetrieveTagsNameTypeByManagerResult, the same type the main-service manager listing
      /// returns.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManagerInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::ServerCallContext context)
      {
        // Throws the same Unimplemented status as the other defaults.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TagsInit</summary>
    public partial class TagsInitClient : grpc::ClientBase<TagsInitClient>
    {
      /// <summary>Creates a new client for TagsInit</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TagsInitClient(grpc::Channel channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TagsInit that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TagsInitClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TagsInitClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TagsInitClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// A convenience overload that wraps headers, deadline and cancellation token into
      /// CallOptions and defers to the CallOptions overload. A test double that overrides only that
      /// overload therefore also covers this one. With every default there are no extra headers, no
      /// deadline, and a token that never cancels.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult RetrieveTagsNameTypeByBranchInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByBranchInit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks the calling thread until the server replies. A non-OK status surfaces as an
      /// RpcException instead of a return value.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult RetrieveTagsNameTypeByBranchInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, which leaves the channel's own target in use. The Method
        // object supplies the init service path and both marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsNameTypeByBranchInit, null, options, request);
      }
      /// <summary>
      /// The async form, with the same argument packing as the blocking overload. Await the
      /// returned AsyncUnaryCall, or read its ResponseAsync, to get the reply or the failure.
      /// Disposing it while still running cancels the call.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranchInitAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByBranchInitAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranchInitAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByBranchRequest request, grpc::CallOptions options)
      {
        // Returns as soon as the call is started, without waiting for the reply. Errors appear
        // when the response task is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsNameTypeByBranchInit, null, options, request);
      }
      /// <summary>
      /// Same packing pattern as the branch Init call, but it targets the manager Init Method.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult RetrieveTagsNameTypeByManagerInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByManagerInit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult RetrieveTagsNameTypeByManagerInit(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Blocking call on the init service path; an RpcException replaces the return value on
        // failure.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsNameTypeByManagerInit, null, options, request);
      }
      /// <summary>
      /// Async manager Init call; the returned AsyncUnaryCall yields
      /// RetrieveTagsNameTypeByManagerResult once awaited.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManagerInitAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByManagerInitAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManagerInitAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Starts the manager Init call with the channel's default host.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsNameTypeByManagerInit, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it must build a copy with changed configuration, such as for
      /// WithHost. The copy comes back as a TagsInitClient and keeps the typed methods.
      /// </summary>
      protected override TagsInitClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Goes through the protected configuration constructor, so the copy shares everything in
        // the configuration it receives.
        return new TagsInitClient(configuration);
      }
    }

    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>Creates a new client for Tags</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TagsClient(grpc::Channel channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Tags that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TagsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TagsClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TagsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>Auxiliary Methods</summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsResponse RetrieveTags(global::GrpcProto.Protos.RetrieveTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The single point where the blocking RetrieveTags call reaches the CallInvoker. The headers
      /// overload above delegates here, so behaviour changes belong in this overload.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsResponse RetrieveTags(global::GrpcProto.Protos.RetrieveTagsRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall waits for the one RetrieveTagsResponse; a deadline in options that
        // passes first ends the call with DeadlineExceeded.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTags, null, options, request);
      }
      /// <summary>
      /// The async counterpart. It builds CallOptions the same way and forwards to the CallOptions
      /// overload below.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsResponse> RetrieveTagsAsync(global::GrpcProto.Protos.RetrieveTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsResponse> RetrieveTagsAsync(global::GrpcProto.Protos.RetrieveTagsRequest request, grpc::CallOptions options)
      {
        // Sends the request on the main service path and hands back the AsyncUnaryCall without
        // waiting.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTags, null, options, request);
      }
      /// <summary>
      /// Packs the call settings and delegates, so CreateTag and its CallOptions overload always
      /// behave the same.
      /// </summary>
      public virtual global::GrpcProto.Protos.CreateTagResult CreateTag(global::GrpcProto.Protos.CreateTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.CreateTagResult CreateTag(global::GrpcProto.Protos.CreateTagRequest request, grpc::CallOptions options)
      {
        // Blocks until CreateTagResult arrives. A server that has not overridden CreateTag makes
        // this throw with Unimplemented.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTag, null, options, request);
      }
      /// <summary>
      /// The non-blocking CreateTag. The result, or any failure status, is observed only by
      /// awaiting the returned call.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagResult> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagResult> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateTag, null, options, request);
      }
      /// <summary>
      /// Same delegation pattern for CreateTimeSeries, which is a separate Method from CreateTag
      /// with its own wire name.
      /// </summary>
      public virtual global::GrpcProto.Protos.CreateTimeSeriesResult CreateTimeSeries(global::GrpcProto.Protos.CreateTimeSeriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTimeSeries(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.CreateTimeSeriesResult CreateTimeSeries(global::GrpcProto.Protos.CreateTimeSeriesRequest request, grpc::CallOptions options)
      {
        // Uses the CreateTimeSeries Method object, whose marshallers read a CreateTimeSeriesResult
        // from the reply bytes.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTimeSeries, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTimeSeriesResult> CreateTimeSeriesAsync(global::GrpcProto.Protos.CreateTimeSeriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTimeSeriesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTimeSeriesResult> CreateTimeSeriesAsync(global::GrpcProto.Protos.CreateTimeSeriesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateTimeSeries, null, options, request);
      }
      /// <summary>
      /// Returns a type from GrpcProto.Points, which callers must reference alongside this
      /// namespace.
      /// </summary>
      public virtual global::GrpcProto.Points.RetrieveTagsPointsResult RetrieveTagsPoints(global::GrpcProto.Protos.RetrieveTagsPointsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPoints(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Points.RetrieveTagsPointsResult RetrieveTagsPoints(global::GrpcProto.Protos.RetrieveTagsPointsRequest request, grpc::CallOptions options)
      {
        // Blocking points retrieval on the main service path.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsPoints, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPointsAsync(global::GrpcProto.Protos.RetrieveTagsPointsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPointsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The async points retrieval; the reply is decoded by the same marshaller instance the
      /// circular variant uses.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPointsAsync(global::GrpcProto.Protos.RetrieveTagsPointsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsPoints, null, options, request);
      }
      /// <summary>
      /// Takes the circular request type but yields the same result type as RetrieveTagsPoints, so
      /// results from both can be handled by one code path.
      /// </summary>
      public virtual global::GrpcProto.Points.RetrieveTagsPointsResult RetrieveTagsPointsCircular(global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPointsCircular(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Points.RetrieveTagsPointsResult RetrieveTagsPointsCircular(global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest request, grpc::CallOptions options)
      {
        // Reaches the server handler named RetrieveTagsPointsCircular, not RetrieveTagsPoints,
        // even though the replies share a type.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsPointsCircular, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPointsCircularAsync(global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPointsCircularAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The async circular variant, started immediately with the given options.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Points.RetrieveTagsPointsResult> RetrieveTagsPointsCircularAsync(global::GrpcProto.Protos.RetrieveTagsPointsCircularRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsPointsCircular, null, options, request);
      }
      /// <summary>
      /// The unary send. One SendTagsPointsRequest is sent per call, unlike the duplex methods
      /// below.
      /// </summary>
      public virtual global::GrpcProto.Protos.SendTagsPointsResult SendTagsPoints(global::GrpcProto.Protos.SendTagsPointsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendTagsPoints(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.SendTagsPointsResult SendTagsPoints(global::GrpcProto.Protos.SendTagsPointsRequest request, grpc::CallOptions options)
      {
        // Blocks until the server acknowledges with a SendTagsPointsResult, or throws RpcException
        // on a non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_SendTagsPoints, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagsPointsResult> SendTagsPointsAsync(global::GrpcProto.Protos.SendTagsPointsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendTagsPointsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts the unary send without waiting; awaiting the call yields the same
      /// SendTagsPointsResult.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagsPointsResult> SendTagsPointsAsync(global::GrpcProto.Protos.SendTagsPointsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendTagsPoints, null, options, request);
      }
      /// <summary>
      /// Takes no request parameter. The caller writes SendTagsPointsBulkRequest items to the
      /// returned call's RequestStream and calls CompleteAsync on it to tell the server no more are
      /// coming. SendTagsPointsResult items are read from ResponseStream.
      /// </summary>
      public virtual grpc::AsyncDuplexStreamingCall<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsResult> SendTagsPointsBulkDuplex(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendTagsPointsBulkDuplex(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsResult> SendTagsPointsBulkDuplex(grpc::CallOptions options)
      {
        // Starts the call at once. The headers and deadline in options apply to the whole call, so
        // a deadline limits the total lifetime of both streams rather than each message.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_SendTagsPointsBulkDuplex, null, options);
      }
      /// <summary>
      /// Same stream setup as SendTagsPointsBulkDuplex, but the items read back are
      /// SendTagsPointsTagNameResult.
      /// </summary>
      public virtual grpc::AsyncDuplexStreamingCall<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsTagNameResult> SendTagsPointsBulkDuplexExpress(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendTagsPointsBulkDuplexExpress(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::GrpcProto.Protos.SendTagsPointsBulkRequest, global::GrpcProto.Protos.SendTagsPointsTagNameResult> SendTagsPointsBulkDuplexExpress(grpc::CallOptions options)
      {
        // Opens the Express duplex call on the main service path with the default host.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_SendTagsPointsBulkDuplexExpress, null, options);
      }
      /// <summary>
      /// The BypassCoreSecurity multiple-tag lookup. It packs options and delegates like every
      /// other convenience overload.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsMultipleResults RetrieveTagsMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsMultipleBypassCoreSecurity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsMultipleResults RetrieveTagsMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Blocking call routed to the RetrieveTagsMultipleBypassCoreSecurity handler; its reply is
        // a RetrieveTagsMultipleResults.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsMultipleBypassCoreSecurity, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsMultipleBypassCoreSecurityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Async form on the same Method; awaiting the call yields the shared
        // RetrieveTagsMultipleResults type.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsMultipleBypassCoreSecurity, null, options, request);
      }
      /// <summary>
      /// The plain multiple-tag lookup. It takes RetrieveTagsMultipleRequest and returns the same
      /// result type as the variant above.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsMultipleResults RetrieveTagsMultiple(global::GrpcProto.Protos.RetrieveTagsMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsMultiple(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsMultipleResults RetrieveTagsMultiple(global::GrpcProto.Protos.RetrieveTagsMultipleRequest request, grpc::CallOptions options)
      {
        // Blocks until RetrieveTagsMultipleResults arrives or a non-OK status is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsMultiple, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultipleAsync(global::GrpcProto.Protos.RetrieveTagsMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsMultipleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsMultipleResults> RetrieveTagsMultipleAsync(global::GrpcProto.Protos.RetrieveTagsMultipleRequest request, grpc::CallOptions options)
      {
        // Starts the plain multiple-tag lookup without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsMultiple, null, options, request);
      }
      /// <summary>
      /// Single property lookup; the reply type is RetrieveTagsPropertiesResult.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesResult RetrieveTagsProperties(global::GrpcProto.Protos.RetrieveTagsPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesResult RetrieveTagsProperties(global::GrpcProto.Protos.RetrieveTagsPropertiesRequest request, grpc::CallOptions options)
      {
        // Blocking call using the RetrieveTagsProperties Method and its marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsProperties, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesResult> RetrieveTagsPropertiesAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesResult> RetrieveTagsPropertiesAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesRequest request, grpc::CallOptions options)
      {
        // Async property lookup, started immediately.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsProperties, null, options, request);
      }
      /// <summary>
      /// The BypassCoreSecurity properties lookup, which takes its own request type.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult RetrieveTagsPropertiesMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPropertiesMultipleBypassCoreSecurity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult RetrieveTagsPropertiesMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Blocks until a RetrieveTagsPropertiesMultipleResult arrives, the same type the plain
        // Multiple call returns.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsPropertiesMultipleBypassCoreSecurity, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPropertiesMultipleBypassCoreSecurityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Async form on the same Method.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsPropertiesMultipleBypassCoreSecurity, null, options, request);
      }
      /// <summary>
      /// Plain multiple-properties lookup with RetrieveTagsPropertiesMultipleRequest.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult RetrieveTagsPropertiesMultiple(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPropertiesMultiple(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult RetrieveTagsPropertiesMultiple(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest request, grpc::CallOptions options)
      {
        // Blocking call routed to the RetrieveTagsPropertiesMultiple handler.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsPropertiesMultiple, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultipleAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsPropertiesMultipleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleResult> RetrieveTagsPropertiesMultipleAsync(global::GrpcProto.Protos.RetrieveTagsPropertiesMultipleRequest request, grpc::CallOptions options)
      {
        // Async multiple-properties lookup.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsPropertiesMultiple, null, options, request);
      }
      /// <summary>
      /// Only the non-Init branch listing is on TagsClient; the Init call is reached through
      /// TagsInitClient.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult RetrieveTagsNameTypeByBranch(global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByBranch(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult RetrieveTagsNameTypeByBranch(global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest request, grpc::CallOptions options)
      {
        // Blocking branch listing on the main service path, returning
        // RetrieveTagsNameTypeByBranchResult.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsNameTypeByBranch, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranchAsync(global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByBranchAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchResult> RetrieveTagsNameTypeByBranchAsync(global::GrpcProto.Protos.RetrieveTagsNameTypeByBranchRequest request, grpc::CallOptions options)
      {
        // Async branch listing, started immediately.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsNameTypeByBranch, null, options, request);
      }
      /// <summary>
      /// Single value lookup returning RetrieveTagsValueResult.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsValueResult RetrieveTagsValue(global::GrpcProto.Protos.RetrieveTagsValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsValueResult RetrieveTagsValue(global::GrpcProto.Protos.RetrieveTagsValueRequest request, grpc::CallOptions options)
      {
        // Blocks until the value result arrives or a non-OK status is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsValue, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueResult> RetrieveTagsValueAsync(global::GrpcProto.Protos.RetrieveTagsValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueResult> RetrieveTagsValueAsync(global::GrpcProto.Protos.RetrieveTagsValueRequest request, grpc::CallOptions options)
      {
        // Async value lookup on the main service path.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsValue, null, options, request);
      }
      /// <summary>
      /// The BypassCoreSecurity value lookup, which takes its own request type.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsValueMultipleResult RetrieveTagsValueMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValueMultipleBypassCoreSecurity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsValueMultipleResult RetrieveTagsValueMultipleBypassCoreSecurity(global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Blocking call whose reply is RetrieveTagsValueMultipleResult, shared with the plain
        // Multiple call.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsValueMultipleBypassCoreSecurity, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValueMultipleBypassCoreSecurityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultipleBypassCoreSecurityAsync(global::GrpcProto.Protos.RetrieveTagsValueMultipleBypassCoreSecurityRequest request, grpc::CallOptions options)
      {
        // Async form on the same Method.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsValueMultipleBypassCoreSecurity, null, options, request);
      }
      /// <summary>
      /// Plain multiple-value lookup.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsValueMultipleResult RetrieveTagsValueMultiple(global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValueMultiple(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsValueMultipleResult RetrieveTagsValueMultiple(global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest request, grpc::CallOptions options)
      {
        // Blocking call routed to the RetrieveTagsValueMultiple handler.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsValueMultiple, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultipleAsync(global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsValueMultipleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsValueMultipleResult> RetrieveTagsValueMultipleAsync(global::GrpcProto.Protos.RetrieveTagsValueMultipleRequest request, grpc::CallOptions options)
      {
        // Async multiple-value lookup.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsValueMultiple, null, options, request);
      }
      /// <summary>
      /// The non-Init manager listing; its Init counterpart is on TagsInitClient.
      /// </summary>
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult RetrieveTagsNameTypeByManager(global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult RetrieveTagsNameTypeByManager(global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Blocks until a RetrieveTagsNameTypeByManagerResult arrives.
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveTagsNameTypeByManager, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerResult> RetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.RetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Async manager listing on the main service path.
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Lets ClientBase helpers such as WithHost return a TagsClient rather than the base type, so
      /// the copy keeps every typed RPC method.
      /// </summary>
      protected override TagsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Built through the protected configuration constructor, carrying over whatever
        // configuration ClientBase passes in.
        return new TagsClient(configuration);
      }
    }

  }
}
#endregion
