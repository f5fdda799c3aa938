/*
 * Serves tag property values to gRPC clients in three steps. An Initialize call looks up
 * properties for the requested tags, serializes the result array with protobuf-net into a
 * MemoryStream, stores it in _uploadStreams under an id from ReserveId, and returns that id, or -1
 * if anything throws. Read calls with the id return successive chunks, each prefixed by a 4-byte
 * big-endian byte count. Finalize disposes the stream and removes the id. Two further calls return
 * alarm property indexes and map a screen tag name to a runtime tag name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Tag;
using ServiceCommonTypes.Tags;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        public override Task<InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTags(InitializeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // The id is reserved before any work, so a failed call still uses one up while the
            // client receives -1.
            var id = ReserveId();
            try
            {
                var stream = new MemoryStream();
                var values = GetAllPropertiesFromTagsValues(request.TagNames.ToArray());
                // Serialization runs before the items are disposed below, so it sees them intact;
                // after this the array is no longer needed.
                ProtoBuf.Serializer.Serialize(stream, values);
                stream.Seek(0, SeekOrigin.Begin);
                _uploadStreams.Add(id, stream);
                if (values != null)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (values[i] != null)
                        {
                            values[i].Dispose();
                            values[i] = null;
                        }
                    }
                    values = null;
                }
            }
            catch
            {
                // Every exception, from lookup or serialization alike, collapses to -1 with no
                // detail for the client.
                id = -1;
            }

            return Task.FromResult(new InitializeGetPropertiesFromTagsReply { Id = id });
        }

        public override Task<InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTags(InitializeGetPropertyFromTagsRequest request, ServerCallContext context)
        {
            var id = ReserveId();
            try
            {
                var stream = new MemoryStream();
                // Each byte of Properties is one property index. With 2 tag names and 3 bytes, the
                // reply array holds 6 entries.
                var properties = request.Properties.ToByteArray();
                var values = GetPropertyFromTags(request.TagNames.ToArray(), properties);
                ProtoBuf.Serializer.Serialize(stream, values);
                stream.Seek(0, SeekOrigin.Begin);
                _uploadStreams.Add(id, stream);
                if (values != null)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (values[i] != null)
                        {
                            values[i].Dispose();
                            values[i] = null;
                        }
                    }
                    values = null;
                }
            }
            catch
            {
                id = -1;
            }

            return Task.FromResult(new InitializeGetPropertyFromTagsReply { Id = id });
        }

        public override Task<ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTags(ReadGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // A null, from an unknown id or a used-up stream, leaves FileBytes unset, which is how
            // the client knows to stop reading.
            var bytes = ReadGetPropertiesFromTags(request.Id);
            var reply = new ReadGetPropertiesFromTagsReply();
            if (bytes != null)
                reply.FileBytes = ByteString.CopyFrom(bytes);
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Each name must be "tag;index" with exactly one ';' and an index from 0 to 255, so "T1;3"
        /// asks for property 3 of T1. Malformed input, unknown or dummy tags and missing properties
        /// each give an entry with an empty Key, which keeps output positions aligned with the
        /// input.
        /// </summary>
        private ChangedItemWithTypeServer[] GetAllPropertiesFromTagsValues(string[] tagNames)
        {
            ChangedItemWithTypeServer[] returnValue;

            if (tagNames == null)
                return new ChangedItemWithTypeServer[0];

            // The cache saves repeated lookups when one tag appears with several indexes. Null
            // lookups are cached too.
            var tagCache = new Dictionary<string, ITag>();
            returnValue = new ChangedItemWithTypeServer[tagNames.Length];
            for (int i = 0; i < tagNames.Length; i++)
            {
                var p = new ChangedItemWithTypeServer();
                returnValue[i] = p;

                if (!tagNames[i].Contains(";"))
                {
                    p.Key = "";
                    continue;
                }

                var parts = tagNames[i].Split(';');
                if (parts.Length != 2)
                {
                    p.Key = "";
                    continue;
                }

                byte propertyIndex = 0;
                if (String.IsNullOrEmpty(parts[0]) || !byte.TryParse(parts[1], out propertyIndex))
                {
                    p.Key = "";
                    continue;
                }

                ITag item;
                if (tagCache.ContainsKey(parts[0]))
                {
                    item = tagCache[parts[0]];
                }
                else
                {
                    item = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(parts[0]) as ITag;
                    tagCache.Add(parts[0], item);
                }

                if (item == null || Kernel.Tag.TagManager.IsDummyTag((ITypeString)item))
                {
                    p.Key = "";
                    continue;
                }

                var prop = item.GetProperty((int)propertyIndex);

                if (prop == null)
                {
                    p.Key = "";
                    continue;
                }

                // The key is upper-cased here, while GetPropertyFromTags returns the name as sent.
                // PropertyIndex is taken from the property rather than the request.
                p.Key = parts[0].ToUpper();
                p.PropertyIndex = prop.Index;
                p.Type = (int)prop.Type;

                // DateTime values use the project's historics format and the invariant culture, so
                // the text does not depend on the server's locale.
                if (prop.Type == Kernel.Tag.EnumTagType.DateTime)
                    p.Value = prop.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture);
                else
                    p.Value = prop.Value;
            }

            tagCache.Clear();
            return returnValue;
        }

        public ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames, byte[] properties)
        {
            // Output is tag-major: entry p is i * properties.Length + j. For 3 properties, tag 1
            // with property 2 lands at index 5. A tag is looked up again for every property, and a
            // null tagNames or properties array throws here.
            ChangedItemWithTypeServer[] returnValue = new ChangedItemWithTypeServer[tagNames.Length*properties.Length];

            for (int i = 0, p = 0; i < tagNames.Length; i++)
            {
                for (int j=0; j < properties.Length; j++,p++)
                {
                    returnValue[p] = new ChangedItemWithTypeServer();

                    if (String.IsNullOrEmpty(tagNames[i]))
                    {
                        returnValue[p].Key = "";
                        continue;
                    }

                    var item = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagNames[i]) as ITag;

                    if (item == null || Kernel.Tag.TagManager.IsDummyTag((ITypeString)item))
                    {
                        returnValue[p].Key = "";
                        continue;
                    }

                    var prop = item.GetProperty((int)properties[j]);

                    if (prop == null)
                    {
                        returnValue[p].Key = "";
                        continue;
                    }

                    returnValue[p].Key = tagNames[i];
                    returnValue[p].PropertyIndex = properties[j];
                    returnValue[p].Type = (int)prop.Type;

                    if (prop.Type == Kernel.Tag.EnumTagType.DateTime)
                        returnValue[p].Value = prop.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture);
                    else
                        returnValue[p].Value = prop.Value;
                }
                // This nulls the caller's array entry once its row is done.
                tagNames[i] = null;
            }

            return returnValue;
        }

        public byte[] ReadGetPropertiesFromTags(long id)
        {
            if (!_uploadStreams.ContainsKey(id))
                return null;
            var stream = _uploadStreams[id];
            // The buffer holds a 4-byte header plus at most 1,499,996 payload bytes. Each call
            // sizes it from the full stream length, not what is left, so for a 2,000,000-byte
            // stream the second read fills 500,004 bytes of a 1,500,000-byte array and leaves
            // zeros after them. Only the header count is meaningful.
            byte[] array = new byte[Math.Min(1500000, stream.Length + 4)];
            int r = stream.Read(array, 4, array.Length - 4);
            if (r <= 0)
                return null;
            // The count is written big-endian. For example, 500,004 (0x0007A124) becomes 0x00,
            // 0x07, 0xA1, 0x24.
            array[0] = (byte)((r & 0xFF000000) >> 24);
            array[1] = (byte)((r & 0x00FF0000) >> 16);
            array[2] = (byte)((r & 0x0000FF00) >> 8);
            array[3] = (byte)(r & 0x000000FF);
            return array;
        }

        private long ReserveId()
        {
            // Interlocked keeps ids unique across concurrent calls, and this returns the value
            // after the increment.
            return Interlocked.Increment(ref _uploadStreamId);
        }

        private static long NextResponseId()
        {
            // Returns the value before the increment, unlike ReserveId.
            return Interlocked.Increment(ref _downloadStreamId) - 1;
        }

        public override Task<FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTags(FinalizeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // Unknown ids are ignored, so Finalize can be repeated or called after a failed
            // Initialize.
            if (_uploadStreams.ContainsKey(request.Id))
            {
                var stream = _uploadStreams[request.Id];
                stream.Flush();
                stream.Close();
                stream.Dispose();
                stream = null;
                _uploadStreams.Remove(request.Id);
            }

            return Task.FromResult(new FinalizeGetPropertiesFromTagsReply { });
        }

        public override Task<GetAlarmPropsIndexReply> GetAlarmPropsIndex(GetAlarmPropsIndexRequest request, ServerCallContext context)
        {
            int[] indexes = Kernel.Tag.TagManager.GetAlarmPropsIndex(request.TagName,request.Prop);
            GetAlarmPropsIndexReply returnValue = new GetAlarmPropsIndexReply() { Indexes = { indexes } };
            return Task.FromResult(returnValue);
        }

        public override Task<GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagName(GetTagNameFromScreenTagNameRequest request, ServerCallContext context)
        {
            string returnValue = string.Empty;
            if (!string.IsNullOrEmpty(request.TagName))
            {
                string screenTagName = request.TagName;
                string tablename = screenTagName;
                object runtTag = null;
                // The screen name is first parsed as a vector tag. ManageVectorIndex rewrites
                // screenTagName in place for the tag's indexes and then for its member's indexes.
                // The rewritten name is then parsed again before the runtime tag is searched for.
                var vect = new Kernel.Tag.VectorTagEnumerator(tablename, null) { AllowTagInIndex = true };
                if (vect.MoveNext())
                {
                    if (vect.Current.Indexes.Length > 0)
                        ManageVectorIndex(ref screenTagName, vect.Current.Indexes);
                    if (vect.Current.Member != null && vect.Current.Member.Indexes.Length > 0)
                        ManageVectorIndex(ref screenTagName, vect.Current.Member.Indexes);

                    vect = new Kernel.Tag.VectorTagEnumerator(screenTagName, null) { AllowTagInIndex = true };
                    if (vect.MoveNext())
                    {
                        var genericTag = new Kernel.Tag.GeneralTagEnumerator(screenTagName, null);
                        if (genericTag.MoveNext())
                        {
                            // The tag is searched for only when the general parse reports NoError.
                            // Otherwise runtTag stays null and the reply carries an empty name.
                            if (genericTag.Current.ErrorCode.Key == Kernel.Tag.EnumTagStringErrors.NoError)
                                runtTag = genericTag.FindTag(vect.Current);
                        }
                        genericTag.Dispose();
                        genericTag = null;
                    }
                }

                // Any result that is not an ITag, including null, leaves the empty string as the
                // reply.
                if (runtTag is ITag)
                {
                    returnValue = ((ITag)(runtTag)).Name.ValueString;
                }
            }
            return Task.FromResult(new GetTagNameFromScreenTagNameReply { TagName = returnValue });
        }
    }
}
