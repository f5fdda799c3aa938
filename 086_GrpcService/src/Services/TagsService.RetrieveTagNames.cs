/*
 * Serves lists of tag metadata to gRPC clients in chunks, using three calls per list. An Init call
 * builds a string array or a name-to-type map from TagManager, serializes it with protobuf-net
 * into a static MemoryStream and rewinds it. Repeated Read calls copy the next block of up to
 * 16382 bytes into a reused buffer, behind a two-byte big-endian length. A Finalize call disposes
 * the stream and drops the buffer. An empty Read reply means the data has run out or was never
 * prepared. Because the streams are static, all callers share one cursor per list. The last three
 * calls pass creation requests straight to TagManager.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ConfigSuite;
using System.IO;
using System.IO.Compression;
using ZipArchive = System.IO.Compression.ZipArchive;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        #region Members

        /// <summary>
        /// Size of every chunk buffer. The first two bytes hold the payload length, which leaves
        /// 16382 bytes of data per chunk. The largest length, 16382 or 0x3FFE, therefore always
        /// fits the two-byte prefix.
        /// </summary>
        private const int updateBuffSize = 16384;

        // The streams prepared by the Init* calls and drained chunk by chunk by the Read* calls, with their chunk
        // buffers. Static: each call gets a new service instance.
        private static MemoryStream allTagsNameMS;
        /// <summary>
        /// Each stream is filled once by its Init call and then consumed by Read calls until it is
        /// exhausted. Each byte[] beside it is allocated lazily on the first Read and reused for
        /// every later chunk.
        /// </summary>
        private static byte[] allTagsNameComprData;
        private static MemoryStream tagsNameByManagerMS;
        private static byte[] tagsNameByManagerComprData;
        private static MemoryStream tagsNameTypeByManagerMS;
        private static byte[] tagsNameTypeByManagerComprData;
        private static MemoryStream dynamicTagsNamesMS;
        private static byte[] dynamicTagsNamesComprData;
        private static MemoryStream allManagersMS;
        private static byte[] allManagersComprData;
        private static MemoryStream allUDTsMS;
        
        #endregion Members

        /// <inheritdoc />
        public override Task<FinalizeRetrieveAllTagsNameReply> FinalizeRetrieveAllTagsName(FinalizeRetrieveAllTagsNameRequest request, ServerCallContext context)
        {
            // When nothing is open this returns an empty reply without error, so Finalize can run
            // twice or without a matching Init.
            if (allTagsNameMS != null)
            {
                allTagsNameMS.Flush();
                allTagsNameMS.Close();
                allTagsNameMS.Dispose();
                // Once the stream is null, ReadAllTagsName returns null. Nulling the buffer makes
                // the next session allocate a new one.
                allTagsNameMS = null;
                allTagsNameComprData = null;
            }
            
            return Task.FromResult(new FinalizeRetrieveAllTagsNameReply());
        }
        
        /// <inheritdoc />
        public override Task<InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManager(
            InitRetrieveTagsNameByManagerRequest request, ServerCallContext context)
        {
            var hasInitialized = false;

            // An unknown manager name skips all work and replies HasInitialized false. Any stream
            // left from an earlier Init for this list stays in place.
            if (TagManager.Managers.ContainsKey(request.ManagerName))
            {
                string[] tagList = null;
                var manager = TagManager.Managers[request.ManagerName];
                
                // FlatTags picks the source of names. When true, names come from
                // TagManager.RetrieveTagsByManager as Name.ValueString. Otherwise they come from
                // the manager's own Tags as AtomicName.
                if (request.FlatTags)
                {
                    var flatTags = TagManager.RetrieveTagsByManager(manager.Name);
                    tagList = new string[flatTags.Count];

                    for (var i = 0; i < flatTags.Count; i++)
                    {
                        tagList[i] = flatTags[i].Name.ValueString;
                    }
                }
                else
                {
                    tagList = new string[manager.Count];
                        
                    var tags = manager.Tags;
                    for (var ind = 0; ind < tags.Count; ind++)
                    {
                        // The cast throws InvalidCastException for a tag that does not implement
                        // ITypeString. It sits outside the try, so the call fails rather than
                        // replying HasInitialized false.
                        tagList[ind] = ((ITypeString) tags[ind]).AtomicName;
                    }
                }
                
                // The whole list is serialized here in one go; later Read calls only slice the
                // resulting bytes. A serialization exception is swallowed and shows up only as
                // HasInitialized false.
                try
                {
                    tagsNameByManagerMS = new MemoryStream();
                    ProtoBuf.Serializer.Serialize(tagsNameByManagerMS, tagList);

                    // Rewinding is required because serializing leaves the position at the end.
                    // Without it, the first Read would get 0 bytes and return null at once.
                    tagsNameByManagerMS.Seek(0, SeekOrigin.Begin);
                    hasInitialized = true;
                }
                catch { }
            }

            return Task.FromResult(new InitRetrieveTagsNameByManagerReply {HasInitialized = hasInitialized});
        }
        
        /// <inheritdoc />
        public override Task<ReadTagsNameByManagerReply> ReadTagsNameByManager(ReadTagsNameByManagerRequest request, ServerCallContext context)
        {
            var bytes = ReadTagsNameByManager();
            // ByteString.CopyFrom copies the buffer, which matters because the next Read
            // overwrites it. All 16384 bytes are sent every time, so the client must read only the
            // number of bytes given by the length prefix and ignore the stale tail.
            var reply = bytes == null
                ? new ReadTagsNameByManagerReply()
                : new ReadTagsNameByManagerReply {FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes)};

            return Task.FromResult(reply);
        }
        
        /// <inheritdoc />
        public override Task<FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManager(FinalizeRetrieveTagsNameByManagerRequest request,
            ServerCallContext context)
        {
            // Releases the per-manager name stream and its buffer, so a later Read returns null
            // until the next successful Init.
            if (tagsNameByManagerMS != null)
            {
                tagsNameByManagerMS.Flush();
                tagsNameByManagerMS.Close();
                tagsNameByManagerMS.Dispose();
                tagsNameByManagerMS = null;
                tagsNameByManagerComprData = null;
            }

            return Task.FromResult(new FinalizeRetrieveTagsNameByManagerReply());
        }
        
        /// <inheritdoc />
        public override Task<InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManager(
            InitRetrieveTagsNameTypeByManagerRequest request, ServerCallContext context)
        {
            var hasInitialized = false;

            if (TagManager.Managers.ContainsKey(request.ManagerName))
            {
                // Dictionary.Add throws ArgumentException when two tags share a name. That happens
                // outside the try, so the exception reaches the caller instead of producing
                // HasInitialized false.
                var tagNameTypeMap = new Dictionary<string, string>();
                
                var manager = TagManager.Managers[request.ManagerName];
                
                // Same source choice as in InitRetrieveTagsNameByManager. Here each name is mapped
                // to its StringType, and the cast to ITypeString applies on both branches.
                if (request.FlatTags)
                {
                    var flatTags = TagManager.RetrieveTagsByManager(manager.Name);
                    
                    for (var i = 0; i < flatTags.Count; i++)
                    {
                        tagNameTypeMap.Add(flatTags[i].Name.ValueString, ((ITypeString)flatTags[i]).StringType);
                    }
                }
                else
                {
                    var tags = manager.Tags;
                    
                    for (var ind = 0; ind < tags.Count; ind++)
                    {
                        tagNameTypeMap.Add(((ITypeString) tags[ind]).AtomicName, ((ITypeString) tags[ind]).StringType);
                    }
                }
                
                try
                {
                    tagsNameTypeByManagerMS = new MemoryStream();
                    ProtoBuf.Serializer.Serialize(tagsNameTypeByManagerMS, tagNameTypeMap);

                    tagsNameTypeByManagerMS.Seek(0, SeekOrigin.Begin);
                    hasInitialized = true;
                }
                catch { }
            }

            return Task.FromResult(new InitRetrieveTagsNameTypeByManagerReply {HasInitialized = hasInitialized});
        }
        
        /// <inheritdoc />
        public override Task<ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManager(ReadTagsNameTypeByManagerRequest request, ServerCallContext context)
        {
            // Wraps ReadTagsNameTypeByManager. A null result becomes an empty reply whose
            // FileBytes is empty, which tells the client to stop reading.
            var bytes = ReadTagsNameTypeByManager();
            var reply = bytes == null ? new ReadTagsNameTypeByManagerReply() : new ReadTagsNameTypeByManagerReply {FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes)};

            return Task.FromResult(reply);
        }
        
        /// <inheritdoc />
        public override Task<FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManager(FinalizeRetrieveTagsNameTypeByManagerRequest request,
            ServerCallContext context)
        {
            // Closing and nulling the stream ends this session. Nulling the buffer means a later
            // session starts with a freshly allocated one.
            if (tagsNameTypeByManagerMS != null)
            {
                tagsNameTypeByManagerMS.Flush();
                tagsNameTypeByManagerMS.Close();
                tagsNameTypeByManagerMS.Dispose();
                tagsNameTypeByManagerMS = null;
                tagsNameTypeByManagerComprData = null;
            }

            return Task.FromResult(new FinalizeRetrieveTagsNameTypeByManagerReply());
        }

        /// <inheritdoc />
        public byte[] ReadTagsNameTypeByManager()
        {
            // Null before a successful InitRetrieveTagsNameTypeByManager and after its Finalize,
            // so Read then returns nothing.
            if (tagsNameTypeByManagerMS == null)
                return null;

            if (tagsNameTypeByManagerComprData == null) 
                tagsNameTypeByManagerComprData = new byte[updateBuffSize];


            // Reads into the buffer starting at offset 2, sizeof(Int16), and takes at most 16382
            // bytes. For example, a 40000-byte stream yields chunks of 16382, 16382 and 7236
            // bytes, then 0.
            var byteRead = tagsNameTypeByManagerMS.Read(tagsNameTypeByManagerComprData, sizeof(Int16),
                tagsNameTypeByManagerComprData.Length - sizeof(Int16));
            
            // A result of 0 means the stream is exhausted. Returning null makes the RPC send an
            // empty reply.
            if (byteRead <= 0) 
                return null;

            // The length is stored big-endian, high byte first. For example, 7236 is 0x1C44, so
            // the two bytes are 0x1C and 0x44, and the client rebuilds it as (b0 << 8) | b1.
            tagsNameTypeByManagerComprData[0] = (byte) ((byteRead & 0xFF00) >> 8); // # of bytes we're sending
            tagsNameTypeByManagerComprData[1] = (byte) (byteRead & 0xFF);

            return tagsNameTypeByManagerComprData;
        }
        
        /// <inheritdoc />
        public override Task<InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNames(
            InitRetrieveDynamicTagsNamesRequest request, ServerCallContext context)
        {
            var hasInitialized = false;
            // Unlike the per-manager lists, this one gathers dynamic vectors from every manager,
            // and it needs no manager name.
            var dynamicVecFullNameList = new List<string>();
            
            foreach (var manager in TagManager.Managers.Values)
            {
                var vectors = manager.FlatDynamicVectors;
                
                foreach (var dv in vectors)
                {
                    // When RetriveDataType is false, a vector is kept only if it has no parent or
                    // its parent has no parent of its own. When it is true, every vector is
                    // listed.
                    if (request.RetriveDataType == false)
                    {
                        var tagManager = dv.GetParent();

                        if (tagManager != null && tagManager.GetParent() != null)
                            continue;
                    }

                    var fullName = TagManager.GetVectorFullName(dv);
                    
                    // Keeps only the segment after the first slash and drops anything after a
                    // second one. For example, "Doc/Vec" becomes "Vec", and "A/B/C" becomes "B".
                    if (fullName.Contains('/'))
                        fullName = fullName.Split('/')[1];

                    dynamicVecFullNameList.Add(fullName);
                }
            }

            // Unlike the per-manager Init calls, this always serializes, even when no vector
            // matched. An empty list still gives HasInitialized true.
            try
            {
                dynamicTagsNamesMS = new MemoryStream();
                ProtoBuf.Serializer.Serialize(dynamicTagsNamesMS, dynamicVecFullNameList.ToArray());

                dynamicTagsNamesMS.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch
            {

            }
            finally
            {
                // ToArray has already copied the list before this runs, so clearing it does not
                // affect the serialized data.
                if (dynamicVecFullNameList != null)
                {
                    dynamicVecFullNameList.Clear();
                    dynamicVecFullNameList = null;
                }
            }

            return Task.FromResult(new InitRetrieveDynamicTagsNamesReply {HasInitialized = hasInitialized});
        }
        
        /// <inheritdoc />
        public override Task<ReadDynamicTagsNamesReply> ReadDynamicTagsNames(ReadDynamicTagsNamesRequest request, ServerCallContext context)
        {
            var bytes = ReadDynamicTagsNames();
            var reply = bytes == null ? new ReadDynamicTagsNamesReply() : new ReadDynamicTagsNamesReply {FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes)};

            return Task.FromResult(reply);
        }
        
        /// <inheritdoc />
        public override Task<FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNames(FinalizeRetrieveDynamicTagsNamesRequest request,
            ServerCallContext context)
        {
            // Finalize for the dynamic-vector list. It is a no-op when no stream is open.
            if (dynamicTagsNamesMS != null)
            {
                dynamicTagsNamesMS.Flush();
                dynamicTagsNamesMS.Close();
                dynamicTagsNamesMS.Dispose();
                dynamicTagsNamesMS = null;
                dynamicTagsNamesComprData = null;
            }

            return Task.FromResult(new FinalizeRetrieveDynamicTagsNamesReply());
        }

        
        /// <inheritdoc />
        public override Task<InitGetManagersReply> InitGetManagers(InitGetManagersRequest request, ServerCallContext context)
        {
            var isInitialized = false;

            // Get string information on all Managers.       
            var managers = TagManager.Managers.Values;
            // The array is sized from the Values count. ElementAt then walks the collection up to
            // index i on each pass.
            var fullname = new string[managers.Count];
            for (int i = 0; i < managers.Count; i++)
            {
                // Backslashes become forward slashes, so "Plant\Line1" is sent as "Plant/Line1".
                fullname[i] = managers.ElementAt(i).Name.Replace(Convert.ToString('\\'), Convert.ToString('/'));
            }
            
            // Serialize
            try
            {
                // The previous stream reference is replaced without being disposed first, so a
                // second Init silently restarts the list from the beginning.
                allManagersMS = new MemoryStream();
                ProtoBuf.Serializer.Serialize(allManagersMS, fullname);

                // Rewinds so that ReadAllManagers starts from the first serialized byte.
                allManagersMS.Seek(0, SeekOrigin.Begin);
                isInitialized = true;
            }
            catch
            {

            }

            // Start streaming.
            return Task.FromResult(new InitGetManagersReply { HasInitialized = isInitialized });
        }

        /// <inheritdoc />
        public override Task<ReadAllManagersReply> ReadAllManagers(ReadAllManagersRequest request, ServerCallContext context)
        {
            // Wraps ReadAllManagers. It returns an empty reply when there is no stream or no data
            // left.
            var bytes = ReadAllManagers();
            var reply = bytes == null ? new ReadAllManagersReply() : new ReadAllManagersReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes) };

            return Task.FromResult(reply);
        }

        /// <inheritdoc />
        public override Task<FinalizeGetManagersReply> FinalizeGetManagers(FinalizeGetManagersRequest request, ServerCallContext context)
        {
            // Finalize for the manager list. It releases the stream so that ReadAllManagers
            // returns null afterwards.
            if (allManagersMS != null)
            {
                allManagersMS.Flush();
                allManagersMS.Close();
                allManagersMS.Dispose();
                allManagersMS = null;
                allManagersComprData = null;
            }

            return Task.FromResult(new FinalizeGetManagersReply());
        }
        
        /// <inheritdoc />
        public override Task<InitGetUDTsReply> InitGetUDTs(InitGetUDTsRequest request, ServerCallContext context)
        {
            // Stays false if protobuf-net cannot serialize the UDT entries. The catch below
            // swallows that exception.
            var isInitialized = false;

            // Get string information on all As-Is UDTs.
            var udts = TagManager.UDTList.ToArray();
            // Serialize
            try
            {
                // The UDT objects are serialized directly rather than reduced to strings, so the
                // client must deserialize them into the same type.
                allUDTsMS = new MemoryStream();
                ProtoBuf.Serializer.Serialize(allUDTsMS, udts);

                allUDTsMS.Seek(0, SeekOrigin.Begin);
                isInitialized = true;
            }
            catch
            {

            }

            // Start streaming.
            return Task.FromResult(new InitGetUDTsReply { HasInitialized = isInitialized });
        }
        
        /// <inheritdoc />
        public override Task<ReadAllUDTsReply> ReadAllUDTs(ReadAllUDTsRequest request, ServerCallContext context)
        {
            // Wraps ReadAllUDTs. A null result becomes an empty reply whose FileBytes is empty.
            var bytes = ReadAllUDTs();
            var reply = bytes == null ? new ReadAllUDTsReply() : new ReadAllUDTsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(bytes) };

            return Task.FromResult(reply);
        }

        /// <inheritdoc />
        public override Task<FinalizeGetUDTsReply> FinalizeGetUDTs(FinalizeGetUDTsRequest request, ServerCallContext context)
        {
            // Disposes the UDT stream and nulls it, so ReadAllUDTs returns null until InitGetUDTs
            // runs again.
            if (allUDTsMS != null)
            {
                allUDTsMS.Flush();
                allUDTsMS.Close();
                allUDTsMS.Dispose();
                allUDTsMS = null;
                allManagersComprData = null;
            }

            return Task.FromResult(new FinalizeGetUDTsReply());
        }

        /// <inheritdoc />
        public byte[] ReadAllTagsName()
        {
            // Null here means no all-tags-name stream is open. In this class that stream is only
            // released, by FinalizeRetrieveAllTagsName.
            if (allTagsNameMS == null)
                return null;

            // initialize buffer region if needed.
            if (allTagsNameComprData == null)
            {
                // Allocated once per session. Finalize nulls it, so the next session allocates a
                // new one.
                allTagsNameComprData = new byte[updateBuffSize];
            }

            // read next chunk into buffer after the length bytes
            int byteRead = allTagsNameMS.Read(allTagsNameComprData, sizeof(Int16), allTagsNameComprData.Length - sizeof(Int16));
            // If reach EOF, return null.
            if (byteRead <= 0)
                return null;

            // Same two-byte big-endian length prefix as in the other Read methods. The payload
            // starts at index 2.
            allTagsNameComprData[0] = (byte)((byteRead & 0xFF00) >> 8);
            allTagsNameComprData[1] = (byte)((byteRead & 0xFF));


            // Return buffer
            return allTagsNameComprData;
        }

        /// <inheritdoc />
        public byte[] ReadTagsNameByManager()
        {
            // Null before InitRetrieveTagsNameByManager succeeds and after
            // FinalizeRetrieveTagsNameByManager, so Read returns null then.
            if (tagsNameByManagerMS == null)
                return null;

            // initialize buffer region if needed.
            if (tagsNameByManagerComprData == null)
            {
                tagsNameByManagerComprData = new byte[updateBuffSize];
            }

            // read next chunk into buffer after the length bytes
            int byteRead = tagsNameByManagerMS.Read(tagsNameByManagerComprData, sizeof(Int16), tagsNameByManagerComprData.Length - sizeof(Int16));
            // If reach EOF, return null.
            if (byteRead <= 0)
                return null;

            // Writes the prefix only after a non-zero read. An exhausted stream returns null
            // rather than a zero-length chunk.
            tagsNameByManagerComprData[0] = (byte)((byteRead & 0xFF00) >> 8);
            tagsNameByManagerComprData[1] = (byte)((byteRead & 0xFF));


            // Return buffer
            return tagsNameByManagerComprData;
        }

        /// <inheritdoc />
        public byte[] ReadDynamicTagsNames()
        {
            // Same chunking as the other Read methods, applied to the serialized dynamic-vector
            // name array.
            if (dynamicTagsNamesMS == null)
                return null;

            // initialize buffer region if needed.
            if (dynamicTagsNamesComprData == null)
            {
                dynamicTagsNamesComprData = new byte[updateBuffSize];
            }

            // read next chunk into buffer after the length bytes
            int byteRead = dynamicTagsNamesMS.Read(dynamicTagsNamesComprData, sizeof(Int16), dynamicTagsNamesComprData.Length - sizeof(Int16));
            // If reach EOF, return null.
            if (byteRead <= 0)
                return null;

            // The returned array is the shared static buffer itself, so the caller must copy it
            // before the next Read overwrites it.
            dynamicTagsNamesComprData[0] = (byte)((byteRead & 0xFF00) >> 8);
            dynamicTagsNamesComprData[1] = (byte)((byteRead & 0xFF));


            // Return buffer
            return dynamicTagsNamesComprData;
        }

        /// <inheritdoc />
        public byte[] ReadAllManagers()
        {
            // Same chunking as the other Read methods, applied to the manager-name array built by
            // InitGetManagers.
            if (allManagersMS == null)
                return null;

            // initialize buffer region if needed.
            if (allManagersComprData == null)
            {
                allManagersComprData = new byte[updateBuffSize];
            }

            // read next chunk into buffer after the length bytes
            int byteRead = allManagersMS.Read(allManagersComprData, sizeof(Int16), allManagersComprData.Length - sizeof(Int16));
            // If reach EOF, return null.
            if (byteRead <= 0)
                return null;

            // The length prefix never exceeds 16382, so the high byte is at most 0x3F.
            allManagersComprData[0] = (byte)((byteRead & 0xFF00) >> 8);
            allManagersComprData[1] = (byte)((byteRead & 0xFF));


            // Return buffer
            return allManagersComprData;
        }

        /// <inheritdoc />
        public byte[] ReadAllUDTs()
        {
            // Returns null before InitGetUDTs succeeds and after FinalizeGetUDTs.
            if (allUDTsMS == null)
                return null;

            // initialize buffer region if needed.
            if (allManagersComprData == null)
            {
                allManagersComprData = new byte[updateBuffSize];
            }

            // read next chunk into buffer after the length bytes
            int byteRead = allUDTsMS.Read(allManagersComprData, sizeof(Int16), allManagersComprData.Length - sizeof(Int16));
            // If reach EOF, return null.
            if (byteRead <= 0)
                return null;

            // Writes the same length prefix as the other Read methods, covering the bytes just
            // read from the UDT stream.
            allManagersComprData[0] = (byte)((byteRead & 0xFF00) >> 8);
            allManagersComprData[1] = (byte)((byteRead & 0xFF));


            // Return buffer
            return allManagersComprData;
        }

        /// <summary>
        /// HasCreated carries exactly what TagManager.Create returns for the document name, with
        /// true passed as its second argument. There is no try, so an exception fails the call.
        /// </summary>
        public override Task<CreateTagDocumentReply> CreateTagDocument(CreateTagDocumentRequest request, ServerCallContext context)
        {
            return Task.FromResult(new CreateTagDocumentReply
            {
                HasCreated = TagManager.Create(request.DocName, true),
            });
        }

        /// <summary>
        /// Passes the document name, tag name and type through unchanged. The reply holds
        /// TagManager.CreateTag's result.
        /// </summary>
        public override Task<CreateTagReply> CreateTag(CreateTagRequest request, ServerCallContext context)
        {
            return Task.FromResult(new CreateTagReply
            {
                HasCreated = TagManager.CreateTag(request.DocName, request.TagName, request.Type),
            });
        }

        /// <summary>
        /// Passes the three dimensions Dim1, Dim2 and Dim3 unchanged and in order. The reply holds
        /// TagManager.CreateArray's result.
        /// </summary>
        public override Task<CreateArrayReply> CreateArray(CreateArrayRequest request, ServerCallContext context)
        {
            return Task.FromResult(new CreateArrayReply
            {
                HasCreated = TagManager.CreateArray(request.DocName, request.TagName, request.Type, request.Dim1, request.Dim2, request.Dim3),
            });
        }
    }
}
