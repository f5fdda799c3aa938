/*
 * Sends a dictionary of file names with long values as one server-streaming gRPC request, converts
 * each streamed batch of items and hands non-null results to ProcessHistItemRedundancy; any
 * failure clears _client.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Security;

namespace Kernel.AppClient
{
    public partial class MasterListenerClientHelper
    {
        /// <summary>
        /// Being async void, the caller cannot await completion or catch errors, so both try blocks
        /// absorb them here.
        /// </summary>
        public async void DownloadHistoryFilesStream(Dictionary<string, long> dic)
        {
            try
            {
                using var call = Client.DownloadHistoryFilesStream(new DownloadHistoryFilesRequest
                {
                    HistoryFilesNames = { dic }
                });

                try
                {
                    // Batches are handled one by one in arrival order until the server ends the
                    // stream.
                    await foreach (var response in call.ResponseStream.ReadAllAsync())
                    {
                        var dicResult = ProtobufConverter.ConvertToDicHistoryItems(response.Items);

                        // A null conversion result is skipped, and nothing is raised when no
                        // handler is attached.
                        if (dicResult != null)
                            ProcessHistItemRedundancy?.Invoke(dicResult);
                    }
                }
                catch
                {
                    _client = null;
                }
            }
            catch
            {
                _client = null;
            }
        }
    }
}
