/*
 * Declares the call contract for the gRPC service "TagsManager": each request and reply message
 * type gets a marshaller that pairs the shared serialize helper with that type's parser, and four
 * method descriptors bind a call name and call type to those marshallers. Three calls are unary.
 * GetStreamRetrieveResult is server-streaming, so one request yields a sequence of replies. The
 * Enter message pair is shared by SendStreamRetrieveRequest and GetStreamRetrieveResult, and the
 * Finalize pair belongs to CloseRetrieveTask. Nothing here makes callers use these calls in any
 * order.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// 定义服务
  /// </summary>
  public static partial class TagsManager
  {
    /// <summary>
    /// gRPC builds each call's path from this name and the method name, for example
    /// "/TagsManager/GetNameByUID", so client and server must agree on this exact string.
    /// </summary>
    static readonly string __ServiceName = "TagsManager";

    /// <summary>
    /// Each marshaller writes with the shared helper and reads with the message's static
    /// Parser.ParseFrom, so bytes decode into the matching generated type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameByManagerRequest> __Marshaller_RetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    /// <summary>
    /// GetNameByUID uses this marshaller to decode replies on the client and encode them on the
    /// server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveTagsNameByManagerReply> __Marshaller_RetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveTagsNameByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// Both SendStreamRetrieveRequest and GetStreamRetrieveResult use this request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest> __Marshaller_EnterRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    /// <summary>
    /// This reply marshaller is shared by the unary SendStreamRetrieveRequest call and by every
    /// item in the GetStreamRetrieveResult stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply> __Marshaller_EnterRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// Only CloseRetrieveTask uses this request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest> __Marshaller_FinalizeRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    /// <summary>
    /// Only CloseRetrieveTask uses this reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Marshaller_FinalizeRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser.ParseFrom);

    /// <summary>
    /// Static field initializers run in textual order, so the marshallers must stay declared above
    /// the method descriptors that read them. Otherwise these descriptors would be built with null
    /// marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameByManagerReply> __Method_GetNameByUID = new grpc::Method<global::GrpcProto.Protos.RetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.RetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNameByUID",
        __Marshaller_RetrieveTagsNameByManagerRequest,
        __Marshaller_RetrieveTagsNameByManagerReply);

    /// <summary>
    /// This call has the same request and reply types as GetStreamRetrieveResult, but it is unary,
    /// so it returns exactly one reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply> __Method_SendStreamRetrieveRequest = new grpc::Method<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendStreamRetrieveRequest",
        __Marshaller_EnterRetrieveTagsNameByManagerRequest,
        __Marshaller_EnterRetrieveTagsNameByManagerReply);

    /// <summary>
    /// This call is server-streaming: the client sends one Enter request, and the server may write
    /// any number of Enter replies before it ends the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply> __Method_GetStreamRetrieveResult = new grpc::Method<global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.EnterRetrieveTagsNameByManagerReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetStreamRetrieveResult",
        __Marshaller_EnterRetrieveTagsNameByManagerRequest,
        __Marshaller_EnterRetrieveTagsNameByManagerReply);

    /// <summary>
    /// Unary call that uses the Finalize request and reply pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Method_CloseRetrieveTask = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseRetrieveTask",
        __Marshaller_FinalizeRetrieveTagsNameByManagerRequest,
        __Marshaller_FinalizeRetrieveTagsNameByManagerReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index 0 depends on TagsManager being the first service in the reflection descriptor.
      // If another service were declared ahead of it, this would return the wrong service.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.Services[0]; }
    }
  }
}
#endregion
