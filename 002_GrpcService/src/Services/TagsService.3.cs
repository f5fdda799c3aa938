/*
 * Serves gRPC tag calls by delegating to TagManager and turning the results into proto replies: it
 * adds and removes tags and dynamic vector entries, reads and changes tag properties, and returns
 * values. A failed lookup comes back as an item with an empty Key, not as an error. Filter results
 * are streamed in three steps: InitializeFilter serializes the matching names into the VawIUKs2ZcQ
 * stream, ReadFilter is called repeatedly to pull length-prefixed chunks through the reused
 * EJ8IUuIY2yH buffer, and FinalizeFilter releases both. The Initialize…Properties calls instead
 * serialize their items into a stream stored in reEIUPa87jT under the id they return.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Faults;
using Kernel.Tag;
using Kernel.Licensing;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;
using ProtoBuf;
using Google.Protobuf;
using Kernel;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Returns the new entry's index, -2 when the license refuses another tag, or -1 when the
        /// name does not resolve to a dynamic vector.
        /// </summary>
        public override Task<AddTagToDynamicVectorReply> AddTagToDynamicVector(AddTagToDynamicVectorRequest request, ServerCallContext context)
        {


            int index = -1;



            // The license check takes the vector's current dynamic sample length as its count.
            int routeCount = TagManager.GetDynamicTagSampleLength(request.VectorName);
            if (ProjectInfo.LicenseInfo.CanCreateNewTagRT(routeCount) == false)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.TagDomain, ConfigSuite.Internationalization.StringTable.RuntimeNumberOfTags_CantCreateMoreTags);
                index = -2;
            }
            else
            {
                try
                {
                    var properties = ConvertProtobuf.ConvertToDicStringObject(request.Properties);
                    int ret = -1;
                    // m_dDynVectors is keyed by upper-case name, so the lookup upper-cases the
                    // requested name; the add call itself still gets the name as sent.
                    if (TagManager.m_dDynVectors.ContainsKey(request.VectorName.ToUpper()))
                        ret = TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, request.CanPauseUnpause, request.CanSaveManager, true);
                    else
                    {
                        // A name containing '[' is not a direct key, so it is resolved through the
                        // runtime tag lookup and accepted only if that resolves to a
                        // DynamicVector.
                        if (request.VectorName.Contains("["))
                        {
                            ITypeString ris = TagManager.GetRuntimeTagFromTagName(request.VectorName);
                            if (ris is DynamicVector)
                                ret = TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, request.CanPauseUnpause, request.CanSaveManager, true);
                            else
                            {
                                string msg = string.Format(ConfigSuite.Internationalization.StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);

                                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.TagService, msg);

                            }
                        }
                        else
                        {
                            string msg = string.Format(ConfigSuite.Internationalization.StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);

                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.TagService, msg);
                        }
                    }
                    // Both not-a-vector branches leave ret at -1, so the client gets -1 after the
                    // error is logged.
                    index = ret;
                }
                finally
                {
                    // The pending reload is queued only for a successful add. If
                    // AddTagToDynamicVector throws, index is still -1, so nothing is queued and
                    // the exception propagates.
                    if (index >= 0)
                    {
                        TagManager.AddPendingReloadChangedTags(request.VectorName);
                    }
                }
            }
            var result = new AddTagToDynamicVectorReply() { Index = index };
            return Task.FromResult(result);
        }


        public override Task<RemoveTagReply> RemoveTag(RemoveTagRequest request, ServerCallContext context)
        {
            // Clients are told about the removal and the reload is queued before the tag itself is
            // removed.
            SendActionInfoToClients(new string[] { request.TagName }, ActionType.RemoveTag);
            TagManager.AddPendingReloadChangedTags(request.TagName);
            TagManager.RemoveTag(request.TagName, request.File);
            var result = new RemoveTagReply();
            return Task.FromResult(result);
        }

        public override Task<RemoveTagFromDynamicVectorReply> RemoveTagFromDynamicVector(RemoveTagFromDynamicVectorRequest request, ServerCallContext context)
        {
            // The vector is queued for reload after the entry is removed.
            TagManager.RemoveTagFromDynamicVector(request.VectorName, request.Index, request.IsRemovingTun, request.CanPauseUnpause, true, true);
            TagManager.AddPendingReloadChangedTags(request.VectorName);
            var result = new RemoveTagFromDynamicVectorReply();
            return Task.FromResult(result);
        }

        /// <summary>
        /// Runs the filter once and keeps the whole serialized result in VawIUKs2ZcQ for ReadFilter
        /// to page through. HasInitialized is false when the filter converts to null or when any
        /// step throws, since the catch discards the exception.
        /// </summary>
        public override Task<InitializeFilterReply> InitializeFilter(InitializeFilterRequest request, ServerCallContext context)
        {
            bool hasInit = false;
            try
            {
                var filters = ConvertProtobuf.ConvertToTagFilterProto(request.Filters);
                if (filters != null)
                {
                    // Each call replaces the stream with a new one; FinalizeFilter is what
                    // disposes a stream once reading is done.
                    VawIUKs2ZcQ = new MemoryStream();
                    var resultList = SVTags.Filter(request.DocName, filters.Filters, request.Satisfies, request.ExcludeMembers);
                    Serializer.Serialize<List<string>>((Stream)VawIUKs2ZcQ, resultList);
                    // Rewinding lets the first ReadFilter call start at the beginning of the
                    // serialized list.
                    VawIUKs2ZcQ.Seek(0, SeekOrigin.Begin);
                    hasInit = true;
                }
            }
            catch
            {
            }

            var reply = new InitializeFilterReply() { HasInitialized = hasInit };
            return Task.FromResult(reply);
        }

        public override Task<ReadFilterReply> ReadFilter(ReadFilterRequest request, ServerCallContext context)
        {
            var read = ReadFilter();
            
            // A null chunk (no stream, or nothing left to read) gives a reply with FileBytes
            // unset, which tells the client the data is exhausted. CopyFrom copies the buffer, so
            // reusing it on the next call does not change bytes already sent.
            var reply = read == null ? new ReadFilterReply() : new ReadFilterReply() { FileBytes = ByteString.CopyFrom(read) };
            return Task.FromResult(reply);
        }

        public override Task<FinalizeFilterReply> FinalizeFilter(FinalizeFilterRequest request, ServerCallContext context)
        {
            // Clearing EJ8IUuIY2yH here makes the next ReadFilter after a new InitializeFilter
            // allocate a fresh buffer.
            if (VawIUKs2ZcQ != null)
            {
                VawIUKs2ZcQ.Flush();
                VawIUKs2ZcQ.Close();
                VawIUKs2ZcQ.Dispose();
                VawIUKs2ZcQ = null;
                EJ8IUuIY2yH = null;
            }

            var reply = new FinalizeFilterReply();
            return Task.FromResult(reply);
        }


        /// <summary>
        /// Returns the shared 16384-byte buffer: two big-endian length bytes, then up to 16382
        /// payload bytes. Example: reading 300 bytes (0x012C) sets [0]=0x01 and [1]=0x2C. The whole
        /// array is always returned, so bytes after 2+length can be left over from an earlier
        /// chunk, and the reader must trust the prefix.
        /// </summary>
        public byte[] ReadFilter()
        {
            if (VawIUKs2ZcQ != null)
            {
                int bytesRead = 0;
                if (EJ8IUuIY2yH == null)
                    EJ8IUuIY2yH = new byte[4096 * 4];

                // Reading at offset 2 keeps the first two bytes free for the length prefix.
                bytesRead = VawIUKs2ZcQ.Read(EJ8IUuIY2yH, 2, EJ8IUuIY2yH.Length - 2);
                if (bytesRead > 0)
                {
                    EJ8IUuIY2yH[0] = (byte)((bytesRead & 0xFF00) >> 8);
                    EJ8IUuIY2yH[1] = (byte)(bytesRead & 0xFF);

                    return EJ8IUuIY2yH;
                }

            }
            // Reached when the stream is exhausted or was never initialized.
            return null;
        }

        public override Task<GetPropertyFromTagReply> GetPropertyFromTag(GetPropertyFromTagRequest request, ServerCallContext context)
        {
            // Casting to byte keeps only the low eight bits of the requested property, so 260
            // becomes 4.
            ChangedItemWithTypeServer get = GetPropertyFromTag(request.TagName, (byte)request.Property);

            GetPropertyFromTagReply result = new GetPropertyFromTagReply() { Item = GrpcService.HelpersGrpc.ConvertProtobuf.CovertToChangedItemWithTypeServer(get) };

            return Task.FromResult(result);
        }

        /// <summary>
        /// An empty or null name gives an item with an empty Key. Otherwise the runtime tag is
        /// looked up and CreateChangedItemWithTypeServer builds the result.
        /// </summary>
        public ChangedItemWithTypeServer GetPropertyFromTag(string tagName, byte property)
        {
            ChangedItemWithTypeServer retVal = new ChangedItemWithTypeServer();
            if (String.IsNullOrEmpty(tagName))
            {
                retVal.Key = "";
                return retVal;
            }        
            if (property >= 0)
            {
                ITypeString ris = TagManager.GetRuntimeTagFromTagName(tagName);

                return CreateChangedItemWithTypeServer(ris, property, tagName);
            }

            retVal.Key = "";

            return retVal;
        }

        /// <summary>
        /// Builds the same item as CreateChangedItemWithTypeServer and flattens its value to a
        /// string, turning a null value into an empty string.
        /// </summary>
        ChangedItemDownload CreateChangedItemDownload(ITypeString t, int property, string tagName)
        {
            ChangedItemWithTypeServer cw = CreateChangedItemWithTypeServer(t, property, tagName);

            ChangedItemDownload c = new ChangedItemDownload();
            c.PropertyIndex = cw.PropertyIndex;
            c.Type = cw.Type;

            c.Key = cw.Key;
            c.Value = cw.Value == null ? string.Empty : cw.Value.ToString();
            return c;
        }

        /// <summary>
        /// A null or dummy tag, or a property that cannot be found, gives an item whose Key is
        /// empty. A real tag answers any property index through GetProperty. A vector that is not
        /// an ITag answers only property 0, which maps to its Size1 property.
        /// </summary>
        ChangedItemWithTypeServer CreateChangedItemWithTypeServer(ITypeString t, int property, string tagName)
        {
            ChangedItemWithTypeServer ret = new ChangedItemWithTypeServer();
            ret.Key = "";
            ITagProperty tp = null;

            if (t == null || TagManager.IsDummyTag(t))
            {
                ret.Key = "";
                return ret;
            }

            ITag current = t as ITag;
            if (current != null)
            {
                tp = current.GetProperty(property);
            }
            else if (property == 0)
            {
                // DynamicVector is checked before Vector1Dim, and the two- and three-dimensional
                // vectors are checked after it. Each branch reads Size1.
                DynamicVector vect = t as DynamicVector;
                if (vect != null)
                {
                    tp = ((Vector1Dim)vect).Size1;
                }
                else
                {
                    Vector1Dim vec1 = t as Vector1Dim;
                    if (vec1 != null)
                        tp = vec1.Size1;
                    else
                    {
                        Vector2Dim vec = t as Vector2Dim;

                        if (vec != null)
                            tp = vec.Size1;
                        else
                        {
                            Vector3Dim vec3 = t as Vector3Dim;
                            if (vec3 != null)
                                tp = vec3.Size1;
                        }
                    }
                }
            }

            if (tp == null)
            {
                ret.Key = "";

            }
            else
            {
                // The key is upper-cased. GetPropertiesFromTag instead keeps the name's original
                // case.
                ret.Key = tagName.ToUpper();
                ret.PropertyIndex = tp.Index;

                // Dates are sent as invariant-culture text in the project's date-time format, so
                // the client does not depend on the server's culture.
                if (tp.Type == EnumTagType.Date)
                    ret.Value = tp.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
                else
                    ret.Value = tp.Value;
                ret.Type = (int)tp.Type;

            }
            return ret;
        }

        public override Task<GetPropertiesFromTagsReply> GetPropertiesFromTags(GetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            // Builds one proto item per result, in the same order as the requested names.
            ChangedItemWithTypeServer[] get = GetPropertiesFromTags(request.TagNames.ToArray());

            ChangedItemWithTypeServerProto[] prop = new ChangedItemWithTypeServerProto[get.Length];
            for (int i = 0; i < get.Length; i++)
            {
                prop[i] = GrpcService.HelpersGrpc.ConvertProtobuf.CovertToChangedItemWithTypeServer(get[i]);
            }


            GetPropertiesFromTagsReply result = new GetPropertiesFromTagsReply() { Items = { prop } };
            return Task.FromResult(result);
        }

        /// <summary>
        /// Each byte of Properties is a property index on the one named tag, and the reply holds
        /// one item per byte in the same order. An empty name or an empty property list returns no
        /// items.
        /// </summary>
        public override Task<GetPropertiesFromTagReply> GetPropertiesFromTag(GetPropertiesFromTagRequest request, ServerCallContext context)
        {
            var properties = request.Properties.ToByteArray();
            string tagName = request.TagName;

            ChangedItemWithTypeServerProto[] ChangedItemWithTypeServerProtoCustom = new ChangedItemWithTypeServerProto[] {};

            if (!string.IsNullOrEmpty(tagName) && properties != null && properties.Length > 0)
            {
                ChangedItemWithTypeServerProtoCustom = new ChangedItemWithTypeServerProto[properties.Length];
                // The tag is looked up once, by the full name as sent, before any prefix is
                // stripped for the key.
                var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                for (int i = 0; i < properties.Length; i++)
                {
                    ChangedItemWithTypeServerProtoCustom[i] = new ChangedItemWithTypeServerProto();

                    if (properties[i] < 0)
                    {
                        ChangedItemWithTypeServerProtoCustom[i].Key = "";
                        continue;
                    }

                    // Only the segment after the first '/' is kept as the key, so "DOC/TAG1"
                    // becomes "TAG1" and "A/B/C" becomes "B".
                    if (tagName.Contains('/')) tagName = tagName.Split('/')[1];

                    if (tag == null || TagManager.IsDummyTag(tag))
                    {
                        ChangedItemWithTypeServerProtoCustom[i].Key = "";
                        continue;
                    }

                    ITagProperty tp = tag.GetProperty(properties[i]);
                    if (tp == null)
                    {
                        ChangedItemWithTypeServerProtoCustom[i].Key = "";
                        continue;
                    }
                    else
                    {
                        ChangedItemWithTypeServerProtoCustom[i].Key = tagName;
                        ChangedItemWithTypeServerProtoCustom[i].PropertyIndex = tp.Index;
                        // Dates use the historics date-time format here, not the format used by
                        // CreateChangedItemWithTypeServer.
                        if (tp.Type == EnumTagType.Date)
                            ChangedItemWithTypeServerProtoCustom[i].Value = tp.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                        else
                            ChangedItemWithTypeServerProtoCustom[i].Value = Convert.ToString(tp.Value);

                        ChangedItemWithTypeServerProtoCustom[i].Type = (int)tp.Type;
                    }
                }
            }

            GetPropertiesFromTagReply result = new GetPropertiesFromTagReply() { Items = { ChangedItemWithTypeServerProtoCustom } };

            return Task.FromResult(result);
        }

        /// <summary>
        /// Any exception from the change is discarded, so the client gets an empty reply whether or
        /// not the change succeeded.
        /// </summary>
        public override Task<ChangeTagPropertyReply> ChangeTagProperty(ChangeTagPropertyRequest request, ServerCallContext context)
        {
            try
            {
                TagManager.ChangeTagProperty(request.PropertyName, request.Value);
            }
            catch
            {
            }
            var result = new ChangeTagPropertyReply();
            return Task.FromResult(result);
        }

        /// <summary>
        /// Unlike ChangeTagProperty, a failure here reaches the client as an Internal RPC status
        /// carrying the exception message.
        /// </summary>
        public override Task<ChangeTagPropertyExReply> ChangeTagPropertyEx(ChangeTagPropertyExRequest request, ServerCallContext context)
        {
            try
            {
                var properties = ConvertProtobuf.ConvertToDicStringObject(request.Properties);
                TagManager.ChangeTagProperty(properties);
            }
            catch (Exception ex)
            {
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }
            var result = new ChangeTagPropertyExReply();
            return Task.FromResult(result);
        }

        public override Task<GetTagValuesReply> GetTagValues(GetTagValuesRequest request, ServerCallContext context)
        {
            // The values from TagManager for the given tag and members are returned as they are.
            var result = new GetTagValuesReply() { Values = { TagManager.GetTagValues(request.TagName, request.Members) } };
            return Task.FromResult(result);
        }

        public override Task<SetValuesToTagPropertiesReply> SetValuesToTagProperties(SetValuesToTagPropertiesRequest request, ServerCallContext context)
        {
            // The proto property map is converted to a string-to-object dictionary and applied to
            // the vector entry at the given index.
            TagManager.SetValueToTagProperties(request.VectorName, request.Index, ConvertProtobuf.ConvertToDicStringObject(request.Properties));
            var result = new SetValuesToTagPropertiesReply();
            return Task.FromResult(result);
        }

        /// <summary>
        /// Serializes every item for the requested tags into a new stream stored in reEIUPa87jT
        /// under the id from GetMemoryPropertiesStream, and returns that id. An exception inside
        /// the try makes the reply id -1.
        /// </summary>
        public override Task<InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTags(InitializeGetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            long k = GetMemoryPropertiesStream();

            int sizeTag = 0;
            try
            {
                MemoryStream ms = new MemoryStream();
                ChangedItemWithTypeServer[] changesDownload = GetPropertiesFromTags(request.TagNames.ToArray());

                sizeTag = changesDownload == null ? 0 : changesDownload.Length;
                Serializer.Serialize<ChangedItemWithTypeServer[]>(ms, changesDownload);
                // The stream is rewound so later reads of the stored entry start at its beginning.
                ms.Seek(0, SeekOrigin.Begin);
                reEIUPa87jT.Add(k, ms);

                //clean memory
                if (changesDownload != null)
                {
                    for (int i = 0; i < changesDownload.Length; i++)
                    {
                        if (changesDownload[i] != null)
                        {
                            // The items are disposed only after serialization, once their bytes
                            // are already in the stream.
                            changesDownload[i].Dispose();
                            changesDownload[i] = null;
                        }
                    }
                    changesDownload = null;
                }
            }
            catch
            {
                k = -1;
            }

            var result = new InitializeGetPropertiesFromTagsReply() { Id = k };
            return Task.FromResult(result);
        }

        /// <summary>
        /// Works like InitializeGetPropertiesFromTags, but passes the requested property bytes
        /// along with the tag names to GetPropertyFromTags, so only those properties are serialized
        /// into the stored stream.
        /// </summary>
        public override Task<InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTags(InitializeGetPropertyFromTagsRequest request, ServerCallContext context)
        {
            long k = GetMemoryPropertiesStream();

            int sizeTag = 0;
            int sizeProperties = 0;
            try
            {
                MemoryStream ms = new MemoryStream();

                // Each byte of the request's Properties is passed on as one property to fetch for
                // the tags.
                var properties = request.Properties.ToByteArray();
                sizeProperties = properties == null ? 0 : properties.Length;
                ChangedItemWithTypeServer[] changesDownload = GetPropertyFromTags(request.TagNames.ToArray(), properties);


                sizeTag = changesDownload == null ? 0 : changesDownload.Length;
                Serializer.Serialize<ChangedItemWithTypeServer[]>(ms, changesDownload);
                ms.Seek(0, SeekOrigin.Begin);
                reEIUPa87jT.Add(k, ms);

                //clean memory
                if (changesDownload != null)
                {
                    for (int i = 0; i < changesDownload.Length; i++)
                    {
                        if (changesDownload[i] != null)
                        {
                            changesDownload[i].Dispose();
                            changesDownload[i] = null;
                        }
                    }
                    changesDownload = null;
                }
            }
            catch
            {
                k = -1;
            }

            var result = new InitializeGetPropertyFromTagsReply() { Id = k};
            return Task.FromResult(result);
        }
    }
}
