/*
 * Subscribes to a server stream of communication-change notifications for the current viewer tag
 * id and passes each reported name to a callback until the stream ends. The method is async void,
 * so callers cannot await it; an ObjectDisposedException is ignored and any other exception is
 * logged.
 */
using Grpc.Core;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Kernel.Engine.AbstractEngine
    {
        private GrpcProto.Protos.Tags.TagsClient _tagsClient = default;
        private System.Threading.CancellationTokenSource _cancellationTokenSource = default;

        public async void RegisterCommunicationChanged(ServiceCommonTypes.Tags.ITagChangedCallback callback)
        {
            try
            {
                // Each subscription stores a new token source here, replacing any earlier one; its
                // token is passed to the call.
                _cancellationTokenSource = new System.Threading.CancellationTokenSource();
                var request = new GrpcProto.Protos.CheckCommunicationChangedStreamRequest();
                request.Id = Kernel.Tag.ViewerTagManager.Id.ToString();
                using (var call = _tagsClient.CheckCommunicationChangedStream(request, null, null, _cancellationTokenSource.Token))
                {
                    // Replies are read until the server completes the stream, and an error or
                    // cancellation surfaces as an exception caught below.
                    await foreach (var reply in call.ResponseStream.ReadAllAsync())
                    {
                        // Only the name from each reply is forwarded, and the second argument is
                        // always empty.
                        callback.ReloadChangedTags(reply.TmName, "");
                    }
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, "TagsClientEngine.RegisterCommunicationChanged", ex);
            }
        }
    }
}
