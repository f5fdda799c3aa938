/*
 * Listens to a gRPC server stream of tag-change replies and passes dynamically sized tag changes
 * to a callback. It returns at once if a server client already exists or no callback is given.
 * Otherwise it connects, makes a new cancellation source and sets a viewer id if none exists. It
 * then reads replies until the stream ends or cancellation is requested.
 */
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Linq;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Engine.AbstractEngine
    {
        /// <summary>
        /// Регистратор события изменения тегов
        /// </summary>
        private async void RegisterReloadTagsClient(ITagChangedCallback callback)
        {
            try
            {
                // A non-null tagsServer at entry ends the call before a new stream is opened.
                if (tagsServer != null) return;

                if (callback == null) return;

                // Presumably assigns tagsServer; the stream call below relies on it being non-null
                // afterwards.
                connectToGRPCPropServer();

                // This token cancels the stream call and is also checked for each item below.
                eventsReceiverCancellationTokenSource = new CancellationTokenSource();

                // Guid.Empty means no id was set yet; once set, the same id is sent on later
                // registrations.
                if (ViewerTagManager.Id == Guid.Empty)
                {
                    ViewerTagManager.Id = Guid.NewGuid();
                }

                using AsyncServerStreamingCall<CheckTagsChangedStreamReply> call = 
                    tagsServer.CheckTagsChangedStream(new CheckTagsChangedStreamRequest() { Id = ViewerTagManager.Id.ToString() }, cancellationToken: eventsReceiverCancellationTokenSource.Token);

                await foreach (CheckTagsChangedStreamReply reply in call.ResponseStream.ReadAllAsync())
                {
                    foreach (StateInfoWithTypeServer info in ProtobufConverter.ConvertToListStateInfoWithTypeServer(reply.Info.ToList()))
                    {
                        if (info == null) continue;

                        ChangedItemWithTypeServer[] tagsData = info.TagsData;

                        for (int i = 0; i < tagsData.Length; i++)
                        {
                            ChangedItemWithTypeServer item = tagsData[i];

                            // Checked for each item, so a cancel stops work even in the middle of
                            // a reply's batch.
                            if (eventsReceiverCancellationTokenSource != null && eventsReceiverCancellationTokenSource.IsCancellationRequested) return;

                            if (item.IsDynamicTagSize)
                            {
                                // Only dynamically sized items go on; a tag name with no manager
                                // is skipped.
                                TagManager manager = TagManager.GetManagerFromTagName(item.Key);
                                if (manager != null)
                                {
                                    string path = TagManager.GetManagerPath(manager);
                                    callback.ReloadChangedTags(path, item.Key);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The method is async void, so exceptions, including stream failures, are logged
                // here and not passed to the caller.
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RegisterReloadTagsClient");
            }
        }
    }
}
