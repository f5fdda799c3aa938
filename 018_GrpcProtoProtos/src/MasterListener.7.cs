/*
 * Client-side calls for the MasterListener service. Each operation hands a request message to the
 * inherited CallInvoker, together with a per-operation method descriptor, and returns the reply or
 * a call handle. Unary operations come in blocking and async forms. Each form accepts either loose
 * headers, deadline and cancellation arguments or a prebuilt CallOptions. The loose-argument
 * overloads only bundle their arguments into CallOptions and forward to the options overload. The
 * two ...Stream operations start server-streaming calls whose replies are read one by one. No
 * method here keeps state of its own, so calls are independent and may be made in any order.
 */
namespace GrpcProto.Protos {
    public abstract partial class MasterListener {
        public partial class MasterListenerClient : Grpc.Core.ClientBase<MasterListener.MasterListenerClient> {
            /// <summary>
            /// Convenience overload for the alarm-file stream. It only wraps headers, deadline and
            /// cancellationToken into a CallOptions and makes a virtual call to the overload below,
            /// so any change in call behaviour belongs there.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncServerStreamingCall<global::GrpcProto.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.DownloadAlarmFilesRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Null headers add no metadata, a null deadline sets no time limit, and the
                // default token is CancellationToken.None. So a bare
                // DownloadAlarmFilesStream(request) runs until the server ends the stream or the
                // channel fails.
                return DownloadAlarmFilesStream(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            /// <summary>
            /// Starts the server-streaming call and returns at once, before any reply arrives. The
            /// caller reads DownloadAlarmFilesReply messages one at a time from ResponseStream and
            /// disposes the call when done.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncServerStreamingCall<global::GrpcProto.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.DownloadAlarmFilesRequest request, global::Grpc.Core.CallOptions options) {
                // The null argument is the host, which leaves the target to the channel.
                // __Method_DownloadAlarmFilesStream is the descriptor that names the remote method
                // and carries the marshallers for the request and each reply.
                return CallInvoker.AsyncServerStreamingCall(__Method_DownloadAlarmFilesStream, null, options, request);
            }
            /// <summary>
            /// =========================================================================
            /// ===============================ローダー管理系================================
            /// =========================================================================
            ///
            ///
            /// *********************EventHistory*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.UploadEventHistoryFileReply UploadEventHistoryFile(global::GrpcProto.UploadEventHistoryFileRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking form of the event-history upload, so the calling thread waits for the
                // single reply. For example, deadline DateTime.UtcNow.AddSeconds(10) builds
                // CallOptions(null, that time, None). If no reply comes within ten seconds, the
                // call throws RpcException with StatusCode.DeadlineExceeded.
                return UploadEventHistoryFile(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            /// <summary>
            /// Every convenience overload of this upload funnels into this one. It is the single
            /// place a subclass or test double can override to intercept blocking event-history
            /// uploads.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.UploadEventHistoryFileReply UploadEventHistoryFile(global::GrpcProto.UploadEventHistoryFileRequest request, global::Grpc.Core.CallOptions options) {
                // BlockingUnaryCall sends the request and waits for the response. A non-OK status
                // from the server comes back as an RpcException thrown from this line, not as a
                // reply object.
                return CallInvoker.BlockingUnaryCall(__Method_UploadEventHistoryFile, null, options, request);
            }
            /// <summary>
            /// Non-blocking counterpart of UploadEventHistoryFile with the same argument rules. It
            /// returns at once with an AsyncUnaryCall instead of waiting for the reply.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.UploadEventHistoryFileReply> UploadEventHistoryFileAsync(global::GrpcProto.UploadEventHistoryFileRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Only headers, deadline and cancellationToken are set, in the CallOptions
                // constructor's own parameter order. Other CallOptions members, such as
                // credentials or write options, stay at their defaults, so a caller needing them
                // must use the options overload.
                return UploadEventHistoryFileAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            /// <summary>
            /// Awaiting the returned call, or its ResponseAsync, yields the
            /// UploadEventHistoryFileReply. A failure appears as an RpcException at that await, not
            /// when this method returns.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.UploadEventHistoryFileReply> UploadEventHistoryFileAsync(global::GrpcProto.UploadEventHistoryFileRequest request, global::Grpc.Core.CallOptions options) {
                // Uses the same __Method_UploadEventHistoryFile descriptor as the blocking form.
                // Both overloads reach the identical remote method and differ only in how the
                // caller waits.
                return CallInvoker.AsyncUnaryCall(__Method_UploadEventHistoryFile, null, options, request);
            }
            /// <summary>
            /// Second server-streaming operation, for event files. Like the alarm download, it has
            /// no blocking form, so its replies are always read through the returned call.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncServerStreamingCall<global::GrpcProto.DownloadEventFilesReply> DownloadEventFilesStream(global::GrpcProto.DownloadEventFilesRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Cancelling the token passed here aborts the stream. A reader waiting in
                // ResponseStream.MoveNext then sees an RpcException with StatusCode.Cancelled.
                return DownloadEventFilesStream(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            /// <summary>
            /// Returns before any DownloadEventFilesReply arrives. Replies come in the order the
            /// server writes them, and a reading loop ends when MoveNext returns false after the
            /// server completes.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncServerStreamingCall<global::GrpcProto.DownloadEventFilesReply> DownloadEventFilesStream(global::GrpcProto.DownloadEventFilesRequest request, global::Grpc.Core.CallOptions options) {
                // The host is null, as in every call in this class.
                // __Method_DownloadEventFilesStream selects the event-file stream, not the
                // alarm-file stream started by DownloadAlarmFilesStream.
                return CallInvoker.AsyncServerStreamingCall(__Method_DownloadEventFilesStream, null, options, request);
            }
            /// <summary>
            /// =========================================================================
            /// ===============================マスター管理系================================
            /// =========================================================================
            ///
            ///
            /// *********************常時実行プロジェクト名の取得*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetRunningProjectInfoReply GetRunningProjectInfo(global::GrpcProto.GetRunningProjectInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking query for the running project's information. The short form
                // GetRunningProjectInfo(request) has no deadline, so a server that never answers
                // keeps the caller waiting indefinitely.
                return GetRunningProjectInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetRunningProjectInfoReply GetRunningProjectInfo(global::GrpcProto.GetRunningProjectInfoRequest request, global::Grpc.Core.CallOptions options) {
                // __Method_GetRunningProjectInfo yields a GetRunningProjectInfoReply.
                // GetRunningProjectName below uses its own descriptor and message types, so the
                // two are separate remote calls.
                return CallInvoker.BlockingUnaryCall(__Method_GetRunningProjectInfo, null, options, request);
            }
            /// <summary>
            /// Async form of the information query. The headers, deadline and token behave exactly
            /// as in the blocking overload above.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetRunningProjectInfoReply> GetRunningProjectInfoAsync(global::GrpcProto.GetRunningProjectInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return GetRunningProjectInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetRunningProjectInfoReply> GetRunningProjectInfoAsync(global::GrpcProto.GetRunningProjectInfoRequest request, global::Grpc.Core.CallOptions options) {
                // Each invocation opens a new call. Repeated queries are independent, and nothing
                // from an earlier reply is reused.
                return CallInvoker.AsyncUnaryCall(__Method_GetRunningProjectInfo, null, options, request);
            }
            /// <summary>
            /// Name-only query with the same four-overload shape. Its request and reply are the
            /// GetRunningProjectName message types, and the ...Info types cannot be passed in their
            /// place.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetRunningProjectNameReply GetRunningProjectName(global::GrpcProto.GetRunningProjectNameRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return GetRunningProjectName(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetRunningProjectNameReply GetRunningProjectName(global::GrpcProto.GetRunningProjectNameRequest request, global::Grpc.Core.CallOptions options) {
                // Waits for the GetRunningProjectNameReply on the calling thread. An unreachable
                // server or a non-OK status throws RpcException here.
                return CallInvoker.BlockingUnaryCall(__Method_GetRunningProjectName, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetRunningProjectNameReply> GetRunningProjectNameAsync(global::GrpcProto.GetRunningProjectNameRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return GetRunningProjectNameAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetRunningProjectNameReply> GetRunningProjectNameAsync(global::GrpcProto.GetRunningProjectNameRequest request, global::Grpc.Core.CallOptions options) {
                // Async name query through __Method_GetRunningProjectName. The returned call
                // should be awaited or disposed so its resources are released.
                return CallInvoker.AsyncUnaryCall(__Method_GetRunningProjectName, null, options, request);
            }
            /// <summary>
            /// *********************現在プロジェクト関連*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetProjectNameReply SetProjectName(global::GrpcProto.SetProjectNameRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking send of a SetProjectNameRequest. The client sees only the
                // SetProjectNameReply or an RpcException; what the server does with the name is
                // decided remotely.
                return SetProjectName(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetProjectNameReply SetProjectName(global::GrpcProto.SetProjectNameRequest request, global::Grpc.Core.CallOptions options) {
                // A refused or failed call throws here. Code that must go on after a failed name
                // change needs to catch RpcException around this line.
                return CallInvoker.BlockingUnaryCall(__Method_SetProjectName, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetProjectNameReply> SetProjectNameAsync(global::GrpcProto.SetProjectNameRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Async form of SetProjectName. Passing a cancellationToken lets the caller
                // abandon the wait, which ends the call with StatusCode.Cancelled.
                return SetProjectNameAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetProjectNameReply> SetProjectNameAsync(global::GrpcProto.SetProjectNameRequest request, global::Grpc.Core.CallOptions options) {
                // Same __Method_SetProjectName descriptor as the blocking form, so awaiting this
                // call reaches the same remote method.
                return CallInvoker.AsyncUnaryCall(__Method_SetProjectName, null, options, request);
            }
            /// <summary>
            /// プロジェクトエンジニア用のパスの更新
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetProjectsPathReply SetProjectsPath(global::GrpcProto.SetProjectsPathRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking update carrying a SetProjectsPathRequest. With a deadline such as
                // DateTime.UtcNow.AddSeconds(3), the call gives up after three seconds with
                // DeadlineExceeded, even if the server later completes the update.
                return SetProjectsPath(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetProjectsPathReply SetProjectsPath(global::GrpcProto.SetProjectsPathRequest request, global::Grpc.Core.CallOptions options) {
                // The reply is a SetProjectsPathReply. Whether the path was accepted can only be
                // judged from that reply's contents or from an RpcException.
                return CallInvoker.BlockingUnaryCall(__Method_SetProjectsPath, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetProjectsPathReply> SetProjectsPathAsync(global::GrpcProto.SetProjectsPathRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return SetProjectsPathAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetProjectsPathReply> SetProjectsPathAsync(global::GrpcProto.SetProjectsPathRequest request, global::Grpc.Core.CallOptions options) {
                // Async path update through __Method_SetProjectsPath. Its failure behaviour is the
                // same as the blocking form, but the exception is raised at the await.
                return CallInvoker.AsyncUnaryCall(__Method_SetProjectsPath, null, options, request);
            }
            /// <summary>
            /// プロジェクト全体の保存/読み込み
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SaveProjectReply SaveProject(global::GrpcProto.SaveProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking save. Calling SaveProject(req, deadline:
                // DateTime.UtcNow.AddSeconds(30)) builds CallOptions(null, that time, None) and
                // forwards it, so the thread waits at most about thirty seconds before
                // DeadlineExceeded is thrown.
                return SaveProject(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SaveProjectReply SaveProject(global::GrpcProto.SaveProjectRequest request, global::Grpc.Core.CallOptions options) {
                // SaveProjectReply is returned only on an OK status. Any other status throws, so
                // reaching the next statement means the server answered normally.
                return CallInvoker.BlockingUnaryCall(__Method_SaveProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SaveProjectReply> SaveProjectAsync(global::GrpcProto.SaveProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return SaveProjectAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SaveProjectReply> SaveProjectAsync(global::GrpcProto.SaveProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Async save through __Method_SaveProject. The caller can keep working and collect
                // the SaveProjectReply later by awaiting ResponseAsync.
                return CallInvoker.AsyncUnaryCall(__Method_SaveProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.LoadProjectReply LoadProject(global::GrpcProto.LoadProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking load, the counterpart of SaveProject above. It has its own
                // LoadProjectRequest and LoadProjectReply types and its own descriptor.
                return LoadProject(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.LoadProjectReply LoadProject(global::GrpcProto.LoadProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Waits for the LoadProjectReply. No deadline is applied unless the caller
                // supplied one in options.
                return CallInvoker.BlockingUnaryCall(__Method_LoadProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.LoadProjectReply> LoadProjectAsync(global::GrpcProto.LoadProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return LoadProjectAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.LoadProjectReply> LoadProjectAsync(global::GrpcProto.LoadProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Async load through __Method_LoadProject. Headers in options travel as call
                // metadata, and response headers can be read through ResponseHeadersAsync on the
                // returned call.
                return CallInvoker.AsyncUnaryCall(__Method_LoadProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetLastProjectReply GetLastProject(global::GrpcProto.GetLastProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking query for the last project. It follows the same forwarding pattern as
                // the other unary operations, taking a GetLastProjectRequest and returning a
                // GetLastProjectReply.
                return GetLastProject(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetLastProjectReply GetLastProject(global::GrpcProto.GetLastProjectRequest request, global::Grpc.Core.CallOptions options) {
                // The reply comes from __Method_GetLastProject. Each call asks the server afresh,
                // and the result is not stored by this client.
                return CallInvoker.BlockingUnaryCall(__Method_GetLastProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetLastProjectReply> GetLastProjectAsync(global::GrpcProto.GetLastProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return GetLastProjectAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetLastProjectReply> GetLastProjectAsync(global::GrpcProto.GetLastProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Async form of GetLastProject. Disposing the returned call before it completes
                // cancels it.
                return CallInvoker.AsyncUnaryCall(__Method_GetLastProject, null, options, request);
            }
            /// <summary>
            /// マスター〜クライアント間の冗長用通信群
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.DownloadRedudancyProjectReply DownloadRedudancyProject(global::GrpcProto.DownloadRedudancyProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Despite the Download prefix, this is a unary call, not a stream. The whole
                // DownloadRedudancyProjectReply arrives as one message, unlike the two ...Stream
                // operations.
                return DownloadRedudancyProject(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.DownloadRedudancyProjectReply DownloadRedudancyProject(global::GrpcProto.DownloadRedudancyProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Because the reply is a single message, the calling thread blocks until the
                // entire DownloadRedudancyProjectReply has been received.
                return CallInvoker.BlockingUnaryCall(__Method_DownloadRedudancyProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.DownloadRedudancyProjectReply> DownloadRedudancyProjectAsync(global::GrpcProto.DownloadRedudancyProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return DownloadRedudancyProjectAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.DownloadRedudancyProjectReply> DownloadRedudancyProjectAsync(global::GrpcProto.DownloadRedudancyProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Async form using __Method_DownloadRedudancyProject. Awaiting it yields the
                // complete reply at once, with no incremental reading.
                return CallInvoker.AsyncUnaryCall(__Method_DownloadRedudancyProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.RequestRedundancyProjectReply RequestRedundancyProject(global::GrpcProto.RequestRedundancyProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Spelled RequestRedundancyProject, unlike DownloadRedudancyProject. Each name
                // must be used exactly as it stands, because they map to different descriptors and
                // message types.
                return RequestRedundancyProject(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.RequestRedundancyProjectReply RequestRedundancyProject(global::GrpcProto.RequestRedundancyProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Blocking call through __Method_RequestRedundancyProject. A non-OK status throws
                // RpcException and no RequestRedundancyProjectReply is returned.
                return CallInvoker.BlockingUnaryCall(__Method_RequestRedundancyProject, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.RequestRedundancyProjectReply> RequestRedundancyProjectAsync(global::GrpcProto.RequestRedundancyProjectRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return RequestRedundancyProjectAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.RequestRedundancyProjectReply> RequestRedundancyProjectAsync(global::GrpcProto.RequestRedundancyProjectRequest request, global::Grpc.Core.CallOptions options) {
                // Async form of RequestRedundancyProject, with the same null host and the same
                // descriptor as the blocking form.
                return CallInvoker.AsyncUnaryCall(__Method_RequestRedundancyProject, null, options, request);
            }
            /// <summary>
            /// *********************PROJECT SETTINGS*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SendProjectSettingsReply SendProjectSettings(global::GrpcProto.SendProjectSettingsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking send of project settings as a SendProjectSettingsRequest. The reply
                // type is SendProjectSettingsReply, which is distinct from the reply of
                // GetProjectSettings below.
                return SendProjectSettings(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SendProjectSettingsReply SendProjectSettings(global::GrpcProto.SendProjectSettingsRequest request, global::Grpc.Core.CallOptions options) {
                // Waits for the server's reply. An RpcException here means the remote call failed,
                // not that the request was malformed on the client side.
                return CallInvoker.BlockingUnaryCall(__Method_SendProjectSettings, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SendProjectSettingsReply> SendProjectSettingsAsync(global::GrpcProto.SendProjectSettingsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return SendProjectSettingsAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SendProjectSettingsReply> SendProjectSettingsAsync(global::GrpcProto.SendProjectSettingsRequest request, global::Grpc.Core.CallOptions options) {
                // Async send of settings through __Method_SendProjectSettings. Its cancellation
                // and deadline rules are the same as those of every other unary call here.
                return CallInvoker.AsyncUnaryCall(__Method_SendProjectSettings, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetProjectSettingsReply GetProjectSettings(global::GrpcProto.GetProjectSettingsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking read of project settings, the counterpart of SendProjectSettings,
                // through its own request and reply types.
                return GetProjectSettings(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.GetProjectSettingsReply GetProjectSettings(global::GrpcProto.GetProjectSettingsRequest request, global::Grpc.Core.CallOptions options) {
                // Returns the GetProjectSettingsReply on an OK status. With no deadline in
                // options, it waits as long as the channel stays open.
                return CallInvoker.BlockingUnaryCall(__Method_GetProjectSettings, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetProjectSettingsReply> GetProjectSettingsAsync(global::GrpcProto.GetProjectSettingsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return GetProjectSettingsAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.GetProjectSettingsReply> GetProjectSettingsAsync(global::GrpcProto.GetProjectSettingsRequest request, global::Grpc.Core.CallOptions options) {
                // Async read of settings through __Method_GetProjectSettings. The reply is
                // available from the returned call's ResponseAsync.
                return CallInvoker.AsyncUnaryCall(__Method_GetProjectSettings, null, options, request);
            }
            /// <summary>
            /// *********************LOGGER*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetLoggerPathReply SetLoggerPath(global::GrpcProto.SetLoggerPathRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Blocking update of the logger path through a SetLoggerPathRequest. The short
                // form passes null headers, no deadline and CancellationToken.None.
                return SetLoggerPath(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.SetLoggerPathReply SetLoggerPath(global::GrpcProto.SetLoggerPathRequest request, global::Grpc.Core.CallOptions options) {
                // The call throws on any non-OK status, so a SetLoggerPathReply in hand means the
                // server answered normally.
                return CallInvoker.BlockingUnaryCall(__Method_SetLoggerPath, null, options, request);
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetLoggerPathReply> SetLoggerPathAsync(global::GrpcProto.SetLoggerPathRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                return SetLoggerPathAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.SetLoggerPathReply> SetLoggerPathAsync(global::GrpcProto.SetLoggerPathRequest request, global::Grpc.Core.CallOptions options) {
                // Async logger-path update through __Method_SetLoggerPath, behaving like the other
                // async unary forms.
                return CallInvoker.AsyncUnaryCall(__Method_SetLoggerPath, null, options, request);
            }
            /// <summary>
            /// *********************Recipe*********************
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.UploadRecipeFileReply UploadRecipeFile(global::GrpcProto.UploadRecipeFileRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Convenience overload for the recipe-file upload. Like every convenience overload
                // here, it only builds a CallOptions from headers, deadline and cancellationToken
                // and forwards to the UploadRecipeFile overload that takes CallOptions.
                return UploadRecipeFile(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
        }
    }
}
