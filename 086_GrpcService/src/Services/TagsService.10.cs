/*
 * Streams tag names to a gRPC client until the call is cancelled. On each pass it looks up the
 * list registered for the request's Id in the shared dictionary yu4FvX8BDEh, taking a lock on it
 * for the lookup. It writes one reply for each entry whose tag name contains "_TM_DOSADOR" and
 * skips null entries and empty names. Every pass resends all matching entries, pausing 10 ms after
 * each write. Any exception, such as a failed write, ends the stream silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel;
using System.Threading;
using System.IO.Compression;
using ServiceCommonTypes.Tags;
using Google.Protobuf;
using Kernel.Collections;
using Kernel.Tag;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Indica que um dos TVs do TR enviados no request sofrou alteração.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="responseStream"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async override Task CheckTagsChangedStream(
            CheckTagsChangedStreamRequest request,
            IServerStreamWriter<CheckTagsChangedStreamReply> responseStream,
            ServerCallContext context)
        {
            try
            {
                string tagName;
                // The token is checked only between passes, so a pass already under way runs to
                // its end or fails on a write.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    List<StateInfoWithTypeServer> lValues;
                    // The lock covers only the lookup; the returned list is then read outside it.
                    lock (yu4FvX8BDEh)
                    {
                        lValues = yu4FvX8BDEh.ContainsKey(request.Id) ? yu4FvX8BDEh[request.Id] : null;
                    }

                    if (lValues != null)
                    {
                        int count = 0;
                        // max is taken once, so entries added during a pass are sent on the next
                        // pass.
                        int max = lValues.Count;

                        while (count < max)
                        {
                            StateInfoWithTypeServer stateInfo = lValues[count];
                            if(stateInfo == null)
                            {
                                count++;
                                continue;
                            }
                            tagName = stateInfo.TagName;
                            if (string.IsNullOrEmpty(tagName))
                            {
                                count++;
                                continue;
                            }
                            // The match is ordinal and case-sensitive: "TQ1_TM_DOSADOR" passes,
                            // "tq1_tm_dosador" does not.
                            if (!tagName.Contains("_TM_DOSADOR"))
                            {
                                count++;
                                continue;
                            }

                            CheckTagsChangedStreamReply reply = new CheckTagsChangedStreamReply()
                            {
                                TagName = tagName
                            };

                            // Each write is awaited before the next, because the stream allows
                            // only one pending write at a time.
                            await responseStream.WriteAsync(reply);
                            await Task.Delay(10);
                            count++;
                        }
                    }                   
                }
            }
            catch
            {
                //Excecao interna já tratada.
                //Caso ocorra a excecao é possível que o cliente tenha encerrdo a execução.
            }
        }
    }
}
