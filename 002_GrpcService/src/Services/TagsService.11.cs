/*
 * Exposes tag data to remote viewers over gRPC, keeping its shared state in static fields so that
 * every service instance sees the same subscribers and queues. The constructor lazily creates one
 * TagsEngine and, only on the first construction, hooks engine and TagManager events that feed two
 * structures: StateInfoByTag, a per-peer list of cloned state events, and PendingTags, a queue of
 * tag names whose communication state changed. CheckTagsChangedStream registers the calling peer
 * and holds the call open until cancellation, then removes the peer's entry.
 * CheckCommunicationChangedStream drains a snapshot of PendingTags. The feeder transfer expects
 * InitializeRetrieveFeederItems, then repeated ReadFeededItems, then FinalizeRetrieveFeederItems,
 * all sharing one static stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Microsoft.Extensions.Logging;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using Tag = Kernel.Tag.Tag;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        private readonly ILogger<TagsService> logger;

        /// <summary>
        /// The engine is created at most once across all instances, and InitFlag makes the event
        /// registrations run once. Registering on every construction would attach duplicate
        /// handlers, so each event would be queued several times. The handlers only touch static
        /// collections, so it does not matter which instance registered them.
        /// </summary>
        public TagsService(ILogger<TagsService> logger)
        {
            clientCallbacks = new List<ITagChangedCallback>();
            lock (InitLock)
            {
                if (TagsEngine == null) TagsEngine = new TagsEngine();
            }

            this.logger = logger;
            lock (InitLock)
            {
                if (!InitFlag)
                {
                    TagsEngine.RegisterOnReceiveSetEventEvent(AddStateInfoToSubscribers);
                    TagManager.RegisterCommunicationChangedEvent(AddChangedTagName);
                    TagManager.RegisterRemoveEventSubscribeEvent(RemoveEventReply);
                    InitFlag = true;
                }
            }
        }

        /// <summary>
        ///     Versione migliorata: riceve streaming bidirezionale:
        ///     <para>Da viewer a server invia la lista di tag alla quale sottoscriversi</para>
        ///     <para>
        ///         Da server a viewer gli event tag per i tag richiesti.
        ///         <para>
        ///             Il riferimento al viewer corrente viene memorizzato in
        ///             <code>StateInfoByTag</code>
        ///         </para>
        ///     </para>
        /// </summary>
        /// <param name="request"></param>
        /// <param name="responseStream"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override async Task CheckTagsChangedStream(CheckTagsChangedStreamRequest request,
            IServerStreamWriter<CheckTagsChangedStreamReply> responseStream, ServerCallContext context)
        {
            // The peer string is the key, so a new call from the same peer disposes and replaces
            // the lists left by an earlier call.
            var contextPeer = context.Peer;
            var streams = new List<StateInfoWithTypeServer>();
            lock (StateInfoByTag)
            {
                // ClearStateInfoForTag takes the same lock again; C# locks are reentrant, so the
                // nested lock on the same thread does not block.
                ClearStateInfoForTag(contextPeer);
                StateInfoByTag.Add(contextPeer, streams);
            }


            // registrazioni agli eventi di tag per i tags richiesti
            TagsToEventSubscriptions(request, contextPeer);
            try
            {
                // Task.Delay with an infinite timeout only ends when the call's token is
                // cancelled. It then throws TaskCanceledException, which runs the finally block
                // and leaves the method.
                while (!context.CancellationToken.IsCancellationRequested)
                    await Task.Delay(Timeout.Infinite, context.CancellationToken); // job done until client is connected
            }
            finally
            {
                // A later call from the same peer has replaced the entry; that one stays.
                lock (StateInfoByTag)
                    if (StateInfoByTag.TryGetValue(contextPeer, out var current) && current == streams)
                        ClearStateInfoForTag(contextPeer);
            }
        }

        /// <summary>
        /// Disposes every queued state item for the peer before dropping the entry. A null or empty
        /// peer, or a peer with no entry, does nothing.
        /// </summary>
        private void ClearStateInfoForTag(string peer)
        {
            if (string.IsNullOrEmpty(peer)) return;
            lock (StateInfoByTag)
            {
                if (StateInfoByTag.TryGetValue(peer, out var streams))
                {
                    foreach (var stateInfoWithTypeServer in streams) stateInfoWithTypeServer.Dispose();

                    streams.Clear();
                    StateInfoByTag.Remove(peer);
                }
            }
        }

        /// <summary>
        /// Runs when the engine raises a set event. Each registered peer's list gets its own clone,
        /// so disposing one peer's items leaves the others' untouched. With no peers registered,
        /// the event is dropped.
        /// </summary>
        private void AddStateInfoToSubscribers(StateInfoWithTypeServer e)
        {
            lock (StateInfoByTag)
            {
                foreach (var keyValue in StateInfoByTag)
                    keyValue.Value.Add(e.Clone() as StateInfoWithTypeServer);
            }
        }

        /// <summary>
        /// Duplicate names are kept, so a tag that changes twice before being drained is sent
        /// twice.
        /// </summary>
        private void AddChangedTagName(string state)
        {
            lock (PendingTags)
            {
                PendingTags.Add(state);
            }
        }

        /// <summary>
        ///     streaming dallo strumento via gRPC per le proprietà relative alla comunicazione
        ///     lo strumento si sottoscrive a queste proprietà (identificate da STATUS) tramite questo metodo
        /// </summary>
        /// <param name="request">request contenente tags per i quali richiede di iscriversi</param>
        /// <param name="responseStream">strema dler risultato</param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override async Task CheckCommunicationChangedStream(CheckCommunicationChangedStreamRequest request,
            IServerStreamWriter<CheckCommunicationChangedStreamReply> responseStream, ServerCallContext context)
        {
            // Works on a copy so that the list can be changed by AddChangedTagName or other
            // callers while this loop awaits. Names added after the copy wait for a later call to
            // this method.
            List<string> snapshot;
            lock (PendingTags) snapshot = PendingTags.ToList();
            var enumerator = snapshot.GetEnumerator();
            // The call ends once the snapshot is exhausted. For example, three pending names
            // produce three replies over about six seconds, after which the stream completes.
            while (!context.CancellationToken.IsCancellationRequested && enumerator.MoveNext())
            {
                // This delay does not observe the call's token, so a cancellation is only seen at
                // the next loop check.
                await Task.Delay(TimeSpan.FromMilliseconds(2000));
                var item = new CheckCommunicationChangedStreamReply();
                lock (PendingTags)
                {
                    item.Item = enumerator.Current;
                    // List.Remove deletes only the first matching entry, so one delivery consumes
                    // one queued occurrence of a duplicated name.
                    PendingTags.Remove(enumerator.Current);
                }

                try
                {
                    await responseStream.WriteAsync(item);
                }
                catch
                {
                    // The name was not delivered, so it goes back to the front of the queue.
                    lock (PendingTags) PendingTags.Insert(0, item.Item);
                    throw;
                }
            }
        }

        /// <summary>
        ///     controlla lo stato della connessione di Grpc
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<IsConnectedReply> IsConnected(IsConnectedRequest request, ServerCallContext context)
        {
            // No state is checked; the reply reaching the client is itself the sign that the
            // connection works.
            return Task.FromResult(new IsConnectedReply { IsConnected = true });
        }

        public override Task<GetRedundantStatusReply> GetRedundantStatus(GetRedundantStatusRequest request,
            ServerCallContext context)
        {
            // Reports 0 unless a project setting is loaded and marks the application as redundant;
            // in that case the server's redundancy status is sent as its integer value.
            var status = 0;
            if (ProjectSettingsHandler.CurrentProjectSetting != null &&
                ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                status = (int)RedundancyHelper.ServerStatus;

            return Task.FromResult(new GetRedundantStatusReply { Status = status });
        }


        /// <summary>
        ///     resetta il ping viewer
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ViewPingReply> ViewPing(ViewPingRequest request, ServerCallContext context)
        {
            // The ping is recorded against the viewer id held by LicenseInfo; the reply is always
            // PingOk = true.
            LicenseInfo.updateConnectedViewerPing(request.Id, false);
            return Task.FromResult(new ViewPingReply { PingOk = true });
        }

        public override Task<RemoveViewerReply> RemoveViewer(RemoveViewerRequest request, ServerCallContext context)
        {
            LicenseInfo.RemoveViewer(request.Id);
            return Task.FromResult(new RemoveViewerReply { RemoveViewerOk = true });
        }

        public override Task<CheckNumberOfViewersReply> CheckNumberOfViewers(CheckNumberOfViewersRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new CheckNumberOfViewersReply { NumberOfViewersOk = LicenseInfo.CheckNumberOfViewers() });
        }

        public override Task<GetFullTagNameReply> GetFullTagName(GetFullTagNameRequest request, ServerCallContext context)
        {
            var nameTag = request.TagName;
            // If the name resolves to a dummy tag, the name from the request is returned
            // unchanged.
            var varTag = TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (!TagManager.IsDummyTag(varTag))
            {
                // For a vector, the name is taken from its sample element rather than from the
                // vector itself.
                if (varTag is AbstractVector) varTag = (varTag as AbstractVector).getSample();

                if (varTag is TagManager)
                    nameTag = (varTag as TagManager).Name;
                else if (varTag is ITag) nameTag = (varTag as ITag).Name.ValueString;

                // Strips a trailing index that the caller did not ask for. For example, a request
                // for "Vec" whose resolved name is "Vec[0]" returns "Vec", while a request for
                // "Vec[0]" keeps the index.
                if (nameTag.LastIndexOf(']') == nameTag.Length - 1 && request.TagName.LastIndexOf(']') != request.TagName.Length - 1)
                    nameTag = nameTag.Substring(0, nameTag.LastIndexOf('['));
            }

            return Task.FromResult(new GetFullTagNameReply { FullName = nameTag });
        }

        public override Task<GetPropertyFromNameReply> GetPropertyFromName(GetPropertyFromNameRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new GetPropertyFromNameReply
                { PropertyName = TagManager.GetPropertyFromName(request.TagName) });
        }

        public override Task<GetTagTypeReply> GetTagType(GetTagTypeRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetTagTypeReply { TagType = TagManager.GetTagType(request.TagName, false) });
        }

        public override Task<GetTagSizeReply> GetTagSize(GetTagSizeRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetTagSizeReply { TagSize = TagManager.GetTagSize(request.TagName, request.Dim) });
        }

        public override Task<GetSizePropertyNameReply> GetSizePropertyName(GetSizePropertyNameRequest request,
            ServerCallContext context)
        {
            var sizePropName = string.Empty;
            var t = TagManager.GetRuntimeTagFromTagName(request.TagName);

            // Only dynamic vectors have a size property. The reply is "<vector full name>;<Size1
            // index>", so a vector named V whose Size1 index is 5 gives "V;5". Any other tag gives
            // an empty string.
            if (t != null && t is DynamicVector v)
                sizePropName = $@"{TagManager.GetVectorFullName(v)};{v.Size1.Index}";

            return Task.FromResult(new GetSizePropertyNameReply { SizePropName = sizePropName });
        }

        public override Task<GetDynamicSizePropertyReply> GetDynamicSizeProperty(
            GetDynamicSizePropertyRequest request, ServerCallContext context)
        {
            // When the tag is not a dynamic vector, an empty proto message is returned rather than
            // null.
            var sizeProp = new ChangedItemWithTypeServerProto();
            var t = TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (t is DynamicVector v)
            {
                var p = v.Size1;
                // The key is the request name in upper case, and Type is the enum value of Size1's
                // type sent as an int.
                sizeProp.Key = request.TagName.ToUpper();
                sizeProp.Type = (int)v.Size1.Type;
                sizeProp.Value = v.Size1.ValueString;
            }

            t = null;
            return Task.FromResult(new GetDynamicSizePropertyReply { TagSizeProp = sizeProp });
        }

        public override Task<GetTagMembersReply> GetTagMembers(GetTagMembersRequest request, ServerCallContext context)
        {
            var members = TagManager.GetTagMembers(request.TagName);
            return Task.FromResult(new GetTagMembersReply { Members = { members } });
        }

        public override Task<GetManagerNameFromTagNameReply> GetManagerNameFromTagName(
            GetManagerNameFromTagNameRequest request, ServerCallContext context)
        {
            // Google.Protobuf string fields reject null, so a missing manager is reported as an
            // empty string.
            string managerName = null;
            var manager = TagManager.GetManagerFromTagName(request.TagName);
            if (manager != null)
                managerName = manager.Name;
            else
                managerName = "";
            return Task.FromResult(new GetManagerNameFromTagNameReply { ManagerName = managerName });
        }

        public override Task<LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcher(
            LoadAllTagsDataWatcherRequest request, ServerCallContext context)
        {
            // The requested tag names are passed as a List when present, otherwise as null.
            var result = TagManager.LoadAllTagsDataWatcher(request.LoadSystemTags,
                request.LoadAll,
                request.TagsToImport != null ? request.TagsToImport.ToList() : null);

            // convert to protobuf
            var dataWatchetItemProto = result.ConvertToListDataWatcherItemProto();
            return Task.FromResult(new LoadAllTagsDataWatcherReply { Items = { dataWatchetItemProto } });
        }

        public override Task<InitializeRetrieveFeederItemsReply> InitializeRetrieveFeederItems(
            InitializeRetrieveFeederItemsRequest request, ServerCallContext context)
        {
            var hasOpened = true;
            try
            {
                // The feeder is serialized with protobuf-net into a single static stream, so all
                // clients share one transfer in progress. A new initialization replaces the stream
                // that a concurrent transfer is reading.
                PendingTagStream = new MemoryStream();
                Serializer.Serialize(PendingTagStream, TagPickerFeeder.Instance.Feeder);
                // The stream is rewound so that the first ReadFeededItems starts at the beginning
                // of the serialized data.
                PendingTagStream.Seek(0, SeekOrigin.Begin);
            }
            catch
            {
                // Any failure while serializing is reported to the client as HasOpened = false
                // rather than thrown.
                hasOpened = false;
            }

            return Task.FromResult(new InitializeRetrieveFeederItemsReply { HasOpened = hasOpened });
        }

        public override Task<ReadFeededItemsReply> ReadFeededItems(ReadFeededItemsRequest request, ServerCallContext context)
        {
            // A null result means there is no open transfer or the data is exhausted. The reply
            // then carries the default empty FileBytes, which the client sees as the end of the
            // data.
            var arrayBytes = ReadFeederBuffer();
            var reply = arrayBytes == null
                ? new ReadFeededItemsReply()
                : new ReadFeededItemsReply { FileBytes = ByteString.CopyFrom(arrayBytes) };

            return Task.FromResult(reply);
        }

        public override Task<FinalizeRetrieveFeederItemsReply> FinalizeRetrieveFeederItems(
            FinalizeRetrieveFeederItemsRequest request, ServerCallContext context)
        {
            // Clearing both the stream and the buffer makes later reads return null until the next
            // initialization.
            if (PendingTagStream != null)
            {
                PendingTagStream.Flush();
                PendingTagStream.Close();
                PendingTagStream.Dispose();
                PendingTagStream = null;
                PendingTagBytes = null;
            }

            return Task.FromResult(new FinalizeRetrieveFeederItemsReply());
        }

        /// <summary>
        /// Fills a shared 16384-byte buffer: bytes 0–1 hold the chunk length in big-endian order,
        /// and up to 16382 data bytes follow. For example, a final chunk of 100 bytes gets the
        /// header 0x00 0x64. The whole buffer is always returned and bytes after the data may still
        /// hold an earlier chunk, so the receiver must use the header. ByteString.CopyFrom copies
        /// the buffer before the next read overwrites it.
        /// </summary>
        private byte[] ReadFeederBuffer()
        {
            var nbytes = 0;
            if (PendingTagStream == null) return null;

            if (PendingTagBytes == null) PendingTagBytes = new byte[1024 * 16];

            var temp = new byte[2];
            if ((nbytes = PendingTagStream.Read(PendingTagBytes, 2, PendingTagBytes.Length - 2)) > 0)
            {
                // Two bytes are enough because a chunk is at most 16382 bytes (0x3FFE), giving the
                // header 0x3F 0xFE.
                temp[0] = (byte)((nbytes & 0xff00) >> 8);
                temp[1] = (byte)(nbytes & 0x00ff);
                Array.Copy(temp, PendingTagBytes, temp.Length);
                return PendingTagBytes;
            }

            return null;
        }

        #region Members

        /// <summary>
        /// Guarded by InitLock; it ensures the event handlers are registered only once per process.
        /// </summary>
        private static bool InitFlag;
        private static readonly object InitLock = new object();
        /// <summary>
        /// Maps a peer to the state events not yet consumed for it. Every access goes through a
        /// lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<string, List<StateInfoWithTypeServer>> StateInfoByTag = new Dictionary<string, List<StateInfoWithTypeServer>>();
        /// <summary>
        /// Queue of tag names with changed communication state. Adds, removes and snapshots lock on
        /// this list.
        /// </summary>
        private static readonly List<string> PendingTags = new List<string>();
        /// <summary>
        /// The stream and buffer for the single feeder transfer; both are null when no transfer is
        /// open.
        /// </summary>
        private static MemoryStream PendingTagStream = null;
        private static byte[] PendingTagBytes = null;
        private bool clearInProgress;
        private Thread clearThread;
        private static MemoryStream TagBufferStream;
        private static byte[] TagBufferBytes;

        private static Dictionary<long, MemoryStream> StreamsByHandle = new Dictionary<long, MemoryStream>();
        private static long NextHandle = 0;
        private static Dictionary<long, MemoryStream> StreamsById = new Dictionary<long, MemoryStream>();
        private static long LastSequence = 0;
        private static int retryCount = 0;
        private static Dictionary<TagKey, IEvent> EventsByKey = new Dictionary<TagKey, IEvent>();
        private static Dictionary<int, int> CountsByCode = new Dictionary<int, int>();
        private static int PendingCount = 0;
        /// <summary>
        /// Created in the constructor under InitLock and shared by every instance.
        /// </summary>
        private static TagsEngine TagsEngine = null;
        private static MemoryStream EngineStream;
        private static byte[] EngineBytes;
        private static MemoryStream SessionStream;
        private static byte[] SessionBytes;
        private static MemoryStream ReplyStream;
        private static byte[] ReplyBytes;
        private static MemoryStream ChangeStream;
        private static MemoryStream CallbackStream;
        private static byte[] CallbackBytes;
        private static byte[] AlarmBytes;
        private static MemoryStream managersStream;
        private static byte[] HistoryBytes;
        private static MemoryStream udtsStream;
        private List<ITagChangedCallback> clientCallbacks;
        private static PHIObservableCollection<ITagChangedCallback> TagChangedCallbacks;
        internal static TagsService Instance;
        #endregion
    }
}
