/*
 * Serves the tag runtime over gRPC. It passes change notifications, answers tag lookup and
 * viewer-licence queries, streams the serialized tag-picker feeder in chunks and forwards alarm
 * limit changes. Change events from the tags engine and TagManager are copied into static
 * collections: one pending list per element for tag changes, plus one list of communication tags.
 * The streaming methods drain these collections. The feeder is read through a three-step sequence
 * of initialize, read until empty, then finalize. All of its state sits in static fields, so every
 * caller shares one stream position. Most other methods are thin wrappers that copy one static
 * call's result into a reply.
 */
using ConfigSuite;
using ConfigSuite.Authorization.Data;
using ConfigSuite.ProjectSettings;
using Editors.Helpers.Database;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Grpc.Core;
using Kernel;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Microsoft.Extensions.Logging;
using ZentaDex.Libs;
using ProtoBuf;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using Editors.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editors.Dynamic;
using Google.Protobuf;
using ListExtension = GrpcService.HelpersGrpc.ListExtension;
using ZentaDex.Controls;
using static System.Net.Mime.MediaTypeNames;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        #region Vars

        private readonly ILogger<TagsService> _logger;

        /// <summary>
        /// Static, so the engine and TagManager handlers are registered once per process rather
        /// than once per service instance.
        /// </summary>
        private static bool _eventsAreRegistered;
        private static readonly object _initLock = new object();

        /// <summary>
        /// Maps an element key to the tag changes it has not fetched yet; only elements already
        /// present as keys receive new changes.
        /// </summary>
        private static readonly Dictionary<string, List<StateInfoWithTypeServer>> ChangedTags;
        /// <summary>
        /// Communication tags reported as changed, appended by CommunicationChangedReply and sent
        /// in full by CheckCommunicationChangedStream.
        /// </summary>
        private static readonly List<string> TagsChangedCommunications;

        private List<ITagChangedCallback> _callbacks;

        /// <summary>
        /// Holds the protobuf-serialized tag-picker feeder between InitializeRetrieveFeederItems
        /// and FinalizeRetrieveFeederItems; its read position advances with each ReadFeededItems
        /// call.
        /// </summary>
        private static MemoryStream _feedItemsStream;
        /// <summary>
        /// Reused chunk buffer; the first two bytes carry the valid length, followed by up to 16382
        /// data bytes.
        /// </summary>
        private static byte[] _feedItemsBuffer;
        private bool _hasTagChanged;

        private Thread _communicationsThread;

        private static MemoryStream _chunkedStreamsForReadingFullFile = new MemoryStream();
        private static byte[] _chunkStreamForReadingFullFile;

        private static Dictionary<long, MemoryStream> _chunkedMemoryStreamsForReadingFullFile =
            new Dictionary<long, MemoryStream>();

        private static long _idOfChunkedMemoryStream;

        private static Dictionary<long, MemoryStream> _chunkedMemoryStreamsForWritingFullFile =
            new Dictionary<long, MemoryStream>();

        private static long _idOfChunkedMemoryStreamForWriting;

        private static int _exportSessionId;
        private static Dictionary<TagKey, IEvent> _importExportState;
        private static Dictionary<int, int> _ExportOperationChunkSizes;
        private static int _importExportStateVersion;
        private static TagsEngine _tagsEngine;
        private static MemoryStream _msgDbgsFetchMemoryStream;
        private static byte[] _msgDbgsFetchChunk;
        private static MemoryStream _historyTagsFetchMemoryStream;
        private static byte[] _historyTagsFetchChunk;
        private static MemoryStream _msgDbgsChangesMemoryStream;
        private static byte[] _msgDbgsChangesChunk;
        private static MemoryStream _eventsChangesMemoryStream;
        private static MemoryStream _eventsFetchMemoryStream;
        private static byte[] _eventsChangesChunk;
        private static byte[] _eventsFetchChunk;
        private static MemoryStream _databaseChangesMemoryStream;
        private static byte[] _databaseChangesChunk;
        private static MemoryStream _databaseFetchMemoryStream;

        private static PHIObservableCollection<ITagChangedCallback> _callbacksList =
            new PHIObservableCollection<ITagChangedCallback>();

        private static TagsService _instance;

        public TagsService(ILogger<TagsService> logger)
        {
            this._callbacks = new List<ITagChangedCallback>();

            // One engine is shared by all service instances; the lock stops two concurrent
            // constructions from each creating one.
            lock (_initLock)
            {
                if (_tagsEngine == null)
                {
                    _tagsEngine = new TagsEngine();
                }
            }

            // _logger is an instance field, so it is still null here for every new instance and
            // this branch always runs.
            if (_logger == null)
            {
                _logger = logger;

                lock (_initLock)
                {
                    // The handlers bound are the methods of whichever instance gets here first;
                    // later instances skip registration, and their own handler methods are never
                    // attached.
                    if (_eventsAreRegistered == false)
                    {
                        _tagsEngine.RegisterOnReceiveSetEventEvent(TagChangedReply);
                        TagManager.RegisterCommunicationChangedEvent(CommunicationChangedReply);
                        TagManager.RegisterRemoveEventSubscribeEvent(RemoveEventReply);
                        _eventsAreRegistered = true;
                    }
                }
            }
        }
        #endregion Vars

        #region Stream methods(Server side - WCF works like this)

        /// <summary>
        /// Sends the changes pending for request.Element in a single reply, then returns; clients
        /// call again to poll.
        /// </summary>
        public override async Task CheckTagsChangedStream(CheckTagsChangedStreamRequest request,
            IServerStreamWriter<CheckTagsChangedStreamReply> responseStream, ServerCallContext context)
        {
            while (true)
            {
                List<StateInfoWithTypeServer> cloneTags = null;

                // Copies the pending changes and clears the list under the lock, so a change added
                // by TagChangedReply lands either in this reply or in the next one, never in both
                // or neither.
                lock (ChangedTags)
                {
                    if (ChangedTags.TryGetValue(request.Element, out var listChangedTags))
                    {
                        cloneTags = new List<StateInfoWithTypeServer>();
                        foreach (var t in listChangedTags)
                            cloneTags.Add(t.Clone() as StateInfoWithTypeServer);

                        listChangedTags.Clear();
                    }
                }

                // With no element there is nothing to send, but the clone disposal below still
                // runs.
                if (request.Element != null)
                {
                    // If the element had no entry, cloneTags is still null and is handed to
                    // ToListProto in that state.
                    List<ChangedItemWithTypeServerProto> cloneTagsProtoBuf = ListExtension.ToListProto(cloneTags);

                    CheckTagsChangedStreamReply reply = new CheckTagsChangedStreamReply()
                    {
                        Items = { cloneTagsProtoBuf }
                    };

                    // A cancelled caller will not read again, so its whole pending list is dropped
                    // and disposed instead of being written.
                    if (context.CancellationToken.IsCancellationRequested)
                    {
                        RemoveChangedTagsOfElement(request.Element);
                        return;
                    }

                    await responseStream.WriteAsync(reply);
                }

                // After the write, the copies sent to the requesting element are disposed. Pending
                // changes of other elements are left for them to fetch.
                lock (ChangedTags)
                {
                    if (cloneTags != null)
                    {
                        foreach (var tag in cloneTags)
                        {
                            tag?.Dispose();
                        }
                    }
                }

                // The loop body runs once: it either returns on cancellation or breaks here after
                // one write.
                break; //Exits on a returned(the method ends)
            }
        }

        /// <summary>
        /// Removes the element and disposes its pending changed tags
        /// </summary>
        /// <param name="element"></param>
        private void RemoveChangedTagsOfElement(string element)
        {
            // Null or empty keys are ignored, so the dictionary lookup below is only reached with
            // a usable key.
            if (string.IsNullOrEmpty(element))
                return;

            lock (ChangedTags)
            {
                if (ChangedTags.TryGetValue(element, out var listChangedTags))
                {
                    // Removing the key also stops TagChangedReply from queuing further changes for
                    // this element.
                    ChangedTags.Remove(element);

                    foreach (var tag in listChangedTags)
                    {
                        tag.Dispose();
                    }

                    listChangedTags.Clear();
                }
            }
        }

        /// <summary>
        /// Receive events of changed tags
        /// </summary>
        /// <param name="me"></param>
        private void TagChangedReply(StateInfoWithTypeServer me)
        {
            // Each element gets its own clone, so one element disposing its copies after sending
            // does not affect another's. A change arriving when no element is registered is
            // dropped.
            lock (ChangedTags)
            {
                foreach (var t in ChangedTags)
                {
                    t.Value.Add(me.Clone() as StateInfoWithTypeServer);
                }
            }
        }

        private void CommunicationChangedReply(string commTag)
        {
            // Locks the same list that CheckCommunicationChangedStream reads, so an append cannot
            // interleave with building a reply.
            lock (TagsChangedCommunications)
            {
                TagsChangedCommunications.Add(commTag);
            }
        }

        public override async Task CheckCommunicationChangedStream(CheckCommunicationChangedStreamRequest request,
            IServerStreamWriter<CheckCommunicationChangedStreamReply> responseStream, ServerCallContext context)
        {
            while (true)
            {
                CheckCommunicationChangedStreamReply reply;
                // Builds the reply under the lock from the whole list. Entries are not removed
                // here, so later calls send them again.
                lock (TagsChangedCommunications)
                {
                    reply = new CheckCommunicationChangedStreamReply()
                    {
                        Items = { ListExtension.ToListProto(TagsChangedCommunications) }
                    };
                }

                await responseStream.WriteAsync(reply);
                break; //Exits on a returned(the method ends)
            }
        }
        #endregion Stream methods(Server side - - WCF works like this)

        #region direct calls

        public override Task<IsConnectedReply> IsConnected(IsConnectedRequest request, ServerCallContext context)
        {
            // Always answers true; reaching this method at all is the connectivity check.
            return Task.FromResult(new IsConnectedReply
            {
                IsConnected = true
            });
        }

        public override Task<GetRedundantStatusReply> GetRedundantStatus(GetRedundantStatusRequest request,
            ServerCallContext context)
        {
            // Reports 0 unless a project is loaded and marked redundant; only then is the
            // redundancy server status cast to int and returned.
            int status = 0;
            if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                status = (int)RedundancyHelper.ServerStatus;

            return Task.FromResult(new GetRedundantStatusReply
            {
                Status = status
            });
        }

        public override Task<ViewPingReply> ViewPing(ViewPingRequest request,
            ServerCallContext context)
        {
            // Records a ping for the viewer id and IP; the false argument is passed through to
            // LicenseInfo unchanged.
            LicenseInfo.UpdateConnectedViewerPing(request.Id, false, request.Ip);
            return Task.FromResult(new ViewPingReply
            {
                PingOk = true
            });
        }

        public override Task<RemoveViewerReply> RemoveViewer(RemoveViewerRequest request,
            ServerCallContext context)
        {
            LicenseInfo.RemoveViewer(request.Id);
            return Task.FromResult(new RemoveViewerReply
            {
                RemoveViewerOk = true
            });
        }

        public override Task<CheckNumberOfViewersReply> CheckNumberOfViewers(CheckNumberOfViewersRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new CheckNumberOfViewersReply
            {
                NumberOfViewersOk = LicenseInfo.CheckNumberOfViewers()
            });
        }

        public override Task<GetFullTagNameReply> GetFullTagName(GetFullTagNameRequest request,
            ServerCallContext context)
        {
            // Starts from the requested name, which is returned unchanged when the tag resolves to
            // a dummy.
            string fullName = request.TagName;

            var res = TagManager.GetRuntimeTagFromTagName(request.TagName);

            if (TagManager.IsDummyTag(res) == false)
            {
                // For a vector, the name is taken from its sample element rather than from the
                // vector itself.
                if (res is AbstractVector abstractVector)
                    res = abstractVector.getSample();

                if (res is TagManager _tagManager)
                {
                    fullName = _tagManager.Name;
                }
                else if (res is ITag _tag)
                {
                    fullName = _tag.Name.ValueString;
                }
                // Strips a trailing index the caller did not ask for. For example, a request "A"
                // whose resolved name is "A[3]" gets back "A", while a request "A[3]" keeps
                // "A[3]".
                if (fullName.LastIndexOf(']') == fullName.Length - 1
                    && request.TagName.LastIndexOf(']') != request.TagName.Length - 1)
                {
                    fullName = fullName.Substring(0, fullName.LastIndexOf('['));
                }
            }

            return Task.FromResult(new GetFullTagNameReply
            {
                FullName = fullName
            });
        }

        public override Task<GetPropertyFromNameReply> GetPropertyFromName(GetPropertyFromNameRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new GetPropertyFromNameReply
            {
                PropertyName = TagManager.GetPropertyFromName(request.TagName)
            });
        }

        public override Task<GetTagTypeReply> GetTagType(GetTagTypeRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new GetTagTypeReply
            {
                TagType = TagManager.GetTagType(request.TagName, false)
            });
        }

        public override Task<GetTagSizeReply> GetTagSize(GetTagSizeRequest request,
            ServerCallContext context)
        {
            return Task.FromResult(new GetTagSizeReply
            {
                TagSize = TagManager.GetTagSize(request.TagName, request.Dim)
            });
        }

        public override Task<GetSizePropertyNameReply> GetSizePropertyName(GetSizePropertyNameRequest request,
            ServerCallContext context)
        {
            // The reply holds an empty string unless the tag is a DynamicVector.
            string sizeProperty = string.Empty;
            var tag = TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (tag != null)
            {
                if (tag is DynamicVector)
                {
                    // Result is "vectorFullName;index", where the index is that of the vector's
                    // Size1 property. The two parts are joined by a semicolon so the caller can
                    // split them.
                    sizeProperty = string.Format("{0};{1}", TagManager.GetVectorFullName((DynamicVector)tag),
                        ((DynamicVector)tag).Size1.Index);
                }
            }
            return Task.FromResult(new GetSizePropertyNameReply
            {
                SizePropName = sizeProperty
            });
        }

        public override Task<GetDynamicSizePropertyReply> GetDynamicSizeProperty(GetDynamicSizePropertyRequest request,
            ServerCallContext context)
        {
            // An empty message is returned when the tag is not a DynamicVector.
            ChangedItemWithTypeServerProto sizeProp = new ChangedItemWithTypeServerProto();

            var tag = TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (tag is DynamicVector)
            {
                var prop = ((DynamicVector)tag).Size1;            
                // The key is the upper-cased request name, and the value comes from Size1 as a
                // string. The type is the Size1 type enum cast to int.
                sizeProp.Key = request.TagName.ToUpper();
                sizeProp.Type = (int)((DynamicVector)tag).Size1.Type;
                sizeProp.Value = ((DynamicVector)tag).Size1.ValueString;
                
            }
            tag = null;

            return Task.FromResult(new GetDynamicSizePropertyReply
            {
                TagSizeProp = sizeProp
            });
        }

        public override Task<GetTagMembersReply> GetTagMembers(GetTagMembersRequest request,
            ServerCallContext context)
        {
            var members = TagManager.GetTagMembers(request.TagName);
            return Task.FromResult(new GetTagMembersReply
            {
                Members = { members }
            });
        }

        public override Task<GetManagerNameFromTagNameReply> GetManagerNameFromTagName(
            GetManagerNameFromTagNameRequest request,
            ServerCallContext context)
        {
            // Reply fields are protobuf strings, so a missing manager is sent as an empty string
            // rather than null.
            string managerName = null;
            var manager = TagManager.GetManagerFromTagName(request.TagName);
            if (manager != null)
            {
                managerName = manager.Name;
            }
            else
            {
                managerName = "";
            }
            return Task.FromResult(new GetManagerNameFromTagNameReply
            {
                ManagerName = managerName
            });
        }

        public override Task<LoadAllTagsDataWatcherReply> LoadAllTagsDataWatcher(LoadAllTagsDataWatcherRequest request,
            ServerCallContext context)
        {
            // When the request has no import list, null is passed instead of an empty list.
            List<DataWatcherItem> localRes = TagManager.LoadAllTagsDataWatcher(request.LoadSystemTags,
                request.LoadAll, request.TagsToImport != null ? request.TagsToImport.ToList() : null);
            var res = ConvertProtobuf.ConvertToListDataWatcherItemProto(localRes);
            return Task.FromResult(new LoadAllTagsDataWatcherReply
            {
                Items = { res }
            });
        }




        /// <summary>
        /// Serializes the whole feeder at once and rewinds the stream so ReadFeededItems starts at
        /// byte 0; a new call replaces any stream from an earlier one.
        /// </summary>
        public override Task<InitializeRetrieveFeederItemsReply> InitializeRetrieveFeederItems(
            InitializeRetrieveFeederItemsRequest request,
            ServerCallContext context)
        {
            bool hasOpened = true;
            try
            {
                _feedItemsStream = new MemoryStream();
                Serializer.Serialize(_feedItemsStream, TagPickerFeeder.Instance.Feeder);
                _feedItemsStream.Seek(0, SeekOrigin.Begin);
            }
            catch
            {
                // A serialization failure is reported as HasOpened = false, and the call does not
                // fault.
                hasOpened = false;
            }

            return Task.FromResult(new InitializeRetrieveFeederItemsReply
            {
                HasOpened = hasOpened
            });
        }

        public override Task<ReadFeededItemsReply> ReadFeededItems(ReadFeededItemsRequest request,
            ServerCallContext context)
        {
            // The returned array is the shared 16384-byte buffer, and all of it is copied. The
            // receiver uses the two-byte prefix to know how many bytes are valid.
            var data = RetrieveBytesFromTagPickerFeeder();

            // An empty reply, with no FileBytes, tells the caller the stream is exhausted or was
            // never opened.
            var reply = data != null ? new ReadFeededItemsReply { FileBytes = ByteString.CopyFrom(data) } : 
                new ReadFeededItemsReply();
            return Task.FromResult(reply);
        }

        public override Task<FinalizeRetrieveFeederItemsReply> FinalizeRetrieveFeederItems(
            FinalizeRetrieveFeederItemsRequest request, ServerCallContext context)
        {
            // Releases the stream and the buffer, so a later ReadFeededItems returns null until
            // the next initialize.
            if (_feedItemsStream != null)
            {
                _feedItemsStream.Flush();
                _feedItemsStream.Close();
                _feedItemsStream.Dispose();
                _feedItemsStream = null;
                _feedItemsBuffer = null;
            }
            
            return Task.FromResult(new FinalizeRetrieveFeederItemsReply());
        }

        private byte[] RetrieveBytesFromTagPickerFeeder()
        {
            int bytesRead = 0;

            // Without a prior InitializeRetrieveFeederItems, or after finalizing, there is no
            // data.
            if (_feedItemsStream == null)
                return null;

            if (_feedItemsBuffer == null)
            {
                _feedItemsBuffer = new byte[16384];
            }

            // Reads into offset 2 to leave room for the length prefix, so each chunk carries at
            // most 16382 data bytes.
            bytesRead = _feedItemsStream.Read(_feedItemsBuffer, 2, _feedItemsBuffer.Length - 2);
            // Zero bytes means the end of the serialized feeder has been reached.
            if (bytesRead <= 0)
            {
                return null;
            }

            // Stores the count big-endian in the first two bytes. For example, 16382 = 0x3FFE
            // gives 0x3F then 0xFE. The maximum read always fits in 16 bits.
            _feedItemsBuffer[0] = (byte)((bytesRead & 0xFF00) >> 8);
            _feedItemsBuffer[1] = (byte)(bytesRead & 0xFF);

            // Bytes past 2 + bytesRead still hold data from the previous chunk.
            return _feedItemsBuffer;
        }

        public override Task<EnableLoLoReply> EnableLoLo(EnableLoLoRequest request, ServerCallContext context)
        {
            // The four Enable methods return SVAlarms' success flag. The Ex variants also pass a
            // message and a priority.
            bool success = SVAlarms.EnableLoLo(request.Tag, request.Limit);
            return Task.FromResult(new EnableLoLoReply()
            {
                Success = success
            });
        }

        public override Task<EnableLoLoExReply> EnableLoLoEx(EnableLoLoExRequest request, ServerCallContext context)
        {
            bool success = SVAlarms.EnableLoLo(request.Tag, request.Limit, request.Message, request.Priority);
            return Task.FromResult(new EnableLoLoExReply()
            {
                Success = success
            });
        }

        public override Task<DisableLoLoReply> DisableLoLo(DisableLoLoRequest request, ServerCallContext context)
        {
            // Disable calls return an empty reply, because SVAlarms gives no result here.
            SVAlarms.DisableLoLo(request.Tag);
            return Task.FromResult(new DisableLoLoReply());
        }

        public override Task<EnableLoReply> EnableLo(EnableLoRequest request, ServerCallContext context)
        {
            bool success = SVAlarms.EnableLo(request.Tag, request.Limit);
            return Task.FromResult(new EnableLoReply()
            {
                Success = success
            });
        }

        public override Task<EnableLoExReply> EnableLoEx(EnableLoExRequest request, ServerCallContext context)
        {
            bool success = SVAlarms.EnableLo(request.Tag, request.Limit, request.Message, request.Priority);
            return Task.FromResult(new EnableLoExReply()
            {
                Success = success
            });
        }

        public override Task<DisableLoReply> DisableLo(DisableLoRequest request, ServerCallContext context)
        {
            SVAlarms.DisableLo(request.Tag);
            return Task.FromResult(new DisableLoReply());
        }

        public override Task<EnableHiHiReply> EnableHiHi(EnableHiHiRequest request, ServerCallContext context)
        {
            // Forwards the high-high limit for the tag; the outcome reported is whatever SVAlarms
            // returns.
            bool success = SVAlarms.EnableHiHi(request.Tag, request.Limit);
            return Task.FromResult(new EnableHiHiReply()
            {
                Success = success
            });
        }

        public override Task<EnableHiHiExReply> EnableHiHiEx(EnableHiHiExRequest request, ServerCallContext context)
        {
            bool success = SVAlarms.EnableHiHi(request.Tag, request.Limit, request.Message, request.Priority);
            return Task.FromResult(new EnableHiHiExReply()
            {
                Success = success
            });
        }

        public override Task<DisableHiHiReply> DisableHiHi(DisableHiHiRequest request, ServerCallContext context)
        {
            SVAlarms.DisableHiHi(request.Tag);
            return Task.FromResult(new DisableHiHiReply());
        }
        #endregion direct calls
    }
}
