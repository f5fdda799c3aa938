/*
 * Subscribes to a server stream of communication-change notifications for the viewer tag manager's
 * Id and passes each reply's TmName to a callback so it reloads tags. The loop body runs once,
 * because every exit path breaks.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Threading;

namespace Kernel.Clients;

public partial class TagsClientEngine : Engine.AbstractEngine
{
    /// <summary>
    /// As async void, the caller cannot await it. Control returns to the caller at the first await
    /// while the stream is read.
    /// </summary>
    public async void RegisterCommunicationChanged(ITagChangedCallback callback)
    {
        while (true)
        {
            try
            {
                // Each call replaces the field with a new token source, whose token is passed to
                // the stream call.
                callbackWaitCancellationTokenSource = new CancellationTokenSource();
                var requestAsync = tagsServer.CheckCommunicationChangedStream(new CheckCommunicationChangedStreamRequest
                {
                    Id = ViewerTagManager.Id.ToString()
                }, null, null, callbackWaitCancellationTokenSource.Token);
                try
                {
                    // Yields replies until the server completes the stream. Cancellation or a
                    // transport failure is thrown and handled below.
                    await foreach (CheckCommunicationChangedStreamReply response in requestAsync.ResponseStream.ReadAllAsync())
                    {
                        // An empty string is always passed as the second argument.
                        callback.ReloadChangedTags(response.TmName, "");
                    }
                }
                finally
                {
                    if (requestAsync != null)
                    {
                        // Disposes the call whether reading ended normally or by exception.
                        requestAsync.Dispose();
                    }
                }
                break;
            }
            catch (ObjectDisposedException)
            {
                // A disposed object ends the subscription without logging.
                break;
            }
            catch (Exception ex)
            {
                // Any other exception, including gRPC's RpcException on cancellation, is logged as
                // an error, and the subscription is not retried.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Tags, "TagsClientEngine.RegisterCommunicationChanged", ex);
                break;
            }
        }
    }
}
