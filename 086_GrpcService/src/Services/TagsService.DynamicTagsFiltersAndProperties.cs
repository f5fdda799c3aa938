/*
 * Serves the gRPC calls that add or remove values and dynamic vector entries, run filter queries
 * and read or write property values, mostly by passing the request to TagManager. The add and
 * remove calls then queue a pending reload of the affected name, under conditions set in each
 * method. Filter results go out over one static stream and buffer: InitializeFilter fills it,
 * ReadFilter hands it out in chunks, and FinalizeFilter releases it. Property reads resolve a name
 * to a runtime value and turn one property into a reply item, and a failed lookup gives an item
 * with an empty Key. A background clear of a dynamic vector resets _isRunning, and
 * IsClearDynamicVectorFinalized reports that flag.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using ProtoBuf;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.ProjectInfo;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using ZentaDex.Libs;
using System.Collections.Concurrent;
using Kernel.Helpers;
using System;

namespace GrpcService.Services
{
    /// <summary>
    /// Define a class to handle the tags requests from the client
    /// </summary>
    public partial class TagsService : Tags.TagsBase
    {
        #region Command Handler
        /// <summary>
        /// Clear a dynamic vector and flag the clearing as finished
        /// </summary>
        /// <param name="f"></param>
        private void ClearDynamicVectorThread(object f)
        {
            // The thread argument is an object array unpacked by position: a string at 0 and two
            // bools at 1 and 2. A different layout throws on these casts.
            var i = (string)((object[])f)[0];
            var k = (bool)((object[])f)[1];
            var o = (bool)((object[])f)[2];

            // The reload is queued only after the clear has returned, and the flag is reset last.
            // A poller that sees the flag cleared can therefore count on both steps having run.
            TagManager.ClearDynamicVector(i, k, o, true);
            TagManager.AddPendingReloadChangedTags(i);
            _isRunning = false;
        }
        #endregion

        #region Tags

        #region IsClearDynamicVectorFinalized

        /// <summary>
        /// Verify if the Dynamic Vector has been deleted
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<IsClearDynamicVectorFinalizedReply> IsClearDynamicVectorFinalized(IsClearDynamicVectorFinalizedRequest request, ServerCallContext context)
        {
            // This only reads the shared flag. Once any clear has reset it, the reply is true
            // until something sets it again.
            return Task.FromResult(new IsClearDynamicVectorFinalizedReply
            {
                IsFinalized = !_isRunning
            });
        }
        #endregion

        #region AddTag

        /// <summary>
        /// Remote call to add tag
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<AddTagReply> AddTag(AddTagRequest request, ServerCallContext context)
        {
            // The tag is added first. A reload is queued only when request.File names no existing
            // file.
            TagManager.AddTag(request.TagName, request.Type, request.File);
            if (!File.Exists(request.File))
            {
                TagManager.AddPendingReloadChangedTags(request.TagName);
            }

            return Task.FromResult(new AddTagReply());
        }
        #endregion

        #region AddTagToVector

        /// <summary>
        /// Remote call to add tag to vector
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<AddTagToDynamicVectorReply> AddTagToDynamicVector(AddTagToDynamicVectorRequest request, ServerCallContext context)
        {
            // -1 is the default reply for a vector that is missing or not dynamic, -2 means the
            // license refused the new entry, and a value of zero or more is the index TagManager
            // returned.
            int ri = -1;
            try
            {
                var sampleLength = TagManager.GetDynamicTagSampleLength(request.VectorName);

                // The license check uses the vector's sample length. It runs before the properties
                // are converted, so a refused request does no further work.
                if (!LicenseInfo.CanCreateNewTagRT(sampleLength))
                {
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags,
                        StringTable.RuntimeNumberOfTags_CantCreateMoreTags);
                    // This return still runs the finally block, but since ri is -2 no reload is
                    // queued.
                    ri = -2;
                    return Task.FromResult(new AddTagToDynamicVectorReply { Index = ri });
                }

                var properties = ConvertProtobuf.ConvertToDicStringObject(request.Properties);
                // Plain vector names are looked up in upper case. A name containing '[' gets the
                // second path, where it must resolve at runtime to a DynamicVector.
                if (TagManager.m_dDynVectors.ContainsKey(request.VectorName.ToUpper()))
                {
                    ri = TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, request.CanPauseUnpause, request.CanSaveManager,true);
                }
                else if (request.VectorName.Contains("["))
                {
                    var vector = TagManager.GetRuntimeTagFromTagName(request.VectorName);
                    if (vector is DynamicVector)
                    {
                        ri = TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, request.CanPauseUnpause, request.CanSaveManager, true);
                    }
                    else
                    {
                        var stringProtoMessage = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);

                        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags,
                            stringProtoMessage);
                    }
                }
                else
                {
                    // Unknown names are only logged, and ri stays -1 in the reply.
                    var stringProtoMessage = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);

                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags,
                        stringProtoMessage);
                }
            }
            finally
            {
                // The finally block also runs when TagManager throws, but ri is then still below
                // zero, so nothing is queued and the exception reaches the caller.
                if (ri >= 0)
                {
                    TagManager.AddPendingReloadChangedTags(request.VectorName);
                }
            }

            return Task.FromResult(new AddTagToDynamicVectorReply { Index = ri });
        }
        #endregion

        #region RemoveTag

        /// <summary>
        /// Remote call to remove tag
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<RemoveTagReply> RemoveTag(RemoveTagRequest request, ServerCallContext context)
        {
            // Clients are told about the deletion and the reload is queued before
            // TagManager.RemoveTag runs. These two steps therefore happen even if the removal then
            // fails.
            SendActionInfoToClients(new[] { request.TagName }, ActionType.Delete);
            TagManager.AddPendingReloadChangedTags(request.TagName);
            TagManager.RemoveTag(request.TagName, request.File);
            return Task.FromResult(new RemoveTagReply());
        }
        #endregion

        #region RemoveTagFromDynamicVector

        /// <summary>
        /// Remote call to remove a tag from a dynamic vector
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<RemoveTagFromDynamicVectorReply> RemoveTagFromDynamicVector(RemoveTagFromDynamicVectorRequest request, ServerCallContext context)
        {
            // The reload is queued with the vector's name, not the removed index.
            TagManager.RemoveTagFromDynamicVector(request.VectorName, request.Index, request.IsRemovingTun, request.CanPauseUnpause, true,true);
            TagManager.AddPendingReloadChangedTags(request.VectorName);
            return Task.FromResult(new RemoveTagFromDynamicVectorReply());
        }
        #endregion

        #region Filters

        #region InitializeFilter

        /// <summary>
        /// Remote call to initialize the filters
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<InitializeFilterReply> InitializeFilter(InitializeFilterRequest request, ServerCallContext context)
        {
            // The reply is false when the filter converts to null or when any step throws. In both
            // cases the client must not go on to call ReadFilter.
            var retVal = false;
            try
            {
                var tagsFilter = ConvertProtobuf.ConvertToTagFilterProto(request.Filters);
                if (tagsFilter != null)
                {
                    // _tagsStream is static, so each InitializeFilter replaces the stream of any
                    // earlier filter, including one another client is still reading.
                    _tagsStream = new MemoryStream();
                    var list = SVTags.Filter(request.DocName, tagsFilter.Filters, request.Satisfies,
                        request.ExcludeMembers);
                    Serializer.Serialize(_tagsStream, list);
                    // Rewinding is required, because serialization leaves the position at the end
                    // and the first ReadFilter would otherwise read nothing.
                    _tagsStream.Seek(0, SeekOrigin.Begin);
                    retVal = true;
                }
            }
            catch
            {
                // ignored
            }

            return Task.FromResult(new InitializeFilterReply
            {
                HasInitialized = retVal
            });
        }
        #endregion

        #region ReadFilter

        /// <summary>
        /// Remote call to read the filter streaming
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ReadFilterReply> ReadFilter(ReadFilterRequest request, ServerCallContext context)
        {
            // A null result from ReadFilter becomes a reply without bytes, which marks the end of
            // the filter data.
            var bytes = ReadFilter();

            var reply = bytes == null ? new ReadFilterReply() : new ReadFilterReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes) };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Read the filter stream
        /// </summary>
        /// <returns></returns>
        public byte[] ReadFilter()
        {
            // With no stream, either because InitializeFilter never succeeded or FinalizeFilter
            // already ran, there is nothing to read.
            if (_tagsStream == null)
            {
                return null;
            }

            if (_tagsBuffer == null)
            {
                // The buffer is made once and reused for every chunk. Its first 2 bytes are a
                // header, so each chunk carries at most 16,382 payload bytes.
                _tagsBuffer = new byte[16384];
            }

            int bytesReaded;

            // Each read continues from the stream's current position. A 20,000-byte result gives a
            // chunk of 16,382 bytes, then one of 3,618 bytes, then null.
            if ((bytesReaded = _tagsStream.Read(_tagsBuffer, 2, _tagsBuffer.Length - 2)) > 0)
            {
                // The header is a big-endian 16-bit count of the payload bytes. For 3,618 (0x0E22)
                // the bytes are 0x0E and 0x22. The whole buffer is returned, so bytes after the
                // payload are left over from the previous chunk, and the client must use this
                // count.
                _tagsBuffer[0] = (byte)((bytesReaded & 0xFF00) >> 8);
                _tagsBuffer[1] = (byte)(bytesReaded & 0x00FF);
            }
            else
            {
                // Zero bytes read means the stream is used up. In that case the buffer is not
                // returned.
                return null;
            }

            return _tagsBuffer;
        }
        #endregion

        #region FinalizeFilter

        /// <summary>
        /// Remote call to finalize the filters
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<FinalizeFilterReply> FinalizeFilter(FinalizeFilterRequest request, ServerCallContext context)
        {
            // Finalizing with no open stream is a no-op. Dropping the buffer as well makes the
            // next ReadFilter allocate a new one.
            if (_tagsStream != null)
            {
                _tagsStream.Flush();
                _tagsStream.Close();
                _tagsStream.Dispose();
                _tagsStream = null;
                _tagsBuffer = null;
            }

            return Task.FromResult(new FinalizeFilterReply());
        }
        #endregion
        #endregion



        #region GetPropertyFromTag

        /// <summary>
        /// Remote call to get a property from tag
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<GetPropertyFromTagReply> GetPropertyFromTag(GetPropertyFromTagRequest request, ServerCallContext context)
        {
            // The request's int property is narrowed to a byte before the lookup.
            var item = GetPropertyFromTag(request.TagName, (byte)request.Property);
            return Task.FromResult(new GetPropertyFromTagReply
            {
                Item = ConvertProtobuf.CovertToChangedItemWithTypeServer(item)
            });
        }

        /// <summary>
        /// Get a property from the tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public ChangedItemWithTypeServer GetPropertyFromTag(string tagName, byte property)
        {
            ChangedItemWithTypeServer item = new ChangedItemWithTypeServer();

            // A null or empty name returns an item with an empty Key and skips the lookup.
            if (string.IsNullOrEmpty(tagName))
            {
                item.Key = "";
                return item;
            }

            if (property >= 0)
            {
                // The lookup may return a tag, a vector or null. ConvertTagChangedTag handles each
                // of these cases.
                ITypeString tagPart = TagManager.GetRuntimeTagFromTagName(tagName);
                return ConvertTagChangedTag(tagPart, property, tagName);
            }

            item.Key = "";
            return item;
        }

        /// <summary>
        /// Convert a tag to its changed tag (item) definition for download
        /// </summary>
        /// <param name="f"></param>
        /// <param name="i"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private ChangedItemDownload ConvertTagChangedTagDownload(ITypeString f, int i, string k)
        {
            ChangedItemDownload s;
            // The download item copies the type, key and index. Its value becomes text, and a null
            // value becomes an empty string, so every item carries a string.
            var change = ConvertTagChangedTag(f, i, k);
            s = new ChangedItemDownload();
            s.Type = change.Type;
            s.Key = change.Key;
            s.PropertyIndex = change.PropertyIndex;
            s.Value = change.Value != null ? change.Value.ToString() : string.Empty;
            return s;
        }

        /// <summary>
        /// Convert a tag to its changed tag (item) definition
        /// </summary>
        /// <param name="f"></param>
        /// <param name="i"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private ChangedItemWithTypeServer ConvertTagChangedTag(ITypeString f, int i, string k)
        {
            ChangedItemWithTypeServer o = new ChangedItemWithTypeServer();

            // An empty Key in the returned item is the signal for a missing or dummy value.
            // Callers keep the item in its slot instead of dropping it.
            if (f == null || TagManager.IsDummyTag(f))
            {
                o.Key = "";
                return o;
            }

            ITagProperty j = null;
            var u = f as ITag;
            // Tags select the property by index. Values that are not tags only answer index 0,
            // with their first dimension size, and any other index ends with an empty Key.
            if (u != null)
            {
                j = u.GetProperty(i);
            }
            else if (i == 0)
            {
                // DynamicVector is tested first and read through its Vector1Dim view. For the
                // vector types, index 0 always maps to Size1, even for two- and three-dimensional
                // vectors.
                if (f is DynamicVector dv)
                {
                    j = ((Vector1Dim)dv).Size1;
                }
                else if (f is Vector1Dim v1)
                {
                    j = v1.Size1;
                }
                else if (f is Vector2Dim v2)
                {
                    j = v2.Size1;
                }
                else if (f is Vector3Dim v3)
                {
                    j = v3.Size1;
                }
            }

            if (j == null)
            {
                o.Key = "";
                return o;
            }

            // The key is always upper-cased here. GetPropertiesFromTag keeps the request's casing.
            o.Key = k.ToUpper();
            o.PropertyIndex = j.Index;
            // Set Type accordingly - for DateTime this has to be sent in invariant format!!!
            if (j.Type == EnumTagType.DateTime)
            {
                // This uses DateTimeFormatWithSeparator, while SubscribeWithType and
                // GetPropertiesFromTag use DateTimeHistoricsFormatWithSeparator. The same property
                // can therefore come back as different text depending on the call.
                o.Value = j.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
            }
            else
            {
                o.Value = j.Value;
            }

            o.Type = (int)j.Type;
            return o;
        }
        #endregion

        #region GetPropertiesFromTags
        /// <summary>
        /// Remote call to get the properties from tags
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<GetPropertiesFromTagsReply> GetPropertiesFromTags(GetPropertiesFromTagsRequest request, ServerCallContext context)
        {
            ChangedItemWithTypeServer[] items = GetAllPropertiesFromTagsValues(request.TagNames.ToArray());
            var items1 = new ChangedItemWithTypeServerProto[items.Length];
            // Items are converted one by one, so the reply keeps the order and count that
            // GetAllPropertiesFromTagsValues returned.
            for (var i = 0; i < items.Length; i++)
            {
                items1[i] = ConvertProtobuf.CovertToChangedItemWithTypeServer(items[i]);
            }

            return Task.FromResult(new GetPropertiesFromTagsReply
            {
                Items = { items1 }
            });
        }
        #endregion

        #region GetPropertiesFromTag

        /// <summary>
        /// Remote call to get the properties from tag
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<GetPropertiesFromTagReply> GetPropertiesFromTag(GetPropertiesFromTagRequest request, ServerCallContext context)
        {
            var indexes = request.Properties.ToByteArray();
            var tagName = request.TagName;
            ChangedItemWithTypeServerProto[] items = new ChangedItemWithTypeServerProto[0];

            // An empty name or an empty index list returns an empty item array instead of failing.
            if (!string.IsNullOrEmpty(tagName) && indexes != null && indexes.Length > 0)
            {
                items = new ChangedItemWithTypeServerProto[indexes.Length];
                // The value is resolved once with the full name, before any '/' is removed. Every
                // index then reads from that same value.
                var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                for (int i = 0; i < indexes.Length; i++)
                {
                    // Each index gets its own slot, so the reply lines up with the request by
                    // position even where the Key is left empty.
                    items[i] = new ChangedItemWithTypeServerProto();
                    if (indexes[i] < 0)
                    {
                        items[i].Key = "";
                        continue;
                    }
                    if (tagName.Contains('/'))
                    {
                        // Only the second segment after splitting on '/' is kept. "Folder/Tag"
                        // becomes "Tag", and "A/B/C" becomes "B". After the first pass the name
                        // has no '/', so this happens once.
                        tagName = tagName.Split('/')[1];
                    }

                    if (tag == null || TagManager.IsDummyTag(tag))
                    {
                        items[i].Key = "";
                        continue;
                    }

                    var property = tag.GetProperty((int)indexes[i]);
                    if (property == null)
                    {
                        items[i].Key = "";
                        continue;
                    }

                    // The reply key is the shortened name in the request's casing, not the
                    // upper-cased form used elsewhere.
                    items[i].Key = tagName;
                    items[i].PropertyIndex = property.Index;
                    // Set Type accordingly - for DateTime this has to be sent in invariant format!!!
                    if (property.Type == EnumTagType.DateTime)
                    {
                        items[i].Value = property.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Convert.ToString turns a null value into an empty string, so Value is
                        // never null here.
                        items[i].Value = Convert.ToString(property.Value);
                    }

                    items[i].Type = (int)property.Type;
                }
            }

            return Task.FromResult(new GetPropertiesFromTagReply
            {
                Items = { items }
            });
        }
        #endregion

        #region ChangeTagProperty
        /// <summary>
        /// Remote call to change tag property
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ChangeTagPropertyReply> ChangeTagProperty(ChangeTagPropertyRequest request, ServerCallContext context)
        {
            try
            {
                // Any exception from TagManager goes back to the client as an Internal status that
                // carries only the exception message.
                TagManager.ChangeTagProperty(request.PropertyName, request.Value);
            }
            catch (Exception ex)
            {
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            return Task.FromResult(new ChangeTagPropertyReply());
        }
        #endregion

        #region ChangeTagPropertyEx
        /// <summary>
        /// Remote call to change tag property
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ChangeTagPropertyExReply> ChangeTagPropertyEx(ChangeTagPropertyExRequest request, ServerCallContext context)
        {
            try
            {
                // The property map is converted before TagManager is called. A conversion failure
                // is therefore reported the same way as a failed change.
                Dictionary<string, object> properties = ConvertProtobuf.ConvertToDicStringObject(request.Properties);
                TagManager.ChangeTagProperty(properties);
            }
            catch (Exception ex)
            {
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            return Task.FromResult(new ChangeTagPropertyExReply());
        }
        #endregion

        #region GetTagValues

        /// <summary>
        /// The remote call to get the tag values
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<GetTagValuesReply> GetTagValues(GetTagValuesRequest request, ServerCallContext context)
        {
            // The tag name and member list are passed through unchanged. The reply holds whatever
            // values TagManager returns, in its order.
            return Task.FromResult(new GetTagValuesReply
            {
                Values = { TagManager.GetTagValues(request.TagName, request.Members) }
            });
        }
        #endregion

        #region SetValuesToTagProperties
        /// <summary>
        /// Remote Call to Set a value to tag properties
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<SetValuesToTagPropertiesReply> SetValuesToTagProperties(SetValuesToTagPropertiesRequest request, ServerCallContext context)
        {
            // The vector name, index and converted property map are passed straight to TagManager.
            // No reload is queued after the values are set.
            TagManager.SetValueToTagProperties(request.VectorName, request.Index, ConvertProtobuf.ConvertToDicStringObject(request.Properties));
            return Task.FromResult(new SetValuesToTagPropertiesReply());
        }
        #endregion
        #endregion
    }
}
