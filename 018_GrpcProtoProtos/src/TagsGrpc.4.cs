/*
 * Defines the four unary calls of the Protos.Tags gRPC service and a client that makes them. Each
 * message type gets a marshaller pairing the serializer helper with that type's Parser.ParseFrom.
 * Each call gets a static Method object joining the call type, service name, method name and
 * request and response marshallers. TagsClient hands those Method objects to the CallInvoker held
 * by ClientBase, either blocking for the response or returning an AsyncUnaryCall. Static
 * initializers in one file run in textual order, so each Method field must stay below the service
 * name and marshallers it reads, or it would capture null.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>
    /// The wire path of each call is "/Protos.Tags/&lt;method&gt;", so this name must match the service
    /// name the server registers or every call fails with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "Protos.Tags";

    /// <summary>
    /// Deserialization goes through each message's shared Parser, so changes to a message's fields
    /// reach the wire here without edits to this class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PingRequest> __Marshaller_Protos_PingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.PingRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PingResponse> __Marshaller_Protos_PingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.PingResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagRequest> __Marshaller_Protos_IsValidTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsValidTagRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagResponse> __Marshaller_Protos_IsValidTagResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsValidTagResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GenerateCodeRequest> __Marshaller_Protos_GenerateCodeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GenerateCodeRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GenerateCodeResponse> __Marshaller_Protos_GenerateCodeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GenerateCodeResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateDataRequest> __Marshaller_Protos_UpdateDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UpdateDataRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateDataResponse> __Marshaller_Protos_UpdateDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UpdateDataResponse.Parser.ParseFrom);

    /// <summary>
    /// Unary means one request message and one response message. The client and server must agree
    /// on this type and on the method name "Ping" for the call to be routed.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.PingRequest, global::GrpcProto.Protos.PingResponse> __Method_Ping = new grpc::Method<global::GrpcProto.Protos.PingRequest, global::GrpcProto.Protos.PingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Ping",
        __Marshaller_Protos_PingRequest,
        __Marshaller_Protos_PingResponse);

    /// <summary>
    /// Carries IsValidTagRequest. Its default-valued fields are not encoded, so the server reads
    /// them back as empty strings or false.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagResponse> __Method_IsValid = new grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsValid",
        __Marshaller_Protos_IsValidTagRequest,
        __Marshaller_Protos_IsValidTagResponse);

    /// <summary>
    /// The wire name is "GetAsm" although the messages are GenerateCodeRequest and
    /// GenerateCodeResponse. Only this string and the marshallers decide what is sent, so renaming
    /// the string breaks calls to a server that registers "GetAsm".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GenerateCodeRequest, global::GrpcProto.Protos.GenerateCodeResponse> __Method_GetAsm = new grpc::Method<global::GrpcProto.Protos.GenerateCodeRequest, global::GrpcProto.Protos.GenerateCodeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAsm",
        __Marshaller_Protos_GenerateCodeRequest,
        __Marshaller_Protos_GenerateCodeResponse);

    /// <summary>
    /// Built the same way as the other three. Its request and response marshallers are both
    /// declared above.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UpdateDataRequest, global::GrpcProto.Protos.UpdateDataResponse> __Method_UpdateData = new grpc::Method<global::GrpcProto.Protos.UpdateDataRequest, global::GrpcProto.Protos.UpdateDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateData",
        __Marshaller_Protos_UpdateDataRequest,
        __Marshaller_Protos_UpdateDataResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Looked up by position, so this depends on the Tags service being first in the file
      // descriptor's service list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0]; }
    }

    /// <summary>
    /// Client for Tags
    /// </summary>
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

      /// <summary>
      /// Packs the headers, optional deadline and cancellation token into CallOptions and forwards
      /// to the overload below. A null deadline sets no time limit. All overloads are virtual so a
      /// test double built with the protected constructor can override them.
      /// </summary>
      public virtual global::GrpcProto.Protos.PingResponse Ping(global::GrpcProto.Protos.PingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Ping(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.PingResponse Ping(global::GrpcProto.Protos.PingRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives. The null host argument leaves the
        // target to the channel or invoker. A failed call surfaces as an RpcException carrying the
        // status.
        return CallInvoker.BlockingUnaryCall(__Method_Ping, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PingResponse> PingAsync(global::GrpcProto.Protos.PingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing as the blocking form, but forwards to the asynchronous overload.
        return PingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PingResponse> PingAsync(global::GrpcProto.Protos.PingRequest request, grpc::CallOptions options)
      {
        // Returns without waiting. Awaiting the returned AsyncUnaryCall yields the response or
        // throws if the call fails.
        return CallInvoker.AsyncUnaryCall(__Method_Ping, null, options, request);
      }
      public virtual global::GrpcProto.Protos.IsValidTagResponse IsValid(global::GrpcProto.Protos.IsValidTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same forwarding pattern as Ping, with IsValidTagRequest as the request.
        return IsValid(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.IsValidTagResponse IsValid(global::GrpcProto.Protos.IsValidTagRequest request, grpc::CallOptions options)
      {
        // The request is serialized by the IsValidTagRequest marshaller, so only its non-default
        // fields travel.
        return CallInvoker.BlockingUnaryCall(__Method_IsValid, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsValidTagResponse> IsValidAsync(global::GrpcProto.Protos.IsValidTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsValidAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsValidTagResponse> IsValidAsync(global::GrpcProto.Protos.IsValidTagRequest request, grpc::CallOptions options)
      {
        // Asynchronous form of IsValid, sharing the same Method object and marshallers.
        return CallInvoker.AsyncUnaryCall(__Method_IsValid, null, options, request);
      }
      public virtual global::GrpcProto.Protos.GenerateCodeResponse GetAsm(global::GrpcProto.Protos.GenerateCodeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload like the others. The client method name follows the
        // wire name "GetAsm", not the message names.
        return GetAsm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.GenerateCodeResponse GetAsm(global::GrpcProto.Protos.GenerateCodeRequest request, grpc::CallOptions options)
      {
        // Blocking GetAsm call, which fails the same way as Ping when the server does not
        // recognise the method.
        return CallInvoker.BlockingUnaryCall(__Method_GetAsm, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GenerateCodeResponse> GetAsmAsync(global::GrpcProto.Protos.GenerateCodeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAsmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GenerateCodeResponse> GetAsmAsync(global::GrpcProto.Protos.GenerateCodeRequest request, grpc::CallOptions options)
      {
        // Asynchronous GetAsm, returning at once with an awaitable call.
        return CallInvoker.AsyncUnaryCall(__Method_GetAsm, null, options, request);
      }
      public virtual global::GrpcProto.Protos.UpdateDataResponse UpdateData(global::GrpcProto.Protos.UpdateDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same forwarding pattern, carrying UpdateDataRequest.
        return UpdateData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.UpdateDataResponse UpdateData(global::GrpcProto.Protos.UpdateDataRequest request, grpc::CallOptions options)
      {
        // Blocking UpdateData call through the shared CallInvoker.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateData, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateDataResponse> UpdateDataAsync(global::GrpcProto.Protos.UpdateDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateDataResponse> UpdateDataAsync(global::GrpcProto.Protos.UpdateDataRequest request, grpc::CallOptions options)
      {
        // Asynchronous UpdateData, completing when the single response arrives.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateData, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override TagsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with changed configuration, such as
        // another host. A subclass that does not override it gets a plain TagsClient back.
        return new TagsClient(configuration);
      }
    }

  }
}
#endregion
