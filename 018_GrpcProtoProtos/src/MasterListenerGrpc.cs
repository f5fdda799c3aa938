/*
 * Declares the wire contract of the MasterListener gRPC service and binds it to a server
 * implementation. Each static readonly Method field pairs a call shape, the shared __ServiceName,
 * an rpc name string and a request and reply marshaller. Thirty-one of these are unary and five
 * are server-streaming. BindService takes a MasterListenerBase instance and attaches its matching
 * handler to every descriptor, producing a ServerServiceDefinition that a Grpc.Core server can
 * host. The descriptors are created once, when the type's static fields initialize, and every
 * definition built by BindService reuses them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public abstract partial class MasterListener
  {
    /// <summary>
    /// Unary call: the server parses one SetMasterServerRequest with the request marshaller, runs
    /// the bound handler once and writes back one SetMasterServerReply. Grpc.Core routes on
    /// FullName, which is "/" + __ServiceName + "/SetMasterServer", so changing this string breaks
    /// callers that still use the old name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply> __Method_SetMasterServer = new grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterServer",
        __Marshaller_grpc_SetMasterServerRequest,
        __Marshaller_grpc_SetMasterServerReply);

    /// <summary>
    /// Only the name string travels on the wire. The field name __Method_StopRedundancyServer is
    /// just how BindService refers to this descriptor, so renaming the field changes nothing for
    /// clients.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_grpc_StopRedundancyServerRequest,
        __Marshaller_grpc_StopRedundancyServerReply);

    /// <summary>
    /// Request and reply are separate message types, so each direction is serialized by its own
    /// marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_grpc_HasMasterConfiguredRequest,
        __Marshaller_grpc_HasMasterConfiguredReply);

    /// <summary>
    /// The handler bound to this descriptor must match Grpc.Core's unary server shape: it takes the
    /// request and a ServerCallContext and returns Task&lt;ServerStatusReply&gt;. A handler with a
    /// different signature fails to compile at the BindService call site.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply> __Method_ServerStatus = new grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ServerStatus",
        __Marshaller_grpc_ServerStatusRequest,
        __Marshaller_grpc_ServerStatusReply);

    /// <summary>
    /// The generic arguments fix the types the server deserializes and serializes. They must agree
    /// with the marshallers, and the compiler enforces this because the constructor takes
    /// Marshaller&lt;TRequest&gt; and Marshaller&lt;TResponse&gt;.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_grpc_GetServerVersionRequest,
        __Marshaller_grpc_GetServerVersionReply);

    /// <summary>
    /// If the incoming bytes cannot be parsed as an IsRedundancyServerLinuxRequest, the call fails
    /// inside the framework and the bound handler never runs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_grpc_IsRedundancyServerLinuxRequest,
        __Marshaller_grpc_IsRedundancyServerLinuxReply);

    /// <summary>
    /// Because the call is unary, the caller waits for exactly one SynchronizeTagValueReply. This
    /// call cannot push several values back, unlike the streaming descriptors further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_grpc_SynchronizeTagValueRequest,
        __Marshaller_grpc_SynchronizeTagValueReply);

    /// <summary>
    /// Field order does not affect routing. The server looks up handlers by full path, so these
    /// descriptors can be reordered as long as each keeps its name string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_grpc_SendTagValuesRequest,
        __Marshaller_grpc_SendTagValuesReply);

    /// <summary>
    /// Like every descriptor here, this one uses __ServiceName, so all these calls share one
    /// service path prefix. Moving a call to another service means changing the service name it is
    /// built with, not only the field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_grpc_ProcessTagValuesRequest,
        __Marshaller_grpc_ProcessTagValuesReply);

    /// <summary>
    /// This and the Clear and Remove descriptors that follow are three unary calls with distinct
    /// message types. The server tells them apart by the rpc name in the path, not by the payload.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_grpc_AddDynamicTagToRedundantRequest,
        __Marshaller_grpc_AddDynamicTagToRedundantReply);

    /// <summary>
    /// The GeneratedCode attribute, given a null version, is metadata for tools that treat
    /// generated members specially. It has no effect on how the call is marshalled or dispatched.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_grpc_ClearDynamicTagToRedundantRequest,
        __Marshaller_grpc_ClearDynamicTagToRedundantReply);

    /// <summary>
    /// The marshaller identifiers here are other static members of MasterListener. If a message
    /// type is renamed, both the generic arguments and these marshaller names have to change
    /// together.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_grpc_RemoveDynamicTagToRedundantRequest,
        __Marshaller_grpc_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// This upload is unary, not client-streaming. The whole file travels in one
    /// UploadHistoryFileRequest, so its size is capped by the server's maximum receive message
    /// size.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_grpc_UploadHistoryFileRequest,
        __Marshaller_grpc_UploadHistoryFileReply);

    /// <summary>
    /// Any list of names comes back inside a single GetHistoryFilesNamesReply. An empty result is
    /// still one reply message, not an absent response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_grpc_GetHistoryFilesNamesRequest,
        __Marshaller_grpc_GetHistoryFilesNamesReply);

    /// <summary>
    /// ServerStreaming call: one DownloadParcialHistoryFilesRequest opens it, and the handler
    /// writes zero or more replies through an IServerStreamWriter before its task completes and
    /// ends the stream. Each reply is marshalled separately, so the message size cap applies to
    /// each chunk rather than to the whole download.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_grpc_DownloadParcialHistoryFilesRequest,
        __Marshaller_grpc_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// Same streaming shape as the partial download above, with its own message pair. The client
    /// receives replies in the order the handler writes them, and the final status arrives only
    /// after the handler returns or throws.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_grpc_DownloadHistoryFilesRequest,
        __Marshaller_grpc_DownloadHistoryFilesReply);

    /// <summary>
    /// This call is unary. Making it streaming would require changing both the MethodType here and
    /// the handler, which would then need a stream-writer parameter, because BindService picks the
    /// AddMethod overload from the handler's delegate type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_grpc_GetProprietaryFilesInfoRequest,
        __Marshaller_grpc_GetProprietaryFilesInfoReply);

    /// <summary>
    /// Single-message upload that mirrors UploadHistoryFile. The reply is sent only when the
    /// handler finishes, so a slow handler holds the caller until the call's deadline, if one was
    /// set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_grpc_UploadAlarmHistoryFileRequest,
        __Marshaller_grpc_UploadAlarmHistoryFileReply);

    /// <summary>
    /// Server-streaming download. If the client cancels or its deadline passes mid-stream, further
    /// writes fail; the handler can detect this through ServerCallContext.CancellationToken.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_grpc_DownloadAlarmFilesRequest,
        __Marshaller_grpc_DownloadAlarmFilesReply);

    /// <summary>
    /// Unary upload. If the handler throws, the caller receives a failed status instead of an
    /// UploadEventHistoryFileReply. An RpcException carries the status it was created with; other
    /// exceptions surface as a generic failure.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_grpc_UploadEventHistoryFileRequest,
        __Marshaller_grpc_UploadEventHistoryFileReply);

    /// <summary>
    /// Replies written before an error are still delivered. The client learns of the failure only
    /// when it reads past them and reaches the final status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply> __Method_DownloadEventFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEventFilesStream",
        __Marshaller_grpc_DownloadEventFilesRequest,
        __Marshaller_grpc_DownloadEventFilesReply);

    /// <summary>
    /// GetRunningProjectInfo and GetRunningProjectName below differ only in message types and name
    /// string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_grpc_GetRunningProjectInfoRequest,
        __Marshaller_grpc_GetRunningProjectInfoReply);

    /// <summary>
    /// Routing matches the complete method name, never a prefix, so this path cannot reach the
    /// GetRunningProjectInfo handler even though the two names share a beginning.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_grpc_GetRunningProjectNameRequest,
        __Marshaller_grpc_GetRunningProjectNameReply);

    /// <summary>
    /// Setter-style unary call. Success is signalled only by the returned SetProjectNameReply, so
    /// an OK status tells the caller that the handler ran to completion.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply> __Method_SetProjectName = new grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectName",
        __Marshaller_grpc_SetProjectNameRequest,
        __Marshaller_grpc_SetProjectNameReply);

    /// <summary>
    /// The marshaller only serializes and parses SetProjectsPathRequest; nothing in the descriptor
    /// inspects the path it carries. Any checks on the path have to happen in the bound handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_grpc_SetProjectsPathRequest,
        __Marshaller_grpc_SetProjectsPathReply);

    /// <summary>
    /// Descriptors impose no ordering between calls, and gRPC dispatches each call independently.
    /// If SaveProject depends on an earlier SetProjectName or SetProjectsPath, callers or handlers
    /// have to enforce that sequence.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply> __Method_SaveProject = new grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_grpc_SaveProjectRequest,
        __Marshaller_grpc_SaveProjectReply);

    /// <summary>
    /// The server can run this handler at the same time as any other bound handler, including
    /// another LoadProject call. Any state the handlers share therefore needs its own
    /// synchronization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply> __Method_LoadProject = new grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_grpc_LoadProjectRequest,
        __Marshaller_grpc_LoadProjectReply);

    /// <summary>
    /// A unary method cannot end with zero replies. If there is nothing to report, the handler must
    /// still return a GetLastProjectReply or fail the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply> __Method_GetLastProject = new grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_grpc_GetLastProjectRequest,
        __Marshaller_grpc_GetLastProjectReply);

    /// <summary>
    /// The path is matched character for character, so any change to this name string must be made
    /// on client and server together.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_grpc_DownloadRedudancyProjectRequest,
        __Marshaller_grpc_DownloadRedudancyProjectReply);

    /// <summary>
    /// Unary, like DownloadRedudancyProject. Each direction is one message, so the server's receive
    /// limit caps the request and the client's receive limit caps the reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_grpc_RequestRedundancyProjectRequest,
        __Marshaller_grpc_RequestRedundancyProjectReply);

    /// <summary>
    /// SendProjectSettings and GetProjectSettings use separate message pairs. Nothing at the
    /// descriptor level ties what one stores to what the other returns; that link exists only in
    /// the bound handlers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_grpc_SendProjectSettingsRequest,
        __Marshaller_grpc_SendProjectSettingsReply);

    /// <summary>
    /// A deadline set by the caller appears on ServerCallContext.Deadline, which the handler can
    /// check before starting long work.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_grpc_GetProjectSettingsRequest,
        __Marshaller_grpc_GetProjectSettingsReply);

    /// <summary>
    /// The descriptor holds no state. Two identical calls simply run the handler twice, each with
    /// its own request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_grpc_SetLoggerPathRequest,
        __Marshaller_grpc_SetLoggerPathReply);

    /// <summary>
    /// Single-message recipe upload, following the same pattern as the history, alarm and event
    /// uploads but with its own message pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_grpc_UploadRecipeFileRequest,
        __Marshaller_grpc_UploadRecipeFileReply);

    /// <summary>
    /// Fifth and last server-streaming descriptor. The handler must await each write before
    /// starting the next, because an IServerStreamWriter accepts only one pending write at a time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply> __Method_DownloadRecipeFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadRecipeFilesStream",
        __Marshaller_grpc_DownloadRecipeFilesRequest,
        __Marshaller_grpc_DownloadRecipeFilesReply);

    /// <summary>
    /// Last descriptor, bound at the end of the BindService chain. The chain lists descriptors in
    /// the same order as these fields, but dispatch depends only on their names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> __Method_GetRedundancyLicenseInfo = new grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundancyLicenseInfo",
        __Marshaller_grpc_GetRedundancyLicenseInfoRequest,
        __Marshaller_grpc_GetRedundancyLicenseInfoReply);

    /// <summary>Creates a service definition that can be registered with a server.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MasterListenerBase serviceImpl)
    {
      // Each AddMethod pairs a descriptor with a method group of serviceImpl. The compiler turns
      // that group into a unary or server-streaming handler delegate bound to this instance,
      // choosing the overload from the handler's signature. A null serviceImpl throws
      // NullReferenceException when the first delegate is created, before Build runs. Build fixes
      // these handlers into a ServerServiceDefinition for registration with a server. Every call
      // on any of these paths then runs on the same serviceImpl object, which must tolerate
      // concurrent use.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetMasterServer, serviceImpl.SetMasterServer)
          .AddMethod(__Method_StopRedundancyServer, serviceImpl.StopRedundancyServer)
          .AddMethod(__Method_HasMasterConfigured, serviceImpl.HasMasterConfigured)
          .AddMethod(__Method_ServerStatus, serviceImpl.ServerStatus)
          .AddMethod(__Method_GetServerVersion, serviceImpl.GetServerVersion)
          .AddMethod(__Method_IsRedundancyServerLinux, serviceImpl.IsRedundancyServerLinux)
          .AddMethod(__Method_SynchronizeTagValue, serviceImpl.SynchronizeTagValue)
          .AddMethod(__Method_SendTagValues, serviceImpl.SendTagValues)
          .AddMethod(__Method_ProcessTagValues, serviceImpl.ProcessTagValues)
          .AddMethod(__Method_AddDynamicTagToRedundant, serviceImpl.AddDynamicTagToRedundant)
          .AddMethod(__Method_ClearDynamicTagToRedundant, serviceImpl.ClearDynamicTagToRedundant)
          .AddMethod(__Method_RemoveDynamicTagToRedundant, serviceImpl.RemoveDynamicTagToRedundant)
          .AddMethod(__Method_UploadHistoryFile, serviceImpl.UploadHistoryFile)
          .AddMethod(__Method_GetHistoryFilesNames, serviceImpl.GetHistoryFilesNames)
          .AddMethod(__Method_DownloadParcialHistoryFilesStream, serviceImpl.DownloadParcialHistoryFilesStream)
          .AddMethod(__Method_DownloadHistoryFilesStream, serviceImpl.DownloadHistoryFilesStream)
          .AddMethod(__Method_GetProprietaryFilesInfo, serviceImpl.GetProprietaryFilesInfo)
          .AddMethod(__Method_UploadAlarmHistoryFile, serviceImpl.UploadAlarmHistoryFile)
          .AddMethod(__Method_DownloadAlarmFilesStream, serviceImpl.DownloadAlarmFilesStream)
          .AddMethod(__Method_UploadEventHistoryFile, serviceImpl.UploadEventHistoryFile)
          .AddMethod(__Method_DownloadEventFilesStream, serviceImpl.DownloadEventFilesStream)
          .AddMethod(__Method_GetRunningProjectInfo, serviceImpl.GetRunningProjectInfo)
          .AddMethod(__Method_GetRunningProjectName, serviceImpl.GetRunningProjectName)
          .AddMethod(__Method_SetProjectName, serviceImpl.SetProjectName)
          .AddMethod(__Method_SetProjectsPath, serviceImpl.SetProjectsPath)
          .AddMethod(__Method_SaveProject, serviceImpl.SaveProject)
          .AddMethod(__Method_LoadProject, serviceImpl.LoadProject)
          .AddMethod(__Method_GetLastProject, serviceImpl.GetLastProject)
          .AddMethod(__Method_DownloadRedudancyProject, serviceImpl.DownloadRedudancyProject)
          .AddMethod(__Method_RequestRedundancyProject, serviceImpl.RequestRedundancyProject)
          .AddMethod(__Method_SendProjectSettings, serviceImpl.SendProjectSettings)
          .AddMethod(__Method_GetProjectSettings, serviceImpl.GetProjectSettings)
          .AddMethod(__Method_SetLoggerPath, serviceImpl.SetLoggerPath)
          .AddMethod(__Method_UploadRecipeFile, serviceImpl.UploadRecipeFile)
          .AddMethod(__Method_DownloadRecipeFilesStream, serviceImpl.DownloadRecipeFilesStream)
          .AddMethod(__Method_GetRedundancyLicenseInfo, serviceImpl.GetRedundancyLicenseInfo).Build();
    }
  }
}
#endregion
