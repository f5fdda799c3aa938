/*
 * Static helper around a lazily created gRPC logger client, used for reading messages, sending
 * messages, pushing runtime logger settings and subscribing to server-pushed logger changes. Each
 * unary call gets a deadline of commTimeOut milliseconds from the moment it is made. Any failure
 * sets the cached client to null, so the next use of Client builds a new channel.
 * CheckLoggerInfoChanged keeps a stream open and applies each update until
 * CloseCheckLoggerInfoChanged cancels it or the stream fails.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Grpc.Core;

namespace Kernel.AppClient
{
    public abstract class LoggerServiceClientHelper
    {
        //gRPC チャンネル・クライアント
        private static GrpcProto.Protos.Logger.LoggerClient client;
        //通信タイムアウト
        private static int commTimeOut = 60000;

        public static GrpcProto.Protos.Logger.LoggerClient Client
        {
            get
            {
                // The client is built on first access; the catch blocks below null it so a broken
                // channel is replaced on the next call.
                if (client == null)
                {
                    client = new GrpcProto.Protos.Logger.LoggerClient(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));
                }
                return client;
            }
        }

        public static Kernel.Messages.MessageData[] getMessages()
        {
            try
            {
                // The deadline is computed per call, so a call made at time t fails if it has not
                // finished by t plus 60000 ms, that is 60 seconds.
                return Helpers.ProtobufConverter.ConvertToMessageDatasProto(Client.getMessages(new GrpcProto.Protos.getMessagesRequest(), deadline: DateTime.UtcNow.AddMilliseconds(commTimeOut)).Messages.ToArray());
            }
            catch (Exception ex)
            {
                client = null;
                // Callers get null instead of an exception on failure or timeout.
                return null;
            }
        }

        public static void outputMessage(string message)
        {
            try
            {
                Client.outputMessage(new GrpcProto.Protos.outputMessageRequest { Message = message }, deadline: DateTime.UtcNow.AddMilliseconds(commTimeOut));
            }
            catch (Exception ex)
            {
                client = null;
            }
        }

        public static void outputMessage(Kernel.Messages.MessageData message)
        {
            try
            {
                Client.outputMessage1(new GrpcProto.Protos.outputMessage1Request { Message = Helpers.ProtobufConverter.ConvertToMessageDataProto(message) }, deadline: DateTime.UtcNow.AddMilliseconds(commTimeOut));
            }
            catch (Exception ex)
            {
                client = null;
            }
        }
        public static void UpdateRuntimeLogger()
        {
            try
            {
                var request = Helpers.Logger.CreateUpdateRuntimeLoggerRequest();
                Client.UpdateRuntimeLogger(request, deadline: DateTime.UtcNow.AddMilliseconds(commTimeOut));
            }
            catch
            {
                client = null;
            }
        }

        /// <summary>
        /// This token is shared with CloseCheckLoggerInfoChanged; each subscription creates a new
        /// one, replacing any earlier one.
        /// </summary>
        private static System.Threading.CancellationTokenSource CallbackToken;
        /// <summary>
        /// ロガーのステータスをチェックする。サーバーから自発的におくられてくる。
        /// </summary>
        public async static void CheckLoggerInfoChanged()
        {
            try
            {
                CallbackToken = new System.Threading.CancellationTokenSource();
                using var call = Client.CheckLogInformationChangedStream(new GrpcProto.Protos.CheckLogInformationChangedStreamRequest() { Id = Kernel.Tag.ViewerTagManager.Id.ToString() },cancellationToken: CallbackToken.Token);
                try
                {
                    await foreach (var plant in call.ResponseStream.ReadAllAsync())
                    {
                        if (CallbackToken != null && CallbackToken.IsCancellationRequested)
                        {
                            // Throwing sends control to the inner catch, which tears down the
                            // subscription.
                            CallbackToken.Token.ThrowIfCancellationRequested();
                        }
                        Helpers.Logger.UpdateRuntimeLogger(plant);
                    }
                }
                catch
                {
                    // Any stream error, including cancellation, disposes the call and clears the
                    // token and client, so a later subscription starts from a fresh channel.
                    call?.Dispose();
                    CallbackToken = null;
                    client = null;
                }
            }
            catch
            {
            }
        }

        public static void CloseCheckLoggerInfoChanged()
        {
            // If no subscription is active or it already failed, the token is null and this does
            // nothing.
            if (CallbackToken != null)
            {
                CallbackToken.Cancel();
            }
        }
    }
}
