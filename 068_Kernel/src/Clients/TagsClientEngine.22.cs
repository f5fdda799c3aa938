using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Service.Config.ServerListConfig;
using Kernel.Service.Config.SettingsConfig;
using Kernel.Tag;
using ServiceCommonTypes.Service.Config.ServerListConfig;
using ServiceCommonTypes.Tags;
using System;
using System.Linq;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Engine.AbstractEngine
    {
        /// <summary>
        /// Регистратор события изменения тегов
        /// </summary>
        private async void RegisterReloadTagsClient(ITagChangedCallback callback)
        {
            // async void: the caller cannot await this or observe failures, so every exception,
            // including cancellation of the stream, must be caught and logged here.
            try
            {
                // An existing client means the stream is already running; returning here keeps a
                // second subscription from starting.
                if (TagsClient != null) return;

                if (callback == null) return;

                // Presumably assigns TagsClient; the stream call below relies on it being non-null
                // afterwards.
                QueryTagsServers();

                cancellationTokenSource = new CancellationTokenSource();

                // The server identifies this subscriber by this Id, so it is created once and
                // reused on later registrations.
                if (ViewerTagManager.Id == Guid.Empty)
                {
                    ViewerTagManager.Id = Guid.NewGuid();
                }

                using AsyncServerStreamingCall<CheckTagsChangedStreamReply> call = 
                    TagsClient.CheckTagsChangedStream(new CheckTagsChangedStreamRequest() { Id = ViewerTagManager.Id.ToString() }, cancellationToken: cancellationTokenSource.Token);

                await foreach (CheckTagsChangedStreamReply reply in call.ResponseStream.ReadAllAsync())
                {
                    foreach (StateInfoWithTypeServer info in ProtobufConverter.ConvertToListStateInfoWithTypeServer(reply.Info.ToList()))
                    {
                        if (info == null) continue;

                        ChangedItemWithTypeServer[] tagsData = info.TagsData;

                        for (int i = 0; i < tagsData.Length; i++)
                        {
                            ChangedItemWithTypeServer item = tagsData[i];

                            // Checked per item so cancellation stops mid-batch instead of after
                            // the whole reply.
                            if (cancellationTokenSource != null && cancellationTokenSource.IsCancellationRequested) return;

                            if (item.IsDynamicTagSize)
                            {
                                TagManager manager = TagManager.GetManagerFromTagName(item.Key);
                                // Tags with no owning manager have no path to reload and are
                                // skipped.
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
                Logger.Log(LogLevel.MessageSeverity.ERROR, ex, "TagsClientEngine.RegisterReloadTagsClient");
            }
        }
    }
}
