/*
 * Serves two server-streaming gRPC calls that return event records and alarm records for the keys
 * a caller names. Each request maps a key to a tick count. The keys are gathered, and the earliest
 * tick count becomes the start of a time range that ends now. That range is passed to a
 * GrpcHostService lookup, and the results are converted with ConvertProtobuf. Each call writes
 * exactly one reply message.
 */
using GrpcProto.Protos;

using GrpcService.HelpersGrpc;

using Grpc.Core;

using Kernel;
using Kernel.Alarm;
using Google.Protobuf.Collections;

namespace GrpcService.Services
{
    public class MasterListenerService : MasterListener.MasterListenerBase
    {
        public override async Task DownloadEventFiles(DownloadEventFilesRequest request, IServerStreamWriter<DownloadEventFilesReply> responseStream)
        {
            List<string> guidList = new List<string>();

            DateTime? dateTime = null;

            foreach (var item in request.EventFilesNames)
            {
                guidList.Add(item.Key);
                // new DateTime(ticks) gives Unspecified kind and throws
                // ArgumentOutOfRangeException for a tick count outside DateTime's range.
                DateTime itemDate = new DateTime(item.Value);
                // Keeps the earliest value as one shared start for every key; for example, ticks
                // 500 and 200 give a start of 200.
                if (!dateTime.HasValue || dateTime.Value > itemDate)
                    dateTime = itemDate;
            }

            // An empty map leaves dateTime null, so an empty reply is sent.
            if (!dateTime.HasValue)
            {
                await responseStream.WriteAsync(new DownloadEventFilesReply());
                return;
            }
            // ToLocalTime treats the Unspecified kind as UTC and shifts it to local time.
            var eveents = GrpcHostService.GetEventsEngItem(guidList, dateTime.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            // All matching events go into this single reply's Items list rather than being
            // streamed one by one.
            await responseStream.WriteAsync(new DownloadEventFilesReply
            {
                Items = { ConvertProtobuf.ConvertToListEventProto(eveents) }
            });
        }

        public override async Task DownloadAlarmFiles(DownloadAlarmFilesRequest request, IServerStreamWriter<DownloadAlarmFilesReply> responseStream)
        {
            List<string> guidList = new List<string>();

            DateTime? dateTime = null;

            foreach (var item in request.AlarmFilesNames)
            {
                guidList.Add(item.Key);
                DateTime itemDate = new DateTime(item.Value);
                // Same earliest-start rule as the event path, so each key is queried from the
                // oldest requested time.
                if (!dateTime.HasValue || dateTime.Value > itemDate)
                    dateTime = itemDate;
            }

            if (!dateTime.HasValue)
            {
                await responseStream.WriteAsync(new DownloadAlarmFilesReply());
                return;
            }

            var alarms = GrpcHostService.GetAlarmsEngItem(guidList, dateTime.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            Dictionary<string, AlarmEngItem[]> dict = new Dictionary<string, AlarmEngItem[]>();

            // Copies each result sequence to an array, since ConvertToMapAlarmProto takes a
            // dictionary of arrays.
            foreach (var pair in alarms)
            {
                dict.Add(pair.Key, pair.Value.ToArray());
            }

            MapField<string, AlarmItemsProto> items = ConvertProtobuf.ConvertToMapAlarmProto(dict);
            // The collection initializer adds every converted map entry into the reply's Items map
            // field.
            await responseStream.WriteAsync(new DownloadAlarmFilesReply
            {
                Items = { items }
            });
        }
    }
}
