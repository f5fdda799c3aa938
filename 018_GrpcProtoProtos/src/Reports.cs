using System;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Reports
  {
    /// <summary>
    /// This name is joined with each method name to form the path a call travels on, for example
    /// "/reports.Reports/PrintV2". Client and server must agree on it exactly, so renaming it
    /// breaks every existing caller.
    /// </summary>
    static readonly string __ServiceName = "reports.Reports";

    /// <summary>
    /// This serializer is shared by every marshaller in this class, so a change here alters the
    /// encoding of all five methods at once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be announced before the buffer writer is requested.
        // CalculateSize walks the message once, and WriteTo then fills exactly that many bytes.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument tells the context that the payload is already in its buffer
        // writer, so it must follow WriteTo.
        context.Complete();
        return;
      }
      // A message without IBufferMessage is serialized into a fresh byte array, which costs one
      // extra copy of the payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This is evaluated once per closed generic type, when T is first used, so the reflection
      /// check is not repeated for every message that is read.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Both branches produce the same message. They differ only in whether the received payload
      // is copied first.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // This parses straight from the received segments without joining them into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // This path copies the payload into a new contiguous array before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with the parser of one message type. Methods
    /// that reuse a message type reuse its marshaller, as SaveFile and SaveFileV2 do with this one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveFileRequest> __Marshaller_reports_SaveFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveFileReply> __Marshaller_reports_SaveFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveFileReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PrintRequest> __Marshaller_reports_PrintRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PrintRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PrintReply> __Marshaller_reports_PrintReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PrintReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeFormatRequest> __Marshaller_reports_ChangeFormatRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeFormatRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeFormatReply> __Marshaller_reports_ChangeFormatReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeFormatReply.Parser));

    /// <summary>
    /// SaveFileV2 and SaveFile below carry identical request and reply types and share one
    /// marshaller pair. Only the name string tells the server which handler runs, so these strings
    /// must stay distinct and must not be swapped.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply> __Method_SaveFileV2 = new grpc::Method<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveFileV2",
        __Marshaller_reports_SaveFileRequest,
        __Marshaller_reports_SaveFileReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply> __Method_PrintV2 = new grpc::Method<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PrintV2",
        __Marshaller_reports_PrintRequest,
        __Marshaller_reports_PrintReply);

    /// <summary>
    /// Print and PrintV2 also share their request and reply types. The name alone routes the call,
    /// so the same rule as for the two save methods applies.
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
      // Index 0 assumes this service stays the first one declared in the descriptor that
      // ReportsReflection builds. Declaring another service ahead of it in the same proto file
      // would make this property return that other service.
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
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveFileReply> SaveFileV2(global::GrpcProto.Protos.SaveFileRequest request, grpc::ServerCallContext context)
      {
        // Every handler in this base class fails with StatusCode.Unimplemented until a derived
        // class overrides it. A method that is left alone is still bound, and its callers receive
        // that status as an RpcException.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PrintReply> PrintV2(global::GrpcProto.Protos.PrintRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PrintReply> Print(global::GrpcProto.Protos.PrintRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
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
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFileV2(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        // Every call on this client is unary, with one request and one reply. Null headers send no
        // extra metadata. A null deadline means the call has no deadline, and the default token
        // never cancels, so the call lasts until the server answers or the channel fails.
        return SaveFileV2(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFileV2(global::GrpcProto.Protos.SaveFileRequest request, CallOptions options)
      {
        // This blocks the calling thread until the reply arrives, and a non-OK status is thrown as
        // RpcException. The null host argument leaves the host to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_SaveFileV2, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileV2Async(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return SaveFileV2Async(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileV2Async(global::GrpcProto.Protos.SaveFileRequest request, CallOptions options)
      {
        // This returns as soon as the call starts. Awaiting the returned object yields the reply
        // or throws RpcException. Disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_SaveFileV2, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply PrintV2(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return PrintV2(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply PrintV2(global::GrpcProto.Protos.PrintRequest request, CallOptions options)
      {
        // This has the same blocking behaviour as the save calls, but it goes to the PrintV2
        // method, not Print.
        return CallInvoker.BlockingUnaryCall(__Method_PrintV2, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintV2Async(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return PrintV2Async(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintV2Async(global::GrpcProto.Protos.PrintRequest request, CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PrintV2, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return Print(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PrintReply Print(global::GrpcProto.Protos.PrintRequest request, CallOptions options)
      {
        // Print and PrintV2 send the same request type, so picking the wrong overload still
        // compiles. Only the server handler that runs differs.
        return CallInvoker.BlockingUnaryCall(__Method_Print, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return PrintAsync(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PrintReply> PrintAsync(global::GrpcProto.Protos.PrintRequest request, CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Print, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return ChangeFormat(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeFormatReply ChangeFormat(global::GrpcProto.Protos.ChangeFormatRequest request, CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return ChangeFormatAsync(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeFormatReply> ChangeFormatAsync(global::GrpcProto.Protos.ChangeFormatRequest request, CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeFormat, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return SaveFile(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveFileReply SaveFile(global::GrpcProto.Protos.SaveFileRequest request, CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveFile, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
      {
        return SaveFileAsync(request, new CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveFileReply> SaveFileAsync(global::GrpcProto.Protos.SaveFileRequest request, CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveFile, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ReportsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build copies that carry a changed configuration, such as the one
        // WithHost returns. A class deriving from ReportsClient must override it again, or those
        // copies come back as a plain ReportsClient.
        return new ReportsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ReportsBase serviceImpl)
    {
      // serviceImpl must not be null here, because this overload reads each handler from the
      // instance. All five methods are registered whether or not they are overridden.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SaveFileV2, serviceImpl.SaveFileV2)
          .AddMethod(__Method_PrintV2, serviceImpl.PrintV2)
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
      // A null serviceImpl still registers every method, with a null handler, so the binder learns
      // the full method set without an instance to call.
      serviceBinder.AddMethod(__Method_SaveFileV2, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(serviceImpl.SaveFileV2));
      serviceBinder.AddMethod(__Method_PrintV2, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(serviceImpl.PrintV2));
      serviceBinder.AddMethod(__Method_Print, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PrintRequest, global::GrpcProto.Protos.PrintReply>(serviceImpl.Print));
      serviceBinder.AddMethod(__Method_ChangeFormat, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeFormatRequest, global::GrpcProto.Protos.ChangeFormatReply>(serviceImpl.ChangeFormat));
      serviceBinder.AddMethod(__Method_SaveFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveFileRequest, global::GrpcProto.Protos.SaveFileReply>(serviceImpl.SaveFile));
    }

  }
}
