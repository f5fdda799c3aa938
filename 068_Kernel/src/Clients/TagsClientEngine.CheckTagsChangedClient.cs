/*
 * Subscribes to a server stream of tag-change notifications. For each changed tag with dynamic
 * size whose manager can be found, it asks the callback to reload that manager's tags. Before
 * opening the stream it cancels earlier reload work and creates a new cancellation source whose
 * token ends the stream. Because the method is async void, any exception is logged here rather
 * than reaching a caller.
 */
using System;
using System.Linq;
using System.Threading;
using ConfigSuite;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        private async void RegisterCheckTagsChangedClient(ITagChangedCallback callback)
        {
            try
            {
                // With no server connection or no callback there is nothing to subscribe for, so
                // it returns without logging.
                if (tagsServer == null || callback == null)
                {
                    return;
                }

                CancelReloadTags();
                // The source is replaced after the cancel, so the token handed to the stream
                // belongs only to this subscription.
                eventsReceiverCancellationTokenSource = new CancellationTokenSource();
                // The Id is generated once and then reused, so every later subscription presents
                // the same identity to the server.
                if (ViewerTagManager.Id == Guid.Empty)
                {
                    ViewerTagManager.Id = Guid.NewGuid();
                }

                using var value = tagsServer.CheckTagsChangedStream(new CheckTagsChangedStreamRequest() { Id = ViewerTagManager.Id.ToString() }, cancellationToken: eventsReceiverCancellationTokenSource.Token);

                await foreach (var reply in value.ResponseStream.ReadAllAsync())
                {
                    foreach (var item in ProtobufConverter.ConvertToListStateInfoWithTypeServer(reply.Info.ToList()))
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        foreach (var tag in item.TagsData)
                        {
                            // Checked for each tag so that a cancellation stops callbacks even
                            // partway through a reply.
                            if (eventsReceiverCancellationTokenSource != null && eventsReceiverCancellationTokenSource.IsCancellationRequested)
                            {
                                return;
                            }

                            // Only dynamic-size tags cause a reload, and tags whose name resolves
                            // to no manager are skipped.
                            if (tag.IsDynamicTagSize)
                            {
                                var manager = TagManager.GetManagerFromTagName(tag.Key);
                                if (manager != null)
                                {
                                    var managerNamePath = TagManager.GetManagerPath(manager);
                                    callback.ReloadChangedTags(managerNamePath, tag.Key);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RegisterReloadTagsClient");
            }
        }
    }
}
