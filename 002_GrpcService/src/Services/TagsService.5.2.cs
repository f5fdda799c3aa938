/*
 * Serves the tag-related gRPC calls of the partial TagsService: a paged download of every tag and
 * dynamic vector, a rewrite of tag names to values in an expression, and reference-counted tag
 * update subscriptions. The download is a three-call sequence. InitializeDownloadAllTags
 * serializes all items into a MemoryStream stored in StreamsById under a new id.
 * ConsumeDownloadAllTags is then called repeatedly to pull length-prefixed chunks until it returns
 * empty bytes, and FinalizeDownloadAllTags disposes the stream and drops the id. Subscriptions
 * share one event per TagKey in EventsByKey, and CountsByCode holds how many callers use each
 * event id.
 */
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using Google.Protobuf;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Engine;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Builds the flat list of download entries from every TagManager and then from the dynamic
        /// vectors. Each entry pairs an object with a property index and its short name.
        /// </summary>
        ChangedItemDownload[] CollectChangedItemDownloads()
        {
            List<ChangedItemDownload> lstItems = new List<ChangedItemDownload>();

            foreach (TagManager mgr in TagManager.Managers.Values)
            {
                IList<ITag> lstTagsMan = mgr.FlatTags;
                foreach (ITag tg in lstTagsMan)
                {
                    // Keeps only the part after the last '/'; "A/B/Temp" gives "Temp". A name
                    // without '/' gives LastIndexOf -1, so it removes 0 characters and the name is
                    // kept whole.
                    string nomDecouverte = tg.Name.ValueString.Remove(0, tg.Name.ValueString.LastIndexOf('/') + 1);

                    // Numeric tags are tested first, so numeric tags of the SystemTags manager are
                    // still listed. Each numeric tag yields four entries: key, value, high limit
                    // and low limit.
                    if (tg is ITagNumeric)
                    {
                        lstItems.Add(ToChangedItemDownload(tg, (int)(TagDefaultProperties.TagNumeric.KEY), nomDecouverte));

                        lstItems.Add(ToChangedItemDownload(tg, (int)(TagDefaultProperties.TagNumeric.VALUE), nomDecouverte));

                        lstItems.Add(ToChangedItemDownload(tg, (int)(TagDefaultProperties.TagNumeric.HIGH_LIMIT), nomDecouverte));

                        lstItems.Add(ToChangedItemDownload(tg, (int)(TagDefaultProperties.TagNumeric.LOW_LIMIT), nomDecouverte));
                    }
                    else
                    if (mgr.Name.ToUpper() == "SystemTags".ToUpper())
                    {
                    }
                    else
                    {
                        // Non-numeric tags from the SystemTags manager (compared
                        // case-insensitively) are skipped above. Other non-numeric tags are
                        // skipped when their short name is a viewer system tag, and otherwise give
                        // a single key entry.
                        if (TagManager.IsViewerSystemTag(nomDecouverte))
                            continue;

                        lstItems.Add(ToChangedItemDownload(tg, (int)(TagDefaultProperties.TagString.KEY), nomDecouverte));
                    }
                }
            }
            {
                // Dynamic vectors are listed under their dictionary key rather than a tag name,
                // with a key entry and a value entry each.
                foreach (KeyValuePair<string, DynamicVector> keyAndVector in TagManager.m_dDynVectors)
                {
                    lstItems.Add(ToChangedItemDownload(keyAndVector.Value, (int)(TagDefaultProperties.TagString.KEY), keyAndVector.Key));

                    lstItems.Add(ToChangedItemDownload(keyAndVector.Value, (int)(TagDefaultProperties.TagString.VALUE), keyAndVector.Key));
                }
            }

            return lstItems.ToArray();
        }

        public override Task<InitializeDownloadAllTagsReply> InitializeDownloadAllTags(InitializeDownloadAllTagsRequest request, ServerCallContext context)
        {
            long id = NextStreamId();

            try
            {
                ChangedItemDownload[] tagsV = CollectChangedItemDownloads();

                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                // Serializes the whole array at once with protobuf-net. The stream is rewound so
                // that ReadDownloadBytes starts reading at the first byte.
                Serializer.Serialize<ChangedItemDownload[]>(ms, tagsV);

                ms.Seek(0, System.IO.SeekOrigin.Begin);

                StreamsById.Add(id, ms);

                // Once serialized, the bytes live in the stream, so the entries can be disposed
                // here without affecting the pending download.
                if (tagsV != null)
                {
                    for (int i = 0; i < tagsV.Length; i++)
                    {
                        if (tagsV[i] != null)
                        {
                            tagsV[i].Dispose();
                            tagsV[i] = null;
                        }
                    }

                    tagsV = null;
                }
            }
            catch (Exception)
            {
                // A failure while collecting or serializing is reported to the client as id -1
                // instead of an RPC error.
                id = -1;
            }
            InitializeDownloadAllTagsReply idatr = new InitializeDownloadAllTagsReply
            {
                Id = id
            };

            return Task.FromResult(idatr);
        }

        public override Task<ConsumeDownloadAllTagsReply> ConsumeDownloadAllTags(ConsumeDownloadAllTagsRequest request, ServerCallContext context)
        {
            // A null result, from an unknown or finalized id or from a fully read stream, becomes
            // a reply with empty FileBytes, which tells the client to stop consuming.
            byte[] bytes = ReadDownloadBytes(request.Id);
            ConsumeDownloadAllTagsReply cdatr = null;

            if (bytes != null)
            {
                cdatr = new ConsumeDownloadAllTagsReply
                {
                    FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes)
                };
            }
            else
                cdatr = new ConsumeDownloadAllTagsReply();

            return Task.FromResult(cdatr);
        }

        byte[] ReadDownloadBytes(long id)
        {
            while (StreamsById.ContainsKey(id) == true)
            {
                System.IO.MemoryStream ms = StreamsById[id];
                // The loop body runs at most once: it either returns a chunk or breaks. The buffer
                // is sized from the total stream length, not from the bytes left, and capped at
                // 1,500,000 including the 4-byte header. With a 2,000,000-byte stream, the first
                // call reads 1,499,996 bytes and the second call reads 500,004. The second buffer
                // is still 1,500,000 long, so its tail stays zero and only the header gives the
                // real count.
                long lToGive = Math.Min(1500000L, 4 + ms.Length);

                byte[] pBytes = new byte[lToGive];

                // Reads from the stream's current position, so each call continues where the
                // previous one stopped. The first 4 bytes are left free for the count.
                int iRead = ms.Read(pBytes, 4, pBytes.Length - 4);

                if (iRead <= 0)
                    break;

                // on met la taille en entete
                pBytes[0] = (byte)((iRead & 0xFF000000) >> 32);
                // The read count is written high byte first into bytes 1 to 3. A chunk never
                // exceeds 1,499,996 bytes, so it always fits in three bytes and byte 0 is zero;
                // 1000 gives 0, 0, 3, 232.
                pBytes[1] = (byte)((iRead & 0xFF0000) >> 16);
                pBytes[2] = (byte)((iRead & 0xFF00) >> 8);
                pBytes[3] = (byte)((iRead & 0xFF));

                return pBytes;
            }

            return null;
        }

        public override Task<FinalizeDownloadAllTagsReply> FinalizeDownloadAllTags(FinalizeDownloadAllTagsRequest request, ServerCallContext context)
        {
            long id = request.Id;

            // An unknown id is ignored, so finalizing twice or after a failed initialize is
            // harmless.
            if (StreamsById.ContainsKey(id) == true)
            {
                System.IO.MemoryStream ms = StreamsById[id];

                ms.Flush();
                ms.Close();
                ms.Dispose();

                ms = null;

                StreamsById.Remove(id);
            }

            return Task.FromResult(new FinalizeDownloadAllTagsReply());
        }

        public override Task<ChangeTagsNameToValueReply> ChangeTagsNameToValue(ChangeTagsNameToValueRequest request, ServerCallContext context)
        {
            string sNewExpr = TagManager.ChangeTagsNameToValue(request.Expr);
            return Task.FromResult(new ChangeTagsNameToValueReply
            {
                NewExpr = sNewExpr
            });
        }

        /// <summary>
        /// Lowers the use count of an event's id, removing the count entry when it reaches 1, and
        /// then drops the event from EventsByKey. It returns silently when either map or the event
        /// is null.
        /// </summary>
        public static void RemoveEventReply(IEvent ev)
        {
            if (EventsByKey == null)
            {
                return;
            }

            if (CountsByCode == null)
            {
                return;
            }

            if (ev == null)
            {
                return;
            }

            if (CountsByCode.ContainsKey(ev.Id))
            {
                if (CountsByCode[ev.Id] == 1)
                    CountsByCode.Remove(ev.Id);
                else
                    CountsByCode[ev.Id]--;
            }

            // Searches for the entry whose value is this exact event instance, scanning linearly.
            // When there is no match, FirstOrDefault gives a default pair whose Key is null, so
            // nothing is removed.
            KeyValuePair<TagKey, IEvent> resultKey = EventsByKey.FirstOrDefault((k) => k.Value == ev);
            if (resultKey.Key != null)
            {
                EventsByKey.Remove(resultKey.Key);
            }
        }
        /// <summary>
        /// Subscribe to events triggered when one or more tags update
        /// </summary>
        public override Task<SubscribeReply> Subscribe(SubscribeRequest request, ServerCallContext context)
        {
            ChangedItem[] items;

            try
            {
                string[] tagsArray = request.Tags.ToArray();
                byte[] propertiesArray = request.Properties.ToByteArray();

                // Tags and property bytes are paired by position. An empty list or a count
                // mismatch yields an empty reply rather than an error.
                if (tagsArray.Length < 1 || tagsArray.Length != propertiesArray.Length)
                {
                    // needs to at least one tag to subscribe
                    items = new ChangedItem[] { };
                }
                else
                {
                    Dictionary<string, List<byte>> itemsToSubscribe = new Dictionary<string, List<byte>>();

                    // create dictionary to prevent duplicate subscription invoked by clients
                    for (int i = 0; i < tagsArray.Length; i++)
                    {
                        // Names are upper-cased and grouped so that repeated names merge. Tags
                        // ["a","A","b"] with properties [1,2,1] become {"A":[1,2], "B":[1]}.
                        tagsArray[i] = tagsArray[i].ToUpper();

                        if (itemsToSubscribe.ContainsKey(tagsArray[i]) == false)
                            itemsToSubscribe.Add(tagsArray[i], new List<byte>() { });

                        itemsToSubscribe[tagsArray[i]].Add(propertiesArray[i]);
                        tagsArray[i] = null;
                    }

                    tagsArray = null;
                    propertiesArray = null;

                    // The grouped map and the viewer id are handed to
                    // SubscribeChangeableItemToplcNetClient, which produces the items for the
                    // reply.
                    items = SubscribeChangeableItemToplcNetClient(itemsToSubscribe, request.ViewerId);
                }
            }
            catch
            {
                items = new ChangedItem[] { };
            }

            return Task.FromResult(new SubscribeReply() { Items = { HelpersGrpc.ConvertProtobuf.CovertToChangedItemsProto(items) } });
        }

        public override Task<GrpcProto.Protos.SubscribeWithTypeReply> SubscribeWithType(SubscribeWithTypeRequest request, ServerCallContext context)
        {
            ChangedItemWithTypeServer[] data = null;
            string[] tagsArray = request.Tags.ToArray();
            byte[] propertiesArray = request.Properties.ToByteArray();

            try
            {
                // On an empty or mismatched request, data stays null and is passed to the
                // converter unchanged. Otherwise there is one slot per requested tag, in request
                // order.
                if (tagsArray.Length < 1 || tagsArray.Length != propertiesArray.Length)
                {
                    data = null;
                }
                else
                {
                    data = new ChangedItemWithTypeServer[tagsArray.Length];

                    int count = 0;
                    foreach (var tagName in tagsArray)
                    {
                        data[count] = new ChangedItemWithTypeServer();

                        ITag t = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                        // A missing tag, a dummy tag or an unknown property index still takes its
                        // slot, marked by an empty Key, so the reply positions keep matching the
                        // request.
                        if (t == null || TagManager.IsDummyTag((ITypeString)t))
                        {
                            data[count].Key = "";
                            count++;
                            continue;
                        }

                        ITagProperty p = t.GetProperty((int)propertiesArray[count]);
                        if (p == null)
                        {
                            data[count].Key = "";
                            count++;
                            continue;
                        }

                        TagKey key = new TagKey(tagName, p.Index);
                        IEvent sub = null;
                        // The lock keeps the check-then-add on EventsByKey and CountsByCode atomic
                        // against concurrent subscribe and unsubscribe calls.
                        lock (EventsByKey)
                        {
                            if (EventsByKey.ContainsKey(key) == false)
                            {
                                // The first subscriber of a tag and property pair creates the
                                // event. It takes a process-wide id from the interlocked counter,
                                // attaches to the property, and starts with a count of 1.
                                sub = g55kSfbisLc.CreateEvent(EngEventType.EvntTag, TagEventType.TagUpd);
                                sub.Id = System.Threading.Interlocked.Increment(ref PendingCount);

                                sub.Info = p;
                                p.Subscribe(sub, true, false);
                                EventsByKey.Add(key, sub);
                                CountsByCode.Add(sub.Id, 1);
                            }
                            else
                            {
                                sub = EventsByKey[key];
                                // Later subscribers of the same key share the existing event and
                                // id and only raise its count.
                                CountsByCode[sub.Id] = CountsByCode[sub.Id] + 1;
                            }
                        }

                        data[count].Key = key.Name;
                        data[count].PropertyIndex = key.PropertyIndex;
                        data[count].Type = (int)p.Type;
                        data[count].EventHashCode = sub.Id;

                        // Date-time values are sent as text in the project's historics format with
                        // invariant culture, so the client's locale does not change them. Other
                        // types send Value as it is.
                        if (p.Type == EnumTagType.VT_DATETIME)
                        {
                            data[count].Value = p.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            data[count].Value = p.Value;
                        }

                        p = null;
                        t = null;
                        key = null;
                        sub = null;
                        count++;
                    }
                }
            }
            catch (Exception)
            {
            }

            return Task.FromResult(new SubscribeWithTypeReply() { Items = { HelpersGrpc.ConvertProtobuf.CovertToChangedItemsWithTypeServer(data) } });
        }

        /// <summary>
        /// Un-subscribe to events triggered when one or more tags update
        /// </summary>
        public override Task<GrpcProto.Protos.UnsubscribeReply> Unsubscribe(GrpcProto.Protos.UnsubscribeRequest request, ServerCallContext context)
        {
            // Builds the key from the single property name in the request. It must equal the key
            // built in SubscribeWithType for the lookup to hit.
            TagKey key = new TagKey(request.PropertyName);

            lock (EventsByKey)
            {
                if (EventsByKey.ContainsKey(key) == true)
                {
                    IEvent sub = EventsByKey[key];

                    // Each call undoes one SubscribeWithType on this key. The event is detached
                    // from its property, disposed and removed only when the count drops to zero or
                    // below.
                    CountsByCode[sub.Id] = CountsByCode[sub.Id] - 1;
                    if ((CountsByCode[sub.Id] <= 0) && (EventsByKey.ContainsKey(key) == true))
                    {
                        IEvent sub2 = EventsByKey[key];

                        if (sub2.Info is ITagProperty)
                            ((ITagProperty)sub2.Info).Subscribe(sub2, false, false);

                        sub2.Dispose();
                        sub2 = null;

                        EventsByKey.Remove(key);

                    }
                }
            }

            key = null;

            return Task.FromResult(new UnsubscribeReply());
        }
    }
}
