/*
 * Two fire-and-forget loops consume server-streaming gRPC calls, keyed by the viewer's id, and
 * hand each reply to the engine's callbacks. The tag stream runs once: it records a cancellation
 * source and an open flag, then forwards each changed tag state. The communication stream
 * reconnects repeatedly until the engine is asked to stop, forwarding each online/offline value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Grpc.Core;
using Grpc.Core.Logging;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        public async void ProcessEventTagStreamAsync(ITagChangedCallback callback)
        {
            try
            {
                // A fresh source is stored in the field on each run, so cancelling that field's
                // token ends this call; the reads below pass no token of their own and depend on
                // the call's token.
                this.RcBqpFwBLd = new CancellationTokenSource();
                using (var call = this.V6tqqqBjpt.CheckTagsChangedStream(new CheckTagsChangedStreamRequest { Id = ViewerTagManager.Id.ToString() }, cancellationToken: this.RcBqpFwBLd.Token))
                {
                    // The flag stays true while the stream is open and is cleared once it ends or
                    // fails.
                    this.L2sqBJIPFn = true;
                    this.CheckCommunicationTagsIsOnline();
                    IAsyncEnumerable<CheckTagsChangedStreamReply>? asyncEnumerable = call.ResponseStream.ReadAllAsync(cancellationToken: default(CancellationToken));
                    IAsyncEnumerator<CheckTagsChangedStreamReply>? enumerator = null;
                    try
                    {
                        enumerator = asyncEnumerable.GetAsyncEnumerator(cancellationToken: default(CancellationToken));
                        while (await enumerator.MoveNextAsync())
                        {
                            // One reply can carry several states; a null conversion result skips
                            // the whole reply.
                            List<StateInfoWithTypeServer>? listStates = enumerator.Current.Info.ToList().ConvertToListStateInfoWithTypeServer();
                            if (listStates != null)
                            {
                                foreach (StateInfoWithTypeServer state in listStates)
                                {
                                    this.ProcessTagChangedCallback(state);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            await enumerator.DisposeAsync();
                        }
                    }
                }
            }
            catch { }
            // All exceptions, cancellation included, are swallowed above, so this reset runs
            // whether the stream completed or threw.
            this.L2sqBJIPFn = false;
        }

        public async void ProcessCommunicationStatusTagStreamAsync(ITagChangedCallback callback)
        {
            // A stream that ends normally and one that throws both lead to a one-second pause,
            // then a new call.
            while (this.StopEngineRequired != true)
            {
                try
                {
                    using (var call = this.V6tqqqBjpt.CheckCommunicationChangedStream(new CheckCommunicationChangedStreamRequest { Id = ViewerTagManager.Id.ToString() }))
                    {
                        await foreach (var bit in call.ResponseStream.ReadAllAsync())
                        {
                            bool communicationIsOnline = bit.Value;
                            ProcessCommunicationTagChangedCallback(communicationIsOnline);
                        }
                    }
                }
                catch { }
                // Thread.Sleep blocks the current thread rather than awaiting.
                Thread.Sleep(1000);
            }
        }
    }
}
