#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Static holder for every marshaller and descriptor of the drivers.Drivers service. The nested
  /// DriversBase and DriversClient read these private static fields directly, so the server half
  /// and the client half share the very same descriptor objects.
  /// </summary>
  public static class Drivers
  {
    /// <summary>
    /// Fully qualified service name. gRPC forms each call path as slash, service, slash, method, so
    /// CreateDriver travels to /drivers.Drivers/CreateDriver. A server routes a request only when
    /// this string matches on both ends.
    /// </summary>
    static readonly string  ServiceName =  "drivers.Drivers";

    /// <summary>
    /// The one serializer behind all twenty-four marshallers. It writes any protobuf message into
    /// the outgoing payload, using the buffer-writer path when the message supports it and a whole
    /// byte array otherwise.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages implementing IBufferMessage can encode themselves straight into a buffer writer,
      // so this branch avoids allocating an intermediate array holding the whole message.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // Reports the exact encoded length before any byte is written, so the context can prepare
        // a buffer of that size. CalculateSize walks the message once, and the write that follows
        // is expected to produce exactly this many bytes.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message directly into the buffer writer that the context hands out.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Finishes a payload written through the buffer writer. The return after it keeps control
        // from reaching the array path, which would complete the same context a second time.
        context.Complete();
        return;
      }
      // Path for messages without buffer support: the whole message is encoded into a new byte
      // array of its full size and passed to Complete in one piece. This costs one extra
      // allocation per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache: each closed type, such as MessageCache&lt;CreateDriverRequest&gt;, gets its
    /// own static field, set once on first use. The reflection test below therefore runs once per
    /// message type instead of on every received message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage, decided by asking whether the interface's type info
      /// is assignable from T. For example, a message class that implements the interface yields
      /// true and takes the sequence path in DeserializeMessage.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// The one deserializer used by every marshaller. The constraint T : IMessage&lt;T&gt; ties the
    /// parser to the exact message type it returns, and the cached flag for T picks how the
    /// incoming payload is read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the flag computed once for T rather than testing the interface again on each
      // message.
      if (MessageCache<T>.IsBufferMessage)
      {
        // Parses from a ReadOnlySequence over the received payload, which may span several
        // segments, so no copy into one contiguous array is needed.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Message types without buffer support need a contiguous array, so the payload is first
      // copied into a newly allocated byte array and then parsed.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// CreateDriver request marshaller: it pairs the shared serializer with a lambda that passes
    /// CreateDriverRequest.Parser to the generic deserializer. Static fields initialize in textual
    /// order, so every marshaller sits above the Method fields that read it. A Method field moved
    /// above its marshaller would capture null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverRequest> CreateDriverRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverRequest.Parser));
    /// <summary>
    /// CreateDriver reply marshaller. The server encodes its reply with it and the client decodes
    /// with it, the reverse of the request marshaller, which the client encodes with and the server
    /// decodes with.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverReply> CreateDriverReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverReply.Parser));
    /// <summary>
    /// DeleteDriver request marshaller, with the same shape as the others; only the parser,
    /// DeleteDriverRequest.Parser, differs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverRequest> DeleteDriverRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverRequest.Parser));
    /// <summary>
    /// DeleteDriver reply marshaller. Giving it the wrong parser would make the client read the
    /// reply bytes as some other message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverReply.Parser));
    /// <summary>
    /// AppendTagsDriver request marshaller. The lambda supplies only the decoding side; encoding
    /// goes through SerializeMessage whatever the message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverRequest> AppendTagsDriverRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverRequest.Parser));
    /// <summary>
    /// AppendTagsDriver reply marshaller, decoding with AppendTagsDriverReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverReply.Parser));
    /// <summary>
    /// RemoveTagsDriver request marshaller. The lambda reads only a static Parser, so this single
    /// instance serves every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverRequest> RemoveTagsDriverRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverRequest.Parser));
    /// <summary>
    /// RemoveTagsDriver reply marshaller, used by the client when the server's answer arrives.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverReply.Parser));
    /// <summary>
    /// SetTriggerOnRead request marshaller; the server decodes incoming request bytes with
    /// SetTriggerOnReadRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadRequest> SetTriggerOnReadRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadRequest.Parser));
    /// <summary>
    /// SetTriggerOnRead reply marshaller, pairing the shared serializer with
    /// SetTriggerOnReadReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadReply.Parser));
    /// <summary>
    /// SetRefreshTimeOnRead request marshaller. Its generic argument must match the Method
    /// descriptor that uses it, or the descriptor below would not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest> SetRefreshTimeOnReadRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadRequest.Parser));
    /// <summary>
    /// SetRefreshTimeOnRead reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadReply.Parser));
    /// <summary>
    /// SetTriggerOnWrite request marshaller, with encoding shared and decoding bound to
    /// SetTriggerOnWriteRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteRequest> SetTriggerOnWriteRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteRequest.Parser));
    /// <summary>
    /// SetTriggerOnWrite reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteReply.Parser));
    /// <summary>
    /// SetTagChangedOnWrite request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteRequest> SetTagChangedOnWriteRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteRequest.Parser));
    /// <summary>
    /// SetTagChangedOnWrite reply marshaller, decoding with SetTagChangedOnWriteReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteReply.Parser));
    /// <summary>
    /// GetDriverHeader request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderRequest> GetDriverHeaderRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderRequest.Parser));
    /// <summary>
    /// GetDriverHeader reply marshaller; the client gets the decoded GetDriverHeaderReply from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderReply.Parser));
    /// <summary>
    /// GetDriverTagsList request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListRequest> GetDriverTagsListRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListRequest.Parser));
    /// <summary>
    /// GetDriverTagsList reply marshaller. A large reply here still takes the sequence path on
    /// receipt when the type supports IBufferMessage, so it is not first gathered into one array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListReply.Parser));
    /// <summary>
    /// SetDriverHeaders request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersRequest> SetDriverHeadersRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersRequest.Parser));
    /// <summary>
    /// SetDriverHeaders reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersReply.Parser));
    /// <summary>
    /// TagIntegration request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationRequest> TagIntegrationRequestMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationRequest.Parser));
    /// <summary>
    /// TagIntegration reply marshaller, the last one declared; every Method field below is
    /// initialized after it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationReplyMarshaller = grpc::Marshallers.Create(SerializeMessage, context => DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationReply.Parser));

    /// <summary>
    /// CreateDriver descriptor. MethodType.Unary means one request message and one reply message
    /// per call. The name joins ServiceName to give the path /drivers.Drivers/CreateDriver, and the
    /// two marshallers fix how each side encodes and decodes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply> CreateDriverMethod = new grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "CreateDriver",
        CreateDriverRequestMarshaller,
        CreateDriverReplyMarshaller);

    /// <summary>
    /// DeleteDriver descriptor, routed at /drivers.Drivers/DeleteDriver. The client stubs and both
    /// BindService overloads all use this same instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverMethod = new grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "DeleteDriver",
        DeleteDriverRequestMarshaller,
        DeleteDriverReplyMarshaller);

    /// <summary>
    /// AppendTagsDriver descriptor, at path /drivers.Drivers/AppendTagsDriver. Changing only this
    /// string would change the wire path, so a peer still using the old name would no longer match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverMethod = new grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "AppendTagsDriver",
        AppendTagsDriverRequestMarshaller,
        AppendTagsDriverReplyMarshaller);

    /// <summary>
    /// RemoveTagsDriver descriptor, at /drivers.Drivers/RemoveTagsDriver, unary like every other
    /// descriptor here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverMethod = new grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "RemoveTagsDriver",
        RemoveTagsDriverRequestMarshaller,
        RemoveTagsDriverReplyMarshaller);

    /// <summary>
    /// SetTriggerOnRead descriptor; the server looks up its handler by the full name
    /// /drivers.Drivers/SetTriggerOnRead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadMethod = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "SetTriggerOnRead",
        SetTriggerOnReadRequestMarshaller,
        SetTriggerOnReadReplyMarshaller);

    /// <summary>
    /// SetRefreshTimeOnRead descriptor, at /drivers.Drivers/SetRefreshTimeOnRead, using the
    /// matching request and reply marshallers declared above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadMethod = new grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "SetRefreshTimeOnRead",
        SetRefreshTimeOnReadRequestMarshaller,
        SetRefreshTimeOnReadReplyMarshaller);

    /// <summary>
    /// SetTriggerOnWrite descriptor, at /drivers.Drivers/SetTriggerOnWrite.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteMethod = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "SetTriggerOnWrite",
        SetTriggerOnWriteRequestMarshaller,
        SetTriggerOnWriteReplyMarshaller);

    /// <summary>
    /// SetTagChangedOnWrite descriptor, at /drivers.Drivers/SetTagChangedOnWrite. Because it is
    /// unary, the client sends exactly one SetTagChangedOnWriteRequest and receives exactly one
    /// reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteMethod = new grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "SetTagChangedOnWrite",
        SetTagChangedOnWriteRequestMarshaller,
        SetTagChangedOnWriteReplyMarshaller);

    /// <summary>
    /// GetDriverHeader descriptor, at /drivers.Drivers/GetDriverHeader.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderMethod = new grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "GetDriverHeader",
        GetDriverHeaderRequestMarshaller,
        GetDriverHeaderReplyMarshaller);

    /// <summary>
    /// GetDriverTagsList descriptor, at /drivers.Drivers/GetDriverTagsList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListMethod = new grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "GetDriverTagsList",
        GetDriverTagsListRequestMarshaller,
        GetDriverTagsListReplyMarshaller);

    /// <summary>
    /// SetDriverHeaders descriptor, at /drivers.Drivers/SetDriverHeaders; note the plural here,
    /// whereas the getter's name uses the singular Header.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersMethod = new grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "SetDriverHeaders",
        SetDriverHeadersRequestMarshaller,
        SetDriverHeadersReplyMarshaller);

    /// <summary>
    /// TagIntegration descriptor, at /drivers.Drivers/TagIntegration, the twelfth and last call
    /// bound below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationMethod = new grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(
        grpc::MethodType.Unary,
        ServiceName,
        "TagIntegration",
        TagIntegrationRequestMarshaller,
        TagIntegrationReplyMarshaller);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns whatever service sits at index 0 of DriversReflection.Descriptor.Services. No name
      // is checked here, so this relies on that descriptor listing drivers.Drivers first.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Drivers</summary>
    [grpc::BindServiceMethod(typeof(Drivers), "BindService")]
    public abstract class DriversBase
    {
      /// <summary>
      /// Default CreateDriver handler. A subclass overrides it to serve the call; without an
      /// override, a client's CreateDriver reaches this body and fails with
      /// StatusCode.Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateDriverReply> CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::ServerCallContext context)
      {
        // Thrown directly instead of being returned in a faulted Task. The server turns the
        // RpcException's status into the final status the client receives.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default DeleteDriver handler. BindService registers every handler, so an override here is
      /// what turns the Unimplemented answer into a real one.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default AppendTagsDriver handler. The ServerCallContext parameter gives an override access
      /// to the caller's headers, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default RemoveTagsDriver handler; it answers Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTriggerOnRead handler; an override returns a Task that completes with the
      /// SetTriggerOnReadReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetRefreshTimeOnRead handler, answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTriggerOnWrite handler, answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTagChangedOnWrite handler, answering Unimplemented until a subclass overrides
      /// it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetDriverHeader handler. A subclass may override any subset of these twelve
      /// methods, and the rest keep failing with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetDriverTagsList handler, answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetDriverHeaders handler, answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default TagIntegration handler, the last of the twelve overridable methods.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.TagIntegrationReply> TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::ServerCallContext context)
      {
        // Same Unimplemented status as the other defaults, so a client cannot tell an absent
        // override apart from a server that does not know the method.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Drivers</summary>
    public class DriversClient : grpc::ClientBase<DriversClient>
    {
      /// <summary>Creates a new client for Drivers</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DriversClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Drivers that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DriversClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DriversClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DriversClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload. It packs the optional headers, deadline and cancellation token into
      /// a CallOptions and forwards to the options overload, so both entry points share one call
      /// path. A null deadline sets no deadline, and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking CreateDriver: the calling thread waits until the reply arrives or the call fails.
      /// A non-OK status, including Unimplemented from an unoverridden server method, surfaces as
      /// an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // The null host argument leaves the target host to the channel's default; the descriptor
        // supplies the path and the marshallers.
        return CallInvoker.BlockingUnaryCall(CreateDriverMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous CreateDriver with the same optional parameters folded into a CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once. The AsyncUnaryCall can be awaited for the reply and
        // also exposes response headers and the final status; disposing it cancels a call still in
        // progress.
        return CallInvoker.AsyncUnaryCall(CreateDriverMethod, null, options, request);
      }
      /// <summary>
      /// DeleteDriver convenience overload; it forwards to the CallOptions overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Blocking DeleteDriver through CreateDriver's path: the same invoker, with
        // DeleteDriverMethod choosing the route and the marshallers.
        return CallInvoker.BlockingUnaryCall(DeleteDriverMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous DeleteDriver; the deadline is an absolute DateTime, not a duration, so a
      /// value already in the past leaves the call no time at all.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Returns the pending DeleteDriver call without waiting for the server.
        return CallInvoker.AsyncUnaryCall(DeleteDriverMethod, null, options, request);
      }
      /// <summary>
      /// AppendTagsDriver convenience overload, turning loose arguments into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocking AppendTagsDriver call, returning the decoded AppendTagsDriverReply.
        return CallInvoker.BlockingUnaryCall(AppendTagsDriverMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous AppendTagsDriver with separate headers, deadline and token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Pending AppendTagsDriver call; its failures show up when it is awaited, not when it is
        // started.
        return CallInvoker.AsyncUnaryCall(AppendTagsDriverMethod, null, options, request);
      }
      /// <summary>
      /// RemoveTagsDriver convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocking RemoveTagsDriver call through RemoveTagsDriverMethod.
        return CallInvoker.BlockingUnaryCall(RemoveTagsDriverMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous RemoveTagsDriver convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Pending RemoveTagsDriver call.
        return CallInvoker.AsyncUnaryCall(RemoveTagsDriverMethod, null, options, request);
      }
      /// <summary>
      /// SetTriggerOnRead convenience overload. These stubs are virtual, so a test double built
      /// with the protected parameterless constructor can override them without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTriggerOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Blocking SetTriggerOnRead call.
        return CallInvoker.BlockingUnaryCall(SetTriggerOnReadMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetTriggerOnRead convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTriggerOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Pending SetTriggerOnRead call.
        return CallInvoker.AsyncUnaryCall(SetTriggerOnReadMethod, null, options, request);
      }
      /// <summary>
      /// SetRefreshTimeOnRead convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRefreshTimeOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Blocking SetRefreshTimeOnRead call, routed to /drivers.Drivers/SetRefreshTimeOnRead.
        return CallInvoker.BlockingUnaryCall(SetRefreshTimeOnReadMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetRefreshTimeOnRead convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRefreshTimeOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Pending SetRefreshTimeOnRead call.
        return CallInvoker.AsyncUnaryCall(SetRefreshTimeOnReadMethod, null, options, request);
      }
      /// <summary>
      /// SetTriggerOnWrite convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTriggerOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Blocking SetTriggerOnWrite call.
        return CallInvoker.BlockingUnaryCall(SetTriggerOnWriteMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetTriggerOnWrite convenience overload; cancelling the token ends the call
      /// with a Cancelled status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTriggerOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Pending SetTriggerOnWrite call.
        return CallInvoker.AsyncUnaryCall(SetTriggerOnWriteMethod, null, options, request);
      }
      /// <summary>
      /// SetTagChangedOnWrite convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTagChangedOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Blocking SetTagChangedOnWrite call.
        return CallInvoker.BlockingUnaryCall(SetTagChangedOnWriteMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetTagChangedOnWrite convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTagChangedOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Pending SetTagChangedOnWrite call.
        return CallInvoker.AsyncUnaryCall(SetTagChangedOnWriteMethod, null, options, request);
      }
      /// <summary>
      /// GetDriverHeader convenience overload; headers given here travel as request metadata
      /// alongside the GetDriverHeaderRequest.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDriverHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Blocking GetDriverHeader call.
        return CallInvoker.BlockingUnaryCall(GetDriverHeaderMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetDriverHeader convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDriverHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Pending GetDriverHeader call.
        return CallInvoker.AsyncUnaryCall(GetDriverHeaderMethod, null, options, request);
      }
      /// <summary>
      /// GetDriverTagsList convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDriverTagsList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Blocking GetDriverTagsList call; the whole reply is decoded before it returns, since a
        // unary call carries a single message.
        return CallInvoker.BlockingUnaryCall(GetDriverTagsListMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetDriverTagsList convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDriverTagsListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Pending GetDriverTagsList call.
        return CallInvoker.AsyncUnaryCall(GetDriverTagsListMethod, null, options, request);
      }
      /// <summary>
      /// SetDriverHeaders convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDriverHeaders(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Blocking SetDriverHeaders call.
        return CallInvoker.BlockingUnaryCall(SetDriverHeadersMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetDriverHeaders convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDriverHeadersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Pending SetDriverHeaders call.
        return CallInvoker.AsyncUnaryCall(SetDriverHeadersMethod, null, options, request);
      }
      /// <summary>
      /// TagIntegration convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TagIntegration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Blocking TagIntegration call.
        return CallInvoker.BlockingUnaryCall(TagIntegrationMethod, null, options, request);
      }
      /// <summary>
      /// Asynchronous TagIntegration convenience overload, the last of the forty-eight client
      /// stubs, four per call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TagIntegrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Pending TagIntegration call.
        return CallInvoker.AsyncUnaryCall(TagIntegrationMethod, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DriversClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client from an altered configuration, as
        // WithHost does, so the copy keeps the concrete DriversClient type and all of its stubs.
        return new DriversClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DriversBase serviceImpl)
    {
      // Builds a definition that maps each of the twelve descriptors to the matching virtual
      // method on serviceImpl. Methods the subclass leaves alone are still registered and answer
      // with Unimplemented. Unlike the binder overload below, this one has no null branch for
      // serviceImpl. Build returns the finished definition to register with a server.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(CreateDriverMethod, serviceImpl.CreateDriver)
          .AddMethod(DeleteDriverMethod, serviceImpl.DeleteDriver)
          .AddMethod(AppendTagsDriverMethod, serviceImpl.AppendTagsDriver)
          .AddMethod(RemoveTagsDriverMethod, serviceImpl.RemoveTagsDriver)
          .AddMethod(SetTriggerOnReadMethod, serviceImpl.SetTriggerOnRead)
          .AddMethod(SetRefreshTimeOnReadMethod, serviceImpl.SetRefreshTimeOnRead)
          .AddMethod(SetTriggerOnWriteMethod, serviceImpl.SetTriggerOnWrite)
          .AddMethod(SetTagChangedOnWriteMethod, serviceImpl.SetTagChangedOnWrite)
          .AddMethod(GetDriverHeaderMethod, serviceImpl.GetDriverHeader)
          .AddMethod(GetDriverTagsListMethod, serviceImpl.GetDriverTagsList)
          .AddMethod(SetDriverHeadersMethod, serviceImpl.SetDriverHeaders)
          .AddMethod(TagIntegrationMethod, serviceImpl.TagIntegration).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DriversBase serviceImpl)
    {
      // Binder overload. A null serviceImpl registers each descriptor with a null handler, so a
      // binder can learn the method shapes without an implementation. Otherwise each method is
      // wrapped in a UnaryServerMethod delegate bound to that instance.
      serviceBinder.AddMethod(CreateDriverMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(serviceImpl.CreateDriver));
      // DeleteDriver binding, with the same null rule as the line above.
      serviceBinder.AddMethod(DeleteDriverMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(serviceImpl.DeleteDriver));
      // AppendTagsDriver binding; the delegate's type arguments must match the descriptor's
      // request and reply types.
      serviceBinder.AddMethod(AppendTagsDriverMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(serviceImpl.AppendTagsDriver));
      // RemoveTagsDriver binding.
      serviceBinder.AddMethod(RemoveTagsDriverMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(serviceImpl.RemoveTagsDriver));
      // SetTriggerOnRead binding.
      serviceBinder.AddMethod(SetTriggerOnReadMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(serviceImpl.SetTriggerOnRead));
      // SetRefreshTimeOnRead binding.
      serviceBinder.AddMethod(SetRefreshTimeOnReadMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(serviceImpl.SetRefreshTimeOnRead));
      // SetTriggerOnWrite binding.
      serviceBinder.AddMethod(SetTriggerOnWriteMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(serviceImpl.SetTriggerOnWrite));
      // SetTagChangedOnWrite binding.
      serviceBinder.AddMethod(SetTagChangedOnWriteMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(serviceImpl.SetTagChangedOnWrite));
      // GetDriverHeader binding.
      serviceBinder.AddMethod(GetDriverHeaderMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(serviceImpl.GetDriverHeader));
      // GetDriverTagsList binding.
      serviceBinder.AddMethod(GetDriverTagsListMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(serviceImpl.GetDriverTagsList));
      // SetDriverHeaders binding.
      serviceBinder.AddMethod(SetDriverHeadersMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(serviceImpl.SetDriverHeaders));
      // TagIntegration binding, the twelfth. The order matches the builder overload above, so both
      // register the same set of calls.
      serviceBinder.AddMethod(TagIntegrationMethod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(serviceImpl.TagIntegration));
    }

  }
}
#endregion
