#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Drivers
  {
    /// <summary>
    /// Fully qualified service name: package "drivers" plus service "Drivers". Each of the twelve
    /// Method objects combines it with its RPC name into the call path, for example
    /// "/drivers.Drivers/CreateDriver". Client and server must use exactly the same string, so
    /// changing it moves every call to a path that the other side no longer serves. It is declared
    /// first because static readonly fields initialise in textual order, and the Method fields
    /// below read it.
    /// </summary>
    static readonly string __ServiceName = "drivers.Drivers";

    /// <summary>
    /// Serializer shared by every marshaller in this class. Its parameter is typed as IMessage, so
    /// the single method group converts to the Action&lt;T, SerializationContext&gt; that each
    /// Marshallers.Create call expects. It picks one of two output paths and calls Complete exactly
    /// once on either path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can be written straight into the context's buffer
      // writer. Any other message falls through to the byte-array path below.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is declared before anything is written, so the context knows the full
        // size in advance. CalculateSize walks the whole message once to get that figure.
        context.SetPayloadLength(message.CalculateSize());
        // Writes the encoded message into the writer that the context supplies, after the length
        // has been set.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing with no argument finishes the buffer-writer path. The return is needed
        // because the fallback below would call Complete a second time.
        context.Complete();
        return;
      }
      // Fallback path: the message is encoded into one byte array, and that array is handed over
      // as the complete payload in a single call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds one flag per closed type T. Each closed generic type gets its own static field, so the
    /// reflection check runs once per message type rather than once per deserialised message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. For example, with T = CreateDriverRequest the flag
      /// is true only if that class implements the interface. The result decides which payload form
      /// the deserializer reads.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by all marshallers. Each caller passes the static Parser of its own
    /// message type. The constraint T : IMessage&lt;T&gt; ties the parser to the type it returns,
    /// so a CreateDriverReply marshaller can only yield CreateDriverReply values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the flag cached for T instead of repeating the reflection check on every incoming
      // message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable messages parse directly from the payload as a ReadOnlySequence of bytes.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Every other message type parses from the payload taken as a single byte array.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a deserializer bound to one message type's
    /// Parser. This one handles CreateDriverRequest, the request side of CreateDriver. It must
    /// appear above __Method_CreateDriver, which reads this field during static initialisation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverRequest> __Marshaller_drivers_CreateDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for CreateDriver. It uses the same serializer, and its deserializer is
    /// bound to CreateDriverReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverReply> __Marshaller_drivers_CreateDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverReply.Parser));
    /// <summary>
    /// Request-side marshaller for DeleteDriver. Its lambda fixes T to DeleteDriverRequest, so the
    /// per-type flag cache is consulted for that type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverRequest> __Marshaller_drivers_DeleteDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for DeleteDriver, decoding DeleteDriverReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverReply> __Marshaller_drivers_DeleteDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverReply.Parser));
    /// <summary>
    /// Request-side marshaller for AppendTagsDriver, decoding AppendTagsDriverRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverRequest> __Marshaller_drivers_AppendTagsDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for AppendTagsDriver, decoding AppendTagsDriverReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverReply> __Marshaller_drivers_AppendTagsDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverReply.Parser));
    /// <summary>
    /// Request-side marshaller for RemoveTagsDriver, decoding RemoveTagsDriverRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverRequest> __Marshaller_drivers_RemoveTagsDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for RemoveTagsDriver, decoding RemoveTagsDriverReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverReply> __Marshaller_drivers_RemoveTagsDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverReply.Parser));
    /// <summary>
    /// Request-side marshaller for SetTriggerOnRead, decoding SetTriggerOnReadRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadRequest> __Marshaller_drivers_SetTriggerOnReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for SetTriggerOnRead, decoding SetTriggerOnReadReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadReply> __Marshaller_drivers_SetTriggerOnReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadReply.Parser));
    /// <summary>
    /// Request-side marshaller for SetRefreshTimeOnRead, decoding SetRefreshTimeOnReadRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest> __Marshaller_drivers_SetRefreshTimeOnReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for SetRefreshTimeOnRead, decoding SetRefreshTimeOnReadReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> __Marshaller_drivers_SetRefreshTimeOnReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadReply.Parser));
    /// <summary>
    /// Request-side marshaller for SetTriggerOnWrite, decoding SetTriggerOnWriteRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteRequest> __Marshaller_drivers_SetTriggerOnWriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for SetTriggerOnWrite, decoding SetTriggerOnWriteReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteReply> __Marshaller_drivers_SetTriggerOnWriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteReply.Parser));
    /// <summary>
    /// Request-side marshaller for SetTagChangedOnWrite, decoding SetTagChangedOnWriteRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteRequest> __Marshaller_drivers_SetTagChangedOnWriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for SetTagChangedOnWrite, decoding SetTagChangedOnWriteReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteReply> __Marshaller_drivers_SetTagChangedOnWriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteReply.Parser));
    /// <summary>
    /// Request-side marshaller for GetDriverHeader, decoding GetDriverHeaderRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderRequest> __Marshaller_drivers_GetDriverHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for GetDriverHeader, decoding GetDriverHeaderReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderReply> __Marshaller_drivers_GetDriverHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderReply.Parser));
    /// <summary>
    /// Request-side marshaller for GetDriverTagsList, decoding GetDriverTagsListRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListRequest> __Marshaller_drivers_GetDriverTagsListRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for GetDriverTagsList, decoding GetDriverTagsListReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListReply> __Marshaller_drivers_GetDriverTagsListReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListReply.Parser));
    /// <summary>
    /// Request-side marshaller for SetDriverHeaders, decoding SetDriverHeadersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersRequest> __Marshaller_drivers_SetDriverHeadersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for SetDriverHeaders, decoding SetDriverHeadersReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersReply> __Marshaller_drivers_SetDriverHeadersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersReply.Parser));
    /// <summary>
    /// Request-side marshaller for TagIntegration, decoding TagIntegrationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationRequest> __Marshaller_drivers_TagIntegrationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationRequest.Parser));
    /// <summary>
    /// Reply-side marshaller for TagIntegration, decoding TagIntegrationReply. This is the last
    /// marshaller, and every Method field below depends on all of them being initialised first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationReply> __Marshaller_drivers_TagIntegrationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationReply.Parser));

    /// <summary>
    /// Describes the CreateDriver call: unary, meaning one request and one reply. It carries the
    /// service name, the RPC name "CreateDriver" and the marshaller pair. Client calls and server
    /// binding both use this same object, so the name string must match the peer's exactly, or the
    /// peer answers with an unimplemented status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply> __Method_CreateDriver = new grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriver",
        __Marshaller_drivers_CreateDriverRequest,
        __Marshaller_drivers_CreateDriverReply);

    /// <summary>
    /// Unary descriptor for DeleteDriver, pairing the DeleteDriverRequest and DeleteDriverReply
    /// marshallers under the path "/drivers.Drivers/DeleteDriver".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply> __Method_DeleteDriver = new grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDriver",
        __Marshaller_drivers_DeleteDriverRequest,
        __Marshaller_drivers_DeleteDriverReply);

    /// <summary>
    /// Unary descriptor for AppendTagsDriver. The RPC name string is matched exactly and
    /// case-sensitively against the peer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply> __Method_AppendTagsDriver = new grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsDriver",
        __Marshaller_drivers_AppendTagsDriverRequest,
        __Marshaller_drivers_AppendTagsDriverReply);

    /// <summary>
    /// Unary descriptor for RemoveTagsDriver, built from the RemoveTagsDriver marshaller pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply> __Method_RemoveTagsDriver = new grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsDriver",
        __Marshaller_drivers_RemoveTagsDriverRequest,
        __Marshaller_drivers_RemoveTagsDriverReply);

    /// <summary>
    /// Unary descriptor for SetTriggerOnRead, using its request and reply marshallers declared
    /// above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply> __Method_SetTriggerOnRead = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTriggerOnRead",
        __Marshaller_drivers_SetTriggerOnReadRequest,
        __Marshaller_drivers_SetTriggerOnReadReply);

    /// <summary>
    /// Unary descriptor for SetRefreshTimeOnRead. The generic arguments must match the marshaller
    /// types, which keeps the call typed from end to end.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply> __Method_SetRefreshTimeOnRead = new grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRefreshTimeOnRead",
        __Marshaller_drivers_SetRefreshTimeOnReadRequest,
        __Marshaller_drivers_SetRefreshTimeOnReadReply);

    /// <summary>
    /// Unary descriptor for SetTriggerOnWrite.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply> __Method_SetTriggerOnWrite = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTriggerOnWrite",
        __Marshaller_drivers_SetTriggerOnWriteRequest,
        __Marshaller_drivers_SetTriggerOnWriteReply);

    /// <summary>
    /// Unary descriptor for SetTagChangedOnWrite.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply> __Method_SetTagChangedOnWrite = new grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTagChangedOnWrite",
        __Marshaller_drivers_SetTagChangedOnWriteRequest,
        __Marshaller_drivers_SetTagChangedOnWriteReply);

    /// <summary>
    /// Unary descriptor for GetDriverHeader. Note that the RPC name is singular "Header", while
    /// SetDriverHeaders below uses the plural.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply> __Method_GetDriverHeader = new grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriverHeader",
        __Marshaller_drivers_GetDriverHeaderRequest,
        __Marshaller_drivers_GetDriverHeaderReply);

    /// <summary>
    /// Unary descriptor for GetDriverTagsList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply> __Method_GetDriverTagsList = new grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriverTagsList",
        __Marshaller_drivers_GetDriverTagsListRequest,
        __Marshaller_drivers_GetDriverTagsListReply);

    /// <summary>
    /// Unary descriptor for SetDriverHeaders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply> __Method_SetDriverHeaders = new grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDriverHeaders",
        __Marshaller_drivers_SetDriverHeadersRequest,
        __Marshaller_drivers_SetDriverHeadersReply);

    /// <summary>
    /// Unary descriptor for TagIntegration, the last of the twelve. Both BindService overloads
    /// register it last.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply> __Method_TagIntegration = new grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TagIntegration",
        __Marshaller_drivers_TagIntegrationRequest,
        __Marshaller_drivers_TagIntegrationReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first service in the reflection descriptor of DriversReflection. This is
      // correct only while Drivers stays the first service declared in that descriptor.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Drivers</summary>
    [grpc::BindServiceMethod(typeof(Drivers), "BindService")]
    public abstract partial class DriversBase
    {
      /// <summary>
      /// Each handler in this base class throws an RpcException with status Unimplemented and empty
      /// detail. A subclass overrides only the RPCs it serves, and callers of any RPC left alone
      /// receive that status. The exception is thrown directly from the call rather than being
      /// returned inside a faulted Task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateDriverReply> CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::ServerCallContext context)
      {
        // Default CreateDriver handler. An override must return a Task that yields a
        // CreateDriverReply, and it gets per-call data such as headers, deadline and cancellation
        // through the context.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default DeleteDriver handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::ServerCallContext context)
      {
        // The empty string is the status detail text that the caller sees alongside the
        // Unimplemented code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default AppendTagsDriver handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default RemoveTagsDriver handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTriggerOnRead handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetRefreshTimeOnRead handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTriggerOnWrite handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetTagChangedOnWrite handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetDriverHeader handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetDriverTagsList handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default SetDriverHeaders handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default TagIntegration handler, which reports Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.TagIntegrationReply> TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Drivers</summary>
    public partial class DriversClient : grpc::ClientBase<DriversClient>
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
      /// Convenience overload that packs headers, deadline and cancellation token into CallOptions
      /// and delegates to the overload below. Leaving all three at their defaults means no extra
      /// metadata, no deadline and a token that never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives. A non-OK status surfaces as an
        // RpcException. The null argument is the host, so the channel's own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDriver, null, options, request);
      }
      /// <summary>
      /// Awaitable counterpart of CreateDriver, which wraps its optional arguments the same way
      /// before delegating.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // Starts the call without blocking. The returned AsyncUnaryCall can be awaited for the
        // reply, and it also exposes response headers, the final status and trailers.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDriver, null, options, request);
      }
      /// <summary>
      /// DeleteDriver overload that builds CallOptions from the individual arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Blocking DeleteDriver call through the client's CallInvoker, using the shared
        // __Method_DeleteDriver descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of DeleteDriverAsync.
        return DeleteDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Non-blocking DeleteDriver call. A failure status shows up when the returned call is
        // awaited.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // AppendTagsDriver overload that builds CallOptions from headers, deadline and token.
        return AppendTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocking AppendTagsDriver call. If the server's handler is not overridden, this throws
        // RpcException with StatusCode.Unimplemented.
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of AppendTagsDriverAsync.
        return AppendTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Non-blocking AppendTagsDriver call through the CallInvoker.
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // RemoveTagsDriver overload that builds CallOptions from the separate arguments.
        return RemoveTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocking RemoveTagsDriver call using __Method_RemoveTagsDriver.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of RemoveTagsDriverAsync.
        return RemoveTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Non-blocking RemoveTagsDriver call.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsDriver, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SetTriggerOnRead overload that builds CallOptions from the separate arguments.
        return SetTriggerOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Blocking SetTriggerOnRead call using __Method_SetTriggerOnRead.
        return CallInvoker.BlockingUnaryCall(__Method_SetTriggerOnRead, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetTriggerOnReadAsync.
        return SetTriggerOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Non-blocking SetTriggerOnRead call.
        return CallInvoker.AsyncUnaryCall(__Method_SetTriggerOnRead, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SetRefreshTimeOnRead overload that builds CallOptions from the separate arguments.
        return SetRefreshTimeOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Blocking SetRefreshTimeOnRead call using __Method_SetRefreshTimeOnRead.
        return CallInvoker.BlockingUnaryCall(__Method_SetRefreshTimeOnRead, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetRefreshTimeOnReadAsync.
        return SetRefreshTimeOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Non-blocking SetRefreshTimeOnRead call.
        return CallInvoker.AsyncUnaryCall(__Method_SetRefreshTimeOnRead, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SetTriggerOnWrite overload that builds CallOptions from the separate arguments.
        return SetTriggerOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Blocking SetTriggerOnWrite call using __Method_SetTriggerOnWrite.
        return CallInvoker.BlockingUnaryCall(__Method_SetTriggerOnWrite, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetTriggerOnWriteAsync.
        return SetTriggerOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Non-blocking SetTriggerOnWrite call.
        return CallInvoker.AsyncUnaryCall(__Method_SetTriggerOnWrite, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SetTagChangedOnWrite overload that builds CallOptions from the separate arguments.
        return SetTagChangedOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Blocking SetTagChangedOnWrite call using __Method_SetTagChangedOnWrite.
        return CallInvoker.BlockingUnaryCall(__Method_SetTagChangedOnWrite, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetTagChangedOnWriteAsync.
        return SetTagChangedOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Non-blocking SetTagChangedOnWrite call.
        return CallInvoker.AsyncUnaryCall(__Method_SetTagChangedOnWrite, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetDriverHeader overload that builds CallOptions from the separate arguments.
        return GetDriverHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Blocking GetDriverHeader call using __Method_GetDriverHeader.
        return CallInvoker.BlockingUnaryCall(__Method_GetDriverHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of GetDriverHeaderAsync.
        return GetDriverHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetDriverHeader call.
        return CallInvoker.AsyncUnaryCall(__Method_GetDriverHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetDriverTagsList overload that builds CallOptions from the separate arguments.
        return GetDriverTagsList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Blocking GetDriverTagsList call using __Method_GetDriverTagsList.
        return CallInvoker.BlockingUnaryCall(__Method_GetDriverTagsList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of GetDriverTagsListAsync.
        return GetDriverTagsListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetDriverTagsList call.
        return CallInvoker.AsyncUnaryCall(__Method_GetDriverTagsList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SetDriverHeaders overload that builds CallOptions from the separate arguments. Its
        // headers parameter is gRPC call metadata and is not part of the request message.
        return SetDriverHeaders(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Blocking SetDriverHeaders call using __Method_SetDriverHeaders.
        return CallInvoker.BlockingUnaryCall(__Method_SetDriverHeaders, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetDriverHeadersAsync.
        return SetDriverHeadersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Non-blocking SetDriverHeaders call.
        return CallInvoker.AsyncUnaryCall(__Method_SetDriverHeaders, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // TagIntegration overload that builds CallOptions from the separate arguments.
        return TagIntegration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Blocking TagIntegration call using __Method_TagIntegration.
        return CallInvoker.BlockingUnaryCall(__Method_TagIntegration, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of TagIntegrationAsync.
        return TagIntegrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Non-blocking TagIntegration call, the last RPC the client exposes.
        return CallInvoker.AsyncUnaryCall(__Method_TagIntegration, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with changed configuration, for
      /// example WithHost. It has to return this concrete type so that the copy still offers the
      /// Drivers methods.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DriversClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Uses the protected configuration constructor, so the copy makes its calls through the
        // configuration it was given.
        return new DriversClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DriversBase serviceImpl)
    {
      // Builds a server definition that maps all twelve Method descriptors onto the handlers of
      // the given instance, so one instance serves every call. Each method group is bound to
      // serviceImpl here, and unlike the binder overload below this overload has no null branch.
      // Any RPC added to the service must be added both here and in the binder overload.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreateDriver, serviceImpl.CreateDriver)
          .AddMethod(__Method_DeleteDriver, serviceImpl.DeleteDriver)
          .AddMethod(__Method_AppendTagsDriver, serviceImpl.AppendTagsDriver)
          .AddMethod(__Method_RemoveTagsDriver, serviceImpl.RemoveTagsDriver)
          .AddMethod(__Method_SetTriggerOnRead, serviceImpl.SetTriggerOnRead)
          .AddMethod(__Method_SetRefreshTimeOnRead, serviceImpl.SetRefreshTimeOnRead)
          .AddMethod(__Method_SetTriggerOnWrite, serviceImpl.SetTriggerOnWrite)
          .AddMethod(__Method_SetTagChangedOnWrite, serviceImpl.SetTagChangedOnWrite)
          .AddMethod(__Method_GetDriverHeader, serviceImpl.GetDriverHeader)
          .AddMethod(__Method_GetDriverTagsList, serviceImpl.GetDriverTagsList)
          .AddMethod(__Method_SetDriverHeaders, serviceImpl.SetDriverHeaders)
          .AddMethod(__Method_TagIntegration, serviceImpl.TagIntegration).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DriversBase serviceImpl)
    {
      // With a null serviceImpl, each method is registered with a null handler, so the binder
      // receives only the descriptors (names and marshallers). Otherwise each handler is wrapped
      // in a UnaryServerMethod delegate.
      serviceBinder.AddMethod(__Method_CreateDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(serviceImpl.CreateDriver));
      // Registers DeleteDriver with the same null-or-delegate choice as the line above.
      serviceBinder.AddMethod(__Method_DeleteDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(serviceImpl.DeleteDriver));
      // Registers AppendTagsDriver with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_AppendTagsDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(serviceImpl.AppendTagsDriver));
      // Registers RemoveTagsDriver with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_RemoveTagsDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(serviceImpl.RemoveTagsDriver));
      // Registers SetTriggerOnRead with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_SetTriggerOnRead, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(serviceImpl.SetTriggerOnRead));
      // Registers SetRefreshTimeOnRead with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_SetRefreshTimeOnRead, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(serviceImpl.SetRefreshTimeOnRead));
      // Registers SetTriggerOnWrite with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_SetTriggerOnWrite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(serviceImpl.SetTriggerOnWrite));
      // Registers SetTagChangedOnWrite with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_SetTagChangedOnWrite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(serviceImpl.SetTagChangedOnWrite));
      // Registers GetDriverHeader with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_GetDriverHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(serviceImpl.GetDriverHeader));
      // Registers GetDriverTagsList with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_GetDriverTagsList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(serviceImpl.GetDriverTagsList));
      // Registers SetDriverHeaders with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_SetDriverHeaders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(serviceImpl.SetDriverHeaders));
      // Registers TagIntegration last, in the same order as the builder overload above, so the two
      // overloads cover the same twelve methods.
      serviceBinder.AddMethod(__Method_TagIntegration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(serviceImpl.TagIntegration));
    }

  }
}
#endregion
