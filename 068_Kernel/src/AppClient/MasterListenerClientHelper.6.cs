/*
 * Streams event items from the master listener over gRPC and hands each reply's converted items to
 * the ProcessEventItemRedundancy handler, clearing _client if the call fails.
 */
using Grpc.Core;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;

namespace Kernel.AppClient;

public partial class MasterListenerClientHelper
{
    /// <summary>
    /// Because this is async void, callers cannot await it or see its exceptions, so all failures
    /// are handled here.
    /// </summary>
    public async void RequestDownloadEventStream(Dictionary<string, long> dic)
    {
        try
        {
            using AsyncServerStreamingCall<DownloadEventFilesReply> responseStream = Client.DownloadEventFilesStream(new DownloadEventFilesRequest
            {
                EventFilesNames = 
                {
                    dic
                }
            }, null, null, default(CancellationToken));
            try
            {
                IAsyncEnumerator<DownloadEventFilesReply> enumerator = responseStream.ResponseStream.ReadAllAsync(default(CancellationToken)).GetAsyncEnumerator(default(CancellationToken));
                try
                {
                    // Each reply is handled in arrival order, and the loop ends when the server
                    // completes the stream.
                    while (await enumerator.MoveNextAsync())
                    {
                        List<EventEngItem> list = ProtobufConverter.ConvertToListEventItems(enumerator.Current.Items.ToList());
                        // With no subscriber attached, the converted items are dropped.
                        ProcessEventItemRedundancy?.Invoke(list);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        // Runs even when reading throws, before the outer catch clears _client.
                        await enumerator.DisposeAsync();
                    }
                }
            }
            catch
            {
                // A failure while reading clears _client and is not rethrown.
                _client = null;
            }
        }
        catch
        {
            _client = null;
        }
    }
}
