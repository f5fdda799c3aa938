/*
 * Serves two streaming download calls, each taking a map of file names to tick counts. Each finds
 * the earliest tick count, queries discrepant events or history for those names from that moment
 * to now, converts the result to protobuf and writes one reply. An empty map yields one empty
 * reply and no query.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Alarm;
using GrpcService.HelpersGrpc;

namespace GrpcService.Services;

public partial class MasterListenerService : MasterListener.MasterListenerBase
{
    public override async Task DownloadEventFiles(DownloadEventFilesRequest request,
        IServerStreamWriter<DownloadEventFilesReply> responseStream, ServerCallContext context)
    {
        // Every file name is collected, whatever its date, since the query takes all of them.
        List<string> str = new();

        DateTime? lastDate = null;
        List<EventEngItem> json;


        foreach (var kvp in request.EventFilesNames)
        {
            str.Add(kvp.Key);

            // The map value is a tick count.
            var fileDate = new DateTime(kvp.Value);

            // Keeps the earliest date: a later or equal date is skipped, so values 500 then 300
            // leave lastDate at 300.
            if (lastDate.HasValue && lastDate.Value <= fileDate)
            {
                continue;
            }

            lastDate=fileDate;
        }

        // With no files an empty reply is sent.
        if (!lastDate.HasValue)
        {
            await responseStream.WriteAsync(new DownloadEventFilesReply());
            return;
        }

        // Ticks give a DateTime of Unspecified kind, which ToLocalTime treats as UTC before
        // converting.
        json = QueryDiscrepantEvents(str,lastDate.Value.ToLocalTime(),DateTime.Now.ToLocalTime());

        List<string> items = ConvertProtobuf.ConvertToListEventProto(json);

        await responseStream.WriteAsync(new DownloadEventFilesReply { Items = { items } });
    }

    public override async Task DownloadHistoryFiles(DownloadHistoryFilesRequest request,
        IServerStreamWriter<DownloadHistoryFilesReply> responseStream)
    {
        List<string> files=new();

        DateTime? lastDate = null;

        foreach (var kvp in request.HistoryFilesNames)
        {
            files.Add(kvp.Key);

            DateTime filedate = new(kvp.Value);

            // Same earliest-date rule as the event handler.
            if (lastDate.HasValue && lastDate.Value<=filedate)
            {
                continue;
            }

            lastDate=filedate;
        }

        if (!lastDate.HasValue)
        {
            await responseStream.WriteAsync(new DownloadHistoryFilesReply());
            return;
        }

        Dictionary<string, List<Kernel.History.HistoryItem>> json = QueryDiscrepantHistory(files, lastDate.Value.ToLocalTime(), DateTime.Now.ToLocalTime());
        // The converter is given arrays, so each list is copied into a new dictionary under its
        // same key.
        Dictionary<string, Kernel.History.HistoryItem[]> readJson = new();

        foreach (KeyValuePair<string, List<Kernel.History.HistoryItem>> kvp in json)
        {
            readJson.Add(kvp.Key, kvp.Value.ToArray());
        }

        await responseStream.WriteAsync(new DownloadHistoryFilesReply { Items = { ConvertProtobuf.ConvertToMapHistoryProto(readJson) } });
    }
}
