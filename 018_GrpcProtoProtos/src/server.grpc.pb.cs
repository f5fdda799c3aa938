#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///SERVER SERVICE
  /// </summary>
  public static partial class MasterListener
  {
    /// <summary>
    /// Forms the first path segment of every descriptor below. With no package prefix, calls travel
    /// on paths such as /MasterListener/GetServerVersion, so the server must register its service
    /// under exactly this name or each call ends with an Unimplemented status.
    /// </summary>
    static readonly string __ServiceName = "MasterListener";

    /// <summary>
    /// Each marshaller pairs the shared __Helper_SerializeMessage serializer with the message
    /// type's own Parser.ParseFrom, which turns received bytes back into a message. These fields
    /// must stay above the method descriptors: static initializers run in textual order, so a
    /// descriptor placed before them would capture a null marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionRequest> __Marshaller_GetServerVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetServerVersionRequest.Parser.ParseFrom);
    /// <summary>
    /// Reply side of GetServerVersion: the client uses it to parse what the server sends back, so
    /// it must name the same message type the server writes.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionReply> __Marshaller_GetServerVersionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetServerVersionReply.Parser.ParseFrom);
    /// <summary>
    /// Request and reply marshallers for IsRedundancyServerLinux. They are built like the pair
    /// above, and only that call's descriptor uses them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest> __Marshaller_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Marshaller_IsRedundancyServerLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for SynchronizeTagValue. The request is serialized once per call, and the reply
    /// is parsed once when it arrives.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueRequest> __Marshaller_SynchronizeTagValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueReply> __Marshaller_SynchronizeTagValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SynchronizeTagValueReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for SendTagValues. Request and reply are separate message types, so each needs
    /// its own parser even though the serializer is shared.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesRequest> __Marshaller_SendTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagValuesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesReply> __Marshaller_SendTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SendTagValuesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for ProcessTagValues, paired in the same request-then-reply order that the
    /// descriptor constructor expects.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesRequest> __Marshaller_ProcessTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ProcessTagValuesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesReply> __Marshaller_ProcessTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ProcessTagValuesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for AddDynamicTagToRedundant. This call and the two that follow have distinct
    /// message types, so none of them can reuse another's parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest> __Marshaller_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Marshaller_AddDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for ClearDynamicTagToRedundant, used only by its own descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest> __Marshaller_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Marshaller_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for RemoveDynamicTagToRedundant, the third of the dynamic-tag calls.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest> __Marshaller_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Marshaller_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for UploadHistoryFile. However large the request message is, it is serialized
    /// whole before it is sent.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileRequest> __Marshaller_UploadHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UploadHistoryFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileReply> __Marshaller_UploadHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UploadHistoryFileReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for GetHistoryFilesNames, a unary call whose reply is parsed in a single step.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesRequest> __Marshaller_GetHistoryFilesNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Marshaller_GetHistoryFilesNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for the streamed partial history download. The reply marshaller runs once for
    /// every streamed message the client reads, not once per call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest> __Marshaller_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Marshaller_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for DownloadHistoryFilesStream. As with the stream above, the reply parser is
    /// applied to each message in the stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesRequest> __Marshaller_DownloadHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesReply> __Marshaller_DownloadHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for GetProprietaryFilesInfo, an ordinary unary exchange.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest> __Marshaller_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Marshaller_GetProprietaryFilesInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for UploadAlarmHistoryFile, the unary upload counterpart of the alarm download
    /// stream below.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest> __Marshaller_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Marshaller_UploadAlarmHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for DownloadAlarmFilesStream, the last pair. Their reply parser runs once per
    /// streamed alarm message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesRequest> __Marshaller_DownloadAlarmFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesReply> __Marshaller_DownloadAlarmFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser.ParseFrom);

    /// <summary>
    /// Unary descriptor: one GetServerVersionRequest goes out and one GetServerVersionReply comes
    /// back. The full name "/MasterListener/GetServerVersion", built from __ServiceName and the
    /// name string, is what goes on the wire, so renaming the C# field changes nothing while
    /// changing the string breaks the match with the server.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_GetServerVersionRequest,
        __Marshaller_GetServerVersionReply);

    /// <summary>
    /// Unary descriptor for IsRedundancyServerLinux. The marshallers must appear in
    /// request-then-reply order; swapping them would not compile, because the generic types would
    /// no longer match.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_IsRedundancyServerLinuxRequest,
        __Marshaller_IsRedundancyServerLinuxReply);

    /// <summary>
    /// Unary descriptor for SynchronizeTagValue. Like every other descriptor, it is one shared
    /// static instance that all client objects pass to their invoker.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_SynchronizeTagValueRequest,
        __Marshaller_SynchronizeTagValueReply);

    /// <summary>
    /// Unary descriptor for SendTagValues on path /MasterListener/SendTagValues.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_SendTagValuesRequest,
        __Marshaller_SendTagValuesReply);

    /// <summary>
    /// Unary descriptor for ProcessTagValues. The name string must match the server's method name
    /// exactly, including letter case.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_ProcessTagValuesRequest,
        __Marshaller_ProcessTagValuesReply);

    /// <summary>
    /// Unary descriptor for AddDynamicTagToRedundant, carried on
    /// /MasterListener/AddDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_AddDynamicTagToRedundantRequest,
        __Marshaller_AddDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for ClearDynamicTagToRedundant, built from the same service name as every
    /// descriptor in this class.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_ClearDynamicTagToRedundantRequest,
        __Marshaller_ClearDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for RemoveDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_RemoveDynamicTagToRedundantRequest,
        __Marshaller_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for UploadHistoryFile. Being unary, the whole upload travels as a single
    /// request message rather than as a client stream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_UploadHistoryFileRequest,
        __Marshaller_UploadHistoryFileReply);

    /// <summary>
    /// Unary descriptor for GetHistoryFilesNames.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_GetHistoryFilesNamesRequest,
        __Marshaller_GetHistoryFilesNamesReply);

    /// <summary>
    /// Server-streaming descriptor: one DownloadParcialHistoryFilesRequest is sent, then the server
    /// may return any number of replies until it completes the call. The wire name keeps the
    /// spelling "DownloadParcialHistoryFilesStream", and it must stay byte-for-byte equal to the
    /// server's.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_DownloadParcialHistoryFilesRequest,
        __Marshaller_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// Server-streaming descriptor for DownloadHistoryFilesStream. It pairs one request with a
    /// reply stream of zero or more DownloadHistoryFilesReply messages.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_DownloadHistoryFilesRequest,
        __Marshaller_DownloadHistoryFilesReply);

    /// <summary>
    /// Unary descriptor for GetProprietaryFilesInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_GetProprietaryFilesInfoRequest,
        __Marshaller_GetProprietaryFilesInfoReply);

    /// <summary>
    /// Unary descriptor for UploadAlarmHistoryFile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_UploadAlarmHistoryFileRequest,
        __Marshaller_UploadAlarmHistoryFileReply);

    /// <summary>
    /// Server-streaming descriptor for DownloadAlarmFilesStream, the third and last streaming call
    /// of the service.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_DownloadAlarmFilesRequest,
        __Marshaller_DownloadAlarmFilesReply);

    /// <summary>Client for MasterListener</summary>
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      /// <summary>Creates a new client for MasterListener</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public MasterListenerClient(grpc::Channel channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MasterListener that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public MasterListenerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected MasterListenerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected MasterListenerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Blocking convenience overload: it folds headers, deadline and cancellationToken into a
      /// CallOptions and delegates to the overload below. Null headers send no metadata, a null
      /// deadline sets no time limit, and the default token never cancels. A deadline is an
      /// absolute time, so DateTime.UtcNow.AddSeconds(5) makes the call end with DeadlineExceeded
      /// if no reply arrives within five seconds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Building the options here keeps one code path: every overload ends in the CallOptions
        // variant, which a test double can override alone.
        return GetServerVersion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Core blocking overload for GetServerVersion. It is virtual so a subclass created through
      /// the protected constructors can replace it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
      {
        // The calling thread waits here until the reply arrives. A non-OK status surfaces as an
        // RpcException, never as a null reply. The null host leaves the target to the channel or
        // invoker the client was built with.
        return CallInvoker.BlockingUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      /// <summary>
      /// Non-blocking counterpart, which takes the same optional arguments as the blocking overload
      /// above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the loose arguments in CallOptions and forwards them, exactly as the blocking
        // overload does.
        return GetServerVersionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
      {
        // Returns at once with an AsyncUnaryCall. Awaiting it yields the reply or throws
        // RpcException, and disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      /// <summary>
      /// Blocking form of IsRedundancyServerLinux, with the same defaults for headers, deadline and
      /// token as GetServerVersion.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsRedundancyServerLinux(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
      {
        // Blocks until the IsRedundancyServerLinuxReply comes back or the call fails with an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
      }
      /// <summary>
      /// Async form of IsRedundancyServerLinux, which does not hold the calling thread.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsRedundancyServerLinuxAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns the pending AsyncUnaryCall at once. The reply becomes
        // available when it is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
      }
      /// <summary>
      /// Blocking form of SynchronizeTagValue. Passing a cancelled token makes the call end with a
      /// Cancelled status instead of waiting.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the three optional arguments into CallOptions and forwards them to the overload
        // below.
        return SynchronizeTagValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
      {
        // Sends one SynchronizeTagValueRequest and waits for the single reply, using the shared
        // static descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SynchronizeTagValue, null, options, request);
      }
      /// <summary>
      /// Async form of SynchronizeTagValue, for callers that must not block while the server
      /// replies.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SynchronizeTagValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall also exposes the response headers and final status
        // separately from the reply itself.
        return CallInvoker.AsyncUnaryCall(__Method_SynchronizeTagValue, null, options, request);
      }
      /// <summary>
      /// Blocking form of SendTagValues. The deadline applies to the whole exchange, request and
      /// reply together.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload so that any override there also covers this entry
        // point.
        return SendTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
      {
        // Waits for one SendTagValuesReply. A server error arrives here as an RpcException
        // carrying the status code.
        return CallInvoker.BlockingUnaryCall(__Method_SendTagValues, null, options, request);
      }
      /// <summary>
      /// Async form of SendTagValues.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
      {
        // Returns immediately. If the AsyncUnaryCall is disposed before the reply arrives, the
        // call is cancelled.
        return CallInvoker.AsyncUnaryCall(__Method_SendTagValues, null, options, request);
      }
      /// <summary>
      /// Blocking form of ProcessTagValues, using the same option defaults as the other unary
      /// calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ProcessTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
      {
        // Blocks for the ProcessTagValuesReply through the invoker held by the ClientBase.
        return CallInvoker.BlockingUnaryCall(__Method_ProcessTagValues, null, options, request);
      }
      /// <summary>
      /// Async form of ProcessTagValues.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ProcessTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
      {
        // Starts the unary call without waiting. Await the result to get the reply.
        return CallInvoker.AsyncUnaryCall(__Method_ProcessTagValues, null, options, request);
      }
      /// <summary>
      /// Blocking form of AddDynamicTagToRedundant. Header metadata passed here is sent with this
      /// call only.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Waits for the AddDynamicTagToRedundantReply, or throws RpcException on a non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async form of AddDynamicTagToRedundant.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Returns the pending call at once, and the reply is read by awaiting it.
        return CallInvoker.AsyncUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking form of ClearDynamicTagToRedundant.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Sends the request on /MasterListener/ClearDynamicTagToRedundant and blocks for the
        // single reply.
        return CallInvoker.BlockingUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async form of ClearDynamicTagToRedundant.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of the same call. Disposing the returned object before completion
        // cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking form of RemoveDynamicTagToRedundant.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Blocks until the RemoveDynamicTagToRedundantReply arrives or the deadline or token ends
        // the call.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async form of RemoveDynamicTagToRedundant.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Returns the AsyncUnaryCall for RemoveDynamicTagToRedundant without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking form of UploadHistoryFile. The whole request is one message, so it has to fit
      /// within the channel's maximum message size.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
      {
        // Blocks until the server acknowledges the upload with an UploadHistoryFileReply or the
        // call fails.
        return CallInvoker.BlockingUnaryCall(__Method_UploadHistoryFile, null, options, request);
      }
      /// <summary>
      /// Async form of UploadHistoryFile, which lets the caller keep working while the single
      /// request message is transferred.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
      {
        // Returns at once. The reply, or the RpcException, comes when the call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_UploadHistoryFile, null, options, request);
      }
      /// <summary>
      /// Blocking form of GetHistoryFilesNames.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryFilesNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
      {
        // Waits for the one GetHistoryFilesNamesReply that this unary call returns.
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
      }
      /// <summary>
      /// Async form of GetHistoryFilesNames.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryFilesNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
      {
        // Starts the call and hands back the pending AsyncUnaryCall.
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
      }
      /// <summary>
      /// Streaming call with convenience arguments. Unlike the unary calls, it offers no blocking
      /// form, because replies arrive over time. The deadline covers the whole stream, not each
      /// message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Folds the optional arguments into CallOptions and forwards them to the overload below.
        return DownloadParcialHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::CallOptions options)
      {
        // Returns at once with an AsyncServerStreamingCall. Replies are read one at a time with
        // ResponseStream.MoveNext and Current until MoveNext returns false, and disposing the call
        // early cancels the rest of the stream.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadParcialHistoryFilesStream, null, options, request);
      }
      /// <summary>
      /// Streaming form of DownloadHistoryFilesStream with optional headers, deadline and token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, as every convenience overload here does.
        return DownloadHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::CallOptions options)
      {
        // Starts the server stream. A stream with no messages makes the first MoveNext return
        // false, and a failed call throws RpcException from MoveNext.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadHistoryFilesStream, null, options, request);
      }
      /// <summary>
      /// Blocking form of GetProprietaryFilesInfo.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetProprietaryFilesInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
      {
        // Blocks until the GetProprietaryFilesInfoReply arrives or the call ends with an error
        // status.
        return CallInvoker.BlockingUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
      }
      /// <summary>
      /// Async form of GetProprietaryFilesInfo.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetProprietaryFilesInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
      {
        // Returns the pending unary call without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
      }
      /// <summary>
      /// Blocking form of UploadAlarmHistoryFile. Like UploadHistoryFile, it sends its content as
      /// one request message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadAlarmHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
      {
        // Waits for the UploadAlarmHistoryFileReply through the shared descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
      }
      /// <summary>
      /// Async form of UploadAlarmHistoryFile.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadAlarmHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
      {
        // Returns at once, and the reply comes when the AsyncUnaryCall is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
      }
      /// <summary>
      /// Streaming form of DownloadAlarmFilesStream. A token cancelled mid-stream stops further
      /// reads with a Cancelled status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the optional arguments in CallOptions and delegates to the overload below.
        return DownloadAlarmFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::CallOptions options)
      {
        // Opens the alarm reply stream and returns immediately. The caller must drain
        // ResponseStream or dispose the call to release it.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadAlarmFilesStream, null, options, request);
      }
    }

  }
}
#endregion
