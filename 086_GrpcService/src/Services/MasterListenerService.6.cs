/*
 * Answers a peer's gRPC requests for license figures and for alarm and event data. Each download
 * request maps file names to timestamp ticks. The code takes the earliest of these times and asks
 * InvokeGetDiscrepantAlarm or InvokeGetDiscrepantEvent for entries from that time up to now. It
 * then converts the result to protobuf. Each download call writes exactly one reply message to the
 * stream, which is empty when the request lists no files.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using System.Collections.Generic;
using GrpcProto.Protos;
using System.Linq;
using Google.Protobuf.Collections;
using GrpcService.HelpersGrpc;
using Microsoft.AspNetCore.Authorization;
using Kernel.ProjectInfo;
using System.Security.Principal;
using System.ServiceModel;
using Kernel.Alarm;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        public override Task<GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(GetRedundancyLicenseInfoRequest request, ServerCallContext context)
        {
            // The reply copies the current LicenseInfo values, casting both counts to long.
            var resp = new GetRedundancyLicenseInfoReply()
            {
                LicenseType = LicenseInfo.LicenseType,
                LicenseVersion = LicenseInfo.LicenseVersion,
                NumberOfTags = (long)LicenseInfo.NumberOfTags,
                NumberOfClients = (long)LicenseInfo.NumberOfViewers,
            };
            return Task.FromResult(resp);
        }

        public MasterListenerService()
        {
        }

        public override async Task DownloadAlarmFilesStream(DownloadAlarmFilesRequest request, IServerStreamWriter<DownloadAlarmFilesReply> responseStream, ServerCallContext context)
        {
            var nameList = new List<string>();
            DateTime? earliestTimestamp = null;
            foreach (var file in request.AlarmFilesNames)
            {
                nameList.Add(file.Key);
                // Each map value is read as DateTime ticks; ticks outside the DateTime range make
                // this constructor throw, which aborts the call.
                var time = new DateTime(file.Value);
                // Keeps the minimum: for entries with ticks 500 and 200, the result is 200.
                if (!earliestTimestamp.HasValue || (earliestTimestamp.Value > time))
                    earliestTimestamp = time;
            }
            // An empty request leaves earliestTimestamp null: an empty reply is written. The ticks
            // carry no Kind, so ToLocalTime treats them as UTC and shifts them to local time.
            if (!earliestTimestamp.HasValue)
            {
                await responseStream.WriteAsync(new DownloadAlarmFilesReply());
                return;
            }
            // Only the names go on to the lookup, so every file is searched over the same window,
            // from the earliest requested time to now, not from its own timestamp.
            var dict = InvokeGetDiscrepantAlarm(nameList, earliestTimestamp.Value.ToLocalTime(), DateTime.Now.ToLocalTime());
            var dict2 = new Dictionary<string, AlarmEngItem[]>();
            // Each value is copied into an array, the form ConvertToMapAlarmProto accepts.
            foreach (var item in dict)
                dict2.Add(item.Key, item.Value.ToArray());

            await responseStream.WriteAsync(new DownloadAlarmFilesReply()
            {
                Items = { ConvertProtobuf.ConvertToMapAlarmProto(dict2) }
            });
        }

        public override async Task DownloadEventFilesStream(DownloadEventFilesRequest request, IServerStreamWriter<DownloadEventFilesReply> responseStream, ServerCallContext context)
        {
            var list = new List<string>();
            DateTime? earliestTimestamp = null;
            foreach (var file in request.EventFilesNames)
            {
                list.Add(file.Key);
                var time = new DateTime(file.Value);
                if (!earliestTimestamp.HasValue || (earliestTimestamp.Value > time))
                    earliestTimestamp = time;
            }

            // Same empty-request handling as the alarm path.
            if (!earliestTimestamp.HasValue)
            {
                await responseStream.WriteAsync(new DownloadEventFilesReply());
                return;
            }
            // Unlike the alarm path, the lookup result goes straight to the converter without
            // reshaping.
            var items = InvokeGetDiscrepantEvent(list, earliestTimestamp.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            await responseStream.WriteAsync(new DownloadEventFilesReply()
            {
                Items = { ConvertProtobuf.ConvertToListEventProto(items) }
            });
        }
    }
}
