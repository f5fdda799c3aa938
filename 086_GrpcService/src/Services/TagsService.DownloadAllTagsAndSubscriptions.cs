/*
 * Serves the tag gRPC endpoints for a bulk download of all tags and for property subscriptions.
 * The download is a three-call protocol: InitializeDownloadAllTags serializes every tag entry with
 * protobuf into a MemoryStream kept in _downloadStreams under a new id, ConsumeDownloadAllTags
 * returns the next length-prefixed chunk of that stream on each call, and FinalizeDownloadAllTags
 * disposes the stream and drops it. Subscriptions share one engine event per tag name and property
 * index in _subscribedEvents, while _eventIdMap counts how many client subscriptions hold each
 * event id; SubscribeWithType raises that count, and Unsubscribe and RemoveEventReply lower it and
 * remove the entry at the last reference.
 */
using Grpc.Core;
using ServiceCommonTypes.Tags;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GrpcProto.Protos;
using Kernel.Engine;
using ConfigSuite.ProjectSettings;
using ProtoBuf;
using ServiceCommonTypes;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        #region Download All Tags Service
        /// <summary>
        /// Builds the flat list that the download serializes. Dynamic vector tags and tags of the
        /// SystemTags manager each give one entry with property -1. Every other tag gives entries
        /// for properties 4, 0, 9 and 10, and numeric tags also give entries for 3 and 11.
        /// </summary>
        private ChangedItemDownload[] convertToTags()
        {
            List<ChangedItemDownload> itms = new List<ChangedItemDownload>();
            // Dynamic vector tags are keyed by their dictionary key, not by their own name.
            foreach (var tb in TagManager.m_dDynVectors)
            {
                foreach (var p in tb.Value.GetTags())
                {
                    itms.Add(ConvertTagChangedTagDownload(p, -1, tb.Key));
                }
            }
            foreach (var p in TagManager.Managers.Values)
            {
                foreach (var t in p.FlatTags)
                {
                    // Keeps only the part after the last '/', so "Area/Line/Temp" becomes "Temp".
                    // A name without '/' gets LastIndexOf -1, so Remove(0, 0) leaves it whole.
                    string name = t.Name.ValueString.Remove(0, t.Name.ValueString.LastIndexOf('/') + 1);
                    if (TagManager.IsViewerSystemTag(name)) continue;
                    // Compares both sides upper-cased, so the manager name matches SystemTags in
                    // any letter case.
                    if (p.Name.ToUpper() == "SystemTags".ToUpper())
                    {
                        itms.Add(ConvertTagChangedTagDownload(t, -1, name));
                        continue;
                    }
                    itms.Add(ConvertTagChangedTagDownload(t, 4, name));
                    itms.Add(ConvertTagChangedTagDownload(t, 0, name));
                    itms.Add(ConvertTagChangedTagDownload(t, 9, name));
                    itms.Add(ConvertTagChangedTagDownload(t, 10, name));
                    // Only numeric tags carry the two extra properties, so a numeric tag yields
                    // six entries and any other tag yields four.
                    if (t is ITagNumeric)
                    {
                        itms.Add(ConvertTagChangedTagDownload(t, 3, name));
                        itms.Add(ConvertTagChangedTagDownload(t, 11, name));
                    }
                }
            }
            return itms.ToArray();
        }


        public override Task<InitializeDownloadAllTagsReply> InitializeDownloadAllTags(InitializeDownloadAllTagsRequest request, ServerCallContext context)
        {
            // The id is taken before the try, so a failed serialization reports -1 instead of this
            // id.
            long id = NextResponseId();
            try
            {
                var items = convertToTags();
                var ms = new MemoryStream();
                Serializer.Serialize(ms, items);
                // The stream is rewound so the first ConsumeDownloadAllTags read starts at the
                // first serialized byte.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                _downloadStreams.Add(id, ms);

                // The stream now holds the serialized bytes, so the converted items are disposed
                // right away and are not kept alive until finalize.
                if (items != null) { for (int i = 0; i < items.Length; i++) { if (items[i] != null) { items[i].Dispose(); items[i] = null; } } }
                items = null;
            }
            catch (Exception)
            {
                id = -1;
            }

            InitializeDownloadAllTagsReply ch = new InitializeDownloadAllTagsReply
            {
                Id = id,
            };

            return Task.FromResult(ch);
        }

        public override Task<ConsumeDownloadAllTagsReply> ConsumeDownloadAllTags(ConsumeDownloadAllTagsRequest request, ServerCallContext context)
        {
            byte[] bytes = ReadBytes(request.Id);

            // A null chunk yields a reply with no FileBytes. The client sees this once the stream
            // is used up or the id is unknown.
            var ch = bytes == null ? new ConsumeDownloadAllTagsReply() :
                 new ConsumeDownloadAllTagsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes) };

            return Task.FromResult(ch);
        }

        /// <summary>
        /// Returns the next chunk of a registered download stream. It starts with a 4-byte
        /// big-endian count of the payload bytes, followed by the bytes. The buffer is capped at
        /// 1,500,000 bytes, or the stream length plus 4 if that is smaller. With a 3,000,010-byte
        /// stream, three calls carry 1,499,996, 1,499,996 and 18 bytes, and the fourth reads 0 and
        /// returns null.
        /// </summary>
        private byte[] ReadBytes(long id)
        {
            if (!_downloadStreams.ContainsKey(id)) return null;
            var ms = _downloadStreams[id];

            // The size comes from the total length, not from the bytes left. A later, shorter
            // chunk therefore leaves unused bytes past 4 + d, and only the header tells the reader
            // where the payload ends.
            long toWrite = Math.Min(1500000, ms.Length + 4);
            byte[] arrayToReturn = new byte[toWrite];


            int d = ms.Read(arrayToReturn, 4, arrayToReturn.Length - 4);

            arrayToReturn[0] = (byte)((d & 0xFF000000) >> 24);
            arrayToReturn[1] = (byte)((d & 0x00FF0000) >> 16);
            arrayToReturn[2] = (byte)((d & 0x0000FF00) >> 8);
            arrayToReturn[3] = (byte)((d & 0x000000FF) >> 0);


            // The header is written before this check, but a read of zero bytes discards the whole
            // buffer and returns null.
            if (d <= 0) return null;

            return arrayToReturn;
        }

        public override Task<FinalizeDownloadAllTagsReply> FinalizeDownloadAllTags(FinalizeDownloadAllTagsRequest request, ServerCallContext context)
        {
            long id = request.Id;
            // An unknown or already finalized id is ignored and still gets an empty reply.
            if (_downloadStreams.ContainsKey(id))
            {
                var ms = _downloadStreams[id];
                ms.Flush();
                ms.Close();
                ms.Dispose();
                ms = null;
                _downloadStreams.Remove(id);
            }

            return Task.FromResult(new FinalizeDownloadAllTagsReply { });
        }

        #endregion

        #region Change Tags Name to Value
        /// <summary>
        /// Passes the expression to TagManager and returns its rewritten form unchanged.
        /// </summary>
        public override Task<ChangeTagsNameToValueReply> ChangeTagsNameToValue(ChangeTagsNameToValueRequest request, ServerCallContext context)
        {
            string newExpr = TagManager.ChangeTagsNameToValue(request.Expr);
            return Task.FromResult(new ChangeTagsNameToValueReply { NewExpr = newExpr });
        }

        #endregion

        #region subscribe & unsubscribe
        /// <summary>
        /// Drops one client reference to a shared event. When the last reference goes, the event's
        /// entry is removed from both maps. This method does not take the _subscribedEvents lock.
        /// </summary>
        public static void RemoveEventReply(IEvent ev)
        {
            if (ev == null || _subscribedEvents == null || _eventIdMap == null)
            {
                return;
            }

            // Finds the subscription key by a linear search on event id. On no match,
            // FirstOrDefault returns a default pair whose Key is null.
            var listKeys = _subscribedEvents.FirstOrDefault(b => b.Value.Id == ev.Id);

            if (listKeys.Key == null || !_eventIdMap.ContainsKey(ev.Id))
            {
                return;
            }

            // When the count is 1 the entry is dropped from both maps. Unlike Unsubscribe, this
            // does not unsubscribe the tag property or dispose the event.
            if (_eventIdMap[ev.Id] == 1)
            {
                _eventIdMap.Remove(ev.Id);
                _subscribedEvents.Remove(listKeys.Key);
            }
            else
            {
                _eventIdMap[ev.Id]--;
            }

            return;
        }

        public override Task<SubscribeReply> Subscribe(SubscribeRequest request, ServerCallContext context)
        {
            ChangedItem[] retCodes;

            try
            {
                string[] propertyNames = request.Tags.ToArray();
                byte[] propertyIndexes = request.Properties.ToByteArray();
                // Tags and Properties are parallel arrays. An empty request or a length mismatch
                // returns an empty item list without reading any tag.
                if (propertyNames.Length < 1 || propertyNames.Length != propertyIndexes.Length)
                {
                    retCodes = new ChangedItem[0];
                    return Task.FromResult(new SubscribeReply
                    {
                        Items = { HelpersGrpc.ConvertProtobuf.CovertToChangedItemsProto(retCodes) }
                    }); ;
                }

                Dictionary<string, List<byte>> dataDrivers = new Dictionary<string, List<byte>>();

                // Groups property indexes by upper-cased tag name and keeps duplicates. Tags
                // ["a","A"] with properties [1,2] become {"A": [1,2]}.
                for (int i = 0; i < propertyNames.Length; i++)
                {
                    if (!dataDrivers.ContainsKey(propertyNames[i].ToUpper()))
                        dataDrivers.Add(propertyNames[i].ToUpper(), new List<byte>());

                    dataDrivers[propertyNames[i].ToUpper()].Add(propertyIndexes[i]);

                    propertyNames[i] = null;
                }

                propertyNames = null;
                propertyIndexes = null;

                retCodes = GetChanges(dataDrivers, request.ViewerId);
            }
            catch
            {
                // Any failure while grouping or reading changes gives an empty result instead of a
                // gRPC error.
                retCodes = new ChangedItem[0];
            }

            return Task.FromResult(new SubscribeReply
            {
                Items = { HelpersGrpc.ConvertProtobuf.CovertToChangedItemsProto(retCodes) }
            }); ;
        }

        public override Task<SubscribeWithTypeReply> SubscribeWithType(SubscribeWithTypeRequest request, ServerCallContext context)
        {
            // Stays null on an empty or mismatched request. An exception partway through the loop
            // leaves the items filled so far, and the rest stay null.
            ChangedItemWithTypeServer[] retCodes = null;

            string[] propertyNames = request.Tags.ToArray();
            byte[] propertyIndexes = request.Properties.ToByteArray();

            try
            {
                if (propertyNames.Length < 1 || propertyNames.Length != propertyIndexes.Length)
                {
                    retCodes = null;
                }
                else
                {
                    retCodes = new ChangedItemWithTypeServer[propertyNames.Length];

                    int i = 0;
                    foreach (var tagName in propertyNames)
                    {
                        retCodes[i] = new ChangedItemWithTypeServer();
                        ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                        // Unknown and dummy tags still use a result slot, with an empty Key, so
                        // results stay aligned by position with the request.
                        if (tag == null || TagManager.IsDummyTag(tag))
                        {
                            retCodes[i].Key = "";
                            i++;
                            tag = null;
                            continue;
                        }

                        ITagProperty tagProperty = tag.GetProperty(propertyIndexes[i]);
                        if (tagProperty == null)
                        {
                            retCodes[i].Key = "";
                            i++;
                            tag = null;
                            tagProperty = null;
                            continue;
                        }

                        TagKey ret = new TagKey(tagName, tagProperty.Index);
                        IEvent ev = null;
                        // This lock also guards Unsubscribe, so creating, counting and removing a
                        // shared event never interleave between calls.
                        lock (_subscribedEvents)
                        {
                            // The first subscriber to a name and property pair creates the engine
                            // event and subscribes it to the property. Later subscribers reuse it
                            // and only raise its count.
                            if (!_subscribedEvents.ContainsKey(ret))
                            {
                                ev = _tagsEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                                // Event ids come from an atomic counter, so each new event gets a
                                // different id, which is the key into _eventIdMap.
                                ev.Id = Interlocked.Increment(ref _eventIdCounter);
                                ev.Info = tagProperty;
                                tagProperty.Subscribe(ev, true, false);
                                _subscribedEvents.Add(ret, ev);
                                _eventIdMap.Add(ev.Id, 1);
                            }
                            else
                            {
                                ev = _subscribedEvents[ret];
                                _eventIdMap[ev.Id]++;
                            }
                        }

                        retCodes[i].Key = ret.Name;
                        retCodes[i].PropertyIndex = ret.PropertyIndex;
                        retCodes[i].Type = (int)tagProperty.Type;
                        retCodes[i].EventHashCode = ev.Id;
                        // DateTime values are formatted with the project's historics format and
                        // the invariant culture, so the text does not depend on server locale.
                        // Other types send Value as is.
                        if (tagProperty.Type == EnumTagType.DateTime)
                            retCodes[i].Value = tagProperty.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                        else
                            retCodes[i].Value = tagProperty.Value;
                        tagProperty = null;
                        tag = null;
                        ret = null;
                        ev = null;
                        i++;
                    }
                }
            }
            catch (Exception)
            {

            }
            return Task.FromResult(new SubscribeWithTypeReply
            {
                Items = { HelpersGrpc.ConvertProtobuf.CovertToChangedItemsWithTypeServer(retCodes) }
            }); ;
        }

        public override Task<UnsubscribeReply> Unsubscribe(UnsubscribeRequest request, ServerCallContext context)
        {
            // Looks up the shared event by the key built from the single property name in the
            // request.
            var key = new TagKey(request.PropertyName);
            lock (_subscribedEvents)
            {
                if (_subscribedEvents.ContainsKey(key))
                {
                    var ev = _subscribedEvents[key];
                    _eventIdMap[ev.Id]--;
                    // At zero references the property is unsubscribed and the event is disposed
                    // and removed from _subscribedEvents. The _eventIdMap entry is left in place.
                    if (_eventIdMap[ev.Id] <= 0 && _subscribedEvents.ContainsKey(key))
                    {
                        IEvent t = _subscribedEvents[key];
                        if (t.Info is ITagProperty)
                            ((ITagProperty)t.Info).Subscribe(t, false, false);
                        t.Dispose();
                        t = null;
                        _subscribedEvents.Remove(key);
                    }
                }
            }
            key = null;
            return Task.FromResult(new UnsubscribeReply { });
        }
        #endregion
    }
}
