/*
 * Serves tag and manager metadata over gRPC, either in one reply or through a three-step chunked
 * transfer. Each chunked transfer starts with an Init call that collects names, or name-to-type
 * pairs, from TagManager, serializes them with protobuf-net into a MemoryStream field and rewinds
 * it. A Read call then hands out the next chunk of that stream, and a Finalize call disposes the
 * stream. The chunk readers in this file give each buffer a two-byte big-endian length followed by
 * at most 16382 payload bytes, and return null once the stream is used up. The transfer depends on
 * these stream and buffer fields persisting from Init through the Reads to Finalize.
 */
using GrpcProto.Protos;
using Grpc.Core;
using ProtoBuf;
using Kernel.Auth;
using System.ServiceModel.Security;
using Kernel.Tag;
using System.Collections;
using System.Collections.Generic;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        /// <summary>
        /// The reply carries no fields, so a client can only tell that the removal went through by
        /// the absence of an error from the call.
        /// </summary>
        public override Task<RemoveTagCommunicationReply> RemoveTagCommunication(RemoveTagCommunicationRequest request, ServerCallContext context)
        {
            TagManager.RemoveTagCommunication(request.TagName);

            return Task.FromResult(new RemoveTagCommunicationReply());
        }

        /// <summary>
        /// Returns every registered manager key in one reply, in the dictionary's enumeration
        /// order, with no chunking.
        /// </summary>
        public override Task<RetrieveAllManagersNamesReply> RetrieveAllManagersNames(RetrieveAllManagersNamesRequest request, ServerCallContext context)
        {
            List<string> managerNames = new List<string>();
            // The dictionary keys are used rather than each manager's Name property, so these are
            // the names that InitRetrieveTagsNameByManager can look up.
            foreach (KeyValuePair<string, TagManager> managerKVP in TagManager.Managers)
            {
                managerNames.Add(managerKVP.Key);
            }

            return Task.FromResult(new RetrieveAllManagersNamesReply()
            {
                Managers = { managerNames.ToArray() }
            });
        }

        /// <summary>
        /// Starts the all-tags transfer: only the flag saying whether the names were serialized is
        /// returned, and the names themselves are fetched through ReadAllTagsName.
        /// </summary>
        public override Task<InitRetrieveAllTagsNameReply> InitRetrieveAllTagsName(InitRetrieveAllTagsNameRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            // IncludeSystemTags is passed straight to TagManager, which decides whether system
            // tags are included in the result.
            IList<ITag> tags = TagManager.RetrieveAllTags(request.IncludeSystemTags);
            string[] tagsNameArray = new string[tags.Count];
            for (int i = 0; i < tags.Count; i++)
            {
                tagsNameArray[i] = tags[i].Name.ValueString;
            }
            try
            {
                // Assigning a new stream replaces whatever a previous Init left in SessionStream,
                // so a later Read starts from the beginning of the new data.
                SessionStream = new MemoryStream();
                Serializer.Serialize(SessionStream, tagsNameArray);
                // The rewind is needed because serializing leaves the position at the end of the
                // stream, and the first Read would otherwise return zero bytes and end the
                // transfer at once.
                SessionStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch
            {
                hasInitialized = false;
            }
            return Task.FromResult(new InitRetrieveAllTagsNameReply()
            {
                HasInitialized = hasInitialized
            });
        }
        /// <summary>
        /// Returns one chunk per call; an empty FileBytes tells the client that SessionStream is
        /// missing or fully read.
        /// </summary>
        public override Task<ReadAllTagsNameReply> ReadAllTagsName(ReadAllTagsNameRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadAllTagsName();
            // CopyFrom copies the whole 16384-byte buffer, including stale bytes left from an
            // earlier, longer chunk, so the receiver must trust the two-byte length header and not
            // the buffer size.
            var r = chunckToBeSent is null ? new ReadAllTagsNameReply() : new ReadAllTagsNameReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }
        /// <summary>
        /// Safe to call more than once, because the null check skips the cleanup once the stream
        /// has been cleared.
        /// </summary>
        public override Task<FinalizeRetrieveAllTagsNameReply> FinalizeRetrieveAllTagsName(FinalizeRetrieveAllTagsNameRequest request, ServerCallContext context)
        {
            if (SessionStream != null)
            {
                SessionStream.Flush();
                SessionStream.Close();
                SessionStream.Dispose();
                SessionStream = null;
                // Clearing the buffer makes the next ReadAllTagsName allocate a fresh one.
                tfLkS7JDopn = null;
            }

            return Task.FromResult(new FinalizeRetrieveAllTagsNameReply());
        }

        /// <summary>
        /// Only a name present as a key in TagManager.Managers is served; an unknown name returns
        /// HasInitialized false without touching ReplyStream.
        /// </summary>
        public override Task<InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManager(InitRetrieveTagsNameByManagerRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            if(TagManager.Managers.ContainsKey(request.ManagerName))
            {
                string[] tagNames = null;
                TagManager manager = TagManager.Managers[request.ManagerName];
                // FlatTags selects the tags that TagManager.RetrieveTagsByManager returns,
                // reported by full name; otherwise the manager's own Tags list is used, reported
                // by AtomicName.
                if(request.FlatTags)
                {
                    IList<ITag> tags = TagManager.RetrieveTagsByManager(manager.Name);
                    tagNames = new string[tags.Count];
                    for(int i = 0; i < tags.Count; i++)
                    {
                        tagNames[i] = tags[i].Name.ValueString;
                    }
                }
                else
                {
                    // The array is sized from manager.Count while the loop runs over
                    // manager.Tags.Count, so the two counts must agree for every slot to be filled
                    // without going out of range.
                    tagNames = new string[manager.Count];
                    IList<object> tags = manager.Tags;
                    for(int i = 0; i < tags.Count; i++)
                    {
                        // Each entry of the object list is cast to ITypeString, so an entry that
                        // does not implement it throws InvalidCastException here, outside the try
                        // block.
                        tagNames[i] = ((ITypeString)tags[i]).AtomicName;
                    }
                }
                // A serialization failure is swallowed, leaving hasInitialized false so the client
                // is told not to read.
                try
                {
                    ReplyStream = new MemoryStream();
                    Serializer.Serialize(ReplyStream, tagNames);
                    ReplyStream.Seek(0, SeekOrigin.Begin);
                    hasInitialized = true;
                }
                catch
                {

                }
            }
            return Task.FromResult(new InitRetrieveTagsNameByManagerReply()
            {
                HasInitialized = hasInitialized
            });
        }

        /// <summary>
        /// Same chunk protocol as ReadAllTagsName, reading from ReplyStream through ReplyBytes.
        /// </summary>
        public override Task<ReadTagsNameByManagerReply> ReadTagsNameByManager(ReadTagsNameByManagerRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadTagsNameByManager();
            var r = chunckToBeSent is null ? new ReadTagsNameByManagerReply() : new ReadTagsNameByManagerReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }

        /// <summary>
        /// Disposes ReplyStream and drops ReplyBytes so the next transfer allocates a new buffer.
        /// </summary>
        public override Task<FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManager(FinalizeRetrieveTagsNameByManagerRequest request, ServerCallContext context)
        {
            if (ReplyStream != null)
            {
                ReplyStream.Flush();
                ReplyStream.Close();
                ReplyStream.Dispose();
                ReplyStream = null;
                ReplyBytes = null;
            }

            return Task.FromResult(new FinalizeRetrieveTagsNameByManagerReply());
        }

        /// <summary>
        /// Like InitRetrieveTagsNameByManager, but serializes a dictionary that maps each tag name
        /// to its StringType instead of a plain array.
        /// </summary>
        public override Task<InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManager(InitRetrieveTagsNameTypeByManagerRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            if (TagManager.Managers.ContainsKey(request.ManagerName))
            {
                Dictionary<string, string> tagNamesByType = new Dictionary<string, string>();
                TagManager manager = TagManager.Managers[request.ManagerName];
                if (request.FlatTags)
                {
                    IList<ITag> tags = TagManager.RetrieveTagsByManager(manager.Name);
                    for (int i = 0; i < tags.Count; i++)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated name; this happens
                        // before the try block, so the exception leaves the call instead of
                        // producing HasInitialized false.
                        tagNamesByType.Add(tags[i].Name.ValueString, ((ITypeString)tags[i]).StringType);
                    }
                }
                else
                {
                    IList<object> tags = manager.Tags;
                    for (int i = 0; i < tags.Count; i++)
                    {
                        // In the non-flat branch the key is AtomicName, so two tags sharing an
                        // atomic name also make Add throw.
                        tagNamesByType.Add(((ITypeString)tags[i]).AtomicName, ((ITypeString)tags[i]).StringType);
                    }
                }
                try
                {
                    CallbackStream = new MemoryStream();
                    Serializer.Serialize(CallbackStream, tagNamesByType);
                    CallbackStream.Seek(0, SeekOrigin.Begin);
                    hasInitialized = true;
                }
                catch
                {

                }
            }
            return Task.FromResult(new InitRetrieveTagsNameTypeByManagerReply()
            {
                HasInitialized = hasInitialized
            });
        }

        /// <summary>
        /// Same chunk protocol, reading from CallbackStream through CallbackBytes.
        /// </summary>
        public override Task<ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManager(ReadTagsNameTypeByManagerRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadTagsNameTypeByManager();
            var r = chunckToBeSent is null ? new ReadTagsNameTypeByManagerReply() : new ReadTagsNameTypeByManagerReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }

        /// <summary>
        /// Disposes CallbackStream and drops CallbackBytes.
        /// </summary>
        public override Task<FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManager(FinalizeRetrieveTagsNameTypeByManagerRequest request, ServerCallContext context)
        {
            if (CallbackStream != null)
            {
                CallbackStream.Flush();
                CallbackStream.Close();
                CallbackStream.Dispose();
                CallbackStream = null;
                CallbackBytes = null;
            }

            return Task.FromResult(new FinalizeRetrieveTagsNameTypeByManagerReply());
        }

        /// <summary>
        /// Reads the next chunk of CallbackStream into a reused 16384-byte buffer whose first two
        /// bytes hold the chunk length.
        /// </summary>
        public byte[]? ReadTagsNameTypeByManager()
        {
            if (CallbackBytes == null)
            {
                // The buffer is allocated before the stream check, so it exists even when null is
                // returned because no transfer was started.
                CallbackBytes = new byte[2 * 8192];
            }

            if (CallbackStream == null)
                return null;

            // Filling from offset 2 leaves room for the header, so one chunk carries at most 16382
            // bytes. For 20000 serialized bytes the first call reads 16382 and the second 3618,
            // and the third returns null.
            int length = CallbackStream.Read(CallbackBytes, 2, CallbackBytes.Length - 2);
            if (length > 0)
            {
                // The length is split big-endian: 16382 is 0x3FFE, stored as 0x3F then 0xFE, and
                // 3618 is 0x0E22, stored as 0x0E then 0x22. It always fits because it never
                // exceeds 16382.
                CallbackBytes[0] = (byte)((length & 0xFF00) >> 8);
                CallbackBytes[1] = (byte)((length & 0x00FF) >> 0);
            }
            else
            {
                // A zero-byte read means the stream is used up, and returning null makes the gRPC
                // method send an empty reply as the end marker.
                return null;
            }
            return CallbackBytes;
        }

        /// <summary>
        /// Gathers the flattened dynamic vectors of every manager into one name list for the
        /// chunked transfer over ChangeStream and AlarmBytes.
        /// </summary>
        public override Task<InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNames(InitRetrieveDynamicTagsNamesRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            List<string> tagsArray = new List<string>();
            foreach (TagManager manager in TagManager.Managers.Values)
            {
                List<DynamicVector> tags = manager.FlatDynamicVectors;
                foreach (DynamicVector tag in tags)
                {
                    //Case there is a dymanic UDT (which creates two object with same name, but different types) registered as a UDT type need to make a filter
                    //This if line case fro legacy version of protobuf with PLF format
                    if (!request.RetriveDataType)
                    {
                        // When RetriveDataType is false, a vector whose parent manager itself has
                        // a parent is skipped, which keeps only vectors at most one level below a
                        // top-level manager.
                        TagManager parent = ((AbstractTypeString)tag).GetParent();
                        if (null != (object)parent && null != (object)((AbstractTypeString)parent).GetParent())
                            continue;
                    }
                    string tagFullName = TagManager.GetVectorFullName(tag);
                    // Only the segment after the first slash is kept: "A/B" becomes "B", and
                    // "A/B/C" also becomes "B" because the part after the second slash is dropped.
                    if (tagFullName.Contains('/'))
                    {
                        tagFullName = tagFullName.Split('/')[1];
                    }
                    tagsArray.Add(tagFullName);
                }
            }
            try
            {
                ChangeStream = new MemoryStream();
                // ToArray produces a separate array, so clearing the list in the finally block
                // does not affect what was serialized.
                Serializer.Serialize(ChangeStream, tagsArray.ToArray());
                ChangeStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch
            {

            }
            finally
            {
                if (null != tagsArray)
                {
                    tagsArray.Clear();
                    tagsArray = null;
                }
            }
            return Task.FromResult(new InitRetrieveDynamicTagsNamesReply()
            {
                HasInitialized = hasInitialized
            });
        }

        public override Task<ReadDynamicTagsNamesReply> ReadDynamicTagsNames(ReadDynamicTagsNamesRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadDynamicTagsNames();
            var r = chunckToBeSent is null ? new ReadDynamicTagsNamesReply() : new ReadDynamicTagsNamesReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }
        public override Task<FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNames(FinalizeRetrieveDynamicTagsNamesRequest request, ServerCallContext context)
        {
            if (ChangeStream != null)
            {
                ChangeStream.Flush();
                ChangeStream.Close();
                ChangeStream.Dispose();
                ChangeStream = null;
                AlarmBytes = null;
            }

            return Task.FromResult(new FinalizeRetrieveDynamicTagsNamesReply());
        }

        /// <summary>
        /// Serializes the Name of every manager, rather than the dictionary key, into
        /// managersStream.
        /// </summary>
        public override Task<InitGetManagersReply> InitGetManagers(InitGetManagersRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            var managers = TagManager.Managers.Values;
            string[] managerNames = new string[managers.Count];
            // Each name has its backslashes turned into forward slashes, so "Plant\Line1" is sent
            // as "Plant/Line1". ElementAt walks the values collection by index on each pass.
            for (int i = 0; i < managers.Count; i++)
                managerNames[i] = managers.ElementAt(i).Name.Replace("\\", '/'.ToString());
            try
            {
                managersStream = new MemoryStream();
                Serializer.Serialize(managersStream, managerNames);
                managersStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch
            {

            }
            return Task.FromResult(new InitGetManagersReply()
            {
                HasInitialized = hasInitialized
            });
        }

        /// <summary>
        /// Returns one chunk from ReadAllManagers, with an empty FileBytes meaning there is nothing
        /// more to read.
        /// </summary>
        public override Task<ReadAllManagersReply> ReadAllManagers(ReadAllManagersRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadAllManagers();
            var r = chunckToBeSent is null ? new ReadAllManagersReply() : new ReadAllManagersReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }

        /// <summary>
        /// Disposes managersStream and clears HistoryBytes.
        /// </summary>
        public override Task<FinalizeGetManagersReply> FinalizeGetManagers(FinalizeGetManagersRequest request, ServerCallContext context)
        {
            if (managersStream != null)
            {
                managersStream.Flush();
                managersStream.Close();
                managersStream.Dispose();
                managersStream = null;
                HistoryBytes = null;
            }

            return Task.FromResult(new FinalizeGetManagersReply());
        }

        /// <summary>
        /// Serializes the current contents of TagManager.UDTList into udtsStream.
        /// </summary>
        public override Task<InitGetUDTsReply> InitGetUDTs(InitGetUDTsRequest request, ServerCallContext context)
        {
            bool hasInitialized = false;
            string[] managerNames = TagManager.UDTList.ToArray();
            try
            {
                udtsStream = new MemoryStream();
                Serializer.Serialize(udtsStream, managerNames);
                udtsStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch
            {

            }
            return Task.FromResult(new InitGetUDTsReply()
            {
                HasInitialized = hasInitialized
            });
        }

        /// <summary>
        /// Returns one chunk from ReadAllUDTs, with an empty FileBytes meaning there is nothing
        /// more to read.
        /// </summary>
        public override Task<ReadAllUDTsReply> ReadAllUDTs(ReadAllUDTsRequest request, ServerCallContext context)
        {
            var chunckToBeSent = ReadAllUDTs();
            var r = chunckToBeSent is null ? new ReadAllUDTsReply() : new ReadAllUDTsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(chunckToBeSent) };
            return Task.FromResult(r);
        }

        /// <summary>
        /// Disposes udtsStream and clears HistoryBytes.
        /// </summary>
        public override Task<FinalizeGetUDTsReply> FinalizeGetUDTs(FinalizeGetUDTsRequest request, ServerCallContext context)
        {
            if (udtsStream != null)
            {
                udtsStream.Flush();
                udtsStream.Close();
                udtsStream.Dispose();
                udtsStream = null;
                HistoryBytes = null;
            }

            return Task.FromResult(new FinalizeGetUDTsReply());
        }

        /// <summary>
        /// Chunk reader for the all-tags transfer, using SessionStream with tfLkS7JDopn as its
        /// reused buffer and the same two-byte length header and null end marker as
        /// ReadTagsNameTypeByManager.
        /// </summary>
        public byte[]? ReadAllTagsName()
        {
            if (tfLkS7JDopn == null)
            {
                tfLkS7JDopn = new byte[2 * 8192];
            }

            if (SessionStream == null)
                return null;

            int length = SessionStream.Read(tfLkS7JDopn, 2, tfLkS7JDopn.Length - 2);
            if (length > 0)
            {
                tfLkS7JDopn[0] = (byte)((length & 0xFF00) >> 8);
                tfLkS7JDopn[1] = (byte)((length & 0x00FF) >> 0);
            }
            else
            {
                return null;
            }
            return tfLkS7JDopn;
        }

        /// <summary>
        /// Chunk reader for the per-manager name transfer, using ReplyStream with ReplyBytes as its
        /// reused buffer and the same header layout.
        /// </summary>
        public byte[]? ReadTagsNameByManager()
        {
            if (ReplyBytes == null)
            {
                ReplyBytes = new byte[2 * 8192];
            }

            if (ReplyStream == null)
                return null;

            int length = ReplyStream.Read(ReplyBytes, 2, ReplyBytes.Length - 2);
            if (length > 0)
            {
                ReplyBytes[0] = (byte)((length & 0xFF00) >> 8);
                ReplyBytes[1] = (byte)((length & 0x00FF) >> 0);
            }
            else
            {
                return null;
            }
            return ReplyBytes;
        }

        /// <summary>
        /// Chunk reader for the dynamic-vector name transfer, using ChangeStream with AlarmBytes as
        /// its reused buffer. The buffer is reused, so the bytes returned by one call are
        /// overwritten by the next read.
        /// </summary>
        public byte[]? ReadDynamicTagsNames()
        {
            if (AlarmBytes == null)
            {
                AlarmBytes = new byte[2 * 8192];
            }

            if (ChangeStream == null)
                return null;

            int length = ChangeStream.Read(AlarmBytes, 2, AlarmBytes.Length - 2);
            if (length > 0)
            {
                AlarmBytes[0] = (byte)((length & 0xFF00) >> 8);
                AlarmBytes[1] = (byte)((length & 0x00FF) >> 0);
            }
            else
            {
                return null;
            }
            return AlarmBytes;
        }
    }
}
