/*
 * Static state of the gRPC tags service backs two server-streaming calls that poll shared buffers
 * until the client cancels. The static constructor sets up every shared field once for the type,
 * so all service instances and calls see the same queues and dictionaries.
 * CheckCommunicationChangedStream takes names from a shared list under a lock and streams them
 * back, putting a name back at the front if the write fails. CheckTagsChangedStream keeps one
 * buffer per request id in a dictionary, copies and clears it on each pass, sends the copy and
 * disposes the sent items.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using Kernel;
using Kernel.Collections;
using Kernel.Tag;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Runs once before the type is first used; stream and buffer fields start as null,
        /// collections start empty and the counters start at zero.
        /// </summary>
        static TagsService()
        {
            _feederSavedHandlersAdded = false;
            _stateInfoWithTypeServers = new Dictionary<string, List<StateInfoWithTypeServer>>();
            _tagManagerForCommunicationChangedEvents = new List<string>();
            _feederItemsStream = null;
            _intermediateBuffer = null;
            _tagsStream = null;
            _tagsBuffer = null;
            _uploadStreams = new Dictionary<long, MemoryStream>();
            _uploadStreamId = 0;
            _downloadStreams = new Dictionary<long, MemoryStream>();
            _downloadStreamId = 0;
            _subscribedEvents = new Dictionary<TagKey, IEvent>();
            _eventIdMap = new Dictionary<int, int>();
            _eventIdCounter = 0;
            _tagsEngine = new TagsEngine();
            _importStream = null;
            _importBuffer = null;
            allTagsNameMS = null;
            _exportBuffer = null;
            _managersStream = null;
            _managersBuffer = null;
            _uploadStream = null;
            _downloadStream = null;
            _downloadBuffer = null;
            _downloadChunk = null;
            _projectStream = null;
            _projectBuffer = null;
            _projectUploadStream = null;
            _tagChangedCallbackCollection = new PHIObservableCollection<ITagChangedCallback>();
        }

        /// <summary>
        /// Indica que um dos TMs do TR enviados no request sofreu alteração.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="responseStream"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async override Task CheckCommunicationChangedStream(
            CheckCommunicationChangedStreamRequest request,
            IServerStreamWriter<CheckCommunicationChangedStreamReply> responseStream,
            ServerCallContext context)
        {
            try
            {
                // Polls until the client cancels the call; each pass sends at most one name.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    String id = null;
                    // The lock guards the list shared across calls, so taking names here does not
                    // race with other code that holds the same lock.
                    lock (_tagManagerForCommunicationChangedEvents)
                    {
                        // Taking the front element until none remain empties the list; afterwards
                        // id holds the name that was last, e.g. with ["A","B"] id ends as "B".
                        while (_tagManagerForCommunicationChangedEvents.Count > 0)
                        {
                            id = _tagManagerForCommunicationChangedEvents[0];
                            _tagManagerForCommunicationChangedEvents.Remove(id);
                        }
                    }

                    // Null or empty means the list was empty on this pass, so nothing is written.
                    if (!string.IsNullOrEmpty(id))
                    {
                        CheckCommunicationChangedStreamReply reply = new CheckCommunicationChangedStreamReply()
                        {
                            TmName = id
                        };

                        try
                        {
                            await responseStream.WriteAsync(reply);
                        }
                        catch
                        {
                            // The name was not delivered, so it goes back to the front of the queue.
                            lock (_tagManagerForCommunicationChangedEvents)
                                _tagManagerForCommunicationChangedEvents.Insert(0, id);
                            // Rethrowing leaves the loop; the outer catch swallows it and the call
                            // ends without an error.
                            throw;
                        }
                    }

                    // A short pause between polls keeps the loop from spinning on an empty queue.
                    Thread.Sleep(10);
                }
            }
            catch
            {
                //Excecao interna já tratada.
                //Caso ocorra a excecao é possível que o cliente tenha encerrdo a execução.
            }
        }

        //Справочник тегов
        public override async Task CheckTagsChangedStream(
            GrpcProto.Protos.CheckTagsChangedStreamRequest request,
            IServerStreamWriter<GrpcProto.Protos.CheckTagsChangedStreamReply> responseStream,
            ServerCallContext context)
        {
            // The request id keys this client's buffer in _stateInfoWithTypeServers.
            string guid = request.Id;
            try
            {
                try
                {
                    while (!context.CancellationToken.IsCancellationRequested)
                    {
                        List<StateInfoWithTypeServer> info = null;

                        // TryEnter does not wait: if another thread holds the dictionary, this
                        // pass reads nothing and the loop tries again after the pause.
                        if (Monitor.TryEnter(_stateInfoWithTypeServers))
                        {
                            try
                            {
                                if (_stateInfoWithTypeServers.ContainsKey(guid))
                                {
                                    List<StateInfoWithTypeServer> tmp = _stateInfoWithTypeServers[guid];
                                    if (tmp.Count > 0)
                                    {
                                        // Copying and then clearing under the lock moves the
                                        // pending items out, so the write happens without holding
                                        // the lock and later items go into the emptied list.
                                        info = new List<StateInfoWithTypeServer>(tmp);
                                        tmp.Clear();
                                    }
                                }
                                else
                                {
                                    // On the first pass for an id an empty list is registered
                                    // under it, so entries for this client can collect from then
                                    // on.
                                    List<StateInfoWithTypeServer> tmp = new List<StateInfoWithTypeServer>();
                                    _stateInfoWithTypeServers.Add(guid, tmp);
                                }
                            }
                            finally
                            {
                                Monitor.Exit(_stateInfoWithTypeServers);
                            }
                        }

                        if (info != null)
                        {
                            await responseStream.WriteAsync(new CheckTagsChangedStreamReply
                            {
                                Info = { ConvertProtobuf.ConvertToListStateInfoWithTypeServerProto(info) }
                            });

                            // Items are disposed only after a write that did not throw; if
                            // WriteAsync throws, the copied items are not disposed here.
                            foreach (StateInfoWithTypeServer item in info)
                                item.Dispose();
                            info.Clear();
                        }

                        Thread.Sleep(1);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, including a failed write after the client has gone, are logged
                    // with message and stack trace instead of failing the call.
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Tags, "CheckTagsChangedStream exception: " + ex.Message + ".\n" + ex.StackTrace);
                }
            }
            finally
            {
                // Runs whether the loop ended by cancellation or by an exception, handing this
                // client's id to RemoveStateInfoWithTypeServers.
                RemoveStateInfoWithTypeServers(guid);
            }
        }
    }
}
