/*
 * Exposes tag settings over gRPC and streams the names of pending tags. The unary methods pass
 * request fields straight to SVTags and wrap the result: a get reports HasError when SVTags
 * returns null, and a set returns SVTags' boolean as Ok. The streaming method takes names off the
 * front of PendingTags, one at a time, until the call is cancelled or a write fails.
 */
using Grpc.Core;
using GrpcProto.Protos;
using ZentaDex.Libs;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        public override Task<GetAlarmConfigReply> GetAlarmConfig(GetAlarmConfigRequest request, ServerCallContext context)
        {
            var config = SVTags.GetAlarmConfig(request.DocName);
            // A null result is sent as HasError with an empty Config, so clients must test
            // HasError before reading Config.
            if (config == null)
                return Task.FromResult(new GetAlarmConfigReply() { HasError = true });

            // Config is a read-only repeated field, so it is filled through a collection
            // initializer rather than assigned.
            return Task.FromResult(new GetAlarmConfigReply() { Config = { config }, HasError = false });
        }

        public override Task<SetAlarmConfigReply> SetAlarmConfig(SetAlarmConfigRequest request, ServerCallContext context)
        {
            // Only the boolean from SVTags reaches the client; no error detail is returned.
            var ok = SVTags.SetAlarmConfig(request.DocName, request.SaveType, request.ConnItem);

            return Task.FromResult(new SetAlarmConfigReply() { Ok = ok });
        }

        public override Task<GetSaveHistReply> GetSaveHist(GetSaveHistRequest request, ServerCallContext context)
        {
            var config = SVTags.GetSaveHist(request.TagName);
            if (config == null)
                return Task.FromResult(new GetSaveHistReply() { HasError = true });

            return Task.FromResult(new GetSaveHistReply() { Config = { config }, HasError = false });
        }

        public override Task<SetSaveHistReply> SetSaveHist(SetSaveHistRequest request, ServerCallContext context)
        {
            var ok = SVTags.SetSaveHist(request.TagName, request.SaveAlarmHist, request.DaysToKeep);

            return Task.FromResult(new SetSaveHistReply() { Ok = ok });
        }

        /// <summary>
        /// 서버 스트리밍 방식에서는 요청받는 메시지가 해당 예시에서는 "CheckCommunicationChangedStreamRequest" 입니다.
        /// 클라이언트가 요청받는 데이터 스트림이 끝날때까지 메시지를 기다림
        /// </summary>
        public override async Task CheckCommunicationChangedStream(CheckCommunicationChangedStreamRequest request, IServerStreamWriter<CheckCommunicationChangedStreamReply> responseStream, ServerCallContext context)
        {
            try
            {
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    // The lock is taken on this captured list reference, and both the count check
                    // and the removal happen inside it, so another caller holding the same lock
                    // cannot take the same name in between.
                    List<string> dicTmp = PendingTags;
                    string tn = null;

                    lock (dicTmp)
                    {
                        if (PendingTags.Count > 0)
                        {
                            tn = PendingTags[0];
                            PendingTags.Remove(tn);
                        }
                    }

                    // tn stays null when the list was empty, and nothing is sent on that pass.
                    if (!string.IsNullOrEmpty(tn))
                    {
                        var reply = new CheckCommunicationChangedStreamReply()
                        {
                            TmName = tn
                        };

                        try
                        {
                            await responseStream.WriteAsync(reply);
                        }
                        catch
                        {
                            // The name was not delivered, so it goes back to the front of the queue.
                            lock (dicTmp)
                            {
                                PendingTags.Insert(0, tn);
                            }
                            // Rethrowing leaves the loop, and the outer catch swallows the
                            // exception, so the call ends without an error while the name waits at
                            // the front for the next reader.
                            throw;
                        }
                    }
                    // This 10 ms pause on each pass limits busy polling of an empty list;
                    // Thread.Sleep blocks the thread rather than yielding it as an await would.
                    Thread.Sleep(10);
                }
            }
            catch
            {
            }
        }
    }
}
