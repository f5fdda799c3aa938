/*
 * Streams batches of tag state changes to one client, keyed by the request id, until the call is
 * cancelled. Each pass briefly locks the shared StateInfoByTag dictionary, moves out anything
 * buffered for this id, then converts, writes and disposes that batch outside the lock. On exit
 * the id is passed to ClearStateInfoForTag.
 */
using System.Diagnostics;
using ConfigSuite;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Grpc.Core;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes.Tags;

namespace GrpcService.Services
{
    /// <summary>
    /// TagsService class.
    /// </summary>
    public partial class TagsService : Tags.TagsBase
    {
        /// <summary>
        /// Check changed tags stream.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="responseStream">Response stream.</param>
        /// <param name="context">Server call context.</param>
        public override async Task CheckTagsChangedStream(CheckTagsChangedStreamRequest request, IServerStreamWriter<CheckTagsChangedStreamReply> responseStream, ServerCallContext context)
        {
            string streamId = request.Id;
            try
            {
                // Each pass polls once and then sleeps, so a batch reaches the client at most a
                // few milliseconds after it is buffered.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    List<StateInfoWithTypeServer>? infos = null;

                    // TryEnter does not wait; if another thread holds the lock, this pass skips
                    // draining and retries after the sleep.
                    if (Monitor.TryEnter(StateInfoByTag))
                    {
                        try
                        {
                            if (StateInfoByTag.ContainsKey(streamId) == false)
                            {
                                // The first pass registers an empty buffer for this id, so nothing
                                // is sent on that pass.
                                StateInfoByTag.Add(streamId, new List<StateInfoWithTypeServer>());
                            }
                            else
                            {
                                List<StateInfoWithTypeServer> buffered = StateInfoByTag[streamId];
                                if (buffered.Count > 0)
                                {
                                    // Copying and then clearing keeps the same list instance in
                                    // the dictionary, and lets the slow network write run without
                                    // holding the lock.
                                    infos = new(buffered);
                                    buffered.Clear();
                                }
                            }
                        }
                        finally
                        {
                            Monitor.Exit(StateInfoByTag);
                        }
                    }

                    if (infos != null)
                    {
                        CheckTagsChangedStreamReply reply = new();
                        reply.Info.Add(ConvertProtobuf.ConvertToListStateInfoWithTypeServerProto(infos));
                        await responseStream.WriteAsync(reply);

                        // Entries are disposed only after the reply has been written.
                        foreach (StateInfoWithTypeServer info in infos)
                        {
                            info.Dispose();
                        }

                        infos.Clear();
                    }

                    Thread.Sleep(1);
                }
            }
            catch (Exception e)
            {
                // Failures, including write errors, are logged and swallowed, so the call ends
                // normally.
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Trace, RuntimeSource.GrpcServices, $"CheckTagsChangedStream exception: {e.Message}.\n{e.StackTrace}");
            }
            finally
            {
                // This runs on cancellation and on error alike.
                ClearStateInfoForTag(streamId);
            }
        }
    }
}
