/*
 * Streams recipe files and history data to a gRPC client. DownloadRecipeFiles sends one reply per
 * listed file that exists on disk, carrying its bytes and a path that is made relative when it
 * lies under the project path. DownloadParcialHistoryFiles converts the request's date range to
 * local time, runs the history query, and writes the whole result as a single streamed message.
 */
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.History;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        public override async Task DownloadRecipeFiles(Empty request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
        {
            var files = RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync();

            foreach (var file in files)
            {
                string path = "";
                // Listed files missing on disk are skipped without error, so the client may get
                // fewer messages than the list holds.
                if (File.Exists(file))
                {
                    bool isRelativePath = false;
                    if (file.StartsWith(Kernel.Helpers.Paths.ProjectPath))
                    {
                        // For example, with project path C:\P, the file C:\P\r\a.xml becomes
                        // \r\a.xml, and the flag tells the client to rebase it.
                        path = file.Replace(Kernel.Helpers.Paths.ProjectPath, "");
                        isRelativePath = true;
                    }
                    else
                    {
                        path = file;
                    }

                    // The whole file is read into memory and copied into one message.
                    byte[] contents = File.ReadAllBytes(file);
                    await responseStream.WriteAsync(new DownloadRecipeFilesReply
                    {
                        Path = path,
                        FileContent = Google.Protobuf.ByteString.CopyFrom(contents),
                        IsRelativePath = isRelativePath
                    });
                }
            }
        }

        public override async Task DownloadParcialHistoryFiles(DownloadParcialHistoryFilesRequest request, IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            var historyItems = GetHistoryItems(request);

            Dictionary<string, HistoryItem[]> map = new Dictionary<string, HistoryItem[]>();
            foreach (var item in historyItems)
            {
                // Keys from the source dictionary are already unique, so Add cannot hit a
                // duplicate here.
                map.Add(item.Key, item.Value.ToArray());
            }

            var response = new DownloadParcialHistoryFilesReply
            {
                Items = { ConvertProtobuf.ConvertToMapHistoryProto(map) }
            };

            await responseStream.WriteAsync(response);
        }

        private static Dictionary<string, List<HistoryItem>> GetHistoryItems(DownloadParcialHistoryFilesRequest request)
        {
            var tagNames = request.TagNames.ToList();
            // Protobuf Timestamps convert to UTC DateTimes, so ToLocalTime shifts the range into
            // the server's local zone before the query.
            return QueryDiscrepantHistory(tagNames, request.StartDate.ToDateTime().ToLocalTime(), request.EndDate.ToDateTime().ToLocalTime());
        }
    }
}
