#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Reports service definition, inc Print, ChangeFormat and SaveFile methods
  /// </summary>
  public static partial class Reports
  {
    /// <summary>
    /// The full method name sent on the wire is this value, a slash and the method name, so
    /// changing it breaks calls between any client and server that were not rebuilt together.
    /// </summary>
    static readonly string __ServiceName = "reports.Reports";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Buffer-aware messages are written straight into the transport's buffer writer, which
      // avoids building an intermediate byte array; other messages fall back to a whole-array
      // copy.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be set before writing so the buffer writer can size its output;
        // it must match what WriteTo actually emits.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument finishes the payload already written to the buffer writer;
        // calling the array overload as well would be a second completion.
        context.Complete();
        return;
      }
      // Fallback path for messages that do not implement IBufferMessage: the whole message is
      // serialized into one new array and handed over at once.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Computed once per message type by the static initializer of this generic class, so the
      /// reflection check is not repeated on every deserialization.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Buffer-aware parsers read the payload as a read-only sequence without copying; others need
      // the payload copied into a fresh contiguous array first.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per request and reply type, all sharing the helpers above; each pairs the
    /// common serializer with the parser of its own message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PrintRequest> __Marshaller_reports_PrintRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PrintRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PrintReply> __Marshaller_reports_PrintReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PrintReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeFormatRequest> __Marshaller_reports_ChangeFormatRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeFormatRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeFormatReply> __Marshaller_reports_ChangeFormatReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeFormatReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveFileRequest> __Marshaller_reports_SaveFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveFileReply> __Marshaller_reports_SaveFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveFileReply.Parser));

    /// <summary>
    /// Each method descriptor binds the service name, the method name and both marshallers; the
    /// same static instance is used by the client and by server binding, so both sides agree on
    /// name and encoding.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply> __Method_Print = new grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Print",
        __Marshaller_reports_PrintRequest,
        __Marshaller_reports_PrintReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply> __Method_ChangeFormat = new grpc::Method<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeFormat",
        __Marshaller_reports_ChangeFormatRequest,
        __Marshaller_reports_ChangeFormatReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply> __Method_SaveFile = new grpc::Method<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveFile",
        __Marshaller_reports_SaveFileRequest,
        __Marshaller_reports_SaveFileReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 assumes this service is the first one declared in the descriptor file; adding a
      // service before it would make this return the wrong descriptor.
      get { return global::GrpcProto.Protos.ReportsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Reports</summary>
    [grpc::BindServiceMethod(typeof(Reports), "BindService")]
    public abstract partial class ReportsBase
    {
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PrintReply> Print(global::GrpcProto.Protos.PrintRequest request, grpc::ServerCallContext context)
      {
        // Default for any method a subclass does not override: the client receives an
        // Unimplemented status with an empty message rather than a hang or an internal error.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::ServerCallContext context)
      {
        // Same default as Print: unless overridden, callers get Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveFileReply> SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::ServerCallContext context)
      {
        // Same default as Print: unless overridden, callers get Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Reports</summary>
    public partial class ReportsClient : grpc::ClientBase<ReportsClient>
    {
      /// <summary>Creates a new client for Reports</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ReportsClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Reports that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ReportsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ReportsClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ReportsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions so both overloads go through one code path;
        // a null deadline means no deadline and a default token never cancels.
        return Print(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails; a failure surfaces
        // as an RpcException. The null host lets the channel's own target decide.
        return CallInvoker.BlockingUnaryCall(__Method_Print, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload, but returns immediately with a call object to
        // await.
        return PrintAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, grpc::CallOptions options)
      {
        // Returns without waiting; the response, headers and status are read from the returned
        // call object, and a failure surfaces when it is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_Print, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions and forwards to the options overload.
        return ChangeFormat(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply arrives or the call fails with an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions and forwards to the asynchronous options
        // overload.
        return ChangeFormatAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::CallOptions options)
      {
        // Returns without waiting; the outcome is observed by awaiting the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions and forwards to the options overload.
        return SaveFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply arrives or the call fails with an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SaveFile, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions and forwards to the asynchronous options
        // overload.
        return SaveFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, grpc::CallOptions options)
      {
        // Returns without waiting; the outcome is observed by awaiting the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_SaveFile, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ReportsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Used by ClientBase when deriving a reconfigured client, so a subclass that adds state
        // must override this as well or the derived copy will be a plain ReportsClient.
        return new ReportsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ReportsBase serviceImpl)
    {
      // Registers all three methods on a new definition; a method the implementation does not
      // override still gets bound and answers Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Print, serviceImpl.Print)
          .AddMethod(__Method_ChangeFormat, serviceImpl.ChangeFormat)
          .AddMethod(__Method_SaveFile, serviceImpl.SaveFile).Build();
    }

    /// <summary>Register an implementation of service with the server.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ReportsBase serviceImpl)
    {
      // A null implementation is allowed here and registers each method with a null handler, so a
      // binder can list the service's methods without a live instance.
      serviceBinder.AddMethod(__Method_Print, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(serviceImpl.Print));
      // Uses the same null rule as Print so that all three methods are always registered together.
      serviceBinder.AddMethod(__Method_ChangeFormat, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply>(serviceImpl.ChangeFormat));
      // Uses the same null rule as Print; each handler is a delegate to the instance method, so
      // virtual overrides in the subclass are the ones invoked.
      serviceBinder.AddMethod(__Method_SaveFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(serviceImpl.SaveFile));
    }

  }
}
#endregion
