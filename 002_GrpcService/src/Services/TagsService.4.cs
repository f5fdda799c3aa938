/*
 * Serves gRPC calls that read tag properties, hand out chunked file contents, and resolve screen
 * tag names through TagManager and the tag enumerators. File chunks come from entries kept in
 * reEIUPa87jT under a numeric id. ReadGetPropertiesFromTags returns the next chunk for that id on
 * each call. FinalizeGetPropertiesFromTags flushes, closes and removes the entry, so it should
 * follow the last read. Property lookups return one result per requested item, with an empty Key
 * marking any item that could not be resolved.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        public override Task<ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTags(ReadGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            var res = ReadGetPropertiesFromTags(request.Id);
            // A null result (unknown id or nothing left to read) becomes a reply with FileBytes
            // left at its default, so clients see an empty payload rather than an error.
            var reply = res == null ? new ReadGetPropertiesFromTagsReply() : new ReadGetPropertiesFromTagsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(res) };
            return Task.FromResult(reply);
        }

        public override Task<FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTags(FinalizeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // An unknown id does nothing and still returns an empty reply, so calling finalize
            // twice is harmless.
            if (reEIUPa87jT.ContainsKey(request.Id))
            {
                var ss = reEIUPa87jT[request.Id];
                ss.Flush();
                ss.Close();
                ss.Dispose();
                ss = null;
                // Removing the id means any later read for it returns null.
                reEIUPa87jT.Remove(request.Id);
            }
            var reply = new FinalizeGetPropertiesFromTagsReply();
            return Task.FromResult(reply);
        }

        public override Task<GetAlarmPropsIndexReply> GetAlarmPropsIndex(GetAlarmPropsIndexRequest request, ServerCallContext context)
        {
            // The index list is passed through unchanged and copied into the reply's repeated
            // field.
            var alarmIndexes = TagManager.GetAlarmPropsIndex(request.TagName, request.Prop);
            var reply = new GetAlarmPropsIndexReply { Indexes = { alarmIndexes } };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Each entry is expected as "name;prop", where prop parses as a byte (0–255). Result
        /// positions match input positions, and malformed or unresolved entries keep a blank item
        /// with Key "". For example, "Pump1;3" yields Key "PUMP1", while "Pump1;300", "a;b;c" and
        /// ";3" all yield Key "".
        /// </summary>
        private ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames)
        {
            if (tagNames == null)
            {
                return [];
            }
            ChangedItemWithTypeServer[] res = new ChangedItemWithTypeServer[tagNames.Length];
            // Caches lookups for this call only, including null results, so a name repeated with
            // several properties is looked up once.
            Dictionary<string, ITag> tagNameTag = [];
            for (int i = 0; i < tagNames.Length; i++)
            {
                res[i] = new ChangedItemWithTypeServer();
                if (!tagNames[i].Contains(';'))
                {
                    res[i].Key = "";
                    continue;
                }
                // Split must give exactly two parts; a name with extra semicolons is rejected.
                var tagNamePropTuple = tagNames[i].Split(';');
                if (tagNamePropTuple.Length == 2)
                {
                    byte prop;
                    if (byte.TryParse(tagNamePropTuple[1], out prop))
                    {
                        if (!string.IsNullOrEmpty(tagNamePropTuple[0]))
                        {
                            ITag tag = null;
                            if (tagNameTag.ContainsKey(tagNamePropTuple[0]))
                            {
                                tag = tagNameTag[tagNamePropTuple[0]];
                            }
                            else
                            {
                                tag = TagManager.GetRuntimeTagFromTagName(tagNamePropTuple[0]) as ITag;
                                tagNameTag.Add(tagNamePropTuple[0], tag);
                            }
                            // Dummy tags are treated like missing tags, so they produce a blank
                            // item.
                            var property = tag == null || TagManager.IsDummyTag(tag) ? null : tag.GetProperty(prop);
                            if (property != null)
                            {
                                res[i] = new ChangedItemWithTypeServer
                                {
                                    Key = tagNamePropTuple[0].ToUpper(),
                                    Value = property.Type == EnumTagType.DateTime? property.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture) : property.Value,
                                    PropertyIndex = property.Index,
                                    Type = (int)property.Type
                                };
                            }
                            else
                            {
                                res[i].Key = "";
                            }
                        }
                        else
                        {
                            res[i].Key = "";
                        }

                    }
                    else
                    {
                        res[i].Key = "";
                    }
                }
                else
                {
                    res[i].Key = "";
                }
            }
            tagNameTag.Clear();
            return res;
        }

        /// <summary>
        /// Produces tagNames.Length × properties.Length items, tag-major. Item i equals
        /// k*properties.Length + s, so with 2 tags and 3 properties, tag 1 property 2 lands at i =
        /// 5. A null array throws. Keys are not uppercased here, and PropertyIndex is the requested
        /// byte.
        /// </summary>
        public ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames, byte[] properties)
        {
            ChangedItemWithTypeServer[] res = new ChangedItemWithTypeServer[tagNames.Length * properties.Length];
            for (int i = 0, k = 0; k < tagNames.Length; k++)
            {
                ITagProperty? property = null;
                for (int s = 0; s < properties.Length; s++, i++)
                {
                    res[i] = new ChangedItemWithTypeServer();
                    if (!string.IsNullOrEmpty(tagNames[k]))
                    {
                        // The tag is looked up again for every property, with no per-call cache.
                        var tag  = TagManager.GetRuntimeTagFromTagName(tagNames[k]) as ITag;
                        property = tag == null || TagManager.IsDummyTag(tag) ? null : tag.GetProperty(properties[s]);
                        if (property != null)
                        {
                            res[i].Key = tagNames[k];
                            res[i].PropertyIndex = properties[s];
                            res[i].Type = (int)property.Type;
                            res[i].Value = property.Type == EnumTagType.DateTime ? property.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture) : property.Value;
                        }
                        else
                        {
                            res[i].Key = "";
                        }
                    }
                    else
                    {
                        res[i].Key = "";
                    }
                }
                // Clears the caller's array slot after processing, so the caller's tagNames array
                // is altered.
                tagNames[k] = null;
            }
            return res;
        }

        /// <summary>
        /// Each call reads the next chunk from the entry's current position and returns a new
        /// buffer whose first four bytes describe the count read. It returns null for an unknown id
        /// or when the read returns 0.
        /// </summary>
        public byte[] ReadGetPropertiesFromTags(long id)
        {
            if (!reEIUPa87jT.ContainsKey(id))
            {
                return null; 
            }
            var file = reEIUPa87jT[id];
            byte[] buf;
            int readByteBuf;
            long l;
            // The buffer size is min(1,500,000, Length + 4), with data read from offset 4. For a
            // 100-byte entry, the buffer is 104 bytes and one call returns it all. The loop body
            // always returns, so it acts as a single read.
            for (l = Math.Min(1500000L, file.Length +4 );(readByteBuf = file.Read(buf = new byte[l], 4, buf.Length-4)) > 0;)
            {
                buf[0] = (byte)((readByteBuf & 0xFF000000) >> 32); 
                // Bytes 1–3 hold bits 16–23, 8–15 and 0–7 of the count. A count of 1000 (0x3E8)
                // gives buf[2] = 0x03 and buf[3] = 0xE8.
                buf[1] = (byte)((readByteBuf & 0x00FF0000) >> 16);
                buf[2] = (byte)((readByteBuf & 0x0000FF00) >> 8);
                buf[3] = (byte)((readByteBuf & 0x000000FF));
                // The whole buffer is returned even when fewer bytes were read, so the header
                // count, not the array length, tells how much data is valid.
                return buf;
            }
            return null;
        }

        private long GetNewIDReadStream()
        {
            // The atomic increment gives concurrent callers distinct ids, and the value after the
            // increment is returned.
            return Interlocked.Increment(ref nAyIUTpyx1k);
        }

        /// <summary>
        /// A null or empty name, a parse failure, or an unmatched tag all produce an empty TagName.
        /// </summary>
        public override Task<GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagName(GetTagNameFromScreenTagNameRequest request, ServerCallContext context)
        {
            string tagName = string.Empty;
            if (!string.IsNullOrEmpty(request.TagName))
            {
                string tagNameScreen = request.TagName;
                string originalTagNameScreen = tagNameScreen;
                object tag = null;
                var vectorEnumerator = new Kernel.Tag.VectorTagEnumerator(originalTagNameScreen);
                // Index expressions may name other tags, which EvaluateIndexes resolves by
                // rewriting tagNameScreen in place.
                vectorEnumerator.AllowTagInIndex = true;
                if (vectorEnumerator.MoveNext())
                {
                    if (vectorEnumerator.Current.Indexes.Length > 0)
                    {
                        EvaluateIndexes(ref tagNameScreen, vectorEnumerator.Current.Indexes);
                    }
                    // Member indexes are evaluated after the element's own indexes, working on the
                    // already rewritten string.
                    if (vectorEnumerator.Current.Member != null && vectorEnumerator.Current.Member.Indexes.Length > 0)
                    {
                        EvaluateIndexes(ref tagNameScreen, vectorEnumerator.Current.Member.Indexes);
                    }
                    // The rewritten name is parsed again, so FindTag sees the concrete indexes
                    // rather than the original expressions.
                    vectorEnumerator = new Kernel.Tag.VectorTagEnumerator(tagNameScreen);
                    vectorEnumerator.AllowTagInIndex = true;
                    if (vectorEnumerator.MoveNext())
                    {
                        var tagEnumerator = new Kernel.Tag.GeneralTagEnumerator(tagNameScreen);
                        if (tagEnumerator.MoveNext())
                        {
                            // Only a name that parses with error code OK is searched for.
                            if (tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.OK)
                            {
                                tag = tagEnumerator.FindTag(vectorEnumerator.Current);
                            }
                        }
                        tagEnumerator.Dispose();
                        tagEnumerator = null;
                        
                    }
                }
                var runtimeTag = tag as ITag;
                if (runtimeTag != null)
                {
                    tagName = runtimeTag.Name.ValueString;
                }
            }
            var reply = new GetTagNameFromScreenTagNameReply
            {
                TagName = tagName
            };
            return Task.FromResult(reply);
        }

        private static long GetNewIDWriteStream()
        {
            // Unlike the read-stream ids, this returns the value before the increment, and the
            // counter is shared across all instances through a static field.
            return Interlocked.Increment(ref QARIUQ4Dedf) - 1;
        }
    }
}
