#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///Protobuf Data Solver 
  /// </summary>
  public static partial class RulebasedSystem
  {
    /// <summary>
    /// Full service name sent on the wire as "/proto.RulebasedSystem/&lt;Method&gt;"; it must match
    /// the package and service declared in the proto, or server and client no longer find each
    /// other.
    /// </summary>
    static readonly string __ServiceName = "proto.RulebasedSystem";

    /// <summary>
    /// HelloReply gets a marshaller here, yet none of the four methods below uses it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HelloReply> __Marshaller_proto_HelloReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HelloReply.Parser));
    /// <summary>
    /// Each marshaller pairs the shared serialize helper with the parser of one message type, so a
    /// reply decoded with the wrong marshaller yields a message of the wrong type, not an error at
    /// compile time.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AssertRulesRequest> __Marshaller_proto_AssertRulesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AssertRulesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AssertRulesReply> __Marshaller_proto_AssertRulesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AssertRulesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DelRulesRequest> __Marshaller_proto_DelRulesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DelRulesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DelRulesReply> __Marshaller_proto_DelRulesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DelRulesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAssertionsRequest> __Marshaller_proto_GetAssertionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAssertionsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAssertionsReply> __Marshaller_proto_GetAssertionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAssertionsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsAssertionRequest> __Marshaller_proto_ExistsAssertionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsAssertionRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsAssertionReply> __Marshaller_proto_ExistsAssertionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsAssertionReply.Parser));

    /// <summary>
    /// Unary: one request and one reply per call. The string "AssertRules" forms the route path and
    /// must stay equal to the rpc name in the proto; renaming only the C# field is harmless,
    /// renaming the string breaks old peers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AssertRulesRequest, global::GrpcProto.Protos.AssertRulesReply> __Method_AssertRules = new grpc::Method<global::GrpcProto.Protos.AssertRulesRequest, global::GrpcProto.Protos.AssertRulesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AssertRules",
        __Marshaller_proto_AssertRulesRequest,
        __Marshaller_proto_AssertRulesReply);

    /// <summary>
    /// The route name is "DelAllRules" while its message types are DelRulesRequest and
    /// DelRulesReply; the mismatch is in the contract itself, so keep both names as they are.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DelRulesRequest, global::GrpcProto.Protos.DelRulesReply> __Method_DelAllRules = new grpc::Method<global::GrpcProto.Protos.DelRulesRequest, global::GrpcProto.Protos.DelRulesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DelAllRules",
        __Marshaller_proto_DelRulesRequest,
        __Marshaller_proto_DelRulesReply);

    /// <summary>
    /// Lists facts and rules as text; the reply carries a repeated string, one entry per assertion.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAssertionsRequest, global::GrpcProto.Protos.GetAssertionsReply> __Method_GetAssertions = new grpc::Method<global::GrpcProto.Protos.GetAssertionsRequest, global::GrpcProto.Protos.GetAssertionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAssertions",
        __Marshaller_proto_GetAssertionsRequest,
        __Marshaller_proto_GetAssertionsReply);

    /// <summary>
    /// Checks whether one assertion is stored; like the others it is unary and has no streaming
    /// form.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ExistsAssertionRequest, global::GrpcProto.Protos.ExistsAssertionReply> __Method_ExistsAssertion = new grpc::Method<global::GrpcProto.Protos.ExistsAssertionRequest, global::GrpcProto.Protos.ExistsAssertionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ExistsAssertion",
        __Marshaller_proto_ExistsAssertionRequest,
        __Marshaller_proto_ExistsAssertionReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 holds only while this is the first service declared in the proto file; adding a
      // service above it shifts the index.
      get { return global::GrpcProto.Protos.RulebasedsystemReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RulebasedSystem</summary>
    [grpc::BindServiceMethod(typeof(RulebasedSystem), "BindService")]
    public abstract partial class RulebasedSystemBase
    {
      /// <summary>
      /// Assert new rules, to string in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AssertRulesReply> AssertRules(global::GrpcProto.Protos.AssertRulesRequest request, grpc::ServerCallContext context)
      {
        // Each default handler answers Unimplemented with an empty message, so a subclass that
        // forgets an override fails the call at run time and still compiles.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///  Delete all rules
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DelRulesReply> DelAllRules(global::GrpcProto.Protos.DelRulesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get assertions: facts and rules, in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAssertionsReply> GetAssertions(global::GrpcProto.Protos.GetAssertionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// ExistsAssertion has no doc comment in the contract; the override answers whether the given
      /// assertion is already stored.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ExistsAssertionReply> ExistsAssertion(global::GrpcProto.Protos.ExistsAssertionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for RulebasedSystem</summary>
    public partial class RulebasedSystemClient : grpc::ClientBase<RulebasedSystemClient>
    {
      /// <summary>Creates a new client for RulebasedSystem</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RulebasedSystemClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RulebasedSystem that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RulebasedSystemClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RulebasedSystemClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RulebasedSystemClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Assert new rules, to string in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.AssertRulesReply AssertRules(global::GrpcProto.Protos.AssertRulesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload only packs headers, deadline and token into CallOptions; any change to
        // call behaviour belongs in the CallOptions overload it forwards to.
        return AssertRules(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Assert new rules, to string in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.AssertRulesReply AssertRules(global::GrpcProto.Protos.AssertRulesRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the deadline passes; a failed call
        // comes back as an RpcException, not as a null reply.
        return CallInvoker.BlockingUnaryCall(__Method_AssertRules, null, options, request);
      }
      /// <summary>
      /// Assert new rules, to string in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AssertRulesReply> AssertRulesAsync(global::GrpcProto.Protos.AssertRulesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same as the blocking form but returns at once; await the returned call object to get the
        // reply or the exception.
        return AssertRulesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Assert new rules, to string in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AssertRulesReply> AssertRulesAsync(global::GrpcProto.Protos.AssertRulesRequest request, grpc::CallOptions options)
      {
        // The null host argument leaves the target to the channel the client was built with.
        return CallInvoker.AsyncUnaryCall(__Method_AssertRules, null, options, request);
      }
      /// <summary>
      ///  Delete all rules
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.DelRulesReply DelAllRules(global::GrpcProto.Protos.DelRulesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DelAllRules(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Delete all rules
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.DelRulesReply DelAllRules(global::GrpcProto.Protos.DelRulesRequest request, grpc::CallOptions options)
      {
        // Removes every rule on the server in one call; the request carries no filter.
        return CallInvoker.BlockingUnaryCall(__Method_DelAllRules, null, options, request);
      }
      /// <summary>
      ///  Delete all rules
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DelRulesReply> DelAllRulesAsync(global::GrpcProto.Protos.DelRulesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DelAllRulesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Delete all rules
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DelRulesReply> DelAllRulesAsync(global::GrpcProto.Protos.DelRulesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DelAllRules, null, options, request);
      }
      /// <summary>
      /// Get assertions: facts and rules, in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.GetAssertionsReply GetAssertions(global::GrpcProto.Protos.GetAssertionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAssertions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get assertions: facts and rules, in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::GrpcProto.Protos.GetAssertionsReply GetAssertions(global::GrpcProto.Protos.GetAssertionsRequest request, grpc::CallOptions options)
      {
        // The reply may hold an empty list when nothing is stored; it is never null.
        return CallInvoker.BlockingUnaryCall(__Method_GetAssertions, null, options, request);
      }
      /// <summary>
      /// Get assertions: facts and rules, in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAssertionsReply> GetAssertionsAsync(global::GrpcProto.Protos.GetAssertionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAssertionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get assertions: facts and rules, in STANDART_DS grammar
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAssertionsReply> GetAssertionsAsync(global::GrpcProto.Protos.GetAssertionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAssertions, null, options, request);
      }
      /// <summary>
      /// ExistsAssertion follows the same four-overload pattern as the methods above, without doc
      /// comments.
      /// </summary>
      public virtual global::GrpcProto.Protos.ExistsAssertionReply ExistsAssertion(global::GrpcProto.Protos.ExistsAssertionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExistsAssertion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::GrpcProto.Protos.ExistsAssertionReply ExistsAssertion(global::GrpcProto.Protos.ExistsAssertionRequest request, grpc::CallOptions options)
      {
        // Blocking form; the answer itself is in ExistsAssertionReply.
        return CallInvoker.BlockingUnaryCall(__Method_ExistsAssertion, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ExistsAssertionReply> ExistsAssertionAsync(global::GrpcProto.Protos.ExistsAssertionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExistsAssertionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ExistsAssertionReply> ExistsAssertionAsync(global::GrpcProto.Protos.ExistsAssertionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ExistsAssertion, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override RulebasedSystemClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with new options, for example WithHost,
        // so a subclass that adds state must override it to keep that state.
        return new RulebasedSystemClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(RulebasedSystemBase serviceImpl)
    {
      // Each AddMethod binds a route to the matching virtual on serviceImpl; a method left out
      // here would answer Unimplemented even if the subclass overrides it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AssertRules, serviceImpl.AssertRules)
          .AddMethod(__Method_DelAllRules, serviceImpl.DelAllRules)
          .AddMethod(__Method_GetAssertions, serviceImpl.GetAssertions)
          .AddMethod(__Method_ExistsAssertion, serviceImpl.ExistsAssertion).Build();
    }
  }
}
#endregion
