#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    /// <summary>
    /// Bare service name with no proto package prefix. Each Method below joins it with its own
    /// method name to form the wire path, so "SetMasterServer" travels as
    /// "/MasterListener/SetMasterServer". Server and client must agree on this exact,
    /// case-sensitive string, so renaming it breaks calls to and from any peer that still uses the
    /// old name.
    /// </summary>
    static readonly string __ServiceName = "MasterListener";

    /// <summary>
    /// Caches one answer per message type. C# gives each closed generic type its own copy of a
    /// static field, so __Helper_MessageCache&lt;SetMasterServerRequest&gt; and
    /// __Helper_MessageCache&lt;SetMasterServerReply&gt; each run the check below once, on first
    /// use. Later reads are a plain field load with no reflection.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements Google.Protobuf.IBufferMessage, the protobuf interface for messages
      /// that parse from ParseContext and write to WriteContext. IsAssignableFrom tests T against
      /// that interface through its TypeInfo. Because the field is static readonly, the result is
      /// fixed for the life of the process for each T.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Built from __Helper_SerializeMessage and a lambda that passes the DeserializationContext to
    /// __Helper_DeserializeMessage along with SetMasterServerRequest.Parser. That Parser argument
    /// is what makes the decoded object the concrete request type. Marshallers.Create wraps the two
    /// delegates into one Marshaller, which __Method_SetMasterServer uses for its request side.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerRequest> __Marshaller_MasterListener_SetMasterServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerRequest.Parser));
    /// <summary>
    /// Reply side of the same RPC: the server encodes SetMasterServerReply with it, and the client
    /// decodes with SetMasterServerReply.Parser. If this lambda pointed at another type's Parser,
    /// the client would read valid reply bytes as the wrong message, giving mismatched fields or a
    /// parse exception instead of the expected reply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerReply> __Marshaller_MasterListener_SetMasterServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerReply.Parser));
    /// <summary>
    /// Marshallers must be declared above the Method fields that read them. Static field
    /// initializers run in textual order, so a Method built before its marshaller's initializer ran
    /// would capture null. A new RPC therefore adds its request and reply lines to this block
    /// before its Method field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerRequest> __Marshaller_MasterListener_StopRedundancyServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerReply> __Marshaller_MasterListener_StopRedundancyServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerReply.Parser));
    /// <summary>
    /// Request marshaller for HasMasterConfigured. It is created once when the class initializes,
    /// and the same instance serves every call of that RPC.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredRequest> __Marshaller_MasterListener_HasMasterConfiguredRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredReply> __Marshaller_MasterListener_HasMasterConfiguredReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredReply.Parser));
    /// <summary>
    /// ServerStatus pair. As with each pair in this block, the request line comes first and the
    /// reply line second, matching the order of the type arguments of the Method that uses them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusRequest> __Marshaller_MasterListener_ServerStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusReply> __Marshaller_MasterListener_ServerStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusReply.Parser));
    /// <summary>
    /// GetServerVersion marshallers. Each message type appears in exactly one marshaller field
    /// here, so editing the pair for one RPC cannot change how another RPC's messages are encoded.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionRequest> __Marshaller_MasterListener_GetServerVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionReply> __Marshaller_MasterListener_GetServerVersionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionReply.Parser));
    /// <summary>
    /// Request marshaller for IsRedundancyServerLinux. Its Parser decodes the incoming bytes into
    /// IsRedundancyServerLinuxRequest; fields the sender left unset read as their protobuf
    /// defaults.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest> __Marshaller_MasterListener_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Marshaller_MasterListener_IsRedundancyServerLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser));
    /// <summary>
    /// SynchronizeTagValue, SendTagValues and ProcessTagValues each get separate request and reply
    /// marshallers, because a Parser is bound to exactly one message type and cannot decode
    /// another.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueRequest> __Marshaller_MasterListener_SynchronizeTagValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueReply> __Marshaller_MasterListener_SynchronizeTagValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueReply.Parser));
    /// <summary>
    /// SendTagValues request marshaller; the Method at the matching position below reads it
    /// together with the reply marshaller on the next line.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesRequest> __Marshaller_MasterListener_SendTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesReply> __Marshaller_MasterListener_SendTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesRequest> __Marshaller_MasterListener_ProcessTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesReply> __Marshaller_MasterListener_ProcessTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesReply.Parser));
    /// <summary>
    /// Add, Clear and Remove for dynamic tags each have their own request and reply types, each
    /// decoded by the Parser named in its lambda.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest> __Marshaller_MasterListener_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Marshaller_MasterListener_AddDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest> __Marshaller_MasterListener_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Marshaller_MasterListener_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest> __Marshaller_MasterListener_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Marshaller_MasterListener_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// UploadHistoryFile is unary, so the whole upload is one request message, encoded in a single
    /// pass by this marshaller. Its size is bounded by the receive message limit of the channel or
    /// server, not by anything in this class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileRequest> __Marshaller_MasterListener_UploadHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileReply> __Marshaller_MasterListener_UploadHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileReply.Parser));
    /// <summary>
    /// GetHistoryFilesNames is unary: one request and one reply per call, each passing through this
    /// pair once.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesRequest> __Marshaller_MasterListener_GetHistoryFilesNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Marshaller_MasterListener_GetHistoryFilesNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser));
    /// <summary>
    /// Request marshaller for a server-streaming RPC. It runs once per call, while the reply
    /// marshaller on the next line runs once for each message the server writes to the stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest> __Marshaller_MasterListener_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser));
    /// <summary>
    /// Decodes each streamed DownloadParcialHistoryFilesReply on the client in arrival order. For
    /// example, a call that streams ten replies invokes this deserializer ten times.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Marshaller_MasterListener_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesRequest> __Marshaller_MasterListener_DownloadHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesReply> __Marshaller_MasterListener_DownloadHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser));
    /// <summary>
    /// GetProprietaryFilesInfo pair, used by a unary Method.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest> __Marshaller_MasterListener_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Marshaller_MasterListener_GetProprietaryFilesInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser));
    /// <summary>
    /// Alarm history upload request. History, alarm, event and recipe uploads and downloads all use
    /// distinct message types, so each needs its own marshaller here.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest> __Marshaller_MasterListener_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Marshaller_MasterListener_UploadAlarmHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser));
    /// <summary>
    /// Request marshaller for streamed alarm file downloads. Like the other streaming requests, it
    /// is decoded once at the start of the call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesRequest> __Marshaller_MasterListener_DownloadAlarmFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesReply> __Marshaller_MasterListener_DownloadAlarmFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileRequest> __Marshaller_MasterListener_UploadEventHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileReply> __Marshaller_MasterListener_UploadEventHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileReply.Parser));
    /// <summary>
    /// Event file download request, paired with the reply marshaller on the next line that runs for
    /// each streamed event reply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesRequest> __Marshaller_MasterListener_DownloadEventFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesReply> __Marshaller_MasterListener_DownloadEventFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesReply.Parser));
    /// <summary>
    /// The project RPCs start here: running project info and name, setting the name and path, save,
    /// load and last project. Each has its own request and reply pair.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoRequest> __Marshaller_MasterListener_GetRunningProjectInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoReply> __Marshaller_MasterListener_GetRunningProjectInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameRequest> __Marshaller_MasterListener_GetRunningProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameReply> __Marshaller_MasterListener_GetRunningProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameRequest> __Marshaller_MasterListener_SetProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameReply> __Marshaller_MasterListener_SetProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathRequest> __Marshaller_MasterListener_SetProjectsPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathReply> __Marshaller_MasterListener_SetProjectsPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectRequest> __Marshaller_MasterListener_SaveProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectReply> __Marshaller_MasterListener_SaveProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectRequest> __Marshaller_MasterListener_LoadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectReply> __Marshaller_MasterListener_LoadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectRequest> __Marshaller_MasterListener_GetLastProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectReply> __Marshaller_MasterListener_GetLastProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectReply.Parser));
    /// <summary>
    /// Type names such as DownloadRedudancyProjectRequest must match the message classes exactly as
    /// declared, because the lambda reads the static Parser member of that exact type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectRequest> __Marshaller_MasterListener_DownloadRedudancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Marshaller_MasterListener_DownloadRedudancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectRequest> __Marshaller_MasterListener_RequestRedundancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectReply> __Marshaller_MasterListener_RequestRedundancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectReply.Parser));
    /// <summary>
    /// SendProjectSettings pair; its counterpart GetProjectSettings follows with its own request
    /// and reply types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsRequest> __Marshaller_MasterListener_SendProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsReply> __Marshaller_MasterListener_SendProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsRequest> __Marshaller_MasterListener_GetProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsReply> __Marshaller_MasterListener_GetProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsReply.Parser));
    /// <summary>
    /// SetLoggerPath request marshaller, used by a unary Method.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathRequest> __Marshaller_MasterListener_SetLoggerPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathReply> __Marshaller_MasterListener_SetLoggerPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathReply.Parser));
    /// <summary>
    /// Recipe file upload request, a single unary message like the other uploads.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileRequest> __Marshaller_MasterListener_UploadRecipeFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileReply> __Marshaller_MasterListener_UploadRecipeFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileReply.Parser));
    /// <summary>
    /// Recipe download request, decoded once per streaming call before the server starts writing
    /// replies.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesRequest> __Marshaller_MasterListener_DownloadRecipeFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesReply> __Marshaller_MasterListener_DownloadRecipeFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesReply.Parser));
    /// <summary>
    /// Last pair in the block. GetRedundancyLicenseInfo's Method field is likewise declared last,
    /// after every marshaller it depends on has been initialized.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest> __Marshaller_MasterListener_GetRedundancyLicenseInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> __Marshaller_MasterListener_GetRedundancyLicenseInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply.Parser));

    /// <summary>
    /// Unary Method: one SetMasterServerRequest in, one SetMasterServerReply out. Its FullName is
    /// "/MasterListener/SetMasterServer", built from __ServiceName and the string here. The server
    /// matches that string, not the field name, so it must equal the RPC name in the proto
    /// definition. Client calls pass this field to CallInvoker.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply> __Method_SetMasterServer = new grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterServer",
        __Marshaller_MasterListener_SetMasterServerRequest,
        __Marshaller_MasterListener_SetMasterServerReply);

    /// <summary>
    /// StopRedundancyServer as a unary call. If the server handler throws, or the service never
    /// overrides it, the client's call ends with an RpcException carrying the status instead of a
    /// reply.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_MasterListener_StopRedundancyServerRequest,
        __Marshaller_MasterListener_StopRedundancyServerReply);

    /// <summary>
    /// The marshaller arguments must come in request-then-reply order. The constructor's parameters
    /// are typed by TRequest and TResponse, so swapping them fails to compile rather than failing
    /// at runtime.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_MasterListener_HasMasterConfiguredRequest,
        __Marshaller_MasterListener_HasMasterConfiguredReply);

    /// <summary>
    /// ServerStatus descriptor. Both the blocking and the async client overloads below read this
    /// one field, so both use the same path and marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply> __Method_ServerStatus = new grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ServerStatus",
        __Marshaller_MasterListener_ServerStatusRequest,
        __Marshaller_MasterListener_ServerStatusReply);

    /// <summary>
    /// Method objects expose read-only properties and can be shared across all calls and clients,
    /// which is why one static readonly instance per RPC is enough.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_MasterListener_GetServerVersionRequest,
        __Marshaller_MasterListener_GetServerVersionReply);

    /// <summary>
    /// Travels as "/MasterListener/IsRedundancyServerLinux"; the call type is Unary, so the client
    /// receives exactly one reply or an error status.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_MasterListener_IsRedundancyServerLinuxRequest,
        __Marshaller_MasterListener_IsRedundancyServerLinuxReply);

    /// <summary>
    /// The tag synchronization RPCs are unary: each call carries one request message and waits for
    /// one reply.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_MasterListener_SynchronizeTagValueRequest,
        __Marshaller_MasterListener_SynchronizeTagValueReply);

    /// <summary>
    /// SendTagValues descriptor. Its name string and marshaller pair must stay consistent with the
    /// server's implementation of the same RPC.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_MasterListener_SendTagValuesRequest,
        __Marshaller_MasterListener_SendTagValuesReply);

    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_MasterListener_ProcessTagValuesRequest,
        __Marshaller_MasterListener_ProcessTagValuesReply);

    /// <summary>
    /// Dynamic tag descriptors, all unary. Add, Clear and Remove are separate paths, so the server
    /// picks a different handler for each.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_MasterListener_AddDynamicTagToRedundantRequest,
        __Marshaller_MasterListener_AddDynamicTagToRedundantReply);

    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_MasterListener_ClearDynamicTagToRedundantRequest,
        __Marshaller_MasterListener_ClearDynamicTagToRedundantReply);

    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_MasterListener_RemoveDynamicTagToRedundantRequest,
        __Marshaller_MasterListener_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// UploadHistoryFile is unary, unlike the history downloads below, which stream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_MasterListener_UploadHistoryFileRequest,
        __Marshaller_MasterListener_UploadHistoryFileReply);

    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_MasterListener_GetHistoryFilesNamesRequest,
        __Marshaller_MasterListener_GetHistoryFilesNamesReply);

    /// <summary>
    /// ServerStreaming: the client sends one DownloadParcialHistoryFilesRequest and reads zero or
    /// more DownloadParcialHistoryFilesReply messages until the server handler's Task completes.
    /// The RPC name ends in "Stream" but the message types do not, and only the name string travels
    /// on the wire.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_MasterListener_DownloadParcialHistoryFilesRequest,
        __Marshaller_MasterListener_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// Whole-history download, also ServerStreaming. The client reads DownloadHistoryFilesReply
    /// messages one at a time from the response stream. When the server handler finishes, the
    /// stream ends with its final status.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_MasterListener_DownloadHistoryFilesRequest,
        __Marshaller_MasterListener_DownloadHistoryFilesReply);

    /// <summary>
    /// GetProprietaryFilesInfo is unary, with one info reply per request.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_MasterListener_GetProprietaryFilesInfoRequest,
        __Marshaller_MasterListener_GetProprietaryFilesInfoReply);

    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_MasterListener_UploadAlarmHistoryFileRequest,
        __Marshaller_MasterListener_UploadAlarmHistoryFileReply);

    /// <summary>
    /// Alarm file stream. MethodType.ServerStreaming keeps the call open for several replies;
    /// changing it to Unary would mismatch peers that expect a stream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_MasterListener_DownloadAlarmFilesRequest,
        __Marshaller_MasterListener_DownloadAlarmFilesReply);

    /// <summary>
    /// UploadEventHistoryFile, unary like the other uploads.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_MasterListener_UploadEventHistoryFileRequest,
        __Marshaller_MasterListener_UploadEventHistoryFileReply);

    /// <summary>
    /// Event file download stream; the reply marshaller runs once for each event reply the server
    /// writes.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply> __Method_DownloadEventFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEventFilesStream",
        __Marshaller_MasterListener_DownloadEventFilesRequest,
        __Marshaller_MasterListener_DownloadEventFilesReply);

    /// <summary>
    /// GetRunningProjectInfo, unary.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_MasterListener_GetRunningProjectInfoRequest,
        __Marshaller_MasterListener_GetRunningProjectInfoReply);

    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_MasterListener_GetRunningProjectNameRequest,
        __Marshaller_MasterListener_GetRunningProjectNameReply);

    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply> __Method_SetProjectName = new grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectName",
        __Marshaller_MasterListener_SetProjectNameRequest,
        __Marshaller_MasterListener_SetProjectNameReply);

    /// <summary>
    /// SetProjectsPath descriptor; the path value itself travels inside SetProjectsPathRequest.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_MasterListener_SetProjectsPathRequest,
        __Marshaller_MasterListener_SetProjectsPathReply);

    static readonly grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply> __Method_SaveProject = new grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_MasterListener_SaveProjectRequest,
        __Marshaller_MasterListener_SaveProjectReply);

    static readonly grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply> __Method_LoadProject = new grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_MasterListener_LoadProjectRequest,
        __Marshaller_MasterListener_LoadProjectReply);

    static readonly grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply> __Method_GetLastProject = new grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_MasterListener_GetLastProjectRequest,
        __Marshaller_MasterListener_GetLastProjectReply);

    /// <summary>
    /// DownloadRedudancyProject is unary despite its name: the reply arrives as one message, not as
    /// a stream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_MasterListener_DownloadRedudancyProjectRequest,
        __Marshaller_MasterListener_DownloadRedudancyProjectReply);

    static readonly grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_MasterListener_RequestRedundancyProjectRequest,
        __Marshaller_MasterListener_RequestRedundancyProjectReply);

    /// <summary>
    /// SendProjectSettings and GetProjectSettings are separate unary RPCs with separate paths and
    /// message types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_MasterListener_SendProjectSettingsRequest,
        __Marshaller_MasterListener_SendProjectSettingsReply);

    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_MasterListener_GetProjectSettingsRequest,
        __Marshaller_MasterListener_GetProjectSettingsReply);

    static readonly grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_MasterListener_SetLoggerPathRequest,
        __Marshaller_MasterListener_SetLoggerPathReply);

    static readonly grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_MasterListener_UploadRecipeFileRequest,
        __Marshaller_MasterListener_UploadRecipeFileReply);

    /// <summary>
    /// Recipe downloads use ServerStreaming, like the history, alarm and event downloads.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply> __Method_DownloadRecipeFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadRecipeFilesStream",
        __Marshaller_MasterListener_DownloadRecipeFilesRequest,
        __Marshaller_MasterListener_DownloadRecipeFilesReply);

    /// <summary>
    /// Final descriptor. Its string "GetRedundancyLicenseInfo" forms the path
    /// "/MasterListener/GetRedundancyLicenseInfo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> __Method_GetRedundancyLicenseInfo = new grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundancyLicenseInfo",
        __Marshaller_MasterListener_GetRedundancyLicenseInfoRequest,
        __Marshaller_MasterListener_GetRedundancyLicenseInfoReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 selects the first service declared in the proto file behind MasterReflection. This
      // only describes MasterListener while it is the first service in that file; adding another
      // service before it would change what this property returns.
      get { return global::GrpcProto.Protos.MasterReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of MasterListener</summary>
    [grpc::BindServiceMethod(typeof(MasterListener), "BindService")]
    public abstract class MasterListenerBase
    {
      /// <summary>
      /// Default handler: throws RpcException with StatusCode.Unimplemented and empty detail text,
      /// which the runtime reports to the caller as that status. A service overrides it, uses the
      /// request and context, and returns a Task that completes with the reply. The exception is
      /// thrown synchronously, before any Task exists.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overrides do not need to call base; doing so would only rethrow the Unimplemented status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// In an override, context exposes the caller's deadline, cancellation token and request
      /// headers, and lets the handler set response trailers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handlers for separate calls can run at the same time, so an override that touches shared
      /// state needs its own synchronization.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ServerStatusReply> ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override that throws RpcException sets the exact status the caller sees; any other
      /// exception ends the call with StatusCode.Unknown.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Left as is, SynchronizeTagValue answers every call with Unimplemented, which the client
      /// sees as an RpcException with that code.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendTagValuesReply> SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The base method never touches request or context; the only behaviour it has is reporting
      /// the RPC as unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Streaming handler: returns a plain Task, and replies go out through
      /// responseStream.WriteAsync. Only one write may be pending at a time, so each WriteAsync
      /// must be awaited before the next. The stream ends when the returned Task completes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Writes after the returned Task completes fail, so an override should finish its last
      /// WriteAsync before returning.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Checking context.CancellationToken between writes lets a long transfer stop once the
      /// client cancels or the deadline passes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadAlarmFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadEventHistoryFileReply> UploadEventHistoryFile(global::GrpcProto.Protos.UploadEventHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Event streaming handler. Returning without any writes sends zero replies followed by the
      /// final status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadEventFilesStream(global::GrpcProto.Protos.DownloadEventFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadEventFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectInfoReply> GetRunningProjectInfo(global::GrpcProto.Protos.GetRunningProjectInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectNameReply> GetRunningProjectName(global::GrpcProto.Protos.GetRunningProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectNameReply> SetProjectName(global::GrpcProto.Protos.SetProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectsPathReply> SetProjectsPath(global::GrpcProto.Protos.SetProjectsPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveProjectReply> SaveProject(global::GrpcProto.Protos.SaveProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadProjectReply> LoadProject(global::GrpcProto.Protos.LoadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetLastProjectReply> GetLastProject(global::GrpcProto.Protos.GetLastProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary despite the download name, so an override returns the whole project in one
      /// DownloadRedudancyProjectReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(global::GrpcProto.Protos.DownloadRedudancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RequestRedundancyProjectReply> RequestRedundancyProject(global::GrpcProto.Protos.RequestRedundancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendProjectSettingsReply> SendProjectSettings(global::GrpcProto.Protos.SendProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectSettingsReply> GetProjectSettings(global::GrpcProto.Protos.GetProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetLoggerPathReply> SetLoggerPath(global::GrpcProto.Protos.SetLoggerPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFile(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Recipe streaming handler. Each WriteAsync sends one DownloadRecipeFilesReply, encoded by
      /// its marshaller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadRecipeFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Last default handler; like the rest, it reports Unimplemented until a subclass overrides
      /// it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MasterListener</summary>
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      /// <summary>Creates a new client for MasterListener</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public MasterListenerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MasterListener that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public MasterListenerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected MasterListenerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected MasterListenerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Blocking convenience overload: packs headers, deadline and cancellation token into
      /// CallOptions and forwards to the CallOptions overload. With all defaults, it sends no extra
      /// metadata, sets no deadline and passes a token that never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline is an absolute point in time, not a duration. For example, deadline:
        // DateTime.UtcNow.AddSeconds(5) ends the call with DeadlineExceeded if no reply arrives
        // within five seconds.
        return SetMasterServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Virtual like the other client methods, so a test double built with the protected
      /// parameterless constructor can override it without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply arrives or the call fails; a
        // non-OK status is thrown as RpcException. The null host argument leaves the target to the
        // channel.
        return CallInvoker.BlockingUnaryCall(__Method_SetMasterServer, null, options, request);
      }
      /// <summary>
      /// Async convenience overload. It takes the same optional arguments as the blocking form and
      /// also folds them into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMasterServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns as soon as the call has started, without waiting for the server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall exposes ResponseAsync for the reply and ResponseHeadersAsync
        // for headers. Disposing it before completion cancels the call, and awaiting it directly
        // yields the reply or throws RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_SetMasterServer, null, options, request);
      }
      /// <summary>
      /// Blocking StopRedundancyServer; like SetMasterServer, it funnels into the CallOptions
      /// overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRedundancyServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Accepts prebuilt CallOptions, useful when the same headers and deadline are reused across
      /// several calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
      {
        // Uses __Method_StopRedundancyServer, so it reaches "/MasterListener/StopRedundancyServer"
        // with that RPC's marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_StopRedundancyServer, null, options, request);
      }
      /// <summary>
      /// Async form. The caller owns the returned call object and should await or dispose it so the
      /// call's resources are released.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRedundancyServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
      {
        // Starts the call through the CallInvoker passed at construction, or one created from the
        // channel, and returns at once.
        return CallInvoker.AsyncUnaryCall(__Method_StopRedundancyServer, null, options, request);
      }
      /// <summary>
      /// Blocking HasMasterConfigured; a cancellationToken that fires while it waits ends the call
      /// with StatusCode.Cancelled, raised as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HasMasterConfigured(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CallOptions overload, which the convenience overload above calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
      {
        // Blocks until HasMasterConfiguredReply arrives, decoded with its marshaller.
        return CallInvoker.BlockingUnaryCall(__Method_HasMasterConfigured, null, options, request);
      }
      /// <summary>
      /// Async HasMasterConfigured, with optional headers sent as request metadata.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HasMasterConfiguredAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
      {
        // Returns AsyncUnaryCall<HasMasterConfiguredReply>, whose ResponseAsync completes with the
        // decoded reply.
        return CallInvoker.AsyncUnaryCall(__Method_HasMasterConfigured, null, options, request);
      }
      /// <summary>
      /// Blocking ServerStatus. A deadline set here bounds the whole call, including the connection
      /// wait and the server's handling.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Example: ServerStatus(req) builds CallOptions with null headers, a null deadline and
        // CancellationToken.None, then calls the overload below.
        return ServerStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
      {
        // A blocking call on a thread that must stay responsive stalls that thread until the
        // status reply or an error returns; ServerStatusAsync avoids this.
        return CallInvoker.BlockingUnaryCall(__Method_ServerStatus, null, options, request);
      }
      /// <summary>
      /// Async ServerStatus, the non-blocking counterpart of the methods above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ServerStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
      {
        // Same Method field as the blocking ServerStatus, so both forms hit
        // "/MasterListener/ServerStatus" with the same marshallers and reply type.
        return CallInvoker.AsyncUnaryCall(__Method_ServerStatus, null, options, request);
      }
    }

  }
}
#endregion
