/*
 * Serves tag metadata, viewer-license bookkeeping and a paged copy of the tag picker catalogue to
 * remote clients over gRPC, mostly by forwarding to static Kernel tag-manager calls and returning
 * completed tasks. The constructor creates one shared TagsEngine and, once per process, registers
 * handlers that copy incoming set-event states into per-peer lists and record the names of
 * managers whose communication changed. The catalogue moves in three calls:
 * InitializeRetrieveFeederItems serializes it into a static memory stream, repeated
 * ReadFeededItems calls return length-prefixed pages of it, and FinalizeRetrieveFeederItems
 * releases it. All callers share that one stream and page buffer, so every step takes
 * _feederItemsLock.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Collections;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Microsoft.Extensions.Logging;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{

    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        private readonly ILogger<TagsService> _logger;
        /// <summary>
        /// Set once the static engine and TagManager handlers are registered, so later instances do
        /// not register them again; read and written only under _handlersLock.
        /// </summary>
        private static bool _feederSavedHandlersAdded = false;
        private static readonly object _handlersLock = new object();
        /// <summary>
        /// Per-peer lists of pending set-event states, keyed by peer. Each list gets its own clone
        /// from TagReceivedSetEvent, and access goes through Monitor on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, List<StateInfoWithTypeServer>> _stateInfoWithTypeServers = new Dictionary<string, List<StateInfoWithTypeServer>>();
        /// <summary>
        /// Manager names from communication-changed events, appended in arrival order under a lock
        /// on the list; duplicates are kept.
        /// </summary>
        private static readonly List<string> _tagManagerForCommunicationChangedEvents = new List<string>();
        /// <summary>
        /// Stream holding the serialized picker catalogue and the reused page buffer read from it,
        /// both guarded by _feederItemsLock.
        /// </summary>
        private static MemoryStream _feederItemsStream;
        private static byte[] _intermediateBuffer;
        private static readonly object _feederItemsLock = new object();
        private bool _isRunning;
        private Thread _workerThread;
        private static MemoryStream _tagsStream;
        private static byte[] _tagsBuffer;
        private static Dictionary<long, MemoryStream> _uploadStreams;
        private static long _uploadStreamId;
        private static Dictionary<long, MemoryStream> _downloadStreams;
        private static long _downloadStreamId;
        private static int _eventSubscriptionCounter;
        private static Dictionary<TagKey, IEvent> _subscribedEvents;
        private static Dictionary<int, int> _eventIdMap;
        private static int _eventIdCounter;
        private static TagsEngine _tagsEngine;
        private static MemoryStream _importStream;
        private static byte[] _importBuffer;
        private static MemoryStream _exportStream;
        private static byte[] _exportBuffer;
        private static MemoryStream _managersStream;
        private static byte[] _managersBuffer;
        private static MemoryStream _uploadStream;
        private static MemoryStream _downloadStream;
        private static byte[] _downloadBuffer;
        private static byte[] _downloadChunk;
        private static MemoryStream _projectStream;
        private static byte[] _projectBuffer;
        private static MemoryStream _projectUploadStream;
        private List<ITagChangedCallback> _tagChangedCallbacks = new List<ITagChangedCallback>();
        private static PHIObservableCollection<ITagChangedCallback> _tagChangedCallbackCollection;


        public TagsService(ILogger<TagsService> logger)
        {
            // The engine is static and shared by all instances; only the first constructed
            // instance creates it.
            if (_tagsEngine == null)
            {
                _tagsEngine = new TagsEngine();
            }
            // _logger is an instance field, so on a new instance this test holds and the logger is
            // stored; the registration inside is still limited to once by the flag.
            if (_logger == null)
            {
                this._logger = logger;

                lock (_handlersLock)
                {
                    if (!_feederSavedHandlersAdded)
                    {
                        // The delegates bind to this instance's methods, so events keep reaching
                        // the first instance's handlers, and later instances add none of their
                        // own.
                        _tagsEngine.RegisterOnReceiveSetEventEvent(new TagsEngine.OnReceiveSetEventHandler(TagReceivedSetEvent));
                        Kernel.Tag.TagManager.RegisterCommunicationChangedEvent(new TagManager.CommunicationChanged(TagManager_OnCommunicationChanged));
                        Kernel.Tag.TagManager.RegisterRemoveEventSubscribeEvent(new TagManager.RemoveEventSubscribe(RemoveEventReply));
                        _feederSavedHandlersAdded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Drops a peer's list and disposes every state still queued in it. A null or empty peer is
        /// ignored, and taking the same lock as TagReceivedSetEvent keeps the fan-out from adding
        /// to a list while it is being disposed.
        /// </summary>
        private void RemoveStateInfoWithTypeServers(string peer)
        {
            if (string.IsNullOrEmpty(peer))
            {
                return;
            }
            Monitor.Enter(_stateInfoWithTypeServers);
            try
            {
                List<StateInfoWithTypeServer> stateInfos;
                if (_stateInfoWithTypeServers.TryGetValue(peer, out stateInfos))
                {
                    _stateInfoWithTypeServers.Remove(peer);
                    foreach (StateInfoWithTypeServer item in stateInfos)
                    {
                        item.Dispose();
                    }
                    stateInfos.Clear();
                }
            }
            finally
            {
                Monitor.Exit(_stateInfoWithTypeServers);
            }
        }

        /// <summary>
        /// Adds a separate clone of the state to every peer's list, so disposing one peer's copy
        /// leaves the other copies untouched. With no peers registered, the state is not kept.
        /// </summary>
        private void TagReceivedSetEvent(ServiceCommonTypes.Tags.StateInfoWithTypeServer state)
        {
            Monitor.Enter(_stateInfoWithTypeServers);
            try
            {
                foreach (var item in _stateInfoWithTypeServers)
                {
                    item.Value.Add(state.Clone() as StateInfoWithTypeServer);
                }
            }
            finally
            {
                Monitor.Exit(_stateInfoWithTypeServers);
            }
        }
        private void TagManager_OnCommunicationChanged(string managername)
        {

            lock (_tagManagerForCommunicationChangedEvents)
            {
                _tagManagerForCommunicationChangedEvents.Add(managername);
            }
        }

        /// <summary>
        /// Always answers true; a reply reaching the client is itself the connection check.
        /// </summary>
        public override Task<IsConnectedReply> IsConnected(IsConnectedRequest request, ServerCallContext context)
        {
            return Task.FromResult(new IsConnectedReply { IsConnected = true });
        }
        public override Task<GetRedundantStatusReply> GetRedundantStatus(GetRedundantStatusRequest request, ServerCallContext context)
        {
            // Stays 0 when no project setting is loaded or the application is not redundant;
            // otherwise it is the redundancy helper's server status cast to int.
            int redundantStatus = 0;
            if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                redundantStatus = (int)Kernel.Helpers.RedundancyHelper.ServerStatus;

            return Task.FromResult(new GetRedundantStatusReply { Status = redundantStatus });
        }
        public override Task<ViewPingReply> ViewPing(ViewPingRequest request, ServerCallContext context)
        {
            // Records a ping from the viewer with the given id and IP, passing false as the second
            // argument.
            LicenseInfo.UpdateConnectedViewerPing(request.Id, false, request.Ip);
            return Task.FromResult(new ViewPingReply { PingOk = true });
        }

        public override Task<RemoveViewerReply> RemoveViewer(RemoveViewerRequest request, ServerCallContext context)
        {
            LicenseInfo.RemoveViewer(request.Id);
            return Task.FromResult(new RemoveViewerReply { RemoveViewerOk = true });
        }
        public override Task<CheckNumberOfViewersReply> CheckNumberOfViewers(CheckNumberOfViewersRequest request, ServerCallContext context)
        {
            return Task.FromResult(new CheckNumberOfViewersReply { NumberOfViewersOk = LicenseInfo.CheckNumberOfViewers() });
        }
        /// <summary>
        /// Starts from the requested name and replaces it only when the runtime tag is not a dummy.
        /// A vector is first reduced to its sample, then a manager supplies its Name and an ITag
        /// its Name.ValueString; any other type keeps the requested name.
        /// </summary>
        public override Task<GetFullTagNameReply> GetFullTagName(GetFullTagNameRequest request, ServerCallContext context)
        {
            string fullName = request.TagName;
            ITypeString tagRuntime = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (!Kernel.Tag.TagManager.IsDummyTag(tagRuntime))
            {
                if (tagRuntime is AbstractVector)
                {
                    tagRuntime = ((AbstractVector)tagRuntime).getSample();
                }

                if (tagRuntime as TagManager != null)
                {
                    fullName = (tagRuntime as TagManager).Name;
                }
                else
                    if (tagRuntime is ITag)
                {
                    fullName = (tagRuntime as ITag).Name.ValueString;
                }

                // Strips a trailing index the caller did not ask for: a resolved "A.B[3]" for a
                // request "A.B" becomes "A.B", while a request "A.B[3]" keeps "A.B[3]".
                if (fullName.LastIndexOf(']') == fullName.Length - 1 && request.TagName.LastIndexOf(']') != request.TagName.Length - 1)
                    fullName = fullName.Substring(0, fullName.LastIndexOf('['));
            }

            return Task.FromResult(new GetFullTagNameReply { FullName = fullName });
        }
        /// <summary>
        /// These lookups forward the tag name, plus the dimension for the size, straight to
        /// TagManager and wrap its result.
        /// </summary>
        public override Task<GetPropertyFromNameReply> GetPropertyFromName(GetPropertyFromNameRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetPropertyFromNameReply { PropertyName = Kernel.Tag.TagManager.GetPropertyFromName(request.TagName) });
        }
        public override Task<GetTagTypeReply> GetTagType(GetTagTypeRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetTagTypeReply { TagType = Kernel.Tag.TagManager.GetTagType(request.TagName, false) });
        }
        public override Task<GetTagSizeReply> GetTagSize(GetTagSizeRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetTagSizeReply { TagSize = Kernel.Tag.TagManager.GetTagSize(request.TagName, request.Dim) });
        }
        public override Task<GetSizePropertyNameReply> GetSizePropertyName(GetSizePropertyNameRequest request, ServerCallContext context)
        {
            string sizePropName = string.Empty;
            ITypeString tagRuntime = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(request.TagName);
            // Only a DynamicVector has a size property. Its reply is the vector's full name and
            // the Size1 index joined by ';', so vector "V" with index 2 gives "V;2"; any other tag
            // gives an empty string.
            if (tagRuntime != null && tagRuntime is DynamicVector)
            {
                sizePropName = $"{Kernel.Tag.TagManager.GetVectorFullName((DynamicVector)tagRuntime)};{((DynamicVector)tagRuntime).Size1.Index}";
            }
            return Task.FromResult(new GetSizePropertyNameReply { SizePropName = sizePropName });
        }
        public override Task<GetDynamicSizePropertyReply> GetDynamicSizeProperty(GetDynamicSizePropertyRequest request, ServerCallContext context)
        {
            // For a tag that is not a DynamicVector, the reply carries this proto with all its
            // fields left at their defaults.
            ChangedItemWithTypeServerProto tagSizeProp = new ChangedItemWithTypeServerProto();
            ITypeString tagRuntime = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (tagRuntime is DynamicVector)
            {
                ITagProperty sizeProperty = ((DynamicVector)tagRuntime).Size1;
                // The key is the requested name upper-cased, and the type is Size1's type enum
                // cast to int.
                tagSizeProp.Key = request.TagName.ToUpper();
                tagSizeProp.Type = (int)((DynamicVector)tagRuntime).Size1.Type;
                tagSizeProp.Value = ((DynamicVector)tagRuntime).Size1.ValueString;
            }
            tagRuntime = null;
            return Task.FromResult(new GetDynamicSizePropertyReply { TagSizeProp = tagSizeProp });
        }
        public override Task<GetTagMembersReply> GetTagMembers(GetTagMembersRequest request, ServerCallContext context)
        {
            List<string> members = Kernel.Tag.TagManager.GetTagMembers(request.TagName);
            return Task.FromResult(new GetTagMembersReply { Members = { members } });
        }

        public override Task<GetManagerNameFromTagNameReply> GetManagerNameFromTagName(GetManagerNameFromTagNameRequest request, ServerCallContext context)
        {
            string managerName = null;
            TagManager manager = Kernel.Tag.TagManager.GetManagerFromTagName(request.TagName);
            if (manager != null)
            {
                managerName = manager.Name;
            }
            else
            {
                // An empty string, not null, because generated Google.Protobuf string setters
                // reject null.
                managerName = "";
            }
            return Task.FromResult(new GetManagerNameFromTagNameReply { ManagerName = managerName });
        }
        public override Task<LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcher(LoadAllTagsDataWatcherRequest request, ServerCallContext context)
        {
            // The repeated TagsToImport field is copied into a List before it is passed to
            // TagManager, and the resulting items are converted to their proto form.
            List<Kernel.Helpers.DataWatcherItem> tags = TagManager.LoadAllTagsDataWatcher(request.LoadSystemTags, request.LoadAll, request.TagsToImport != null ? System.Linq.Enumerable.ToList(request.TagsToImport) : null);
            List<DataWatcherItemProto> tagsConverted = GrpcService.HelpersGrpc.ConvertProtobuf.ConvertToListDataWatcherItemProto(tags);
            return Task.FromResult(new LoadAllTagsDataWatcherReply { Items = { tagsConverted } });
        }
        
        /// <summary>
        /// Serializes the whole picker catalogue with protobuf-net into a fresh stream. A failure
        /// is logged and reported to the client as HasOpened false.
        /// </summary>
        public override Task<InitializeRetrieveFeederItemsReply> InitializeRetrieveFeederItems(InitializeRetrieveFeederItemsRequest request, ServerCallContext context)
        {
            bool hasOpened = true;
            try
            {
                lock (_feederItemsLock)
                {
                    _feederItemsStream = new MemoryStream();
                    Serializer.Serialize<List<TagPickerFeederItem>>(_feederItemsStream, Editors.Controls.TagPickerFeeder.Instance.Feeder);
                    // Serializing leaves the position at the end; without this rewind the first
                    // read would return 0 bytes and the client would see an empty catalogue.
                    _feederItemsStream.Seek(0, SeekOrigin.Begin);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Serializing the feeder items failed.");
                hasOpened = false;
            }
            return Task.FromResult(new InitializeRetrieveFeederItemsReply { HasOpened = hasOpened });
        }

        public override Task<ReadFeededItemsReply> ReadFeededItems(ReadFeededItemsRequest request, ServerCallContext context)
        {  
            ReadFeededItemsReply reply;
            lock (_feederItemsLock)
            {
                var buffer = getNextFeederItems();
                // A missing FileBytes field marks the end. CopyFrom copies the shared buffer while
                // the lock is still held, so the next page overwriting it cannot change a reply
                // already built. The whole 16384-byte buffer is sent, and its first two bytes say
                // how many of the following bytes are valid.
                reply = (buffer == null) ? new ReadFeededItemsReply() : new ReadFeededItemsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer) };
            }
            return Task.FromResult(reply);
        }
        /// <summary>
        /// Closes and drops the stream; a later call finds it null and does nothing.
        /// </summary>
        public override Task<FinalizeRetrieveFeederItemsReply> FinalizeRetrieveFeederItems(FinalizeRetrieveFeederItemsRequest request, ServerCallContext context)
        {
            lock (_feederItemsLock)
            {
                if (_feederItemsStream != null)
                {
                    _feederItemsStream.Flush();
                    _feederItemsStream.Close();
                    _feederItemsStream.Dispose();
                    _feederItemsStream = null;
                    // Dropping the buffer makes the next transfer allocate its own.
                    _intermediateBuffer = null;
                }
            }
            return Task.FromResult(new FinalizeRetrieveFeederItemsReply { });
        }




        #region Private Methods


        /// <summary>
        /// Returns the next page of the serialized picker catalogue as a length-prefixed buffer, or
        /// null when no stream is open or it has been read to its end. The same buffer is reused on every call, so each page
        /// overwrites the previous one.
        /// </summary>
        private byte[] getNextFeederItems()
        {            
            int bytesRead;
            while (true)
            {                
                if (_feederItemsStream == null) return null;
                // Allocated on first use at 16384 bytes and then reused for every page.
                if (_intermediateBuffer == null) _intermediateBuffer = new byte[16384];                
                // Fills from offset 2, at most 16382 bytes, leaving the first two bytes for the
                // length.
                bytesRead = _feederItemsStream.Read(_intermediateBuffer, 2, _intermediateBuffer.Length - 2);                 
                if (bytesRead > 0) break;
                // Read to its end: the empty reply ends the client's reading.
                return null;
            }
            // Stores the byte count big-endian: a full page of 16382 = 0x3FFE gives 0x3F then
            // 0xFE. The largest count, 16382, always fits in two bytes.
            _intermediateBuffer[0] = (byte)((bytesRead & 0xFF00) >> 8);
            _intermediateBuffer[1] = (byte)(bytesRead & 0xFF);

            return _intermediateBuffer;
        }
        #endregion

    }
}
