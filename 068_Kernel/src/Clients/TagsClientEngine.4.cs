using ConfigSuite.Connections;
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Objects;
using Kernel.Tag;
using ServiceCommonTypes;
using ServiceCommonTypes.Helpers;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using static GrpcProto.Protos.Tags;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients;

/// <summary>
/// Represents the client engine for handling tag operations and managing event publishing and subscription
/// mechanisms for tags.
/// </summary>
/// <remarks>TagsClientEngine orchestrates the interaction between tag event producers and consumers, queuing and
/// flushing property changes efficiently. It extends the base functionality of AbstractEngine to provide specialized
/// support for tag-based client scenarios, such as deferred subscription flushing and change event batching.
/// This class is typically used in client applications that require reliable synchronization and
/// event publishing for tags, especially in environments where batching and deferred operations improve performance
/// and scalability.</remarks>
public partial class TagsClientEngine : AbstractEngine
{
    private void SendPropertyChanges()
    {
        List<ChangedItem> ? chunksProps = null;
        List<List<ChangedItem>> ? listChunksProps = null;
        try
        {
            var lockTaken = false;
            if (WUXgNqe6oY.Count < 1)
                return;
            if (IsCancelRequested())
                return;
            List<IEvent> listEvents = WUXgNqe6oY;
            try
            {
                System.Threading.Monitor.Enter(listEvents, ref lockTaken);
                ChangedItem? changedItem;
                ITagProperty? changedTagProperty;
                var vectorFullName = string.Empty;
                chunksProps = [];
                for (var idx = 0; idx < listEvents.Count; idx++)
                {
                    var valueEvent = listEvents[idx];
                    changedItem = new ChangedItem();
                    changedTagProperty = null;
                    vectorFullName = "";
                    if (valueEvent.Info is ITagProperty)
                    {
                        changedTagProperty = (ITagProperty)valueEvent.Info!;
                        if (changedTagProperty.Tag is ITag)
                        {
                            vectorFullName = ((ITag)changedTagProperty.Tag).Name.ValueString.Split('/')[1].ToUpper();
                        }
                        else if (changedTagProperty.Tag is DynamicVector)
                        {
                            vectorFullName = TagManager.GetVectorFullName((DynamicVector)changedTagProperty.Tag).ToUpper();
                        }
                        else
                        {
                            vectorFullName = "";
                        }
                        changedItem.PropertyIndex = changedTagProperty.Index;
                    }
                    else if (valueEvent.Info is TagKey)
                    {
                        var tagKey = (TagKey)valueEvent.Info!;
                        vectorFullName = tagKey.ToString().ToUpper();
                        if (ViewerTagManager.IsViewerTag(vectorFullName))
                            continue;
                        changedTagProperty = ViewerTagManager.GetTagProperty(tagKey.ToString().ToUpper(), false);
                        changedItem.PropertyIndex = tagKey.PropertyIndex;
                    }
                    changedItem.Key = vectorFullName;

                    if (changedTagProperty != null)
                    {
                        changedItem.Value = changedTagProperty.Value;
                    }
                    chunksProps.Add(changedItem);
                    changedItem = null;
                }
                listEvents.Clear();
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(listEvents);
            }
            listChunksProps = [];
            SplitChunks(chunksProps, listChunksProps);
            ProcessChunkGroup(listChunksProps);

            if (chunksProps != null)
            {
                for (var idx = 0; idx < chunksProps.Count; idx++)
                {
                    if (chunksProps[idx] != null)
                    {
                        chunksProps[idx].Dispose();
                        chunksProps[idx] = null!;
                    }
                }
                chunksProps.Clear();
                chunksProps = null;
            }
            if (listChunksProps != null)
            {
                for (var group = 0; group < listChunksProps.Count; group++)
                {
                    if (listChunksProps[group] == null)
                        continue;
                    for (var idx = 0; idx < listChunksProps[group].Count; idx++)
                    {
                        if (listChunksProps[group][idx] != null)
                        {
                            listChunksProps[group][idx].Dispose();
                            listChunksProps[group][idx] = null!;
                        }
                    }
                    listChunksProps[group].Clear();
                    listChunksProps[group] = null!;
                }
                listChunksProps.Clear();
                listChunksProps = null;
            }
        }
        catch (Exception ex)
        {
            Helpers.Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.SendPropertyChanges");
#if DEBUG
            if (Debugger.IsAttached)
                Debugger.Break();
#endif
        }
    }

    private void SplitChunks(List<ChangedItem> chunksProps, List<List<ChangedItem>> listChunksProps)
    {
        const int CHUNK_LIMIT = 1500000;

        var chunk = 0;
        while (chunk < chunksProps.Count)
        {
            var chunkSpace = 0;
            var valueSize = 0;

            var group = new List<ChangedItem>();

            for (; chunkSpace < CHUNK_LIMIT && chunk < chunksProps.Count; chunk++)
            {
                ChangedItem item = chunksProps[chunk];
                valueSize = ServiceHelpers.GetObjectSize(item);
                if (group.Count > 0 && chunkSpace + valueSize >= CHUNK_LIMIT) break;
                chunkSpace += valueSize;
                group.Add(item);
            }
            listChunksProps.Add(group);
        }
    }

    private void ProcessChunkGroup(List<List<ChangedItem>> listChunksProps)
    {
        const int GROUP_TO_THREAD = 1;

        if (listChunksProps.Count > GROUP_TO_THREAD)
        {
            using (var threadingManager = new ThreadingManager(DoSendProperties, "SendProperties Thread"))
            {
                foreach (var chunk in listChunksProps)
                {
                    threadingManager.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object[] { chunk });
                }
                threadingManager.Start();
                threadingManager.Join();
            }
        }
        else
        {
            foreach (List<ChangedItem> item in listChunksProps)
            {
                if (IsCancelRequested())
                {
                    continue;
                }
                else
                {
                    j4Xgxg7pC5.SetTags(new SetTagsRequest { Items = { ProtobufConverter.CovertToChangedItemsProto(item.ToArray()) } }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
        }

    }

    private void DoSendProperties(object? chunk)
    {
        try
        {
            var chunkItems = (List<ChangedItem>)(chunk as object[])![0];
            if (!IsCancelRequested())
            {
                j4Xgxg7pC5.SetTags(new SetTagsRequest { Items = { ProtobufConverter.CovertToChangedItemsProto(chunkItems.ToArray()) } }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
        }
        catch (Exception ex)
        {
            Helpers.Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.DoSendProperties");
        }
    }
}
