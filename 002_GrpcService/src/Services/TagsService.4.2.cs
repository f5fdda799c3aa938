/*
 * Serves tag property values to gRPC clients through a three-step chunked transfer. An Initialize
 * call resolves the requested tags and properties, serializes the resulting
 * ChangedItemWithTypeServer array with protobuf-net into a MemoryStream, and files it in the
 * shared StreamsByHandle under a new id. Repeated Read calls return that stream in length-prefixed
 * chunks until a reply comes back empty, and Finalize disposes the stream and drops the id. Both
 * Initialize variants share the same Read and Finalize calls, so a client must finalize each id it
 * receives or its stream stays in memory. Two smaller calls look up alarm property indexes and
 * resolve a screen tag name to its runtime tag name.
 */
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using GrpcProto.Protos;
using Grpc.Core;
using Kernel.Tag;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        /// <summary>
        /// Each TagNames entry has the form name;index, as parsed by BuildTagItems. The reply
        /// carries -1 instead of an id when building or serializing throws, so the client must
        /// check the id before reading.
        /// </summary>
        public override Task<InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTags(InitializeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            long id = NextRequestId();
            try
            {
                MemoryStream stream = new MemoryStream();
                ChangedItemWithTypeServer[] file = BuildTagItems(request.TagNames.ToArray());
                Serializer.Serialize<ChangedItemWithTypeServer[]>(stream, file);
                // The Read call starts at the stream's current position, so without this rewind
                // the first chunk would be empty.
                stream.Seek(0, SeekOrigin.Begin);
                StreamsByHandle.Add(id, stream);
                // Only the serialized bytes are needed for the later reads, so the items are
                // disposed as soon as they are written.
                if (file != null)
                {
                    for (int i = 0; i < file.Length; i++)
                    {
                        if (file[i] != null)
                        {
                            file[i].Dispose();
                            file[i] = null;
                        }
                    }
                    file = null;
                }
            }
            catch (Exception ex)
            {
                id = -1;
            }
            return Task.FromResult(new InitializeGetPropertiesFromTagsReply { Id = id });
        }
        /// <summary>
        /// Works like InitializeGetPropertiesFromTags, but asks for every property byte in
        /// Properties on every name in TagNames, giving tags × properties items read back through
        /// the same Read and Finalize calls.
        /// </summary>
        public override Task<InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTags(InitializeGetPropertyFromTagsRequest request, ServerCallContext context)
        {
            long id = NextRequestId();
            try
            {
                MemoryStream stream = new MemoryStream();
                byte[] properties = request.Properties.ToByteArray();
                ChangedItemWithTypeServer[] file = GetPropertyFromTags(request.TagNames.ToArray(), properties);
                Serializer.Serialize<ChangedItemWithTypeServer[]>(stream, file);
                stream.Seek(0, SeekOrigin.Begin);
                StreamsByHandle.Add(id, stream);
                if (file != null)
                {
                    for (int i = 0; i < file.Length; i++)
                    {
                        if (file[i] != null)
                        {
                            file[i].Dispose();
                            file[i] = null;
                        }
                    }
                    file = null;
                }
            }
            catch (Exception ex)
            {
                id = -1;
            }
            return Task.FromResult(new InitializeGetPropertyFromTagsReply { Id = id });
        }
        public override Task<ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTags(ReadGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            byte[] leido = ReadGetPropertiesFromTags(request.Id);
            // A null chunk means the id is unknown or its stream is exhausted; the client then
            // gets no FileBytes and should stop reading and finalize.
            ReadGetPropertiesFromTagsReply reply = leido == null ? new ReadGetPropertiesFromTagsReply() : new ReadGetPropertiesFromTagsReply { FileBytes = ByteString.CopyFrom(leido) };
            return Task.FromResult(reply);
        }
        public override Task<FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTags(FinalizeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // Unknown or already finalized ids are ignored, so a repeated Finalize does nothing.
            if (StreamsByHandle.ContainsKey(request.Id))
            {
                MemoryStream stream = StreamsByHandle[request.Id];
                stream.Flush();
                stream.Close();
                stream.Dispose();
                stream = null;
                StreamsByHandle.Remove(request.Id);
            }
            return Task.FromResult(new FinalizeGetPropertiesFromTagsReply());
        }

        public override Task<GetAlarmPropsIndexReply> GetAlarmPropsIndex(GetAlarmPropsIndexRequest request, ServerCallContext context)
        {

            int[] indexes = TagManager.GetAlarmPropsIndex(request.TagName, request.Prop);
            // The int array from TagManager is copied into the repeated Indexes field of the
            // reply.
            GetAlarmPropsIndexReply reply = new GetAlarmPropsIndexReply { Indexes = { indexes } };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Returns one item per input entry, in input order, so the client matches results by
        /// position. A null collection gives an empty array.
        /// </summary>
        private ChangedItemWithTypeServer[] BuildTagItems(string[] tagNamesCollection)
        {
            if (tagNamesCollection != null)
            {
                Dictionary<string, ITag> listTags = new Dictionary<string, ITag>();
                ChangedItemWithTypeServer[] elements = new ChangedItemWithTypeServer[tagNamesCollection.Length];
                for (int i = 0; i < tagNamesCollection.Length; i++)
                {
                    elements[i] = new ChangedItemWithTypeServer();
                    // An entry with no separator, more than one separator, an empty name, or an
                    // index that is not a byte (0–255) gets an item with an empty Key instead of
                    // being skipped.
                    if (!tagNamesCollection[i].Contains(";"))
                    {
                        elements[i].Key = "";
                        continue;
                    }
                    string[] tnc = tagNamesCollection[i].Split(';');
                    byte indice = 0;
                    if (tnc.Length != 2 || string.IsNullOrEmpty(tnc[0]) || !byte.TryParse(tnc[1], out indice))
                    {
                        elements[i].Key = "";
                        continue;
                    }
                    ITag controlandoTag = null;
                    ITagProperty controlandoTagProperty = null;
                    // Lookups are cached for this call only, by exact name text, and failed (null)
                    // lookups are cached too. For example, PUMP1;3 and PUMP1;5 resolve PUMP1 once,
                    // while pump1;3 triggers a second lookup.
                    if (listTags.ContainsKey(tnc[0]))
                        controlandoTag = listTags[tnc[0]];
                    else
                    {
                        controlandoTag = TagManager.GetRuntimeTagFromTagName(tnc[0]) as ITag;
                        listTags.Add(tnc[0], controlandoTag);
                    }

                    // Dummy tags count as missing, so their items also get an empty Key.
                    if (controlandoTag != null && TagManager.IsDummyTag(controlandoTag) == false)
                    {
                        controlandoTagProperty = controlandoTag.GetProperty(indice);
                    }

                    if (controlandoTagProperty == null)
                    {
                        elements[i].Key = "";
                    }
                    else
                    {
                        // Here the Key is upper-cased and PropertyIndex comes from the property
                        // itself, whereas GetPropertyFromTags keeps the name as sent and the
                        // requested index.
                        elements[i].Key = tnc[0].ToUpper();
                        elements[i].PropertyIndex = controlandoTagProperty.Index;
                        elements[i].Type = (int)controlandoTagProperty.Type;
                        // TIME values are sent as text in the project's historic date format with
                        // invariant culture, so the server's locale does not change the string.
                        if (controlandoTagProperty.Type == EnumTagType.TIME)
                        {
                            elements[i].Value = controlandoTagProperty.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator,
                                                                                              CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            elements[i].Value = controlandoTagProperty.Value;
                        }
                    }

                    controlandoTagProperty = null;
                    controlandoTag = null;
                }
                listTags.Clear();
                return elements;
            }
            else
                return new ChangedItemWithTypeServer[0];
        }
        /// <summary>
        /// Builds the cross product of names and property indexes, ordered tag by tag. The item for
        /// tag j and property i sits at j * properties.Length + i; with 2 tags and 3 properties,
        /// tag 1 property 2 lands at index 5 of 6.
        /// </summary>
        public ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames, byte[] properties)
        {
            ChangedItemWithTypeServer[] elements = new ChangedItemWithTypeServer[tagNames.Length * properties.Length];
            for (int j = 0, k = 0; j < tagNames.Length; j++)
            {
                string tn = tagNames[j];
                for (int i = 0; i < properties.Length; i++, k++)
                {
                    elements[k] = new ChangedItemWithTypeServer();
                    // A null or empty name still fills its slots with empty-Key items, which keeps
                    // every later position aligned.
                    if (string.IsNullOrEmpty(tn))
                    {
                        elements[k].Key = "";
                        continue;
                    }

                    ITag controlandoTag = null;
                    // Nothing is cached here, so the same tag is looked up once per requested
                    // property.
                    controlandoTag = TagManager.GetRuntimeTagFromTagName(tn) as ITag;
                    ITagProperty controlandoTagProperty = null;
                    if (controlandoTag != null && !TagManager.IsDummyTag(controlandoTag))
                    {
                        controlandoTagProperty = controlandoTag.GetProperty(properties[i]);
                    }

                    if (controlandoTagProperty == null)
                    {
                        elements[k].Key = "";
                    }
                    else
                    {
                        elements[k].Key = tn;
                        elements[k].PropertyIndex = properties[i];
                        elements[k].Type = (int)controlandoTagProperty.Type;
                        if (controlandoTagProperty.Type == EnumTagType.TIME)
                        {
                            elements[k].Value = controlandoTagProperty.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator,
                                                                                              CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            elements[k].Value = controlandoTagProperty.Value;
                        }
                    }

                    controlandoTagProperty = null;
                    controlandoTag = null;
                }
                // Clears entries in the caller's array; the gRPC path passes the fresh array from
                // ToArray, so the request itself is not changed.
                tagNames[j] = null;
            }
            tagNames = null;
            if (properties != null)
                properties = null;
            return elements;
        }
        /// <summary>
        /// Returns the next chunk of the stream for the id, or null when the id is unknown or
        /// nothing is left to read. Each call continues from where the previous one stopped.
        /// </summary>
        public byte[] ReadGetPropertiesFromTags(long id)
        {
            if (StreamsByHandle.ContainsKey(id))
            {
                MemoryStream stream = StreamsByHandle[id];
                // The buffer is sized from the whole stream length, not from what remains. For a
                // 100-byte stream it is 104 bytes; for a 3,000,000-byte stream the first call
                // reads 1,499,996 bytes and the second reads the rest into another 1,500,000-byte
                // buffer, so bytes past the header count may be unused padding.
                long bytesToRead = (long)Math.Min(1500000, (stream.Length + 4)); // 4 is offset for 32 bits of length
                byte[] returnArray = new byte[bytesToRead];
                int leidos = stream.Read(returnArray, 4, returnArray.Length - 4);

                // The first four bytes hold the count of payload bytes actually read, most
                // significant first. For example, 100 bytes read gives a header of 0, 0, 0, 100,
                // and the client must use this count rather than the array length.
                if (leidos > 0)
                {
                    returnArray[0] = (byte)((leidos & 0xff000000) >> 32);
                    returnArray[1] = (byte)((leidos & 0x00ff0000) >> 16);
                    returnArray[2] = (byte)((leidos & 0x0000ff00) >> 8);
                    returnArray[3] = (byte)(leidos & 0x000000ff);
                    return returnArray;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Interlocked keeps ids distinct when requests run concurrently, because every Initialize
        /// call shares the NextHandle counter.
        /// </summary>
        private long NextRequestId()
        {
            return Interlocked.Increment(ref NextHandle);
        }

        /// <summary>
        /// Resolves a tag name as written on a screen, where indexes may themselves be tags, to the
        /// name of the runtime tag it designates. The reply holds an empty string when the input is
        /// empty, does not parse or matches no tag.
        /// </summary>
        public override Task<GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagName(GetTagNameFromScreenTagNameRequest request, ServerCallContext context)
        {
            string res = string.Empty;
            if (!string.IsNullOrEmpty(request.TagName))
            {
                string modifiedTagName = request.TagName;
                VectorTagEnumerator vte = new VectorTagEnumerator(modifiedTagName);
                object objTan = null;
                vte.AllowTagInIndex = true;

                if (vte.MoveNext())
                {
                    // SubstituteTagValues rewrites modifiedTagName by reference using the indexes
                    // of the tag and of its member, if any.
                    if (vte.Current.Indexes.Length > 0)
                        SubstituteTagValues(ref modifiedTagName, vte.Current.Indexes);
                    if (vte.Current.Member != null && vte.Current.Member.Indexes.Length > 0)
                        SubstituteTagValues(ref modifiedTagName, vte.Current.Member.Indexes);

                    // The rewritten name is parsed again, so FindTag receives the vector built
                    // from the substituted text rather than the original one.
                    vte = new VectorTagEnumerator(modifiedTagName);
                    vte.AllowTagInIndex = true;

                    if (vte.MoveNext())
                    {
                        GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator(modifiedTagName, null);
                        if (tagEnumerator.MoveNext())
                        {
                            // A tag is searched for only when the general parse reports no error;
                            // otherwise objTan stays null and the reply is empty.
                            if (tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NONE)
                            {
                                objTan = tagEnumerator.FindTag(vte.Current);
                            }
                        }
                        tagEnumerator.Dispose();
                        tagEnumerator = null;
                    }
                }
                vte = null;
                var tn = objTan as ITag;
                if (tn != null)
                {
                    res = tn.Name.ValueString;
                }
            }

            GetTagNameFromScreenTagNameReply reply = new GetTagNameFromScreenTagNameReply { TagName = res };
            return Task.FromResult(reply);

        }

        /// <summary>
        /// Returns the counter value from before the increment. If LastSequence is 5, this returns
        /// 5 and leaves 6 behind, so successive calls count up from the field's initial value.
        /// </summary>
        private static long NextStreamId()
        {
            return Interlocked.Increment(ref LastSequence) - 1;
        }
    }
}
