/*
 * Requests alarm and event file contents from the server over gRPC server streams and hands each
 * received batch to the redundancy handlers. The event request also carries the client's current
 * query backup: time ranges, operator codes and product data queries. Both methods are async void,
 * so callers cannot await them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;

namespace Kernel.AppClient;

public partial class MasterListenerClientHelper
{
    public async void SendDownloadAlarmFilesRequestToServerAsync(Dictionary<string, long> dic)
    {
        try
        {
            using var call = Client.DownloadAlarmFilesStream(new DownloadAlarmFilesRequest() { AlarmFilesNames = { dic } });
            // Each streamed message is converted and raised separately, so handlers may fire
            // several times per request.
            while (await call.ResponseStream.MoveNext())
            {
                var items = ProtobufConverter.ConvertToDicAlarmItems(call.ResponseStream.Current.Items);
                OnProcessAlarmItemRedundancy?.Invoke(items);
            }
        }
        catch
        {
            // Any failure while opening or reading the stream clears _client.
            _client = null;
        }
    }

    public async void SendDownloadEventFilesRequestToServerAsync(Dictionary<string, long> dic)
    {
        try
        {
            var backTimeList = new List<DateTime[]>();
            foreach (var list in ProductAlarmEventClient.QueryInfoBackup.TimeList)
            {
                // Entries whose first element is null or equals SqlDateTime.MinValue are skipped;
                // each kept entry becomes a start/end pair from elements 0 and 1.
                if (SqlDateTime.MinValue != list?[0] && list?[0] is not null)
                {
                    backTimeList.Add(new DateTime[] { (DateTime)DateTimeHelper.DataBytesToDateTime(list?[0]), (DateTime)DateTimeHelper.DataBytesToDateTime(list?[1]) });
                }
            }
            // Empty operator code or operator collections are sent as null rather than as empty
            // lists.
            var curBackInfo = new ProductAlarmEventClient.BackInfo()
            {
                CurDateTime = DateTimeHelper.DataBytesToDateTime(ProductAlarmEventClient.QueryInfoBackup.CurDateTime),
                CurOperCodes = ProductAlarmEventClient.QueryInfoBackup.CurOperCodes.Count > 0 ? ProductAlarmEventClient.QueryInfoBackup.CurOperCodes.Cast<string>().ToList() : null,
                CurOperOns = ProductAlarmEventClient.QueryInfoBackup.CurOperOns.Count > 0 ? ProductAlarmEventClient.QueryInfoBackup.CurOperOns.Cast<string>().ToList() : null,
                BackTimeList = backTimeList
            };
            using var call = Client.DownloadEventFilesStream(new DownloadEventFilesRequest() { EventFilesNames = { dic }, CurBackInfo = curBackInfo, CurProDataQuery = ProductAlarmEventClient.PDataTabQuery, CurProDataAllQuery = ProductAlarmEventClient.PDataTabAllQuery, CurProDataBackup = DataConvertHelper.CopyPropertiesByJson<ProductDataEvent>(ProductAlarmEventClient.PDataCurBackup) });
            while (await call.ResponseStream.MoveNext())
            {
                var items = ProtobufConverter.ConvertToDicEventItems(call.ResponseStream.Current.Items);
                // Each message replaces these shared lists instead of appending, so after the
                // stream ends they hold only the last message's values.
                ProductAlarmEventClient.ProductDataEvents = call.ResponseStream.Current.PItems.ToList();
                TableColumInfoManager.ColumnNames = call.ResponseStream.Current.ColumnNames.ToList();
                OnProcessEventItemRedundancy?.Invoke(items);
            }
        }
        catch (Exception e)
        {
            // Errors are discarded here, and unlike the alarm path, _client is kept.
            _ = e;
        }
    }
}
