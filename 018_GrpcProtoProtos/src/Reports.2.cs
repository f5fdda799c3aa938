/*
 * Defines the client and server plumbing for the remote service "reports.Reports", which has three
 * one-request, one-reply calls: Print, ChangeFormat and SaveFile. Each message type gets a
 * marshaller built from two shared helpers that turn messages into bytes and back, and each call
 * gets a Method descriptor that joins the service name, call name and both marshallers.
 * ReportsClient turns optional headers, deadline and cancellation into CallOptions and passes the
 * matching descriptor to its CallInvoker, either blocking or asynchronously. A server subclasses
 * ReportsBase, overrides the calls it supports and registers them through BindService, which maps
 * each descriptor to the override. Static field initializers run in textual order, so the service
 * name and marshallers must stay above the Method fields that read them, or those fields would
 * capture null.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Reports
  {
    /// <summary>
    /// Service part of every call's full name; for example the Print descriptor's full name becomes
    /// "/reports.Reports/Print", and client and server must agree on it exactly.
    /// </summary>
    static readonly string __ServiceName = "reports.Reports";

    /// <summary>
    /// Shared serializer for every outgoing message. Messages that implement IBufferMessage are
    /// written straight into the transport's buffer writer, with no intermediate array. Any other
    /// message is first copied into a new byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is set from CalculateSize before any bytes are written to the writer.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete without an argument finishes the payload already written to the buffer writer;
        // the return keeps the array fallback below from completing it a second time.
        context.Complete();
        return;
      }
      // Fallback path: the whole message is copied into a fresh array and passed to Complete in a
      // single step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache: a static field of a generic class is set once for each closed type T. The
    /// reflection check therefore runs once per message type, for example the first time
    /// __Helper_MessageCache&lt;PrintRequest&gt; is touched, and not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage, which selects the copy-free parsing path in
      /// __Helper_DeserializeMessage.
      /// </summary>
      public static readonly bool IsBufferMessage = ((global::System.Type)global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage))).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer for every incoming message. The parser passed in picks the concrete
    /// message type, and the cached flag picks how the payload bytes are read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the received read-only sequence, so the payload is not copied
        // first.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback path: the payload is copied into a new buffer and parsed from that array.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type: each pairs the shared serializer with a deserializer bound
    /// to that type's static Parser. All six follow this pattern, so a new message type needs a
    /// matching field written the same way.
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
    /// Unary descriptor: exactly one PrintRequest goes out and exactly one PrintReply comes back.
    /// The client calls and the server binding both use this same object, which keeps the name and
    /// marshallers the same on both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply> __Method_Print = new grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Print",
        __Marshaller_reports_PrintRequest,
        __Marshaller_reports_PrintReply);

    /// <summary>
    /// Same unary shape for ChangeFormat, using its own request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply> __Method_ChangeFormat = new grpc::Method<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeFormat",
        __Marshaller_reports_ChangeFormatRequest,
        __Marshaller_reports_ChangeFormatReply);

    /// <summary>
    /// Same unary shape for SaveFile, using its own request and reply marshallers.
    /// </summary>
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
      // Takes the first service in the file-level reflection descriptor, so Reports must stay at
      // index 0 there.
      get { return global::GrpcProto.Protos.ReportsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Reports</summary>
    [grpc::BindServiceMethod(typeof(Reports), "BindService")]
    public abstract partial class ReportsBase
    {
      /// <summary>
      /// Default server handler: unless a subclass overrides it, the caller receives an
      /// RpcException with status Unimplemented and an empty detail string.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PrintReply> Print(global::GrpcProto.Protos.PrintRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as Print; a server that does not override ChangeFormat answers every
      /// ChangeFormat call with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as Print; a server that does not override SaveFile answers every SaveFile
      /// call with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveFileReply> SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::ServerCallContext context)
      {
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
      /// <summary>Creates a new client that uses a custom <c>CallInvoker</c>.</summary>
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

      /// <summary>
      /// Convenience overload: packs headers, deadline and cancellation token into CallOptions.
      /// With the defaults it sends no extra headers, sets no deadline and cannot be cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Print(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails with an
        // RpcException. The null host argument leaves the choice of host to the invoker.
        return CallInvoker.BlockingUnaryCall(__Method_Print, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing into CallOptions as the blocking Print overload, but the call returns
        // without waiting.
        return PrintAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once; awaiting the returned AsyncUnaryCall yields the
        // reply, and the same object also exposes the response headers and the final status.
        return CallInvoker.AsyncUnaryCall(__Method_Print, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and delegates to the blocking overload
        // below.
        return ChangeFormat(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::CallOptions options)
      {
        // Blocking ChangeFormat call through the shared ChangeFormat descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and delegates to the asynchronous overload
        // below.
        return ChangeFormatAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::CallOptions options)
      {
        // Non-blocking ChangeFormat call; the reply is read by awaiting the result.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and delegates to the blocking overload
        // below.
        return SaveFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::CallOptions options)
      {
        // Blocking SaveFile call through the shared SaveFile descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SaveFile, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and delegates to the asynchronous overload
        // below.
        return SaveFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, grpc::CallOptions options)
      {
        // Non-blocking SaveFile call; the reply is read by awaiting the result.
        return CallInvoker.AsyncUnaryCall(__Method_SaveFile, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this to make a copy of the client with changed configuration, for example
      /// through WithHost, so the copy must be the same ReportsClient type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ReportsClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ReportsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ReportsBase serviceImpl)
    {
      // Builds a complete definition that binds each of the three descriptors to the matching
      // virtual method on serviceImpl. Because every handler is a delegate on serviceImpl, this
      // overload needs a non-null instance.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Print, serviceImpl.Print)
          .AddMethod(__Method_ChangeFormat, serviceImpl.ChangeFormat)
          .AddMethod(__Method_SaveFile, serviceImpl.SaveFile).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ReportsBase serviceImpl)
    {
      // When serviceImpl is null, each descriptor is still registered but with a null handler, so
      // a binder can list the methods without any implementation; otherwise the handler is a
      // delegate to the override, or to the Unimplemented default.
      serviceBinder.AddMethod(__Method_Print, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(serviceImpl.Print));
      serviceBinder.AddMethod(__Method_ChangeFormat, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply>(serviceImpl.ChangeFormat));
      serviceBinder.AddMethod(__Method_SaveFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(serviceImpl.SaveFile));
    }

  }
}
#endregion
