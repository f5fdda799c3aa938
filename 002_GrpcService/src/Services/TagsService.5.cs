/*
 * Exposes tag-manager operations over gRPC: simple calls forward to TagManager, while list
 * retrievals follow an Init, Read, Finalize sequence. Each Init builds an array or dictionary,
 * serializes it with protobuf-net into a MemoryStream held in a field, and rewinds it. Each Read
 * returns the next chunk from a helper, and Finalize disposes the stream and nulls its fields.
 * Chunks come from a reused 16384-byte buffer whose first two bytes give the valid byte count,
 * big-endian. A client calls Init first, then Read until a reply carries no bytes, then Finalize;
 * the fields are shared by every call reaching this instance.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Tag;
using ProtoBuf;

namespace GrpcService.Services;

public partial class TagsService : Tags.TagsBase
{
    /// <summary>
    /// Forwards the tag name and start flag to TagManager; the reply is always empty, so it carries
    /// no outcome.
    /// </summary>
    public override Task<StartStopTagSimulationReply> StartStopTagSimulation(StartStopTagSimulationRequest request,
        ServerCallContext context)
    {
        TagManager.StartStopTagSimulation(request.TagName, request.StartSimulation);
        return Task.FromResult(new StartStopTagSimulationReply());
    }

    /// <summary>
    /// Forwards the tag name to TagManager and answers with an empty reply.
    /// </summary>
    public override Task<RemoveTagCommunicationReply> RemoveTagCommunication(RemoveTagCommunicationRequest request,
        ServerCallContext context)
    {
        TagManager.RemoveTagCommunication(request.TagName);
        return Task.FromResult(new RemoveTagCommunicationReply());
    }

    /// <summary>
    /// Collects the keys of TagManager.Managers in dictionary enumeration order; the repeated
    /// Managers field is filled by a collection initializer that adds each array element.
    /// </summary>
    public override Task<RetrieveAllManagersNamesReply> RetrieveAllManagersNames(
        RetrieveAllManagersNamesRequest request, ServerCallContext context)
    {
        var list = new List<string>();

        foreach (var item in TagManager.Managers)
            list.Add(item.Key);

        return Task.FromResult(new RetrieveAllManagersNamesReply
        {
            Managers = { list.ToArray() }
        });
    }

    /// <summary>
    /// Reads the next chunk of vAZIUoTXGjY into uHGIUjP4Qwm after two reserved bytes, so each call
    /// carries at most 16382 data bytes. The buffer is allocated once and reused, so every call
    /// returns the same full-length array, with stale bytes past the count. It returns null when
    /// there is no stream or the stream is exhausted.
    /// </summary>
    private byte[]? ReadBufferedStream()
    {
        if (vAZIUoTXGjY == null) return null;
        if (uHGIUjP4Qwm == null) uHGIUjP4Qwm = new byte[16384];

        var n = vAZIUoTXGjY.Read(uHGIUjP4Qwm, 2, uHGIUjP4Qwm.Length - 2);
        if (n <= 0) return null;

        // Stores n big-endian in the reserved bytes: n = 16382 gives 0x3F, 0xFE. Because n never
        // exceeds 16382, two bytes always suffice.
        uHGIUjP4Qwm[0] = (byte)((n & 0xFF00) >> 8);
        uHGIUjP4Qwm[1] = (byte)(n & 0xFF);

        return uHGIUjP4Qwm;
    }

    #region RetrieveAllTagsName

    /// <summary>
    /// Serializes the Name.ValueString of every tag, with system tags included only when the
    /// request asks for them. HasInitialized tells the client whether Read calls have data to
    /// return.
    /// </summary>
    public override Task<InitRetrieveAllTagsNameReply> InitRetrieveAllTagsName(
        InitRetrieveAllTagsNameRequest request, ServerCallContext context)
    {
        var retrieved = false;
        // create an array with all Tags names
        var tags = TagManager.RetrieveAllTags(request.IncludeSystemTags);
        var tagNames = new string[tags.Count];
        for (var i = 0; i < tags.Count; i++) tagNames[i] = tags[i].Name.ValueString;

        // If serialization throws, the field still holds the new, unrewound stream, and the
        // failure shows only as HasInitialized false.
        try
        {
            // prepare the buffer
            G9qIUxKl23a = new MemoryStream();
            // and serialize it
            Serializer.Serialize(G9qIUxKl23a, tagNames);
            G9qIUxKl23a.Seek(0, SeekOrigin.Begin);
            retrieved = true;
        }
        catch
        {
        }

        return Task.FromResult(new InitRetrieveAllTagsNameReply
        {
            HasInitialized = retrieved
        });
    }

    /// <summary>
    /// A null chunk from the parameterless overload becomes a reply without FileBytes. CopyFrom
    /// copies the buffer, so the next read can overwrite the reused buffer without altering this
    /// reply.
    /// </summary>
    public override Task<ReadAllTagsNameReply> ReadAllTagsName(ReadAllTagsNameRequest request, ServerCallContext context)
    {
        var reply = ReadAllTagsName();
        var readAllTagsNameReply = reply == null
            ? new ReadAllTagsNameReply()
            : new ReadAllTagsNameReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(readAllTagsNameReply);
    }

    /// <summary>
    /// Does nothing when no stream is held; otherwise it releases the stream and nulls both fields,
    /// so a later Init starts fresh.
    /// </summary>
    public override Task<FinalizeRetrieveAllTagsNameReply> FinalizeRetrieveAllTagsName(
        FinalizeRetrieveAllTagsNameRequest request, ServerCallContext context)
    {
        // close the stream
        if (G9qIUxKl23a != null)
        {
            G9qIUxKl23a.Flush();
            G9qIUxKl23a.Close();
            G9qIUxKl23a.Dispose();
            G9qIUxKl23a = null;
            jHrIUcqNdAd = null;
        }

        return Task.FromResult(new FinalizeRetrieveAllTagsNameReply());
    }

    #endregion RetrieveAllTagsName

    #region ReadAllManager

    public override Task<InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManager(
        InitRetrieveTagsNameByManagerRequest request, ServerCallContext context)
    {
        var retrieved = false;
        // An unknown manager name skips all work: HasInitialized stays false and the existing
        // stream field is left as it was.
        if (TagManager.Managers.ContainsKey(request.ManagerName))
        {
            string[]? tagNames = null;
            var manager = TagManager.Managers[request.ManagerName];
            // With FlatTags, the full names of all tags the TagManager finds for the manager are
            // sent. Otherwise, only the AtomicName of each direct entry in manager.Tags is sent.
            if (request.FlatTags)
            {
                var tags = TagManager.RetrieveTagsByManager(manager.Name);
                // create an array with all Tags names
                tagNames = new string[tags.Count];
                for (var i = 0; i < tags.Count; i++) tagNames[i] = tags[i].Name.ValueString;
            }
            else
            {
                // The array is sized by manager.Count but filled by position from managerTags.
                tagNames = new string[manager.Count];
                var managerTags = manager.Tags;
                for (var i = 0; i < managerTags.Count; i++) tagNames[i] = ((ITypeString)managerTags[i]).AtomicName;
            }

            try
            {
                // prepare the buffer
                EqyIUv881jr = new MemoryStream();
                // and serialize it
                Serializer.Serialize(EqyIUv881jr, tagNames);
                EqyIUv881jr.Seek(0, SeekOrigin.Begin);
                retrieved = true;
            }
            catch
            {
            }
        }

        return Task.FromResult(new InitRetrieveTagsNameByManagerReply
        {
            HasInitialized = retrieved
        });
    }

    /// <summary>
    /// Same pattern as the other Read calls: a null chunk yields a reply with no FileBytes.
    /// </summary>
    public override Task<ReadTagsNameByManagerReply> ReadTagsNameByManager(ReadTagsNameByManagerRequest request,
        ServerCallContext context)
    {
        var reply = ReadTagsNameByManager();
        var readTagsNameReply = reply == null
            ? new ReadTagsNameByManagerReply()
            : new ReadTagsNameByManagerReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(readTagsNameReply);
    }

    /// <summary>
    /// Releases this stream and also nulls fVRIUaOrZqY; it does nothing when no stream exists.
    /// </summary>
    public override Task<FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManager(
        FinalizeRetrieveTagsNameByManagerRequest request, ServerCallContext context)
    {
        // close the stream
        if (EqyIUv881jr != null)
        {
            EqyIUv881jr.Flush();
            EqyIUv881jr.Close();
            EqyIUv881jr.Dispose();
            EqyIUv881jr = null;
            fVRIUaOrZqY = null;
        }

        return Task.FromResult(new FinalizeRetrieveTagsNameByManagerReply());
    }

    /// <summary>
    /// Builds a name-to-type map instead of a plain array, using StringType from ITypeString. Keys
    /// follow the same flat or atomic choice as InitRetrieveTagsNameByManager.
    /// </summary>
    public override Task<InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManager(
        InitRetrieveTagsNameTypeByManagerRequest request, ServerCallContext context)
    {
        var retrieved = false;
        if (TagManager.Managers.ContainsKey(request.ManagerName))
        {
            var tagTypes = new Dictionary<string, string>();
            var manager = TagManager.Managers[request.ManagerName];
            if (request.FlatTags)
            {
                var tags = TagManager.RetrieveTagsByManager(manager.Name);
                // Dictionary.Add throws on a repeated name, and so does the cast when a tag lacks
                // ITypeString. Both happen before the try, so the call fails instead of returning
                // HasInitialized false.
                for (var i = 0; i < tags.Count; i++)
                    tagTypes.Add(tags[i].Name.ValueString, ((ITypeString)tags[i]).StringType);
            }
            else
            {
                var managerTags = manager.Tags;
                for (var i = 0; i < managerTags.Count; i++)
                    tagTypes.Add(((ITypeString)managerTags[i]).AtomicName, ((ITypeString)managerTags[i]).StringType);
            }

            try
            {
                // prepare the buffer
                TniIUdrZiOL = new MemoryStream();
                // and serialize it
                Serializer.Serialize(TniIUdrZiOL, tagTypes);
                TniIUdrZiOL.Seek(0, SeekOrigin.Begin);
                retrieved = true;
            }
            catch
            {
            }
        }

        return Task.FromResult(new InitRetrieveTagsNameTypeByManagerReply
        {
            HasInitialized = retrieved
        });
    }

    /// <summary>
    /// Chunks TniIUdrZiOL into YBjIUZJXj4J with the two-byte length prefix. A 20000-byte stream
    /// yields n = 16382 (prefix 0x3F, 0xFE), then n = 3618 (0x0E, 0x22), with old bytes after the
    /// first 3618 data bytes. A third call returns null.
    /// </summary>
    public byte[]? ReadTagsNameTypeByManager()
    {
        if (TniIUdrZiOL == null) return null;
        if (YBjIUZJXj4J == null) YBjIUZJXj4J = new byte[16384];

        var n = TniIUdrZiOL.Read(YBjIUZJXj4J, 2,
            YBjIUZJXj4J.Length - 2);
        if (n <= 0) return null;

        YBjIUZJXj4J[0] = (byte)((n & 0xFF00) >> 8);
        YBjIUZJXj4J[1] = (byte)(n & 0xFF);

        return YBjIUZJXj4J;
    }

    /// <summary>
    /// A null chunk, meaning no Init, Finalize already called, or data exhausted, yields a reply
    /// with empty FileBytes.
    /// </summary>
    public override Task<ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManager(
        ReadTagsNameTypeByManagerRequest request, ServerCallContext context)
    {
        var reply = ReadTagsNameTypeByManager();
        var readTagsNameReply = reply == null
            ? new ReadTagsNameTypeByManagerReply()
            : new ReadTagsNameTypeByManagerReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(readTagsNameReply);
    }

    /// <summary>
    /// Dropping YBjIUZJXj4J as well means the next read after a new Init allocates a new buffer.
    /// </summary>
    public override Task<FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManager(
        FinalizeRetrieveTagsNameTypeByManagerRequest request, ServerCallContext context)
    {
        // close the stream
        if (TniIUdrZiOL != null)
        {
            TniIUdrZiOL.Flush();
            TniIUdrZiOL.Close();
            TniIUdrZiOL.Dispose();
            TniIUdrZiOL = null;
            YBjIUZJXj4J = null;
        }

        return Task.FromResult(new FinalizeRetrieveTagsNameTypeByManagerReply());
    }

    #endregion ReadAllManager

    #region RetrieveDynamicVector

    private void ResolveDynamicVectorVariable(ref string full, string[] innerVectorVariables)
    {
        for (var i = 0; i < innerVectorVariables.Length; i++)
        {
            var currentVectorVariable = innerVectorVariables[i];
            var tagName = currentVectorVariable;
            if (!currentVectorVariable.Contains('@')) continue;

            // AllowTagInIndex lets the parser accept tag references inside brackets; a variable it
            // cannot parse is skipped and left unchanged in full.
            var en = new VectorTagEnumerator(currentVectorVariable, null);
            en.AllowTagInIndex = true;
            if (!en.MoveNext()) continue;

            var runtimeTag = new GeneralTagEnumerator(currentVectorVariable, null);
            // The found tag's parent is used as the manager that is asked for the resolved name
            // below.
            var obj = runtimeTag.FindTag(en.Current);
            var managerTag = obj != null ? ((ITypeString)obj).GetParent() : null;
            // Substitution happens only when the parsed reference is valid and a parent exists;
            // otherwise the text stays as written.
            if (en.Current.IsValid && managerTag != null)
            {
                // resolve the variables used inside the indexes first
                if (en.Current.Indexes.Length > 0)
                    ResolveDynamicVectorVariable(ref tagName, en.Current.Indexes);
                if (en.Current.Member != null && en.Current.Member.Indexes.Length > 0)
                    ResolveDynamicVectorVariable(ref tagName, en.Current.Member.Indexes);

                // The lookup uses the bare name, so "@Idx" is searched as "Idx".
                if (tagName.StartsWith('@')) tagName = tagName.Substring(1);

                var tag = managerTag.GetTag(tagName, false);
                // An unknown tag leaves the variable text in full, and the enumerator is still
                // disposed before moving on.
                if (tag == null)
                {
                    runtimeTag.Dispose();
                    continue;
                }

                // Only the first occurrence is replaced, so the same variable written twice in
                // full keeps its second copy.
                var start = full.IndexOf(currentVectorVariable);
                if (start >= 0)
                {
                    full = full.Remove(start, currentVectorVariable.Length);
                    full = full.Insert(start, tag.Value.Value.ToString());
                }
            }

            runtimeTag.Dispose();
        }
    }

    /// <summary>
    /// Gathers dynamic vector names from every manager. When RetriveDataType is false, it skips
    /// vectors whose parent itself has a parent, keeping those directly under a manager or without
    /// a parent.
    /// </summary>
    public override Task<InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNames(
        InitRetrieveDynamicTagsNamesRequest request, ServerCallContext context)
    {
        var retrieved = false;
        var names = new List<string>();
        foreach (var manager in TagManager.Managers.Values)
        {
            var vectors = manager.FlatDynamicVectors;
            foreach (var item in vectors)
            {
                var vectorName = string.Empty;
                if (!request.RetriveDataType)
                {
                    var m = item.GetParent();
                    // continue if parent is not a Manager
                    if (m != null && m.GetParent() != null) continue;
                }

                vectorName = TagManager.GetVectorFullName(item);
                // Keeps only the second '/'-separated segment: "Mgr/Vec" gives "Vec", and "A/B/C"
                // gives "B".
                if (vectorName.Contains('/')) vectorName = vectorName.Split('/')[1];

                names.Add(vectorName);
            }
        }

        try
        {
            // prepare the buffer
            zdmIU6jUTxr = new MemoryStream();
            // and serialize it
            Serializer.Serialize(zdmIU6jUTxr, names.ToArray());
            zdmIU6jUTxr.Seek(0, SeekOrigin.Begin);
            retrieved = true;
        }
        catch
        {
        }
        finally
        {
            names?.Clear();
            names = null;
        }

        return Task.FromResult(new InitRetrieveDynamicTagsNamesReply
        {
            HasInitialized = retrieved
        });
    }

    public override Task<ReadDynamicTagsNamesReply> ReadDynamicTagsNames(ReadDynamicTagsNamesRequest request,
        ServerCallContext context)
    {
        var reply = ReadDynamicTagsNames();
        var readAllNamesReply = reply == null
            ? new ReadDynamicTagsNamesReply()
            : new ReadDynamicTagsNamesReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(readAllNamesReply);
    }

    public override Task<FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNames(
        FinalizeRetrieveDynamicTagsNamesRequest request, ServerCallContext context)
    {
        if (zdmIU6jUTxr != null)
        {
            zdmIU6jUTxr.Flush();
            zdmIU6jUTxr.Close();
            zdmIU6jUTxr.Dispose();
            zdmIU6jUTxr = null;
            kxdIUzn9Bwp = null;
        }

        return Task.FromResult(new FinalizeRetrieveDynamicTagsNamesReply());
    }

    #endregion RetrieveDynamicVector

    #region Managers

    /// <summary>
    /// Serializes manager names in Values order, read by position with ElementAt.
    /// </summary>
    public override Task<InitGetManagersReply> InitGetManagers(InitGetManagersRequest request,
        ServerCallContext context)
    {
        var retrieved = false;
        var managers = TagManager.Managers.Values;
        var names = new string[managers.Count];
        // Backslashes become forward slashes: "Area\Line" is sent as "Area/Line".
        for (var i = 0; i < managers.Count; i++) names[i] = managers.ElementAt(i).Name.Replace("\\", '/'.ToString());
        try
        {
            // prepare the buffer
            LhbIyEkaOeg = new MemoryStream();
            // and serialize it
            Serializer.Serialize(LhbIyEkaOeg, names);
            LhbIyEkaOeg.Seek(0, SeekOrigin.Begin);
            retrieved = true;
        }
        catch
        {
        }

        return Task.FromResult(new InitGetManagersReply
        {
            HasInitialized = retrieved
        });
    }

    public override Task<ReadAllManagersReply> ReadAllManagers(ReadAllManagersRequest request,
        ServerCallContext context)
    {
        // A null chunk yields a reply without FileBytes.
        var reply = ReadAllManagers();
        var e = reply == null
            ? new ReadAllManagersReply()
            : new ReadAllManagersReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(e);
    }

    /// <summary>
    /// Releases the managers stream and nulls lG1IybH3TEo; it does nothing when no stream exists.
    /// </summary>
    public override Task<FinalizeGetManagersReply> FinalizeGetManagers(FinalizeGetManagersRequest request,
        ServerCallContext context)
    {
        // close the stream
        if (LhbIyEkaOeg != null)
        {
            LhbIyEkaOeg.Flush();
            LhbIyEkaOeg.Close();
            LhbIyEkaOeg.Dispose();
            LhbIyEkaOeg = null;
            lG1IybH3TEo = null;
        }

        return Task.FromResult(new FinalizeGetManagersReply());
    }

    #endregion Managers

    #region UDTs

    /// <summary>
    /// ToArray takes a snapshot of UDTList, so serialization works on the list contents at this
    /// moment.
    /// </summary>
    public override Task<InitGetUDTsReply> InitGetUDTs(InitGetUDTsRequest request, ServerCallContext context)
    {
        var retrieved = false;
        var tmp = TagManager.UDTList.ToArray();
        try
        {
            // prepare the buffer
            sfoIy8OIiyb = new MemoryStream();
            // and serialize it
            Serializer.Serialize(sfoIy8OIiyb, tmp);
            sfoIy8OIiyb.Seek(0, SeekOrigin.Begin);
            retrieved = true;
        }
        catch
        {
        }

        return Task.FromResult(new InitGetUDTsReply
        {
            HasInitialized = retrieved
        });
    }

    /// <summary>
    /// Returns the next UDT chunk, or an empty reply when the helper yields null.
    /// </summary>
    public override Task<ReadAllUDTsReply> ReadAllUDTs(ReadAllUDTsRequest request, ServerCallContext context)
    {
        var reply = ReadAllUDTs();
        var e = reply == null
            ? new ReadAllUDTsReply()
            : new ReadAllUDTsReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(reply) };
        return Task.FromResult(e);
    }

    #endregion UDTs
}
