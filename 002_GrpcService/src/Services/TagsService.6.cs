/*
 * Implements gRPC tag operations by passing each request to the tag kernel, SVTags or the
 * tag-group utility and wrapping the result in a reply. The Read* methods return data from a
 * reader in chunks, each in a reused 16 KiB buffer that starts with a two-byte length header.
 * FinalizeGetUDTs ends the UDT read and drops its stream and buffer. Clients register callback
 * channels under locks on two shared lists. SendActionInfoToClients pushes a tag action to every
 * registered client and drops any client whose call throws.
 */
using Grpc.Core;
using GrpcProto.Protos;
using ZentaDex.Libs;
using System.Collections.Generic;

namespace GrpcService.Services;

public partial class TagsService : Tags.TagsBase
{
    public override Task<FinalizeGetUDTsReply> FinalizeGetUDTs(FinalizeGetUDTsRequest request,
        ServerCallContext context)
    {
        // Does nothing when no UDT stream is open, and returns an empty reply either way.
        if (_allUDTs != null)
        {
            // Flushes, closes and disposes the stream, then clears the field so ReadAllUDTs
            // returns null until a new stream is set.
            _allUDTs.Flush();
            _allUDTs.Close();
            _allUDTs.Dispose();
            _allUDTs = null;
            // Drops the buffer that ReadAllUDTs filled, so the next read allocates a new one.
            _allManagersBufor = null;
        }
        return Task.FromResult(new FinalizeGetUDTsReply());
    }


    /// <summary>
    /// Returns the next chunk of the tag-name reader, or null when there is no reader or nothing
    /// more to read; the same array is returned on every call, so the caller must use it before
    /// calling again.
    /// </summary>
    public byte[]? ReadAllTagsName()
    {
        int size;
        if (s_allTagsReader == null)
            return null;
        // Allocated lazily on first use and then reused for every later chunk.
        if (_allTagsReaderData == null)
            _allTagsReaderData = new byte[16 * 1024];
        // Data is read from offset 2 onward, so bytes 0 and 1 stay free for the length and at most
        // 16382 bytes are read, which fits in 16 bits.
        size = s_allTagsReader.Read(_allTagsReaderData, 2, _allTagsReaderData.Length - 2);
        if (size <= 0)
        {
            return null;
        }
        // Stores the chunk length big-endian in the first two bytes; for example, 300 bytes
        // (0x012C) gives header bytes 1 and 44.
        _allTagsReaderData[0] = (byte)((size & 0xff00) >> 8);
        _allTagsReaderData[1] = (byte)(size & 0xff);
        return _allTagsReaderData;
    }

    /// <summary>
    /// Same chunked read as ReadAllTagsName, but from the per-manager tag-name reader into its own
    /// reused buffer.
    /// </summary>
    public byte[]? ReadTagsNameByManager()
    {
        int size;
        if (_tagsNameByManagerReader == null)
            return null;
        if (_tagsNameByManagerBufor == null)
            _tagsNameByManagerBufor = new byte[16 * 1024];
        size = _tagsNameByManagerReader.Read(_tagsNameByManagerBufor, 2, _tagsNameByManagerBufor.Length - 2);
        if (size <= 0)
        {
            return null;
        }
        _tagsNameByManagerBufor[0] = (byte)((size & 0xff00) >> 8);
        _tagsNameByManagerBufor[1] = (byte)(size & 0xff);
        return _tagsNameByManagerBufor;
    }

    /// <summary>
    /// Same chunked read, but from the dynamic tag-name reader into its own buffer.
    /// </summary>
    public byte[]? ReadDynamicTagsNames()
    {
        int size;
        if (_dynamicTagsNamesReader == null)
            return null;
        if (_dynamicTagsNamesBufor == null)
            _dynamicTagsNamesBufor = new byte[16 * 1024];
        size = _dynamicTagsNamesReader.Read(_dynamicTagsNamesBufor, 2, _dynamicTagsNamesBufor.Length - 2);
        if (size <= 0)
        {
            return null;
        }
        _dynamicTagsNamesBufor[0] = (byte)((size & 0xff00) >> 8);
        _dynamicTagsNamesBufor[1] = (byte)(size & 0xff);
        return _dynamicTagsNamesBufor;
    }

    /// <summary>
    /// Same chunked read, but from the manager reader; its buffer is also used by ReadAllUDTs.
    /// </summary>
    public byte[]? ReadAllManagers()
    {
        int size;
        if (_allManagersReader == null)
            return null;
        if (_allManagersBufor == null)
            _allManagersBufor = new byte[16 * 1024];
        size = _allManagersReader.Read(_allManagersBufor, 2, _allManagersBufor.Length - 2);
        if (size <= 0)
        {
            return null;
        }
        _allManagersBufor[0] = (byte)((size & 0xff00) >> 8);
        _allManagersBufor[1] = (byte)(size & 0xff);
        return _allManagersBufor;
    }

    /// <summary>
    /// Reads the UDT stream into the managers buffer rather than into a buffer of its own, so a
    /// chunk returned by either method is overwritten by the next call to either.
    /// </summary>
    public byte[]? ReadAllUDTs()
    {
        int size;
        if (_allUDTs == null)
            return null;
        if (_allManagersBufor == null)
            _allManagersBufor = new byte[16 * 1024];
        // A read of zero or fewer bytes ends the data and returns null, so callers loop until they
        // get null.
        size = _allUDTs.Read(_allManagersBufor, 2, _allManagersBufor.Length - 2);
        if (size <= 0)
        {
            return null;
        }
        _allManagersBufor[0] = (byte)((size & 0xff00) >> 8);
        _allManagersBufor[1] = (byte)(size & 0xff);
        return _allManagersBufor;
    }


    public override Task<CreateTagDocumentReply> CreateTagDocument(CreateTagDocumentRequest request,
        ServerCallContext context)
    {
        // The boolean returned by TagManager.Create is sent back unchanged as HasCreated.
        var created = Kernel.Tag.TagManager.Create(request.DocName, true);
        return Task.FromResult(new CreateTagDocumentReply
        {
            HasCreated = created
        });
    }


    public override Task<CreateTagReply> CreateTag(CreateTagRequest request,
        ServerCallContext context)
    {
        var created = Kernel.Tag.TagManager.CreateTag(request.DocName, request.TagName, request.Type);
        return Task.FromResult(new CreateTagReply
        {
            HasCreated = created
        });
    }


    public override Task<CreateArrayReply> CreateArray(CreateArrayRequest request,
        ServerCallContext context)
    {
        // The three dimensions are passed to the kernel exactly as they arrive in the request.
        var created = Kernel.Tag.TagManager.CreateArray(request.DocName, request.TagName, request.Type,
            request.Dim1, request.Dim2, request.Dim3);
        return Task.FromResult(new CreateArrayReply
        {
            HasCreated = created
        });
    }


    public override Task<CreateDynamicTagReply> CreateDynamicTag(CreateDynamicTagRequest request,
        ServerCallContext context)
    {
        var created = Kernel.Tag.TagManager.CreateDynamicTag(request.DocName, request.TagName, request.Type);
        return Task.FromResult(new CreateDynamicTagReply()
        {
            HasCreated = created
        });
    }




    /// <summary>
    /// Deletes the tag and, only when the kernel reports success, tells clients about it.
    /// </summary>
    public override Task<DeleteTagReply> DeleteTag(DeleteTagRequest request,
        ServerCallContext context)
    {
        var tagName = request.TagName;
        var deleted = Kernel.Tag.TagManager.DeleteTag(tagName);
        if (deleted)
        {
            // Builds a one-item DELETE notice that holds only the tag name as its key.
            ServiceCommonTypes.Tags.StateInfoWithTypeServer state = new ServiceCommonTypes.Tags.StateInfoWithTypeServer();
            state.TagsData = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer[1];
            state.Action = (int)ServiceCommonTypes.Tags.ActionType.DELETE;
            state.TagsData[0] = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer();
            state.TagsData[0].Key = tagName;
            // Calls the overload that takes a ready-built state.
            SendActionInfoToClients(state);
        }
        return Task.FromResult(new DeleteTagReply
        {
            HasDeleted = deleted
        });
    }


    public override Task<GetCommunicationInfoReply> GetCommunicationInfo(GetCommunicationInfoRequest request,
        ServerCallContext context)
    {
        // The collection initializer adds the returned items to the reply's repeated Info field;
        // the info methods below do the same.
        var info = SVTags.GetCommunicationInfo(request.TagName);
        return Task.FromResult(new GetCommunicationInfoReply
        {
            Info = { info }
        });
    }

    public override Task<GetSimulationInfoReply> GetSimulationInfo(GetSimulationInfoRequest request,
        ServerCallContext context)
    {
        var info = SVTags.GetSimulationInfo(request.TagName);
        return Task.FromResult(new GetSimulationInfoReply
        {
            Info = { info }
        });
    }

    public override Task<GetHistoryInfoReply> GetHistoryInfo(GetHistoryInfoRequest request,
        ServerCallContext context)
    {
        var info = SVTags.GetHistoryInfo(request.TagName);
        return Task.FromResult(new GetHistoryInfoReply
        {
            Info = { info }
        });
    }


    public override Task<GetAlarmHistoryInfoReply> GetAlarmHistoryInfo(GetAlarmHistoryInfoRequest request,
        ServerCallContext context)
    {
        var info = SVTags.GetAlarmHistoryInfo(request.TagName);
        return Task.FromResult(new GetAlarmHistoryInfoReply
        {
            Info = { info }
        });
    }

    public override Task<GetAlarmInfoReply> GetAlarmInfo(GetAlarmInfoRequest request,
        ServerCallContext context)
    {
        var info = SVTags.GetAlarmInfo(request.TagName);
        return Task.FromResult(new GetAlarmInfoReply
        {
            Info = { info }
        });
    }

    public override Task<GetTriggersInfoReply> GetTriggersInfo(GetTriggersInfoRequest request,
        ServerCallContext context)
    {
        var info = SVTags.GetTriggersInfo(request.TagName);
        return Task.FromResult(new GetTriggersInfoReply
        {
            Info = { info }
        });
    }

    public override Task<GetListOfTagsReply> GetListOfTags(GetListOfTagsRequest request,
        ServerCallContext context)
    {
        // Lists the tags of the named document, added to the repeated Tags field.
        var tags = SVTags.GetListOfTags(request.DocName);
        return Task.FromResult(new GetListOfTagsReply
        {
            Tags = { tags }
        });
    }


    public override Task<RegisterClientCallbackReply> RegisterClientCallback(RegisterClientCallbackRequest request,
        ServerCallContext context)
    {
        // Takes the callback list lock first and the client lock second, nested, so both lists are
        // updated together.
        lock (_tagChangedCallbacks)
        lock (_clients)
        {
            // If there is no current operation context, nothing is registered, yet an empty reply
            // is still returned.
            if (System.ServiceModel.OperationContext.Current != null)
            {
                // The same callback channel is added to both lists.
                _tagChangedCallbacks.Add(System.ServiceModel.OperationContext.Current.GetCallbackChannel<ServiceCommonTypes.Tags.ITagChangedCallback>());
                _clients.Add(System.ServiceModel.OperationContext.Current.GetCallbackChannel<ServiceCommonTypes.Tags.ITagChangedCallback>());
            }
        }
        return Task.FromResult(new RegisterClientCallbackReply());
    }

    public override Task<UnregisterClientCallbackReply> UnregisterClientCallback(UnregisterClientCallbackRequest request,
        ServerCallContext context)
    {
        lock (_tagChangedCallbacks)
        lock (_clients)
        {
            // As in registration, nothing is removed when there is no operation context.
            if (System.ServiceModel.OperationContext.Current != null)
            { 
            _tagChangedCallbacks.Remove(System.ServiceModel.OperationContext.Current.GetCallbackChannel<ServiceCommonTypes.Tags.ITagChangedCallback>());
            _clients.Remove(System.ServiceModel.OperationContext.Current.GetCallbackChannel<ServiceCommonTypes.Tags.ITagChangedCallback>());
            }
        }
        return Task.FromResult(new UnregisterClientCallbackReply());
    }


    /// <summary>
    /// Builds one state from the given names and action, then sends it to each client under the
    /// client lock.
    /// </summary>
    public static void SendActionInfoToClients(string[] tagNames, ServiceCommonTypes.Tags.ActionType action)
    {
        // The list reference is captured once, so Monitor.Exit releases the same object that
        // Monitor.Enter locked.
        var clientsX = _clients;
        bool lockTaken = false;
        try
        {
            // The finally block uses lockTaken so that it releases only a lock that was actually
            // taken.
            Monitor.Enter(clientsX, ref lockTaken);
            
            ServiceCommonTypes.Tags.StateInfoWithTypeServer state = new ServiceCommonTypes.Tags.StateInfoWithTypeServer();
            state.TagsData = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer[tagNames.Length];
            state.Action = (int)action;
            int iPom = 0;
            foreach (string strTemp in tagNames)
            {
                state.TagsData[iPom] = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer();
                state.TagsData[iPom].Key = strTemp;
                // Each entry gets the fixed value -999 and its tag name as the key.
                state.TagsData[iPom].Value = -999;
                iPom++;
            }

            int iIndex = 0;
            // The index moves on only after a successful call; when a client is removed, the next
            // client moves into the same slot. For example, with clients A, B and C where B
            // throws, B is removed and C is then tried at index 1.
            while (iIndex < _clients.Count)
            {
                ServiceCommonTypes.Tags.ITagChangedCallback cb = _clients[iIndex];
                try
                {
                    cb.UpdateChangedTags(state);
                    iIndex++;
                }
                catch
                {
                    _clients.Remove(cb);
                }
            }
        }
        finally
        {
            if (lockTaken)
                Monitor.Exit(clientsX);
        }
    }

    public override Task<GetTagsFromGroupReply> GetTagsFromGroup(GetTagsFromGroupRequest request,
    ServerCallContext context)
    {
        // Looks up the group's tags by name; ShowError is passed through to the utility.
        var tags = TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroup(request.GroupName, request.ShowError);
        return Task.FromResult(new GetTagsFromGroupReply
        {
            Tags = { tags }
        });
    }

    public override Task<GetTagsFromGroupIdReply> GetTagsFromGroupId(GetTagsFromGroupIdRequest request,
    ServerCallContext context)
    {
        var tags = TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroupId(request.GroupId);
        return Task.FromResult(new GetTagsFromGroupIdReply
        {
            Tags = { tags }
        });
    }

    public override Task<CopyDataTypesReply> CopyDataTypes(CopyDataTypesRequest request,
        ServerCallContext context)
    {
        // The kernel's result code is returned unchanged in the Error field.
        var code = Kernel.Tag.TagManager.CopyDataTypes(request.TagToCopy, request.TagToPaste, request.CopyAllProperties);
        return Task.FromResult(new CopyDataTypesReply
        {
            Error = code
        });

    }

    public override Task<CreateTagsGroupReply> CreateTagsGroup(CreateTagsGroupRequest request,
        ServerCallContext context)
    {
        // The utility's result is returned unchanged in the Created field.
        var res = TagsGroupEditor.Util.TagsGroupUtil.CreateTagsGroup(request.GroupName);
        return Task.FromResult(new CreateTagsGroupReply
        {
            Created = res
        });

    }
}
