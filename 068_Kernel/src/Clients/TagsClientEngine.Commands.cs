/*
 * Subscribes to the server's tag-change stream for this viewer's id, converts each received
 * message into tag state entries and hands each entry to ProcessTagChangedCallback.
 * isReceivingEvents is true while the stream is read and false once it ends. Errors are caught and
 * logged here rather than passed to callers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        private async void commands()
        {
            try
            {
                // A new source replaces the field on each call; cancelling its token ends the
                // stream with a Cancelled RpcException.
                eventsReceiverCancellationTokenSource = new CancellationTokenSource();

                using (var serverMessages = tagsServer.CheckTagsChangedStream(new CheckTagsChangedStreamRequest
                {
                    Id = ViewerTagManager.Id.ToString(),
                }, cancellationToken: eventsReceiverCancellationTokenSource.Token))
                {
                    try
                    {
                        isReceivingEvents = true;

                        // Проверка состояния обмена
                        CheckCommunicationTagsIsOnline();

                        // The loop ends when the server completes the stream.
                        await foreach (var message in serverMessages.ResponseStream.ReadAllAsync())
                        {
                            var parsedResult = ProtobufConverter.ConvertToListStateInfoWithTypeServer(message.Info.ToList());

                            // A message that converts to null is skipped and reading continues.
                            if (null != parsedResult)
                            {
                                foreach (var tag in parsedResult)
                                {
                                    ProcessTagChangedCallback(tag);
                                }
                            }
                        }
                    }
                    catch
                    {
                        serverMessages?.Dispose();
                        // Rethrowing lets the outer catch log the error, or stay silent if it was
                        // a cancellation.
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                // A requested cancellation is an expected end of the stream.
                if (!(e is RpcException { StatusCode: StatusCode.Cancelled }))
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.commands");
                }
            }
            finally
            {
                isReceivingEvents = false;
            }
        }
    }
}
