#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// The runtime service definition.
  /// </summary>
  public static partial class Helpers
  {
    /// <summary>
    /// Full service name that goes on the wire as the first part of every method path, so a call to
    /// HasRuntimeConnection travels as "/helpers.Helpers/HasRuntimeConnection". Client and server
    /// must use the same string, or calls get Unimplemented. This field is declared above the
    /// Method fields because static initializers run in textual order; a Method built before it
    /// would capture null.
    /// </summary>
    static readonly string __ServiceName = "helpers.Helpers";

    /// <summary>
    /// Shared serializer for every message type in this service. Messages that implement
    /// IBufferMessage are written straight into the transport's buffer. All other messages are
    /// first turned into a new byte array and handed over in one piece.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The fast path only works for messages that can write into an IBufferWriter. Older message
      // types fail this test and take the array path below, which always works but costs an extra
      // allocation and copy per message.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The exact size has to be announced before the writer is fetched so the buffer can be
        // sized up front. CalculateSize must return the same byte count that WriteTo produces, so
        // the message must not change between these two calls.
        context.SetPayloadLength(message.CalculateSize());
        // Serializes the message into the writer from the line above. An empty message writes zero
        // bytes, which is a valid payload.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The no-argument Complete tells the context the payload is already in the buffer writer.
        // It must come after WriteTo and before the return; skipping it leaves the payload
        // unfinished.
        context.Complete();
        // The return keeps control from falling through to the array path. Completing the same
        // context twice would be an error.
        return;
      }
      // Fallback for non-buffer messages. ToByteArray allocates the whole encoded message, and
      // Complete takes that array as the finished payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache. The CLR creates a separate static class for each closed T, so the reflection
    /// check below runs once per message type and not on every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Computed once per T when the generic class is first used. The check goes through TypeInfo,
      /// and it is true exactly when T implements IBufferMessage, which decides which ParseFrom
      /// overload is used when a message is received.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer. The parser argument ties it to one message type, which is why every
    /// marshaller below passes its own type's static Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the cached flag, so the per-message cost is one static field read rather than a
      // reflection call.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses from the payload as a ReadOnlySequence, which can span several segments, without
        // first copying it into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback for parsers that need a contiguous array. PayloadAsNewBuffer allocates a fresh
      // array the size of the payload on every call.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each request and reply type needs its own marshaller because the deserializer is bound to
    /// that type's Parser. All marshallers share the same serializer. They are declared before the
    /// Method fields that use them, since static initializers run top to bottom and a Method built
    /// first would capture a null marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasRuntimeConnectionRequest> __Marshaller_helpers_HasRuntimeConnectionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasRuntimeConnectionRequest.Parser));
    /// <summary>
    /// Reply side of HasRuntimeConnection. On the client this marshaller decodes and on the server
    /// it encodes, so both sides must be built from the same message definition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasRuntimeConnectionReply> __Marshaller_helpers_HasRuntimeConnectionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasRuntimeConnectionReply.Parser));
    /// <summary>
    /// Request marshaller for GetInstallPath. Pairing it with the wrong message type's Parser would
    /// still compile, but it would decode the bytes as the wrong message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetInstallPathRequest> __Marshaller_helpers_GetInstallPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetInstallPathRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetInstallPathReply> __Marshaller_helpers_GetInstallPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetInstallPathReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAppPathRequest> __Marshaller_helpers_GetAppPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAppPathRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAppPathReply> __Marshaller_helpers_GetAppPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAppPathReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectPathRequest> __Marshaller_helpers_GetProjectPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectPathRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectPathReply> __Marshaller_helpers_GetProjectPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectPathReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectFileRequest> __Marshaller_helpers_GetProjectFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectFileReply> __Marshaller_helpers_GetProjectFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectFileReply.Parser));
    /// <summary>
    /// GetStartupScreenName request marshaller. Like every pair here, the generic type argument and
    /// the Parser passed in name the same message type; keep them in step if the message is
    /// renamed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetStartupScreenNameRequest> __Marshaller_helpers_GetStartupScreenNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetStartupScreenNameRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetStartupScreenNameReply> __Marshaller_helpers_GetStartupScreenNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetStartupScreenNameReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRTTimeZoneInfoRequest> __Marshaller_helpers_GetRTTimeZoneInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRTTimeZoneInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRTTimeZoneInfoReply> __Marshaller_helpers_GetRTTimeZoneInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRTTimeZoneInfoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyInfoRequest> __Marshaller_helpers_GetRedundancyInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyInfoReply> __Marshaller_helpers_GetRedundancyInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyInfoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLicenseSerialNumberRequest> __Marshaller_helpers_GetLicenseSerialNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLicenseSerialNumberRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLicenseSerialNumberReply> __Marshaller_helpers_GetLicenseSerialNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLicenseSerialNumberReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest> __Marshaller_helpers_GetRuntimeOperationalSystemRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRuntimeOperationalSystemReply> __Marshaller_helpers_GetRuntimeOperationalSystemReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRuntimeOperationalSystemReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRuntimeWindowsRequest> __Marshaller_helpers_IsRuntimeWindowsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRuntimeWindowsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRuntimeWindowsReply> __Marshaller_helpers_IsRuntimeWindowsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRuntimeWindowsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRuntimeLinuxRequest> __Marshaller_helpers_IsRuntimeLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRuntimeLinuxRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRuntimeLinuxReply> __Marshaller_helpers_IsRuntimeLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRuntimeLinuxReply.Parser));
    /// <summary>
    /// SaveRetentiveFile request marshaller. The whole request is encoded as one message, so its
    /// size is limited by the channel's message size limits.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveRetentiveFileRequest> __Marshaller_helpers_SaveRetentiveFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveRetentiveFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveRetentiveFileReply> __Marshaller_helpers_SaveRetentiveFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveRetentiveFileReply.Parser));
    /// <summary>
    /// Request marshaller for the only server-streaming RPC. It runs once per call, when the single
    /// request is sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest> __Marshaller_helpers_CheckProjectSettingsChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest.Parser));
    /// <summary>
    /// Reply marshaller for the settings-change stream. Unlike the unary replies, it runs once for
    /// every message the server writes to the stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply> __Marshaller_helpers_CheckProjectSettingsChangedStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply.Parser));
    /// <summary>
    /// Start of the e-mail group: list, settings, create and delete, each with its own request and
    /// reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEmailListRequest> __Marshaller_helpers_GetEmailListRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEmailListRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEmailListReply> __Marshaller_helpers_GetEmailListReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEmailListReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEmailSettingsRequest> __Marshaller_helpers_GetEmailSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEmailSettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEmailSettingsReply> __Marshaller_helpers_GetEmailSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEmailSettingsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateEmailRequest> __Marshaller_helpers_CreateEmailRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateEmailRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateEmailReply> __Marshaller_helpers_CreateEmailReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateEmailReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteEmailRequest> __Marshaller_helpers_DeleteEmailRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteEmailRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteEmailReply> __Marshaller_helpers_DeleteEmailReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteEmailReply.Parser));
    /// <summary>
    /// Start of the WhatsApp group, which mirrors the e-mail group one for one: list, settings,
    /// create and delete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetWhatsAppListRequest> __Marshaller_helpers_GetWhatsAppListRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetWhatsAppListRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetWhatsAppListReply> __Marshaller_helpers_GetWhatsAppListReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetWhatsAppListReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetWhatsAppSettingsRequest> __Marshaller_helpers_GetWhatsAppSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetWhatsAppSettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetWhatsAppSettingsReply> __Marshaller_helpers_GetWhatsAppSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetWhatsAppSettingsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateWhatsAppRequest> __Marshaller_helpers_CreateWhatsAppRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateWhatsAppRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateWhatsAppReply> __Marshaller_helpers_CreateWhatsAppReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateWhatsAppReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteWhatsAppRequest> __Marshaller_helpers_DeleteWhatsAppRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteWhatsAppRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteWhatsAppReply> __Marshaller_helpers_DeleteWhatsAppReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteWhatsAppReply.Parser));

    /// <summary>
    /// Binds the HasRuntimeConnection method name to its marshallers and call kind. The name string
    /// must match the rpc name on the other side exactly, including case. Unary means one request
    /// and one reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.HasRuntimeConnectionRequest, global::GrpcProto.Protos.HasRuntimeConnectionReply> __Method_HasRuntimeConnection = new grpc::Method<global::GrpcProto.Protos.HasRuntimeConnectionRequest, global::GrpcProto.Protos.HasRuntimeConnectionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasRuntimeConnection",
        __Marshaller_helpers_HasRuntimeConnectionRequest,
        __Marshaller_helpers_HasRuntimeConnectionReply);

    /// <summary>
    /// Unary descriptor for GetInstallPath, used by the client stub and by both BindService
    /// overloads. Changing the name string here alone breaks the route for any peer built from the
    /// unchanged name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetInstallPathRequest, global::GrpcProto.Protos.GetInstallPathReply> __Method_GetInstallPath = new grpc::Method<global::GrpcProto.Protos.GetInstallPathRequest, global::GrpcProto.Protos.GetInstallPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetInstallPath",
        __Marshaller_helpers_GetInstallPathRequest,
        __Marshaller_helpers_GetInstallPathReply);

    /// <summary>
    /// Unary descriptor for GetAppPath. It is matched on the server by the full path
    /// "/helpers.Helpers/GetAppPath".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAppPathRequest, global::GrpcProto.Protos.GetAppPathReply> __Method_GetAppPath = new grpc::Method<global::GrpcProto.Protos.GetAppPathRequest, global::GrpcProto.Protos.GetAppPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAppPath",
        __Marshaller_helpers_GetAppPathRequest,
        __Marshaller_helpers_GetAppPathReply);

    /// <summary>
    /// Unary descriptor for GetProjectPath. The same static instance is shared by all client calls
    /// and by server registration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectPathRequest, global::GrpcProto.Protos.GetProjectPathReply> __Method_GetProjectPath = new grpc::Method<global::GrpcProto.Protos.GetProjectPathRequest, global::GrpcProto.Protos.GetProjectPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectPath",
        __Marshaller_helpers_GetProjectPathRequest,
        __Marshaller_helpers_GetProjectPathReply);

    /// <summary>
    /// Unary descriptor for GetProjectFile. Its request and reply marshallers are the
    /// GetProjectFile pair declared above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectFileRequest, global::GrpcProto.Protos.GetProjectFileReply> __Method_GetProjectFile = new grpc::Method<global::GrpcProto.Protos.GetProjectFileRequest, global::GrpcProto.Protos.GetProjectFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectFile",
        __Marshaller_helpers_GetProjectFileRequest,
        __Marshaller_helpers_GetProjectFileReply);

    /// <summary>
    /// Unary descriptor for GetStartupScreenName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetStartupScreenNameRequest, global::GrpcProto.Protos.GetStartupScreenNameReply> __Method_GetStartupScreenName = new grpc::Method<global::GrpcProto.Protos.GetStartupScreenNameRequest, global::GrpcProto.Protos.GetStartupScreenNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetStartupScreenName",
        __Marshaller_helpers_GetStartupScreenNameRequest,
        __Marshaller_helpers_GetStartupScreenNameReply);

    /// <summary>
    /// Unary descriptor for GetRTTimeZoneInfo. The wire name keeps the "RT" spelling, so renaming
    /// the C# member alone would not change the route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRTTimeZoneInfoRequest, global::GrpcProto.Protos.GetRTTimeZoneInfoReply> __Method_GetRTTimeZoneInfo = new grpc::Method<global::GrpcProto.Protos.GetRTTimeZoneInfoRequest, global::GrpcProto.Protos.GetRTTimeZoneInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRTTimeZoneInfo",
        __Marshaller_helpers_GetRTTimeZoneInfoRequest,
        __Marshaller_helpers_GetRTTimeZoneInfoReply);

    /// <summary>
    /// Unary descriptor for GetRedundancyInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundancyInfoRequest, global::GrpcProto.Protos.GetRedundancyInfoReply> __Method_GetRedundancyInfo = new grpc::Method<global::GrpcProto.Protos.GetRedundancyInfoRequest, global::GrpcProto.Protos.GetRedundancyInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundancyInfo",
        __Marshaller_helpers_GetRedundancyInfoRequest,
        __Marshaller_helpers_GetRedundancyInfoReply);

    /// <summary>
    /// Unary descriptor for GetLicenseSerialNumber.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetLicenseSerialNumberRequest, global::GrpcProto.Protos.GetLicenseSerialNumberReply> __Method_GetLicenseSerialNumber = new grpc::Method<global::GrpcProto.Protos.GetLicenseSerialNumberRequest, global::GrpcProto.Protos.GetLicenseSerialNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLicenseSerialNumber",
        __Marshaller_helpers_GetLicenseSerialNumberRequest,
        __Marshaller_helpers_GetLicenseSerialNumberReply);

    /// <summary>
    /// Unary descriptor for GetRuntimeOperationalSystem. The wire name must keep this exact
    /// spelling for peers to match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest, global::GrpcProto.Protos.GetRuntimeOperationalSystemReply> __Method_GetRuntimeOperationalSystem = new grpc::Method<global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest, global::GrpcProto.Protos.GetRuntimeOperationalSystemReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRuntimeOperationalSystem",
        __Marshaller_helpers_GetRuntimeOperationalSystemRequest,
        __Marshaller_helpers_GetRuntimeOperationalSystemReply);

    /// <summary>
    /// Unary descriptor for IsRuntimeWindows. It is a separate RPC from IsRuntimeLinux, so each
    /// question costs its own round trip.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsRuntimeWindowsRequest, global::GrpcProto.Protos.IsRuntimeWindowsReply> __Method_IsRuntimeWindows = new grpc::Method<global::GrpcProto.Protos.IsRuntimeWindowsRequest, global::GrpcProto.Protos.IsRuntimeWindowsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRuntimeWindows",
        __Marshaller_helpers_IsRuntimeWindowsRequest,
        __Marshaller_helpers_IsRuntimeWindowsReply);

    /// <summary>
    /// Unary descriptor for IsRuntimeLinux.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsRuntimeLinuxRequest, global::GrpcProto.Protos.IsRuntimeLinuxReply> __Method_IsRuntimeLinux = new grpc::Method<global::GrpcProto.Protos.IsRuntimeLinuxRequest, global::GrpcProto.Protos.IsRuntimeLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRuntimeLinux",
        __Marshaller_helpers_IsRuntimeLinuxRequest,
        __Marshaller_helpers_IsRuntimeLinuxReply);

    /// <summary>
    /// Unary descriptor for SaveRetentiveFile. Being unary, the whole request is delivered to the
    /// server in one message, not streamed in parts.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveRetentiveFileRequest, global::GrpcProto.Protos.SaveRetentiveFileReply> __Method_SaveRetentiveFile = new grpc::Method<global::GrpcProto.Protos.SaveRetentiveFileRequest, global::GrpcProto.Protos.SaveRetentiveFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveRetentiveFile",
        __Marshaller_helpers_SaveRetentiveFileRequest,
        __Marshaller_helpers_SaveRetentiveFileReply);

    /// <summary>
    /// The only ServerStreaming descriptor in this service: one request, then any number of replies
    /// until the server's handler finishes. Changing the kind here without changing the client and
    /// server methods that use it would mismatch the wire protocol.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest, global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply> __Method_CheckProjectSettingsChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest, global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckProjectSettingsChangedStream",
        __Marshaller_helpers_CheckProjectSettingsChangedStreamRequest,
        __Marshaller_helpers_CheckProjectSettingsChangedStreamReply);

    /// <summary>
    /// Unary descriptor for GetEmailList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetEmailListRequest, global::GrpcProto.Protos.GetEmailListReply> __Method_GetEmailList = new grpc::Method<global::GrpcProto.Protos.GetEmailListRequest, global::GrpcProto.Protos.GetEmailListReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEmailList",
        __Marshaller_helpers_GetEmailListRequest,
        __Marshaller_helpers_GetEmailListReply);

    /// <summary>
    /// Unary descriptor for GetEmailSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetEmailSettingsRequest, global::GrpcProto.Protos.GetEmailSettingsReply> __Method_GetEmailSettings = new grpc::Method<global::GrpcProto.Protos.GetEmailSettingsRequest, global::GrpcProto.Protos.GetEmailSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEmailSettings",
        __Marshaller_helpers_GetEmailSettingsRequest,
        __Marshaller_helpers_GetEmailSettingsReply);

    /// <summary>
    /// Unary descriptor for CreateEmail.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateEmailRequest, global::GrpcProto.Protos.CreateEmailReply> __Method_CreateEmail = new grpc::Method<global::GrpcProto.Protos.CreateEmailRequest, global::GrpcProto.Protos.CreateEmailReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateEmail",
        __Marshaller_helpers_CreateEmailRequest,
        __Marshaller_helpers_CreateEmailReply);

    /// <summary>
    /// Unary descriptor for DeleteEmail.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteEmailRequest, global::GrpcProto.Protos.DeleteEmailReply> __Method_DeleteEmail = new grpc::Method<global::GrpcProto.Protos.DeleteEmailRequest, global::GrpcProto.Protos.DeleteEmailReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteEmail",
        __Marshaller_helpers_DeleteEmailRequest,
        __Marshaller_helpers_DeleteEmailReply);

    /// <summary>
    /// Unary descriptor for GetWhatsAppList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetWhatsAppListRequest, global::GrpcProto.Protos.GetWhatsAppListReply> __Method_GetWhatsAppList = new grpc::Method<global::GrpcProto.Protos.GetWhatsAppListRequest, global::GrpcProto.Protos.GetWhatsAppListReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetWhatsAppList",
        __Marshaller_helpers_GetWhatsAppListRequest,
        __Marshaller_helpers_GetWhatsAppListReply);

    /// <summary>
    /// Unary descriptor for GetWhatsAppSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetWhatsAppSettingsRequest, global::GrpcProto.Protos.GetWhatsAppSettingsReply> __Method_GetWhatsAppSettings = new grpc::Method<global::GrpcProto.Protos.GetWhatsAppSettingsRequest, global::GrpcProto.Protos.GetWhatsAppSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetWhatsAppSettings",
        __Marshaller_helpers_GetWhatsAppSettingsRequest,
        __Marshaller_helpers_GetWhatsAppSettingsReply);

    /// <summary>
    /// Unary descriptor for CreateWhatsApp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateWhatsAppRequest, global::GrpcProto.Protos.CreateWhatsAppReply> __Method_CreateWhatsApp = new grpc::Method<global::GrpcProto.Protos.CreateWhatsAppRequest, global::GrpcProto.Protos.CreateWhatsAppReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateWhatsApp",
        __Marshaller_helpers_CreateWhatsAppRequest,
        __Marshaller_helpers_CreateWhatsAppReply);

    /// <summary>
    /// Unary descriptor for DeleteWhatsApp. It is the last descriptor, and both BindService
    /// overloads register it last as well.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteWhatsAppRequest, global::GrpcProto.Protos.DeleteWhatsAppReply> __Method_DeleteWhatsApp = new grpc::Method<global::GrpcProto.Protos.DeleteWhatsAppRequest, global::GrpcProto.Protos.DeleteWhatsAppReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteWhatsApp",
        __Marshaller_helpers_DeleteWhatsAppRequest,
        __Marshaller_helpers_DeleteWhatsAppReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 follows the order in which services are declared in the source proto file. It is
      // valid as long as Helpers stays the first service declared there.
      get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Helpers</summary>
    [grpc::BindServiceMethod(typeof(Helpers), "BindService")]
    public abstract partial class HelpersBase
    {
      /// <summary>
      /// The RPC returning if the given runtime connection exists.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.HasRuntimeConnectionReply> HasRuntimeConnection(global::GrpcProto.Protos.HasRuntimeConnectionRequest request, grpc::ServerCallContext context)
      {
        // Default for any RPC a subclass does not override. The client gets an RpcException with
        // StatusCode.Unimplemented and an empty detail string, and the server keeps running.
        // Override with the same signature; a method with a different signature would not be
        // bound.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the InstallDirectory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetInstallPathReply> GetInstallPath(global::GrpcProto.Protos.GetInstallPathRequest request, grpc::ServerCallContext context)
      {
        // Until this is overridden, GetInstallPath and GetInstallPathAsync on the client both end
        // in RpcException with Unimplemented. The blocking variant throws it directly; the async
        // variant faults its response task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the Application directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAppPathReply> GetAppPath(global::GrpcProto.Protos.GetAppPathRequest request, grpc::ServerCallContext context)
      {
        // GetAppPath answers Unimplemented until a subclass overrides it. Throwing RpcException
        // sets the call status the client sees; any other exception type would reach the client
        // with a different, generic status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the Project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPath(global::GrpcProto.Protos.GetProjectPathRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented by default. GetProjectPath needs an override before clients can use it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning a project file in the project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectFileReply> GetProjectFile(global::GrpcProto.Protos.GetProjectFileRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented by default. Clients calling GetProjectFile get StatusCode.Unimplemented,
        // not an empty reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the StartupScreenName of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetStartupScreenNameReply> GetStartupScreenName(global::GrpcProto.Protos.GetStartupScreenNameRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetStartupScreenName. A subclass that returns a reply with
        // unset fields sends protobuf default values instead, which clients cannot tell apart from
        // real empty values.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the time zone of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRTTimeZoneInfoReply> GetRTTimeZoneInfo(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetRTTimeZoneInfo.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if the runtime is in a redundant state.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRedundancyInfoReply> GetRedundancyInfo(global::GrpcProto.Protos.GetRedundancyInfoRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetRedundancyInfo. A client that treats any failure as "not
        // redundant" would read this status that way too.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the serial number of the current software license.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetLicenseSerialNumberReply> GetLicenseSerialNumber(global::GrpcProto.Protos.GetLicenseSerialNumberRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetLicenseSerialNumber.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the operational system of the runtime.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystem(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetRuntimeOperationalSystem.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if the runtime represents a Windows system.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRuntimeWindowsReply> IsRuntimeWindows(global::GrpcProto.Protos.IsRuntimeWindowsRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for IsRuntimeWindows. A client must handle the RpcException and
        // must not read it as false.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if the runtime represents a Linux system.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRuntimeLinuxReply> IsRuntimeLinux(global::GrpcProto.Protos.IsRuntimeLinuxRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for IsRuntimeLinux, with the same caution as IsRuntimeWindows: a
        // failure is not a false answer.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if save content into a file on filesystem with the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveRetentiveFileReply> SaveRetentiveFile(global::GrpcProto.Protos.SaveRetentiveFileRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for SaveRetentiveFile. Nothing is written, and the client gets an
        // error status, not a failure value in the reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning a stream of replies if project run changes.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task CheckProjectSettingsChangedStream(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply> responseStream, grpc::ServerCallContext context)
      {
        // Streaming default: the handler throws before writing to responseStream, so the client's
        // first MoveNext on the response stream fails with Unimplemented and never yields a
        // message. An override must finish the returned task to end the stream; the stream stays
        // open as long as that task runs.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the email list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetEmailListReply> GetEmailList(global::GrpcProto.Protos.GetEmailListRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetEmailList.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the email settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetEmailSettingsReply> GetEmailSettings(global::GrpcProto.Protos.GetEmailSettingsRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetEmailSettings.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if an email setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateEmailReply> CreateEmail(global::GrpcProto.Protos.CreateEmailRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for CreateEmail. The client gets an error status and no reply
        // object at all.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if an email setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteEmailReply> DeleteEmail(global::GrpcProto.Protos.DeleteEmailRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for DeleteEmail.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the WhatsApp list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetWhatsAppListReply> GetWhatsAppList(global::GrpcProto.Protos.GetWhatsAppListRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetWhatsAppList.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning the WhatsApp settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetWhatsAppSettingsReply> GetWhatsAppSettings(global::GrpcProto.Protos.GetWhatsAppSettingsRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for GetWhatsAppSettings.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if an WhatsApp setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateWhatsAppReply> CreateWhatsApp(global::GrpcProto.Protos.CreateWhatsAppRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for CreateWhatsApp.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RPC returning if an WhatsApp setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteWhatsAppReply> DeleteWhatsApp(global::GrpcProto.Protos.DeleteWhatsAppRequest request, grpc::ServerCallContext context)
      {
        // Default Unimplemented for DeleteWhatsApp.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for Helpers</summary>
    public partial class HelpersClient : grpc::ClientBase<HelpersClient>
    {
      /// <summary>Creates a new client for Helpers</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public HelpersClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Helpers that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public HelpersClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected HelpersClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected HelpersClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// The RPC returning if the given runtime connection exists.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasRuntimeConnectionReply HasRuntimeConnection(global::GrpcProto.Protos.HasRuntimeConnectionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into CallOptions. A null headers value sends no extra
        // metadata, a null deadline means the call has no time limit, and the default token never
        // cancels. With all three left out, a blocking call can wait as long as the server takes.
        return HasRuntimeConnection(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the given runtime connection exists.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasRuntimeConnectionReply HasRuntimeConnection(global::GrpcProto.Protos.HasRuntimeConnectionRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails; failures come back
        // as RpcException, never as a null reply. The null host uses the channel's own target.
        // Calling this on a UI or single-threaded context freezes it for the whole round trip.
        return CallInvoker.BlockingUnaryCall(__Method_HasRuntimeConnection, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the given runtime connection exists.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasRuntimeConnectionReply> HasRuntimeConnectionAsync(global::GrpcProto.Protos.HasRuntimeConnectionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async counterpart with the same defaults: no metadata, no deadline, no cancellation
        // unless given.
        return HasRuntimeConnectionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the given runtime connection exists.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasRuntimeConnectionReply> HasRuntimeConnectionAsync(global::GrpcProto.Protos.HasRuntimeConnectionRequest request, grpc::CallOptions options)
      {
        // Returns as soon as the call is started. Await ResponseAsync for the reply. Disposing the
        // returned call before it finishes cancels it, so dispose only after the reply has been
        // read.
        return CallInvoker.AsyncUnaryCall(__Method_HasRuntimeConnection, null, options, request);
      }
      /// <summary>
      /// The RPC returning the InstallDirectory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetInstallPathReply GetInstallPath(global::GrpcProto.Protos.GetInstallPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetInstallPath. Pass a deadline if a stalled server must not hold this thread
        // indefinitely.
        return GetInstallPath(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the InstallDirectory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetInstallPathReply GetInstallPath(global::GrpcProto.Protos.GetInstallPathRequest request, grpc::CallOptions options)
      {
        // The shared __Method_GetInstallPath descriptor fixes the path and marshallers. Options
        // are passed through unchanged, so any interceptors or credentials on the channel still
        // apply.
        return CallInvoker.BlockingUnaryCall(__Method_GetInstallPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning the InstallDirectory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetInstallPathReply> GetInstallPathAsync(global::GrpcProto.Protos.GetInstallPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetInstallPath with loose arguments. The cancellationToken cancels the call on the
        // wire, not only the local wait.
        return GetInstallPathAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the InstallDirectory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetInstallPathReply> GetInstallPathAsync(global::GrpcProto.Protos.GetInstallPathRequest request, grpc::CallOptions options)
      {
        // Starts GetInstallPath without blocking. Exceptions surface when ResponseAsync is
        // awaited, not when this method returns.
        return CallInvoker.AsyncUnaryCall(__Method_GetInstallPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning the Application directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAppPathReply GetAppPath(global::GrpcProto.Protos.GetAppPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetAppPath. Without a deadline it waits for as long as the server takes.
        return GetAppPath(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the Application directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAppPathReply GetAppPath(global::GrpcProto.Protos.GetAppPathRequest request, grpc::CallOptions options)
      {
        // Same path as the other GetAppPath overloads; only the blocking behaviour differs from
        // the Async variant.
        return CallInvoker.BlockingUnaryCall(__Method_GetAppPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning the Application directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAppPathReply> GetAppPathAsync(global::GrpcProto.Protos.GetAppPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetAppPath. It builds the same CallOptions as the blocking overload.
        return GetAppPathAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the Application directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAppPathReply> GetAppPathAsync(global::GrpcProto.Protos.GetAppPathRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetAppPath. The response task faults with RpcException on any non-OK
        // status.
        return CallInvoker.AsyncUnaryCall(__Method_GetAppPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning the Project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProjectPathReply GetProjectPath(global::GrpcProto.Protos.GetProjectPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetProjectPath with optional headers, deadline and token.
        return GetProjectPath(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the Project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProjectPathReply GetProjectPath(global::GrpcProto.Protos.GetProjectPathRequest request, grpc::CallOptions options)
      {
        // Blocking GetProjectPath on explicit options; this overload is the one a subclass
        // overrides to intercept all blocking calls of this RPC.
        return CallInvoker.BlockingUnaryCall(__Method_GetProjectPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning the Project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPathAsync(global::GrpcProto.Protos.GetProjectPathRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetProjectPath with loose arguments.
        return GetProjectPathAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the Project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPathAsync(global::GrpcProto.Protos.GetProjectPathRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetProjectPath. Dispose the returned call once the reply is read or
        // abandoned.
        return CallInvoker.AsyncUnaryCall(__Method_GetProjectPath, null, options, request);
      }
      /// <summary>
      /// The RPC returning a project file in the project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProjectFileReply GetProjectFile(global::GrpcProto.Protos.GetProjectFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetProjectFile with optional headers, deadline and token.
        return GetProjectFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning a project file in the project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProjectFileReply GetProjectFile(global::GrpcProto.Protos.GetProjectFileRequest request, grpc::CallOptions options)
      {
        // Blocking GetProjectFile on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetProjectFile, null, options, request);
      }
      /// <summary>
      /// The RPC returning a project file in the project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectFileReply> GetProjectFileAsync(global::GrpcProto.Protos.GetProjectFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetProjectFile with loose arguments.
        return GetProjectFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning a project file in the project directory of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectFileReply> GetProjectFileAsync(global::GrpcProto.Protos.GetProjectFileRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetProjectFile. Await ResponseAsync to get the reply or its RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_GetProjectFile, null, options, request);
      }
      /// <summary>
      /// The RPC returning the StartupScreenName of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetStartupScreenNameReply GetStartupScreenName(global::GrpcProto.Protos.GetStartupScreenNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetStartupScreenName.
        return GetStartupScreenName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the StartupScreenName of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetStartupScreenNameReply GetStartupScreenName(global::GrpcProto.Protos.GetStartupScreenNameRequest request, grpc::CallOptions options)
      {
        // Blocking GetStartupScreenName on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetStartupScreenName, null, options, request);
      }
      /// <summary>
      /// The RPC returning the StartupScreenName of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetStartupScreenNameReply> GetStartupScreenNameAsync(global::GrpcProto.Protos.GetStartupScreenNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetStartupScreenName with loose arguments.
        return GetStartupScreenNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the StartupScreenName of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetStartupScreenNameReply> GetStartupScreenNameAsync(global::GrpcProto.Protos.GetStartupScreenNameRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetStartupScreenName.
        return CallInvoker.AsyncUnaryCall(__Method_GetStartupScreenName, null, options, request);
      }
      /// <summary>
      /// The RPC returning the time zone of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRTTimeZoneInfoReply GetRTTimeZoneInfo(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetRTTimeZoneInfo.
        return GetRTTimeZoneInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the time zone of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRTTimeZoneInfoReply GetRTTimeZoneInfo(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest request, grpc::CallOptions options)
      {
        // Blocking GetRTTimeZoneInfo on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetRTTimeZoneInfo, null, options, request);
      }
      /// <summary>
      /// The RPC returning the time zone of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRTTimeZoneInfoReply> GetRTTimeZoneInfoAsync(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetRTTimeZoneInfo with loose arguments.
        return GetRTTimeZoneInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the time zone of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRTTimeZoneInfoReply> GetRTTimeZoneInfoAsync(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetRTTimeZoneInfo.
        return CallInvoker.AsyncUnaryCall(__Method_GetRTTimeZoneInfo, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime is in a redundant state.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundancyInfoReply GetRedundancyInfo(global::GrpcProto.Protos.GetRedundancyInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetRedundancyInfo. If it is polled periodically, a deadline keeps one stalled
        // call from blocking later polls.
        return GetRedundancyInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime is in a redundant state.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundancyInfoReply GetRedundancyInfo(global::GrpcProto.Protos.GetRedundancyInfoRequest request, grpc::CallOptions options)
      {
        // Blocking GetRedundancyInfo on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetRedundancyInfo, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime is in a redundant state.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundancyInfoReply> GetRedundancyInfoAsync(global::GrpcProto.Protos.GetRedundancyInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetRedundancyInfo with loose arguments.
        return GetRedundancyInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime is in a redundant state.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundancyInfoReply> GetRedundancyInfoAsync(global::GrpcProto.Protos.GetRedundancyInfoRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetRedundancyInfo.
        return CallInvoker.AsyncUnaryCall(__Method_GetRedundancyInfo, null, options, request);
      }
      /// <summary>
      /// The RPC returning the serial number of the current software license.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetLicenseSerialNumberReply GetLicenseSerialNumber(global::GrpcProto.Protos.GetLicenseSerialNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetLicenseSerialNumber.
        return GetLicenseSerialNumber(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the serial number of the current software license.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetLicenseSerialNumberReply GetLicenseSerialNumber(global::GrpcProto.Protos.GetLicenseSerialNumberRequest request, grpc::CallOptions options)
      {
        // Blocking GetLicenseSerialNumber on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetLicenseSerialNumber, null, options, request);
      }
      /// <summary>
      /// The RPC returning the serial number of the current software license.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetLicenseSerialNumberReply> GetLicenseSerialNumberAsync(global::GrpcProto.Protos.GetLicenseSerialNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetLicenseSerialNumber with loose arguments.
        return GetLicenseSerialNumberAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the serial number of the current software license.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetLicenseSerialNumberReply> GetLicenseSerialNumberAsync(global::GrpcProto.Protos.GetLicenseSerialNumberRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetLicenseSerialNumber.
        return CallInvoker.AsyncUnaryCall(__Method_GetLicenseSerialNumber, null, options, request);
      }
      /// <summary>
      /// The RPC returning the operational system of the runtime.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRuntimeOperationalSystemReply GetRuntimeOperationalSystem(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetRuntimeOperationalSystem.
        return GetRuntimeOperationalSystem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the operational system of the runtime.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRuntimeOperationalSystemReply GetRuntimeOperationalSystem(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest request, grpc::CallOptions options)
      {
        // Blocking GetRuntimeOperationalSystem on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetRuntimeOperationalSystem, null, options, request);
      }
      /// <summary>
      /// The RPC returning the operational system of the runtime.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystemAsync(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetRuntimeOperationalSystem with loose arguments.
        return GetRuntimeOperationalSystemAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the operational system of the runtime.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystemAsync(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetRuntimeOperationalSystem.
        return CallInvoker.AsyncUnaryCall(__Method_GetRuntimeOperationalSystem, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Windows system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRuntimeWindowsReply IsRuntimeWindows(global::GrpcProto.Protos.IsRuntimeWindowsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking IsRuntimeWindows. A failed call throws rather than returning a reply, so a
        // caller never sees a default false for an unreachable server.
        return IsRuntimeWindows(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Windows system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRuntimeWindowsReply IsRuntimeWindows(global::GrpcProto.Protos.IsRuntimeWindowsRequest request, grpc::CallOptions options)
      {
        // Blocking IsRuntimeWindows on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_IsRuntimeWindows, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Windows system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRuntimeWindowsReply> IsRuntimeWindowsAsync(global::GrpcProto.Protos.IsRuntimeWindowsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async IsRuntimeWindows with loose arguments.
        return IsRuntimeWindowsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Windows system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRuntimeWindowsReply> IsRuntimeWindowsAsync(global::GrpcProto.Protos.IsRuntimeWindowsRequest request, grpc::CallOptions options)
      {
        // Non-blocking IsRuntimeWindows. It can run alongside IsRuntimeLinux, since the two are
        // independent calls.
        return CallInvoker.AsyncUnaryCall(__Method_IsRuntimeWindows, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Linux system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRuntimeLinuxReply IsRuntimeLinux(global::GrpcProto.Protos.IsRuntimeLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking IsRuntimeLinux. It throws on failure, like IsRuntimeWindows.
        return IsRuntimeLinux(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Linux system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRuntimeLinuxReply IsRuntimeLinux(global::GrpcProto.Protos.IsRuntimeLinuxRequest request, grpc::CallOptions options)
      {
        // Blocking IsRuntimeLinux on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_IsRuntimeLinux, null, options, request);
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Linux system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRuntimeLinuxReply> IsRuntimeLinuxAsync(global::GrpcProto.Protos.IsRuntimeLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async IsRuntimeLinux with loose arguments.
        return IsRuntimeLinuxAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if the runtime represents a Linux system.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRuntimeLinuxReply> IsRuntimeLinuxAsync(global::GrpcProto.Protos.IsRuntimeLinuxRequest request, grpc::CallOptions options)
      {
        // Non-blocking IsRuntimeLinux.
        return CallInvoker.AsyncUnaryCall(__Method_IsRuntimeLinux, null, options, request);
      }
      /// <summary>
      /// The RPC returning if save content into a file on filesystem with the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveRetentiveFileReply SaveRetentiveFile(global::GrpcProto.Protos.SaveRetentiveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking SaveRetentiveFile. If a deadline expires, the client gets DeadlineExceeded, but
        // the server may still have completed the write, so the outcome is unknown to the caller.
        return SaveRetentiveFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if save content into a file on filesystem with the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveRetentiveFileReply SaveRetentiveFile(global::GrpcProto.Protos.SaveRetentiveFileRequest request, grpc::CallOptions options)
      {
        // Blocking SaveRetentiveFile on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_SaveRetentiveFile, null, options, request);
      }
      /// <summary>
      /// The RPC returning if save content into a file on filesystem with the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveRetentiveFileReply> SaveRetentiveFileAsync(global::GrpcProto.Protos.SaveRetentiveFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async SaveRetentiveFile. Cancelling through the token has the same unknown-outcome risk
        // as a deadline.
        return SaveRetentiveFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if save content into a file on filesystem with the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveRetentiveFileReply> SaveRetentiveFileAsync(global::GrpcProto.Protos.SaveRetentiveFileRequest request, grpc::CallOptions options)
      {
        // Non-blocking SaveRetentiveFile. Await ResponseAsync before assuming the save finished.
        return CallInvoker.AsyncUnaryCall(__Method_SaveRetentiveFile, null, options, request);
      }
      /// <summary>
      /// The RPC returning a stream of replies if project run changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply> CheckProjectSettingsChangedStream(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // There is no blocking variant for the stream; both overloads return the call object. A
        // deadline set here bounds the whole stream, not each message, so a watch meant to stay
        // open should get no deadline or a long one, and the token should be used to stop it.
        return CheckProjectSettingsChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning a stream of replies if project run changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply> CheckProjectSettingsChangedStream(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest request, grpc::CallOptions options)
      {
        // Starts the server stream. Read replies with ResponseStream.MoveNext until it returns
        // false, which means the server ended the stream normally. A non-OK end surfaces as
        // RpcException from MoveNext. Disposing the call cancels the stream on the server side.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckProjectSettingsChangedStream, null, options, request);
      }
      /// <summary>
      /// The RPC returning the email list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEmailListReply GetEmailList(global::GrpcProto.Protos.GetEmailListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetEmailList.
        return GetEmailList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the email list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEmailListReply GetEmailList(global::GrpcProto.Protos.GetEmailListRequest request, grpc::CallOptions options)
      {
        // Blocking GetEmailList on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetEmailList, null, options, request);
      }
      /// <summary>
      /// The RPC returning the email list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEmailListReply> GetEmailListAsync(global::GrpcProto.Protos.GetEmailListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetEmailList with loose arguments.
        return GetEmailListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the email list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEmailListReply> GetEmailListAsync(global::GrpcProto.Protos.GetEmailListRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetEmailList.
        return CallInvoker.AsyncUnaryCall(__Method_GetEmailList, null, options, request);
      }
      /// <summary>
      /// The RPC returning the email settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEmailSettingsReply GetEmailSettings(global::GrpcProto.Protos.GetEmailSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetEmailSettings.
        return GetEmailSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the email settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEmailSettingsReply GetEmailSettings(global::GrpcProto.Protos.GetEmailSettingsRequest request, grpc::CallOptions options)
      {
        // Blocking GetEmailSettings on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetEmailSettings, null, options, request);
      }
      /// <summary>
      /// The RPC returning the email settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEmailSettingsReply> GetEmailSettingsAsync(global::GrpcProto.Protos.GetEmailSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetEmailSettings with loose arguments.
        return GetEmailSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the email settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEmailSettingsReply> GetEmailSettingsAsync(global::GrpcProto.Protos.GetEmailSettingsRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetEmailSettings.
        return CallInvoker.AsyncUnaryCall(__Method_GetEmailSettings, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an email setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateEmailReply CreateEmail(global::GrpcProto.Protos.CreateEmailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking CreateEmail. The call is not retried here; calling again after a timeout may
        // create the entry twice if the first attempt reached the server.
        return CreateEmail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an email setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateEmailReply CreateEmail(global::GrpcProto.Protos.CreateEmailRequest request, grpc::CallOptions options)
      {
        // Blocking CreateEmail on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_CreateEmail, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an email setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateEmailReply> CreateEmailAsync(global::GrpcProto.Protos.CreateEmailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async CreateEmail with loose arguments.
        return CreateEmailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an email setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateEmailReply> CreateEmailAsync(global::GrpcProto.Protos.CreateEmailRequest request, grpc::CallOptions options)
      {
        // Non-blocking CreateEmail.
        return CallInvoker.AsyncUnaryCall(__Method_CreateEmail, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an email setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteEmailReply DeleteEmail(global::GrpcProto.Protos.DeleteEmailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking DeleteEmail.
        return DeleteEmail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an email setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteEmailReply DeleteEmail(global::GrpcProto.Protos.DeleteEmailRequest request, grpc::CallOptions options)
      {
        // Blocking DeleteEmail on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteEmail, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an email setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteEmailReply> DeleteEmailAsync(global::GrpcProto.Protos.DeleteEmailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async DeleteEmail with loose arguments.
        return DeleteEmailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an email setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteEmailReply> DeleteEmailAsync(global::GrpcProto.Protos.DeleteEmailRequest request, grpc::CallOptions options)
      {
        // Non-blocking DeleteEmail.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteEmail, null, options, request);
      }
      /// <summary>
      /// The RPC returning the WhatsApp list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetWhatsAppListReply GetWhatsAppList(global::GrpcProto.Protos.GetWhatsAppListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetWhatsAppList.
        return GetWhatsAppList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the WhatsApp list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetWhatsAppListReply GetWhatsAppList(global::GrpcProto.Protos.GetWhatsAppListRequest request, grpc::CallOptions options)
      {
        // Blocking GetWhatsAppList on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetWhatsAppList, null, options, request);
      }
      /// <summary>
      /// The RPC returning the WhatsApp list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetWhatsAppListReply> GetWhatsAppListAsync(global::GrpcProto.Protos.GetWhatsAppListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetWhatsAppList with loose arguments.
        return GetWhatsAppListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the WhatsApp list of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetWhatsAppListReply> GetWhatsAppListAsync(global::GrpcProto.Protos.GetWhatsAppListRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetWhatsAppList.
        return CallInvoker.AsyncUnaryCall(__Method_GetWhatsAppList, null, options, request);
      }
      /// <summary>
      /// The RPC returning the WhatsApp settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetWhatsAppSettingsReply GetWhatsAppSettings(global::GrpcProto.Protos.GetWhatsAppSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetWhatsAppSettings.
        return GetWhatsAppSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the WhatsApp settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetWhatsAppSettingsReply GetWhatsAppSettings(global::GrpcProto.Protos.GetWhatsAppSettingsRequest request, grpc::CallOptions options)
      {
        // Blocking GetWhatsAppSettings on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_GetWhatsAppSettings, null, options, request);
      }
      /// <summary>
      /// The RPC returning the WhatsApp settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetWhatsAppSettingsReply> GetWhatsAppSettingsAsync(global::GrpcProto.Protos.GetWhatsAppSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetWhatsAppSettings with loose arguments.
        return GetWhatsAppSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning the WhatsApp settings of the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetWhatsAppSettingsReply> GetWhatsAppSettingsAsync(global::GrpcProto.Protos.GetWhatsAppSettingsRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetWhatsAppSettings.
        return CallInvoker.AsyncUnaryCall(__Method_GetWhatsAppSettings, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateWhatsAppReply CreateWhatsApp(global::GrpcProto.Protos.CreateWhatsAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking CreateWhatsApp. Repeating it after a timeout may duplicate the entry, as with
        // CreateEmail.
        return CreateWhatsApp(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateWhatsAppReply CreateWhatsApp(global::GrpcProto.Protos.CreateWhatsAppRequest request, grpc::CallOptions options)
      {
        // Blocking CreateWhatsApp on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_CreateWhatsApp, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateWhatsAppReply> CreateWhatsAppAsync(global::GrpcProto.Protos.CreateWhatsAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async CreateWhatsApp with loose arguments.
        return CreateWhatsAppAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been created in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateWhatsAppReply> CreateWhatsAppAsync(global::GrpcProto.Protos.CreateWhatsAppRequest request, grpc::CallOptions options)
      {
        // Non-blocking CreateWhatsApp.
        return CallInvoker.AsyncUnaryCall(__Method_CreateWhatsApp, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteWhatsAppReply DeleteWhatsApp(global::GrpcProto.Protos.DeleteWhatsAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking DeleteWhatsApp.
        return DeleteWhatsApp(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteWhatsAppReply DeleteWhatsApp(global::GrpcProto.Protos.DeleteWhatsAppRequest request, grpc::CallOptions options)
      {
        // Blocking DeleteWhatsApp on explicit options.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteWhatsApp, null, options, request);
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteWhatsAppReply> DeleteWhatsAppAsync(global::GrpcProto.Protos.DeleteWhatsAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async DeleteWhatsApp with loose arguments.
        return DeleteWhatsAppAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RPC returning if an WhatsApp setting has been deleted in the given runtime connection.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteWhatsAppReply> DeleteWhatsAppAsync(global::GrpcProto.Protos.DeleteWhatsAppRequest request, grpc::CallOptions options)
      {
        // Non-blocking DeleteWhatsApp.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteWhatsApp, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override HelpersClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a reconfigured client, for example one with
        // interceptors added. It depends on the protected configuration constructor; without this
        // override the derived copy could not be a HelpersClient.
        return new HelpersClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(HelpersBase serviceImpl)
    {
      // Registers all twenty-two RPCs, including ones the implementation does not override; those
      // answer Unimplemented through the base methods. Each handler is a delegate bound to
      // serviceImpl, so one instance serves every call concurrently, and its state must tolerate
      // parallel calls. A null serviceImpl fails here while the method groups are converted.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_HasRuntimeConnection, serviceImpl.HasRuntimeConnection)
          .AddMethod(__Method_GetInstallPath, serviceImpl.GetInstallPath)
          .AddMethod(__Method_GetAppPath, serviceImpl.GetAppPath)
          .AddMethod(__Method_GetProjectPath, serviceImpl.GetProjectPath)
          .AddMethod(__Method_GetProjectFile, serviceImpl.GetProjectFile)
          .AddMethod(__Method_GetStartupScreenName, serviceImpl.GetStartupScreenName)
          .AddMethod(__Method_GetRTTimeZoneInfo, serviceImpl.GetRTTimeZoneInfo)
          .AddMethod(__Method_GetRedundancyInfo, serviceImpl.GetRedundancyInfo)
          .AddMethod(__Method_GetLicenseSerialNumber, serviceImpl.GetLicenseSerialNumber)
          .AddMethod(__Method_GetRuntimeOperationalSystem, serviceImpl.GetRuntimeOperationalSystem)
          .AddMethod(__Method_IsRuntimeWindows, serviceImpl.IsRuntimeWindows)
          .AddMethod(__Method_IsRuntimeLinux, serviceImpl.IsRuntimeLinux)
          .AddMethod(__Method_SaveRetentiveFile, serviceImpl.SaveRetentiveFile)
          .AddMethod(__Method_CheckProjectSettingsChangedStream, serviceImpl.CheckProjectSettingsChangedStream)
          .AddMethod(__Method_GetEmailList, serviceImpl.GetEmailList)
          .AddMethod(__Method_GetEmailSettings, serviceImpl.GetEmailSettings)
          .AddMethod(__Method_CreateEmail, serviceImpl.CreateEmail)
          .AddMethod(__Method_DeleteEmail, serviceImpl.DeleteEmail)
          .AddMethod(__Method_GetWhatsAppList, serviceImpl.GetWhatsAppList)
          .AddMethod(__Method_GetWhatsAppSettings, serviceImpl.GetWhatsAppSettings)
          .AddMethod(__Method_CreateWhatsApp, serviceImpl.CreateWhatsApp)
          .AddMethod(__Method_DeleteWhatsApp, serviceImpl.DeleteWhatsApp).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, HelpersBase serviceImpl)
    {
      // The null check matters because converting serviceImpl.HasRuntimeConnection to a delegate
      // on a null instance throws NullReferenceException. A null serviceImpl registers only the
      // method descriptors with null handlers, which a binder can use to learn the service's
      // methods without an implementation.
      serviceBinder.AddMethod(__Method_HasRuntimeConnection, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.HasRuntimeConnectionRequest, global::GrpcProto.Protos.HasRuntimeConnectionReply>(serviceImpl.HasRuntimeConnection));
      // Same pattern for GetInstallPath: descriptor always, handler only when an implementation is
      // given.
      serviceBinder.AddMethod(__Method_GetInstallPath, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetInstallPathRequest, global::GrpcProto.Protos.GetInstallPathReply>(serviceImpl.GetInstallPath));
      serviceBinder.AddMethod(__Method_GetAppPath, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAppPathRequest, global::GrpcProto.Protos.GetAppPathReply>(serviceImpl.GetAppPath));
      serviceBinder.AddMethod(__Method_GetProjectPath, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetProjectPathRequest, global::GrpcProto.Protos.GetProjectPathReply>(serviceImpl.GetProjectPath));
      serviceBinder.AddMethod(__Method_GetProjectFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetProjectFileRequest, global::GrpcProto.Protos.GetProjectFileReply>(serviceImpl.GetProjectFile));
      serviceBinder.AddMethod(__Method_GetStartupScreenName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetStartupScreenNameRequest, global::GrpcProto.Protos.GetStartupScreenNameReply>(serviceImpl.GetStartupScreenName));
      serviceBinder.AddMethod(__Method_GetRTTimeZoneInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRTTimeZoneInfoRequest, global::GrpcProto.Protos.GetRTTimeZoneInfoReply>(serviceImpl.GetRTTimeZoneInfo));
      serviceBinder.AddMethod(__Method_GetRedundancyInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRedundancyInfoRequest, global::GrpcProto.Protos.GetRedundancyInfoReply>(serviceImpl.GetRedundancyInfo));
      serviceBinder.AddMethod(__Method_GetLicenseSerialNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetLicenseSerialNumberRequest, global::GrpcProto.Protos.GetLicenseSerialNumberReply>(serviceImpl.GetLicenseSerialNumber));
      serviceBinder.AddMethod(__Method_GetRuntimeOperationalSystem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest, global::GrpcProto.Protos.GetRuntimeOperationalSystemReply>(serviceImpl.GetRuntimeOperationalSystem));
      serviceBinder.AddMethod(__Method_IsRuntimeWindows, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsRuntimeWindowsRequest, global::GrpcProto.Protos.IsRuntimeWindowsReply>(serviceImpl.IsRuntimeWindows));
      serviceBinder.AddMethod(__Method_IsRuntimeLinux, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsRuntimeLinuxRequest, global::GrpcProto.Protos.IsRuntimeLinuxReply>(serviceImpl.IsRuntimeLinux));
      serviceBinder.AddMethod(__Method_SaveRetentiveFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveRetentiveFileRequest, global::GrpcProto.Protos.SaveRetentiveFileReply>(serviceImpl.SaveRetentiveFile));
      // The stream needs the ServerStreamingServerMethod delegate type, which matches the
      // handler's extra responseStream parameter. Using UnaryServerMethod here would not compile
      // against CheckProjectSettingsChangedStream's signature.
      serviceBinder.AddMethod(__Method_CheckProjectSettingsChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest, global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply>(serviceImpl.CheckProjectSettingsChangedStream));
      // From here the e-mail group is registered, in the same order as the descriptors above.
      serviceBinder.AddMethod(__Method_GetEmailList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetEmailListRequest, global::GrpcProto.Protos.GetEmailListReply>(serviceImpl.GetEmailList));
      serviceBinder.AddMethod(__Method_GetEmailSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetEmailSettingsRequest, global::GrpcProto.Protos.GetEmailSettingsReply>(serviceImpl.GetEmailSettings));
      serviceBinder.AddMethod(__Method_CreateEmail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateEmailRequest, global::GrpcProto.Protos.CreateEmailReply>(serviceImpl.CreateEmail));
      serviceBinder.AddMethod(__Method_DeleteEmail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteEmailRequest, global::GrpcProto.Protos.DeleteEmailReply>(serviceImpl.DeleteEmail));
      // From here the WhatsApp group is registered, mirroring the e-mail group.
      serviceBinder.AddMethod(__Method_GetWhatsAppList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetWhatsAppListRequest, global::GrpcProto.Protos.GetWhatsAppListReply>(serviceImpl.GetWhatsAppList));
      serviceBinder.AddMethod(__Method_GetWhatsAppSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetWhatsAppSettingsRequest, global::GrpcProto.Protos.GetWhatsAppSettingsReply>(serviceImpl.GetWhatsAppSettings));
      serviceBinder.AddMethod(__Method_CreateWhatsApp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateWhatsAppRequest, global::GrpcProto.Protos.CreateWhatsAppReply>(serviceImpl.CreateWhatsApp));
      // The last registration. A new RPC must be added both here and in the builder-based
      // BindService above, or one hosting path will route it as unknown.
      serviceBinder.AddMethod(__Method_DeleteWhatsApp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteWhatsAppRequest, global::GrpcProto.Protos.DeleteWhatsAppReply>(serviceImpl.DeleteWhatsApp));
    }

  }
}
#endregion
