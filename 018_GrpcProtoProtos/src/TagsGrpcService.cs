/*
 * Defines the gRPC contract for the tag service: one service name, six calls, and the code on both
 * ends that moves their protobuf messages across the wire. Each message type gets a marshaller
 * built from ToByteArray and its parser. Each call gets a Method object that pairs its call type,
 * service and method names and two marshallers, and the client stubs and BindService share these
 * same objects. A server derives from TagsGrpcServiceBase, overrides the calls it supports and
 * registers the instance through BindService. A client wraps a channel or CallInvoker in
 * TagsGrpcServiceClient. Five calls are unary, while SubscribeOnTagsValueChanges streams replies
 * from the server.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>Interface exported by the server.</summary>
  public static partial class TagsGrpcService
  {
    /// <summary>
    /// Joined with each method name to form the request path, for example
    /// /GrpcProto.TagsGrpcService/LoadAllTags, so it has to equal the service name the other end
    /// uses.
    /// </summary>
    static readonly string __ServiceName = "GrpcProto.TagsGrpcService";

    /// <summary>
    /// Shared serializer for every marshaller below, so each message type needs only its parser
    /// added.
    /// </summary>
    static byte[] __Helper_SerializeMessage(global::Google.Protobuf.IMessage message)
    {
      // ToByteArray sizes the message with CalculateSize and then writes it through WriteTo, the
      // pair every generated message implements.
      return global::Google.Protobuf.MessageExtensions.ToByteArray(message);
    }

    /// <summary>
    /// Static fields initialise in the order written, so these marshallers must stay above the
    /// Method fields that take them; if moved below, those fields would receive null.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsRequest> __Marshaller_GrpcProto_LoadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsReply> __Marshaller_GrpcProto_LoadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest> __Marshaller_GrpcProto_LoadAllTagsDataWatcherItemProcessingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply> __Marshaller_GrpcProto_LoadAllTagsDataWatcherItemProcessingReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsValueRequest> __Marshaller_GrpcProto_SetTagsValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetTagsValueRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsValueReply> __Marshaller_GrpcProto_SetTagsValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetTagsValueReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest> __Marshaller_GrpcProto_SubscribeOnTagsValueChangesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse> __Marshaller_GrpcProto_SubscribeOnTagsValueChangesStreamingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LinkDataToTagRequest> __Marshaller_GrpcProto_LinkDataToTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LinkDataToTagRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LinkDataToTagReply> __Marshaller_GrpcProto_LinkDataToTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LinkDataToTagReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest> __Marshaller_GrpcProto_LoadAllTagsDataWatcherRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Marshaller_GrpcProto_LoadAllTagsDataWatcherReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply.Parser.ParseFrom);

    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsRequest, global::GrpcProto.Protos.LoadAllTagsReply> __Method_LoadAllTags = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsRequest, global::GrpcProto.Protos.LoadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadAllTags",
        __Marshaller_GrpcProto_LoadAllTagsRequest,
        __Marshaller_GrpcProto_LoadAllTagsReply);

    /// <summary>
    /// Method is generic over request and reply, so each one can only be given the marshallers of
    /// exactly those two types; a mismatch would not compile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply> __Method_LoadAllTagsDataWatcherItemProcessing = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadAllTagsDataWatcherItemProcessing",
        __Marshaller_GrpcProto_LoadAllTagsDataWatcherItemProcessingRequest,
        __Marshaller_GrpcProto_LoadAllTagsDataWatcherItemProcessingReply);

    /// <summary>
    /// grpc::MethodType tells both client and server how many messages flow each way; Unary means
    /// one request and one reply.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagsValueRequest, global::GrpcProto.Protos.SetTagsValueReply> __Method_SetTagsValue = new grpc::Method<global::GrpcProto.Protos.SetTagsValueRequest, global::GrpcProto.Protos.SetTagsValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTagsValue",
        __Marshaller_GrpcProto_SetTagsValueRequest,
        __Marshaller_GrpcProto_SetTagsValueReply);

    /// <summary>
    /// The only server-streaming call: the client sends one request and then reads any number of
    /// responses until the server finishes. Its server handler therefore returns a plain Task and
    /// writes to a stream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest, global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse> __Method_SubscribeOnTagsValueChanges = new grpc::Method<global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest, global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeOnTagsValueChanges",
        __Marshaller_GrpcProto_SubscribeOnTagsValueChangesRequest,
        __Marshaller_GrpcProto_SubscribeOnTagsValueChangesStreamingResponse);

    static readonly grpc::Method<global::GrpcProto.Protos.LinkDataToTagRequest, global::GrpcProto.Protos.LinkDataToTagReply> __Method_LinkDataToTag = new grpc::Method<global::GrpcProto.Protos.LinkDataToTagRequest, global::GrpcProto.Protos.LinkDataToTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LinkDataToTag",
        __Marshaller_GrpcProto_LinkDataToTagRequest,
        __Marshaller_GrpcProto_LinkDataToTagReply);

    /// <summary>
    /// Its reply type is the message that carries the list of DataWatcherItemProto items.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Method_LoadAllTagsDataWatcher = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadAllTagsDataWatcher",
        __Marshaller_GrpcProto_LoadAllTagsDataWatcherRequest,
        __Marshaller_GrpcProto_LoadAllTagsDataWatcherReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[0] is the first service declared in the proto file behind TagsReflection.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0]; }
    }
    
    /// <summary>Base class for server-side implementations of TagsGrpcService</summary>
    [grpc::BindServiceMethod(typeof(TagsGrpcService), "BindService")]
    public abstract partial class TagsGrpcServiceBase
    {
      /// <summary>
      /// Every default handler here throws an RpcException with StatusCode.Unimplemented, so any
      /// call the derived class does not override reaches the client as that status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadAllTagsReply> LoadAllTags(global::GrpcProto.Protos.LoadAllTagsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply> LoadAllTagsDataWatcherItemProcessing(global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented is also what a client sees when a server has not registered this service
        // at all, so the status alone does not tell the two cases apart.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTagsValueReply> SetTagsValue(global::GrpcProto.Protos.SetTagsValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Responses go out through responseStream.WriteAsync, and the stream ends for the client
      /// when the returned task completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task SubscribeOnTagsValueChanges(global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LinkDataToTagReply> LinkDataToTag(global::GrpcProto.Protos.LinkDataToTagRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overrides hand back the reply through the task; to fail with a chosen status they throw an
      /// RpcException, as these defaults do.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcher(global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TagsGrpcService</summary>
    public partial class TagsGrpcServiceClient : grpc::ClientBase<TagsGrpcServiceClient>
    {
      /// <summary>Creates a new client for TagsGrpcService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TagsGrpcServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TagsGrpcService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TagsGrpcServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TagsGrpcServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TagsGrpcServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Each call has four client overloads: blocking and async, each taking either separate
      /// headers, deadline and token or a ready CallOptions. The separate form builds a CallOptions
      /// and forwards to the other.
      /// </summary>
      public virtual global::GrpcProto.Protos.LoadAllTagsReply LoadAllTags(global::GrpcProto.Protos.LoadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks the calling thread until the reply arrives or the call fails.
      /// </summary>
      public virtual global::GrpcProto.Protos.LoadAllTagsReply LoadAllTags(global::GrpcProto.Protos.LoadAllTagsRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, which leaves the choice of host to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_LoadAllTags, null, options, request);
      }
      /// <summary>
      /// A null deadline means no deadline, and the default token never cancels.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsReply> LoadAllTagsAsync(global::GrpcProto.Protos.LoadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once; the AsyncUnaryCall can be awaited for the reply and also exposes the
      /// response headers and final status.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsReply> LoadAllTagsAsync(global::GrpcProto.Protos.LoadAllTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadAllTags, null, options, request);
      }
      /// <summary>
      /// Same four-overload pattern; all overloads are virtual, so a test double built with the
      /// protected parameterless constructor can replace them.
      /// </summary>
      public virtual global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply LoadAllTagsDataWatcherItemProcessing(global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTagsDataWatcherItemProcessing(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply LoadAllTagsDataWatcherItemProcessing(global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest request, grpc::CallOptions options)
      {
        // Uses the shared Method object, so the path, marshallers and call type match what
        // BindService registers on the server.
        return CallInvoker.BlockingUnaryCall(__Method_LoadAllTagsDataWatcherItemProcessing, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply> LoadAllTagsDataWatcherItemProcessingAsync(global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTagsDataWatcherItemProcessingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingReply> LoadAllTagsDataWatcherItemProcessingAsync(global::GrpcProto.Protos.LoadAllTagsDataWatcherItemProcessingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadAllTagsDataWatcherItemProcessing, null, options, request);
      }
      public virtual global::GrpcProto.Protos.SetTagsValueReply SetTagsValue(global::GrpcProto.Protos.SetTagsValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTagsValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.SetTagsValueReply SetTagsValue(global::GrpcProto.Protos.SetTagsValueRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetTagsValue, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagsValueReply> SetTagsValueAsync(global::GrpcProto.Protos.SetTagsValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTagsValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagsValueReply> SetTagsValueAsync(global::GrpcProto.Protos.SetTagsValueRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetTagsValue, null, options, request);
      }
      /// <summary>
      /// The streaming call has no blocking form; the caller reads ResponseStream with MoveNext and
      /// Current until MoveNext returns false.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse> SubscribeOnTagsValueChanges(global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SubscribeOnTagsValueChanges(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.SubscribeOnTagsValueChangesStreamingResponse> SubscribeOnTagsValueChanges(global::GrpcProto.Protos.SubscribeOnTagsValueChangesRequest request, grpc::CallOptions options)
      {
        // Uses AsyncServerStreamingCall because the Method is marked ServerStreaming; the returned
        // object also gives the response headers and, once the stream ends, the final status.
        return CallInvoker.AsyncServerStreamingCall(__Method_SubscribeOnTagsValueChanges, null, options, request);
      }
      public virtual global::GrpcProto.Protos.LinkDataToTagReply LinkDataToTag(global::GrpcProto.Protos.LinkDataToTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LinkDataToTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.LinkDataToTagReply LinkDataToTag(global::GrpcProto.Protos.LinkDataToTagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_LinkDataToTag, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LinkDataToTagReply> LinkDataToTagAsync(global::GrpcProto.Protos.LinkDataToTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LinkDataToTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LinkDataToTagReply> LinkDataToTagAsync(global::GrpcProto.Protos.LinkDataToTagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LinkDataToTag, null, options, request);
      }
      public virtual global::GrpcProto.Protos.LoadAllTagsDataWatcherReply LoadAllTagsDataWatcher(global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTagsDataWatcher(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.LoadAllTagsDataWatcherReply LoadAllTagsDataWatcher(global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest request, grpc::CallOptions options)
      {
        // Blocking form of the data watcher load, returning the reply with its item list already
        // parsed.
        return CallInvoker.BlockingUnaryCall(__Method_LoadAllTagsDataWatcher, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcherAsync(global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAllTagsDataWatcherAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcherAsync(global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest request, grpc::CallOptions options)
      {
        // Cancelling the token or passing the deadline ends the call with a Cancelled or
        // DeadlineExceeded status.
        return CallInvoker.AsyncUnaryCall(__Method_LoadAllTagsDataWatcher, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override TagsGrpcServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with a changed configuration,
        // such as through WithHost, so it must return this same client type.
        return new TagsGrpcServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(TagsGrpcServiceBase serviceImpl)
    {
      // Pairs each Method object with the matching handler on serviceImpl. The builder adapts each
      // handler to the unary or server-streaming shape recorded in its Method. The
      // BindServiceMethod attribute on the base class names this method, so hosting code can find
      // it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_LoadAllTags, serviceImpl.LoadAllTags)
          .AddMethod(__Method_LoadAllTagsDataWatcherItemProcessing, serviceImpl.LoadAllTagsDataWatcherItemProcessing)
          .AddMethod(__Method_SetTagsValue, serviceImpl.SetTagsValue)
          .AddMethod(__Method_SubscribeOnTagsValueChanges, serviceImpl.SubscribeOnTagsValueChanges)
          .AddMethod(__Method_LinkDataToTag, serviceImpl.LinkDataToTag)
          .AddMethod(__Method_LoadAllTagsDataWatcher, serviceImpl.LoadAllTagsDataWatcher).Build();
    }
  }
}
#endregion
