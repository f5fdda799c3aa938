/*
 * Declares a gRPC service with three unary calls and provides both sides of it: an abstract server
 * base whose handlers answer Unimplemented until overridden, and a client that sends each request
 * through its CallInvoker. Static marshallers pair each message type's serializer with its
 * Parser.ParseFrom. Static Method objects combine the service name, the method name and a request
 * and response marshaller. The client calls and BindService use the same Method objects, so a
 * client call reaches the server handler registered under the same service and method name.
 * GetMTVColumnsFieldsRequest is the request type of two of the three calls.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Дополнительные поля при обработки данных
  /// </summary>
  public static partial class TagsGrpc
  {
    /// <summary>
    /// Combined with each method name, this forms the route a call travels on, so it must match on
    /// client and server.
    /// </summary>
    static readonly string __ServiceName = "mtvui_bff.TagsGrpc";
    /// <summary>
    /// Serializes with __Helper_SerializeMessage and parses with the message's own Parser. Both
    /// GetMTVColumnFields and GetMTVTableSystemColumns reuse it for their requests.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest> __Marshaller_mtvui_bff_GetMTVColumnsFieldsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetMTVColumnsFieldsRequest.Parser.ParseFrom);
    /// <summary>
    /// Shared as the response marshaller of GetMTVColumnFields and AddMTVColumnField.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.MTVColumnFieldsResponse> __Marshaller_mtvui_bff_MTVColumnFieldsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.MTVColumnFieldsResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddMTVColumnFieldRequest> __Marshaller_mtvui_bff_AddMTVColumnFieldRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddMTVColumnFieldRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.MTVTableSystemColumns> __Marshaller_mtvui_bff_MTVTableSystemColumns = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.MTVTableSystemColumns.Parser.ParseFrom);

    /// <summary>
    /// Unary means exactly one request message and one response message per call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse> __Method_GetMTVColumnFields = new grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVColumnFields",
        __Marshaller_mtvui_bff_GetMTVColumnsFieldsRequest,
        __Marshaller_mtvui_bff_MTVColumnFieldsResponse);

    static readonly grpc::Method<global::GrpcProto.Protos.AddMTVColumnFieldRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse> __Method_AddMTVColumnField = new grpc::Method<global::GrpcProto.Protos.AddMTVColumnFieldRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddMTVColumnField",
        __Marshaller_mtvui_bff_AddMTVColumnFieldRequest,
        __Marshaller_mtvui_bff_MTVColumnFieldsResponse);

    /// <summary>
    /// Takes the same request type as GetMTVColumnFields but returns a different response type, so
    /// it has its own Method object.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVTableSystemColumns> __Method_GetMTVTableSystemColumns = new grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVTableSystemColumns>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVTableSystemColumns",
        __Marshaller_mtvui_bff_GetMTVColumnsFieldsRequest,
        __Marshaller_mtvui_bff_MTVTableSystemColumns);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Takes the first service declared in TagsReflection's file descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of TagsGrpc</summary>
    [grpc::BindServiceMethod(typeof(TagsGrpc), "BindService")]
    public abstract partial class TagsGrpcBase
    {
      /// <summary>
      /// Unless a subclass overrides it, every call fails with status Unimplemented, which the
      /// client sees as an RpcException.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.MTVColumnFieldsResponse> GetMTVColumnFields(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.MTVColumnFieldsResponse> AddMTVColumnField(global::GrpcProto.Protos.AddMTVColumnFieldRequest request, grpc::ServerCallContext context)
      {
        // Same default as above: the caller receives Unimplemented until a subclass overrides this
        // handler.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.MTVTableSystemColumns> GetMTVTableSystemColumns(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::ServerCallContext context)
      {
        // Same default as above: the caller receives Unimplemented until a subclass overrides this
        // handler.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TagsGrpc</summary>
    public partial class TagsGrpcClient : grpc::ClientBase<TagsGrpcClient>
    {
      /// <summary>Creates a new client for TagsGrpc</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TagsGrpcClient(grpc::Channel channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TagsGrpc that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TagsGrpcClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TagsGrpcClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TagsGrpcClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::GrpcProto.Protos.MTVColumnFieldsResponse GetMTVColumnFields(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and cancellation token into CallOptions and delegates, so
        // overriding the options overload also changes this one.
        return GetMTVColumnFields(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.MTVColumnFieldsResponse GetMTVColumnFields(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives; a non-OK status is thrown as
        // RpcException. The null host argument lets the invoker use its default target.
        return CallInvoker.BlockingUnaryCall(__Method_GetMTVColumnFields, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVColumnFieldsResponse> GetMTVColumnFieldsAsync(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing of headers, deadline and token into CallOptions as the blocking overload,
        // then delegates to the options overload.
        return GetMTVColumnFieldsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVColumnFieldsResponse> GetMTVColumnFieldsAsync(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::CallOptions options)
      {
        // Returns at once. Awaiting the returned call yields the response, and it also gives
        // access to response headers and the final status.
        return CallInvoker.AsyncUnaryCall(__Method_GetMTVColumnFields, null, options, request);
      }
      public virtual global::GrpcProto.Protos.MTVColumnFieldsResponse AddMTVColumnField(global::GrpcProto.Protos.AddMTVColumnFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddMTVColumnField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.MTVColumnFieldsResponse AddMTVColumnField(global::GrpcProto.Protos.AddMTVColumnFieldRequest request, grpc::CallOptions options)
      {
        // Blocking form of AddMTVColumnField, with the same error behaviour as the blocking
        // GetMTVColumnFields call.
        return CallInvoker.BlockingUnaryCall(__Method_AddMTVColumnField, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVColumnFieldsResponse> AddMTVColumnFieldAsync(global::GrpcProto.Protos.AddMTVColumnFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddMTVColumnFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVColumnFieldsResponse> AddMTVColumnFieldAsync(global::GrpcProto.Protos.AddMTVColumnFieldRequest request, grpc::CallOptions options)
      {
        // Non-blocking form of AddMTVColumnField; the response type matches GetMTVColumnFields.
        return CallInvoker.AsyncUnaryCall(__Method_AddMTVColumnField, null, options, request);
      }
      public virtual global::GrpcProto.Protos.MTVTableSystemColumns GetMTVTableSystemColumns(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMTVTableSystemColumns(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.MTVTableSystemColumns GetMTVTableSystemColumns(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::CallOptions options)
      {
        // Blocking form of GetMTVTableSystemColumns, sent with the same request message type as
        // GetMTVColumnFields.
        return CallInvoker.BlockingUnaryCall(__Method_GetMTVTableSystemColumns, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVTableSystemColumns> GetMTVTableSystemColumnsAsync(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMTVTableSystemColumnsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.MTVTableSystemColumns> GetMTVTableSystemColumnsAsync(global::GrpcProto.Protos.GetMTVColumnsFieldsRequest request, grpc::CallOptions options)
      {
        // Non-blocking form of GetMTVTableSystemColumns; awaiting the result yields
        // MTVTableSystemColumns.
        return CallInvoker.AsyncUnaryCall(__Method_GetMTVTableSystemColumns, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override TagsGrpcClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with a changed configuration,
        // so the copy keeps this client type.
        return new TagsGrpcClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(TagsGrpcBase serviceImpl)
    {
      // Each handler is bound as a delegate on serviceImpl, so virtual dispatch routes calls to
      // the subclass overrides. Any method not overridden answers Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetMTVColumnFields, serviceImpl.GetMTVColumnFields)
          .AddMethod(__Method_AddMTVColumnField, serviceImpl.AddMTVColumnField)
          .AddMethod(__Method_GetMTVTableSystemColumns, serviceImpl.GetMTVTableSystemColumns).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TagsGrpcBase serviceImpl)
    {
      // When serviceImpl is null a null handler is passed, so the binder registers the method
      // without an implementation.
      serviceBinder.AddMethod(__Method_GetMTVColumnFields, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse>(serviceImpl.GetMTVColumnFields));
      // Same registration pattern for AddMTVColumnField, with a null handler when serviceImpl is
      // null.
      serviceBinder.AddMethod(__Method_AddMTVColumnField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddMTVColumnFieldRequest, global::GrpcProto.Protos.MTVColumnFieldsResponse>(serviceImpl.AddMTVColumnField));
      // Same registration pattern for GetMTVTableSystemColumns, with a null handler when
      // serviceImpl is null.
      serviceBinder.AddMethod(__Method_GetMTVTableSystemColumns, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.MTVTableSystemColumns>(serviceImpl.GetMTVTableSystemColumns));
    }

  }
}
#endregion
