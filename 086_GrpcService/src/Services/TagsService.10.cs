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
        static TagsService()
        {
            // Static setup runs once per process before the type is first used. The queues,
            // buffers and callback collection built here are shared by every open call.
            QKFFvOOL10u = false;
            yu4FvX8BDEh = new Dictionary<string, List<StateInfoWithTypeServer>>();
            hdCFvZqLHW3 = new List<string>();
            j6rFvVVjWeU = null;
            KHtFv2kFVVV = null;
            SbJFvJ2KWXq = null;
            i1SFvq3ts9n = null;
            uFoFv7nbXqG = new Dictionary<long, MemoryStream>();
            DyPFvhC2nJL = 0;
            BhmFviCa6Jp = new Dictionary<long, MemoryStream>();
            EKZFvTXa1Xp = 0;
            pjPFv3qLrsm = new Dictionary<TagKey, IEvent>();
            HGSFvEc7t75 = new Dictionary<int, int>();
            YP7FvnRyP6P = 0;
            LXnFvWacame = new TagsEngine();
            OBnFvLCa1Ut = null;
            JhXFvRDRXns = null;
            QEhFv963iKk = null;
            NBrFvQeYJnk = null;
            XOtFvk3JoH6 = null;
            OSBFvaiTotA = null;
            i4RFvvYDcGy = null;
            gacFvGTQkXH = null;
            Yt0FvgsC9mQ = null;
            y4QFv1aPuH7 = null;
            LhuFvcWdj9p = null;
            raHFvt3knrY = null;
            QVMFvjG5uuE = null;
            uvAFvCcdtFw = new PHIObservableCollection<ITagChangedCallback>();
        }

        /// <summary>
        /// Indica que um dos TMs do TR enviados no request sofreu alteração.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="responseStream"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async override Task CheckCommunicationChangedStream(
            CheckCommunicationChangedStreamRequest request,
            IServerStreamWriter<CheckCommunicationChangedStreamReply> responseStream,
            ServerCallContext context)
        {
            // A cancelled call or a failed write ends the stream here. The exception is swallowed,
            // and the method then returns normally.
            try
            {
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    String id = null;
                    lock (hdCFvZqLHW3)
                    {
                        // The loop drains the whole shared list and keeps only the last id taken,
                        // so when several ids are queued in one poll, all but the newest are
                        // dropped without being sent.
                        while (hdCFvZqLHW3.Count > 0)
                        {
                            id = hdCFvZqLHW3[0];
                            hdCFvZqLHW3.Remove(id);
                        }
                    }

                    if (!string.IsNullOrEmpty(id))
                    {
                        CheckCommunicationChangedStreamReply reply = new CheckCommunicationChangedStreamReply()
                        {
                            TmName = id
                        };

                        await responseStream.WriteAsync(reply);
                    }

                    // Thread.Sleep blocks a thread-pool thread for each open stream while it waits
                    // 10 ms between polls, and it does not end early when the call is cancelled.
                    Thread.Sleep(10);
                }
            }
            catch
            {
                //Excecao interna já tratada.
                //Caso ocorra a excecao é possível que o cliente tenha encerrdo a execução.
            }
        }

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
                // No index or removal carries over between passes, so while the id stays in the
                // dictionary, every matching entry is sent again on each pass. When the id is
                // absent, this loop spins with no delay.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    List<StateInfoWithTypeServer> lValues;
                    lock (yu4FvX8BDEh)
                    {
                        // Only the list reference is read under the lock. The loop below then
                        // reads that same list with no lock held, while other code may still be
                        // changing it.
                        lValues = yu4FvX8BDEh.ContainsKey(request.Id) ? yu4FvX8BDEh[request.Id] : null;
                    }

                    if (lValues != null)
                    {
                        int count = 0;
                        // The count is captured once, so entries added to the list during this
                        // pass are not sent until a later pass.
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
                            // Only tags whose name contains "_TM_DOSADOR" are streamed. Null
                            // entries and entries with an empty name are skipped as well.
                            if (!tagName.Contains("_TM_DOSADOR"))
                            {
                                count++;
                                continue;
                            }

                            CheckTagsChangedStreamReply reply = new CheckTagsChangedStreamReply()
                            {
                                TagName = tagName
                            };

                            await responseStream.WriteAsync(reply);
                            // A 10 ms pause follows each reply that is written. A pass that sends
                            // 50 tags therefore takes at least 500 ms.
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
