/*
 * Two streaming gRPC handlers read history items from HistoryManager for a set of names over a
 * time range and return them as one protobuf reply. The first builds the range from the oldest
 * timestamp among the requested files up to now; the second takes tag names and explicit start and
 * end timestamps. Both copy each result into an array keyed by name before ConvertProtobuf maps it
 * into the reply's Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.History;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        public override async Task DownloadHistoryFiles(DownloadHistoryFilesRequest request,
            Grpc.Core.IServerStreamWriter<DownloadHistoryFilesReply> responseStream, ServerCallContext context)
        {
            var names = new List<string>();
            DateTime? oldest = null;
            foreach (var file in request.HistoryFilesNames)
            {
                names.Add(file.Key);
                // Each value is read as a tick count, so values of 500 and 300 leave oldest at 300
                // ticks.
                var time = new DateTime(file.Value);
                if (!oldest.HasValue || oldest.Value > time)
                {
                    oldest = time;
                }
            }

            // With no files there is nothing to read, so an empty reply is sent. The range
            // runs from the oldest file's time to now.
            if (!oldest.HasValue)
            {
                await responseStream.WriteAsync(new DownloadHistoryFilesReply());
                return;
            }

            var items = HistoryManager.GetHistoryItemsForServer(names, oldest.Value.ToLocalTime(),
                DateTime.Now.ToLocalTime());
            var decoded = new Dictionary<string, HistoryItem[]>();
            foreach (var kvp in items)
            {
                // Each sequence is turned into an array so the converter receives a dictionary of
                // arrays.
                decoded.Add(kvp.Key, kvp.Value.ToArray());
            }

            var toSend = ConvertProtobuf.ConvertToMapHistoryProto(decoded);
            // The whole result goes out in a single stream message.
            await responseStream.WriteAsync(new DownloadHistoryFilesReply()
            {
                Items = { toSend }
            });
        }

        public override async Task DownloadParcialHistoryFiles(DownloadParcialHistoryFilesRequest request,
            Grpc.Core.IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            var names = request.TagNames.ToList();
            // Protobuf Timestamp.ToDateTime yields UTC, so ToLocalTime shifts both bounds to
            // server local time.
            var items = HistoryManager.GetHistoryItemsForServer(names, request.StartDate.ToDateTime().ToLocalTime(),
                request.EndDate.ToDateTime().ToLocalTime());
            var decoded = new Dictionary<string, HistoryItem[]>();

            foreach (var kvp in items)
            {
                decoded.Add(kvp.Key, kvp.Value.ToArray());
            }

            var toSend = ConvertProtobuf.ConvertToMapHistoryProto(decoded);
            await responseStream.WriteAsync(new DownloadParcialHistoryFilesReply()
            {
                Items = { toSend }
            });
        }
    }
}
