/*
 * Handles gRPC tag requests: it adds and removes tags and dynamic-vector entries through
 * TagManager, marks the affected names for reload with AddPendingReloadChangedTags, reads tag
 * properties into change items, and streams filter results to the client in chunks. Filter
 * streaming needs a fixed call order: InitializeFilter serializes the results into the shared
 * TagBufferStream, repeated ReadFilter calls return length-prefixed chunks until an empty reply,
 * and FinalizeFilter releases the stream and buffer. A background clear of a dynamic vector resets
 * the shared clearInProgress flag, which IsClearDynamicVectorFinalized reports to polling clients.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System.Globalization;
using Kernel.Helpers;
using ServiceHandlers;
using System.Security.Cryptography.X509Certificates;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Runs the dynamic-vector clear off the request thread, queues the vector for reload once
        /// the clear has returned, and only then drops clearInProgress so pollers see it as
        /// finished.
        /// </summary>
        void ClearDynamicVectorWorker(object state)
        {
            // The state must be an object array holding the vector name, then two bools, in that
            // order; any other object leaves args null and the indexing below throws.
            object[] args = state as object[];
            string vectorName = (string)args[0];
            bool firstOption = (bool)args[1];
            bool secondOption = (bool)args[2];
            TagManager.ClearDynamicVector(vectorName, firstOption, secondOption, true);
            TagManager.AddPendingReloadChangedTags(vectorName);
            clearInProgress = false;
        }

        public override Task<IsClearDynamicVectorFinalizedReply> IsClearDynamicVectorFinalized(IsClearDynamicVectorFinalizedRequest request, ServerCallContext context)
        {
            // Reports the inverse of clearInProgress, so it also answers true when no clear was
            // ever started.
            return Task.FromResult(new IsClearDynamicVectorFinalizedReply { IsFinalized = !clearInProgress });
        }

        public override Task<AddTagReply> AddTag(AddTagRequest request, ServerCallContext context)
        {
            TagManager.AddTag(request.TagName, request.Type, request.File);
            // A reload is queued only when the given file is absent on disk after the add; when
            // the file exists nothing is queued here.
            if (!File.Exists(request.File))
            {
                TagManager.AddPendingReloadChangedTags(request.TagName);
            }
            return Task.FromResult(new AddTagReply());
        }

        /// <summary>
        /// The reply Index is -2 when the license refuses more tags, -1 when the name is not a
        /// dynamic vector, and otherwise the value TagManager returns; only a non-negative result
        /// queues the vector for reload.
        /// </summary>
        public override Task<AddTagToDynamicVectorReply> AddTagToDynamicVector(AddTagToDynamicVectorRequest request, ServerCallContext context)
        {
            int index = -1;
            // The vector's current sample length is what the license check weighs before allowing
            // another entry.
            int i32NumberOfSamples = TagManager.GetDynamicTagSampleLength(request.VectorName);
            if (!ProjectInfo.LicenseInfo.CanCreateNewTagRT(i32NumberOfSamples))
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.WARN, RuntimeSource.SERVER, StringTable.RuntimeNumberOfTags_CantCreateMoreTags);
                index = -2;
            }
            else
            {
                try
                {
                    int i32reponse = -1;
                    Dictionary<string, object> dic = HelpersGrpc.ConvertProtobuf.ConvertToDicStringObject(request.Properties);
                    // The dictionary lookup uses the upper-cased name; a name missing there but
                    // containing '[' is resolved as a runtime tag instead and accepted only if it
                    // is a DynamicVector.
                    if (TagManager.m_dDynVectors.ContainsKey(request.VectorName.ToUpper()))
                    {
                        i32reponse = TagManager.AddTagToDynamicVector(request.VectorName, dic, false, false, request.CanPauseUnpause, request.CanSaveManager, doSortRT:true);
                    }
                    else if (request.VectorName.Contains('['))
                    {
                        var test = TagManager.GetRuntimeTagFromTagName(request.VectorName);
                        if (test is DynamicVector)
                        {
                            i32reponse = TagManager.AddTagToDynamicVector(request.VectorName, dic, false, false, request.CanPauseUnpause, request.CanSaveManager, doSortRT: true);
                        }
                        else
                        {
                            string strMessage = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.WARN, RuntimeSource.PROJECT, strMessage);
                        }
                    }
                    else
                    {
                        string strMessage = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARN, RuntimeSource.PROJECT, strMessage);
                    }
                    index = i32reponse;
                }
                finally
                {
                    // The finally also runs when an exception escapes the try; index is still -1
                    // then, so no reload is queued and the exception reaches gRPC.
                    if (index >= 0)
                    {
                        TagManager.AddPendingReloadChangedTags(request.VectorName);
                    }
                }
            }
            return Task.FromResult(new AddTagToDynamicVectorReply { Index = index });
        }

        public override Task<RemoveTagReply> RemoveTag(RemoveTagRequest request, ServerCallContext context)
        {
            // Clients are told about the deletion and the tag is queued for reload before
            // TagManager removes it.
            SendActionInfoToClients(new string[] { request.TagName }, ActionType.DeleteTags);
            TagManager.AddPendingReloadChangedTags(request.TagName);
            TagManager.RemoveTag(request.TagName, request.File);
            return Task.FromResult(new RemoveTagReply());
        }

        public override Task<RemoveTagFromDynamicVectorReply> RemoveTagFromDynamicVector(RemoveTagFromDynamicVectorRequest request, ServerCallContext context)
        {
            TagManager.RemoveTagFromDynamicVector(request.VectorName, request.Index, request.IsRemovingTun, request.CanPauseUnpause, true, true);
            TagManager.AddPendingReloadChangedTags(request.VectorName);
            return Task.FromResult(new RemoveTagFromDynamicVectorReply());
        }

        public override Task<InitializeFilterReply> InitializeFilter(InitializeFilterRequest request, ServerCallContext context)
        {
            // Any failure, including a null conversion result or an exception swallowed by the
            // empty catch, is reported as HasInitialized false.
            bool hasInit = false;
            try
            {
                TagsFilter filters = HelpersGrpc.ConvertProtobuf.ConvertToTagFilterProto(request.Filters);
                if (filters != null)
                {
                    // The stream is assigned before filtering runs, so if Filter throws it is left
                    // empty but non-null and the next ReadFilter returns null at once.
                    TagBufferStream = new MemoryStream();
                    var res = ZentaDex.Libs.SVTags.Filter(request.DocName, filters.Filters, request.Satisfies,
                        request.ExcludeMembers);
                    // The protobuf-net result is written to memory and the stream is rewound so
                    // that the first ReadFilter starts at byte zero.
                    Serializer.Serialize(TagBufferStream, res);
                    TagBufferStream.Seek(0, SeekOrigin.Begin);
                    hasInit = true;
                }
            } catch
            {
            }
            return Task.FromResult(new InitializeFilterReply { HasInitialized = hasInit});
        }

        public override Task<ReadFilterReply> ReadFilter(ReadFilterRequest request, ServerCallContext context)
        {
            byte[] buf = ReadFilter();
            ReadFilterReply reply;
            // A null chunk becomes a reply without FileBytes, which is how the client learns the
            // stream is exhausted or was never initialized.
            if (buf == null)
            {
                reply = new ReadFilterReply();
            } else
            {
                // CopyFrom copies the whole 16384-byte buffer, including stale bytes past the
                // data, so the client must rely on the two-byte length prefix.
                reply = new ReadFilterReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(buf) };
            }
            return Task.FromResult(reply);
        }

        public override Task<FinalizeFilterReply> FinalizeFilter(FinalizeFilterRequest request, ServerCallContext context)
        {
            // Calling this with no active filter does nothing; after it, ReadFilter returns null
            // until InitializeFilter runs again and a fresh buffer is allocated.
            if (TagBufferStream != null)
            {
                TagBufferStream.Flush();
                TagBufferStream.Close();
                TagBufferStream.Dispose();
                TagBufferStream = null;

                TagBufferBytes = null;
            }

            return Task.FromResult(new FinalizeFilterReply());
        }

        /// <summary>
        /// Fills up to 16382 data bytes starting at offset 2 and stores the count in the first two
        /// bytes; the same array is returned every call, so each chunk overwrites the previous one.
        /// </summary>
        public byte[] ReadFilter()
        {
            if (TagBufferStream == null) return null;

            if (TagBufferBytes == null)
            {
                TagBufferBytes = new byte[16384];
            }
            int bytesRead = TagBufferStream.Read(TagBufferBytes, 2, TagBufferBytes.Length - 2);

            if (bytesRead <= 0)
            {
                return null;
            }

            // The count is stored high byte first: a 300-byte read gives 0x01 then 0x2C; the
            // largest possible count, 16382, fits in 16 bits.
            TagBufferBytes[0] = (byte)((bytesRead & 0xFF00) >> 8);
            TagBufferBytes[1] = (byte)(bytesRead & 0x00FF);

            return TagBufferBytes;
        }

        public override Task<GetPropertyFromTagReply> GetPropertyFromTag(GetPropertyFromTagRequest request, ServerCallContext context)
        {
            // The int property is cast to byte, so out-of-range values wrap, for example 256
            // becomes 0.
            ChangedItemWithTypeServer item = GetPropertyFromTag(request.TagName, (byte)request.Property);

            return Task.FromResult(new GetPropertyFromTagReply { Item = HelpersGrpc.ConvertProtobuf.CovertToChangedItemWithTypeServer(item) });
        }

        public ChangedItemWithTypeServer GetPropertyFromTag(string tagName, byte property)
        {
            ChangedItemWithTypeServer item = new ChangedItemWithTypeServer();
            // Because property is a byte the second test always holds; only a null or empty name
            // yields the blank-key item.
            if (!string.IsNullOrEmpty(tagName) && property >= 0)
            {
                // Obtenemos el tag
                var value = TagManager.GetRuntimeTagFromTagName(tagName);

                // Obtenemos la propiedad
                return convertIntoChangedItemWithKey(value, property, tagName);
            }
            else
            {
                item.Key = "";
            }
            return item;
        }

        private ChangedItemDownload ToChangedItemDownload(ITypeString tag, int property, string tagKey)
        {
            ChangedItemWithTypeServer aux = convertIntoChangedItemWithKey(tag, property, tagKey);
            ChangedItemDownload item = new ChangedItemDownload();
            item.Type = aux.Type;
            // A null value becomes an empty string so the download item always carries text.
            item.Value = aux.Value?.ToString() ?? string.Empty;
            item.PropertyIndex = aux.PropertyIndex;
            item.Key = aux.Key;

            return item;
        }

        /// <summary>
        /// A blank Key signals no result: the tag is null, a dummy, or lacks the requested
        /// property.
        /// </summary>
        private ChangedItemWithTypeServer convertIntoChangedItemWithKey(ITypeString tag, int property, string tagKey)
        {
            ChangedItemWithTypeServer item = new ChangedItemWithTypeServer();
            ITagProperty prop;
            if (tag == null || TagManager.IsDummyTag(tag))
            {
                item.Key = "";
                return item;
            }

            // ITag is matched first, so any index is looked up through GetProperty; vectors that
            // are not ITag answer only property 0, their first dimension size, and everything else
            // falls through to null.
            switch (tag)
            {
                case ITag t:
                    prop = t.GetProperty(property);
                    break;
                case DynamicVector dv when property == 0:
                    // DynamicVector is cast to Vector1Dim here, so this case relies on it deriving
                    // from Vector1Dim.
                    prop = ((Vector1Dim)dv).Size1;
                    break;
                case Vector1Dim v1 when property == 0:
                    prop = v1.Size1;
                    break;
                case Vector2Dim v2 when property == 0:
                    prop = v2.Size1;
                    break;
                case Vector3Dim v3 when property == 0:
                    prop = v3.Size1;
                    break;
                default:
                    prop = null;
                    break;
            }

            if (prop == null)
            {
                item.Key = "";
                return item;
            }

            // Keys are upper-cased here, unlike the keys built in GetPropertiesFromTag.
            item.Key = tagKey.ToUpper();
            item.PropertyIndex = prop.Index;

            item.Type = (int)prop.Type;
            if (prop.Type == EnumTagType.DATE)
            {
                // Dates use the invariant culture with DateTimeFormatWithSeparator, a different
                // format from the historics format GetPropertiesFromTag uses.
                item.Value = prop.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
            }
            else
            {
                // Non-date values are passed through as objects and converted to text only later,
                // as in ToChangedItemDownload.
                item.Value = prop.Value;
            }

            return item;
        }

        public override Task<GetPropertiesFromTagsReply> GetPropertiesFromTags(GetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            ChangedItemWithTypeServer[] items = BuildTagItems(request.TagNames.ToArray());

            var itemsProto = new ChangedItemWithTypeServerProto[items.Length];
            // Items are converted one for one, so the reply keeps the order of the incoming tag
            // names.
            for (int i = 0; i < items.Length; i++)
            {
                itemsProto[i] = HelpersGrpc.ConvertProtobuf.CovertToChangedItemWithTypeServer(items[i]);
            }
            return Task.FromResult(new GetPropertiesFromTagsReply { Items = { itemsProto } });
        }

        public override Task<GetPropertiesFromTagReply> GetPropertiesFromTag(GetPropertiesFromTagRequest request, ServerCallContext context)
        {
            byte[] properties = request.Properties.ToByteArray();
            string tagName = request.TagName;

            // With an empty name or no property bytes, the reply holds no items at all.
            ChangedItemWithTypeServerProto[] items = new ChangedItemWithTypeServerProto[0];

            if (!string.IsNullOrEmpty(tagName) && properties != null && properties.Length > 0)
            {
                // One item is produced per requested property byte, in request order, with a blank
                // Key wherever the lookup fails.
                items = new ChangedItemWithTypeServerProto[properties.Length];
                // The tag is resolved once with the full name; anything that does not implement
                // ITag becomes null and every item gets a blank Key.
                ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                for (int i = 0; i < properties.Length; i++)
                {
                    items[i] = new ChangedItemWithTypeServerProto();

                    if (properties[i] >= 0)
                    {
                        // The key keeps only the second segment after '/': "A/B" gives "B", and
                        // "A/B/C" also gives "B".
                        if (tagName.Contains('/'))
                        {
                            tagName = tagName.Split('/')[1];
                        }

                        if (tag != null && !TagManager.IsDummyTag(tag))
                        {
                            var prop = tag.GetProperty(properties[i]);

                            if (prop != null)
                            {
                                items[i].Key = tagName;
                                items[i].PropertyIndex = (int)prop.Index;

                                if (prop.Type == EnumTagType.DATE)
                                {
                                    items[i].Value = prop.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    // Convert.ToString turns the raw value into text, yielding an
                                    // empty string for null.
                                    items[i].Value = Convert.ToString(prop.Value);
                                }

                                items[i].Type = (int)prop.Type;
                            }
                            else
                            {
                                items[i].Key = "";
                            }
                        }
                        else
                        {
                            items[i].Key = "";
                        }
                    }
                    else
                    {
                        items[i].Key = "";
                    }
                }
            }

            return Task.FromResult(new GetPropertiesFromTagReply { Items = { items } });
        }

        public override Task<ChangeTagPropertyReply> ChangeTagProperty(ChangeTagPropertyRequest request, ServerCallContext context)
        {
            try
            {
                // Any exception is swallowed, so the client always receives an empty reply whether
                // or not the change took effect.
                TagManager.ChangeTagProperty(request.PropertyName, request.Value as object);
            }
            catch { }

            return Task.FromResult(new ChangeTagPropertyReply());
        }

        public override Task<ChangeTagPropertyExReply> ChangeTagPropertyEx(ChangeTagPropertyExRequest request, ServerCallContext context)
        {
            try
            {
                Dictionary<string, object> dic = HelpersGrpc.ConvertProtobuf.ConvertToDicStringObject(request.Properties);

                TagManager.ChangeTagProperty(dic);
            }
            catch (Exception)
            {
                // Unlike ChangeTagProperty, failures here reach the client as an Internal status
                // with a fixed message.
                throw new RpcException(new Status(StatusCode.Internal, "The tag properties could not be changed."));
            }

            return Task.FromResult(new ChangeTagPropertyExReply());
        }

        public override Task<GetTagValuesReply> GetTagValues(GetTagValuesRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetTagValuesReply { Values = {TagManager.GetTagValues(request.TagName, request.Members)} });
        }

        public override Task<SetValuesToTagPropertiesReply> SetValuesToTagProperties(SetValuesToTagPropertiesRequest request, ServerCallContext context)
        {
            // The converted property map is written to the vector element at the requested Index.
            TagManager.SetValueToTagProperties(request.VectorName, request.Index, HelpersGrpc.ConvertProtobuf.ConvertToDicStringObject(request.Properties));

            return Task.FromResult(new SetValuesToTagPropertiesReply());
        }
    }
}
