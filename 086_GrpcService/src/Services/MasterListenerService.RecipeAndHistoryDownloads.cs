/*
 * Serves three server-streaming gRPC calls that send recipe files and tag history to a caller. The
 * recipe call reads each listed file that exists and writes one reply per file. Paths under the
 * project path are sent relative. Both history calls fetch history for a set of tags over a time
 * window through InvokeGetDiscrepantHistory. They copy each tag's list to an array, convert the
 * map with ConvertProtobuf and write everything as a single reply.
 */
using RecipeEditor.Utils;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using System;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Kernel.History;
using GrpcService.HelpersGrpc;

namespace GrpcService.Services {
    public partial class MasterListenerService : MasterListener.MasterListenerBase {
        public override async Task DownloadRecipeFilesStream(DownloadRecipeFilesRequest request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context) {
            var recipesFile = RecipeUtil.GetRecipesFilesToSync();
            foreach (var file in recipesFile) {
                if (System.IO.File.Exists(file)) {
                    // Each file is read whole into memory, and files missing at send time are
                    // skipped without any reply.
                    var bytes = System.IO.File.ReadAllBytes(file);
                    var path = file;
                    var isRelativePath = false;
                    // With ProjectPath "C:\P" and file "C:\P\r\a.rcp", the path sent is "\r\a.rcp"
                    // with IsRelativePath true. Other files keep their full path.
                    if (file.StartsWith(Paths.ProjectPath)) {
                        isRelativePath = true;
                        path = file.Replace(Paths.ProjectPath, "");
                    }
                    await responseStream.WriteAsync(new DownloadRecipeFilesReply { Path = path, FileContent = ByteString.CopyFrom(bytes), IsRelativePath = isRelativePath });
                }

            }

        }

        public override async Task DownloadHistoryFilesStream(DownloadHistoryFilesRequest request,
            IServerStreamWriter<DownloadHistoryFilesReply> responseStream, ServerCallContext context)
        {
            List<string> tagNames = new List<string>();
            DateTime? startDate = null;

            foreach (var item in request.HistoryFilesNames)
            {
                tagNames.Add(item.Key);
                // Each map value is read as ticks. For entries dated 1 Jan and 3 Jan, startDate
                // ends as 1 Jan, so one shared window covers every tag.
                DateTime fileDate = new DateTime(item.Value);
                if (!startDate.HasValue || startDate.Value > fileDate)
                    startDate = fileDate;
            }

            // startDate is only set inside the loop, so an empty map leaves it null: an empty reply
            // is written.
            if (!startDate.HasValue)
            {
                await responseStream.WriteAsync(new DownloadHistoryFilesReply());
                return;
            }
            // The window runs from the earliest requested date up to now, with both ends converted
            // to local time.
            Dictionary<string, List<HistoryItem>> donwloadHistorys = InvokeGetDiscrepantHistory(tagNames,
                startDate.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            Dictionary<string, HistoryItem[]> donwloadFiles = new Dictionary<string, HistoryItem[]>();

            // Each list becomes an array because the converter takes a map of arrays.
            foreach (var item in donwloadHistorys)
            {
                donwloadFiles.Add(item.Key, item.Value.ToArray());
            }

            var listHistoryProto = ConvertProtobuf.ConvertToMapHistoryProto(donwloadFiles);
            var reply = new DownloadHistoryFilesReply() { Items = { listHistoryProto } };
            await responseStream.WriteAsync(reply);
        }

        public override async Task DownloadParcialHistoryFilesStream(DownloadParcialHistoryFilesRequest request,
            IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            // Tags, start and end come straight from the request, and the timestamps are converted
            // to local time. There is no empty-request check here, so an empty tag list is passed
            // on as is.
            Dictionary<string, List<HistoryItem>> donwloadHistorys = InvokeGetDiscrepantHistory(request.TagNames.ToList(),
                request.StartDate.ToDateTime().ToLocalTime(), request.EndDate.ToDateTime().ToLocalTime());

            Dictionary<string, HistoryItem[]> donwloadFiles = new Dictionary<string, HistoryItem[]>();

            foreach (var item in donwloadHistorys)
            {
                donwloadFiles.Add(item.Key, item.Value.ToArray());
            }

            var listHistoryProto = ConvertProtobuf.ConvertToMapHistoryProto(donwloadFiles);
            var reply = new DownloadParcialHistoryFilesReply() { Items = { listHistoryProto } };
            await responseStream.WriteAsync(reply);
        }
    }
}
