using ConfigSuite;
using ConfigSuite.ProjectSettings;
using EditorsLnx.TagsEd;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using SVFunctionLibrary;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        //Справочник тегов
        public override async Task CheckTagsChangedStream(
            GrpcProto.Protos.CheckTagsChangedStreamRequest request,
            IServerStreamWriter<GrpcProto.Protos.CheckTagsChangedStreamReply> responseStream,
            ServerCallContext context)
        {
            string guid = request.Id;
            try
            {
                try
                {
                    while (!context.CancellationToken.IsCancellationRequested)
                    {
                        List<StateInfoWithTypeServer> info = null;

                        // TryEnter does not wait: if another thread holds the dictionary lock,
                        // this pass skips the check and retries after the sleep instead of
                        // blocking the stream.
                        if (Monitor.TryEnter(dicCheckTagsChanged))
                        {
                            try
                            {
                                if (dicCheckTagsChanged.ContainsKey(guid))
                                {
                                    List<StateInfoWithTypeServer> tmp = dicCheckTagsChanged[guid];
                                    if (tmp.Count > 0)
                                    {
                                        // Copy then clear under the lock, so producers adding
                                        // changes meanwhile land in the emptied queue and nothing
                                        // is sent twice or lost.
                                        info = new List<StateInfoWithTypeServer>(tmp);
                                        tmp.Clear();
                                    }
                                }
                                else
                                {
                                    // The first pass for a new id only registers an empty queue;
                                    // changes start collecting from this point on.
                                    List<StateInfoWithTypeServer> tmp = new List<StateInfoWithTypeServer>();
                                    dicCheckTagsChanged.Add(guid, tmp);
                                }
                            }
                            finally
                            {
                                Monitor.Exit(dicCheckTagsChanged);
                            }
                        }

                        // Null means nothing new, so no reply is written for an empty batch.
                        if (info != null)
                        {
                            await responseStream.WriteAsync(new CheckTagsChangedStreamReply
                            {
                                Info = { info.ConvertToListStateInfoWithTypeServerProto() }
                            });

                            // Items are disposed only after the write has completed; they must not
                            // be reused once sent.
                            foreach (StateInfoWithTypeServer item in info)
                                item.Dispose();
                            info.Clear();
                        }

                        // Blocks the thread about one millisecond per pass to keep the polling
                        // loop from spinning.
                        Thread.Sleep(1);
                    }
                }
                catch (Exception ex)
                {
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, RuntimeSource.BcmService, "CheckTagsChangedStream exception: " + ex.Message + ".\n" + ex.StackTrace);
                }
            }
            finally
            {
                // Runs on cancellation, error or normal exit, so a disconnected client's queue
                // does not keep growing.
                RemoveCheckTagsChangedClient(guid);
            }
        }
    }
}
