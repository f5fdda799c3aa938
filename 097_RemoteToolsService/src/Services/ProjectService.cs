/*
 * Exposes the project operations over gRPC by passing each request's fields to one static
 * ProjectHelper method and wrapping what comes back. Every reply is completed synchronously with
 * Task.FromResult. Some operations span several calls that are linked by ids. ZipProject returns
 * an id that DownloadRemoteProject and FinalizeDownloadRemoteProject then take. OpenFileStream
 * returns a stream id that each ReceiveFileChunk names. Whatever state links those calls is held
 * by ProjectHelper, not by this service, which keeps no fields.
 */
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using RemoteToolsService.Helpers;
using RemoteToolsService.Protos;

namespace RemoteToolsService.Services
{
    /// <summary>
    /// The project rpcs of the remote tools: each one hands its fields to ProjectHelper and answers its result.
    /// </summary>
    public class ProjectService : Project.ProjectBase
    {
        public override Task<GetNodeNamesReply> GetNodeNames(GetNodeNamesRequest request, ServerCallContext context)
        {
            // FirstNode travels both ways. It is copied into a local so the helper can replace it
            // by ref, and the possibly changed value goes back in the reply.
            string firstNode = request.FirstNode;
            var reply = new GetNodeNamesReply();
            reply.NodeNames.Add(ProjectHelper.GetNodeNames(request.DirPath, request.ShowFiles, ref firstNode, request.Filter));
            // A null from the helper becomes empty text, because protobuf string fields cannot
            // hold null.
            reply.FirstNode = firstNode ?? string.Empty;
            return Task.FromResult(reply);
        }

        public override Task<CanUploadProjectReply> CanUploadProject(CanUploadProjectRequest request, ServerCallContext context)
        {
            return Task.FromResult(new CanUploadProjectReply { Status = ProjectHelper.CanUploadProject(request.Path) });
        }

        public override Task<ShortcutReply> Shortcut(ShortcutRequest request, ServerCallContext context)
        {
            return Task.FromResult(new ShortcutReply { Status = ProjectHelper.Shortcut(request.TargetPath, request.ProjectName) });
        }

        public override Task<SendFilesReply> SendFiles(SendFilesRequest request, ServerCallContext context)
        {
            // Files is handed over as the request's repeated field itself, not as a copied list.
            return Task.FromResult(new SendFilesReply { Status = ProjectHelper.SendFiles(request.TargetPath, request.Files) });
        }

        public override Task<PlayRemoteReply> PlayRemote(PlayRemoteRequest request, ServerCallContext context)
        {
            return Task.FromResult(new PlayRemoteReply { Status = ProjectHelper.PlayRemote(request.TargetPath, request.ProjectName) });
        }

        public override Task<IsRunningRemoteReply> IsRunningRemote(IsRunningRemoteRequest request, ServerCallContext context)
        {
            // TargetService.IsRunning answers with this same helper call, so both rpcs report the
            // same running state.
            return Task.FromResult(new IsRunningRemoteReply { Status = ProjectHelper.IsRunningRemote() });
        }

        public override Task<StopRemoteReply> StopRemote(StopRemoteRequest request, ServerCallContext context)
        {
            return Task.FromResult(new StopRemoteReply { Status = ProjectHelper.StopRemote() });
        }

        public override Task<ZipProjectReply> ZipProject(ZipProjectRequest request, ServerCallContext context)
        {
            // The returned id is the handle that DownloadRemoteProject and
            // FinalizeDownloadRemoteProject expect for this zip.
            return Task.FromResult(new ZipProjectReply { Id = ProjectHelper.ZipProject(request.Path) });
        }

        public override Task<DownloadRemoteProjectReply> DownloadRemoteProject(DownloadRemoteProjectRequest request, ServerCallContext context)
        {
            // null (unknown id or nothing left to read) goes out as empty data.
            byte[] bytes = ProjectHelper.DownloadRemoteProject(request.Id);
            // ByteString.CopyFrom copies the array, so the helper's buffer is not shared with the
            // reply.
            return Task.FromResult(new DownloadRemoteProjectReply { Data = bytes == null ? ByteString.Empty : ByteString.CopyFrom(bytes) });
        }

        public override Task<FinalizeDownloadRemoteProjectReply> FinalizeDownloadRemoteProject(FinalizeDownloadRemoteProjectRequest request, ServerCallContext context)
        {
            // Ends the download named by the zip id. The reply is empty whatever the helper does.
            ProjectHelper.FinalizeDownloadRemoteProject(request.Id);
            return Task.FromResult(new FinalizeDownloadRemoteProjectReply());
        }

        public override Task<GetRemoteFilesReply> GetRemoteFiles(GetRemoteFilesRequest request, ServerCallContext context)
        {
            var reply = new GetRemoteFilesReply();
            // ToList hands the helper a list copy of the requested names. The results are appended
            // to the reply's read-only Files field.
            reply.Files.Add(ProjectHelper.GetRemoteFiles(request.Files.ToList()));
            return Task.FromResult(reply);
        }

        public override Task<GetWebTargetPathReply> GetWebTargetPath(GetWebTargetPathRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetWebTargetPathReply { Path = ProjectHelper.GetWebTargetPath(request.TargetPath, request.ProjectName) ?? string.Empty });
        }

        public override Task<SetWebTargetPathReply> SetWebTargetPath(SetWebTargetPathRequest request, ServerCallContext context)
        {
            ProjectHelper.SetWebTargetPath(request.TargetPath, request.ProjectName, request.NewValue);
            return Task.FromResult(new SetWebTargetPathReply());
        }

        public override Task<OpenFileStreamReply> OpenFileStream(OpenFileStreamRequest request, ServerCallContext context)
        {
            // The returned id must be passed in every ReceiveFileChunk that belongs to this file.
            return Task.FromResult(new OpenFileStreamReply { FileStreamId = ProjectHelper.OpenFileStream(request.TargetPath, request.FileName, request.FileSize) });
        }

        public override Task<ReceiveFileChunkReply> ReceiveFileChunk(ReceiveFileChunkRequest request, ServerCallContext context)
        {
            // Each chunk's bytes are copied out of the ByteString and given to the helper with the
            // stream id. The status describes this chunk only.
            return Task.FromResult(new ReceiveFileChunkReply { Status = ProjectHelper.ReceiveFileChunk(request.FileStreamId, request.Data.ToByteArray()) });
        }
    }
}
