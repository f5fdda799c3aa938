/*
 * Wraps calls to a gRPC logger service in static methods that share one lazily created client.
 * Each unary call uses a deadline of the current UTC time plus the shared timeout. Any exception
 * discards the cached client, so the next read of Client builds a new channel. A separate
 * streaming watcher receives change notices for this viewer's Id and applies each one to the
 * runtime logger until the stream ends or the shared token source is cancelled.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Linq;
using System.Threading;

namespace Kernel.AppClient
{
    /// <summary>
    /// Logger service 클라이언트의 호출기.
    /// </summary>
    public abstract class LoggerServiceClientHelper
    {
        #region Field

        /// <summary>
        /// Logger service 클라이언트.
        /// </summary>
        private static GrpcProto.Protos.Logger.LoggerClient LoggerClient = null;

        /// <summary>
        /// Logger service가 정상인지 판단하는 기준이 되는 timeout.
        /// </summary>
        private static int timeout = 60000;

        /// <summary>
        /// CheckLoggerInfoChanged 메소드 실행을 취소하기 위한 CancellationTokenSource.
        /// </summary>
        private static CancellationTokenSource cancellationTokenSource = null;

        #endregion


        #region Properties

        /// <summary>
        /// Logger service 클라이언트.
        /// </summary>
        public static GrpcProto.Protos.Logger.LoggerClient Client
        {
            get
            {
                // Creates the client on first use, or again after a failed call has set the field
                // to null.
                if (LoggerClient == null)
                    LoggerClient = new GrpcProto.Protos.Logger.LoggerClient(GrpcCertificateHelper.CreateGrpcChannel(false));

                return LoggerClient;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// 정적 초기화자.
        /// </summary>
        static LoggerServiceClientHelper()
        {
            // The fields are already null at this point; these assignments make the starting state
            // explicit.
            LoggerClient = null;

            cancellationTokenSource = null;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Logger service로부터 메시지 데이터 리스트를 가져온다.
        /// </summary>
        /// <returns>메시지 데이터 리스트.</returns>
        public static MessageData[] getMessages()
        {
            try
            {
                // The deadline is absolute, not a duration: with the 60000 ms timeout, a call
                // started at 12:00:00 UTC must finish by 12:01:00 UTC or it fails.
                DateTime deadline = DateTime.UtcNow;
                // Reads the property once into a local, so this call keeps the same instance even
                // if another call clears the field meanwhile.
                GrpcProto.Protos.Logger.LoggerClient Client = LoggerServiceClientHelper.Client;

                getMessagesRequest request = new getMessagesRequest();
                // A blocking call; the caller's thread waits up to the deadline for the reply.
                MessageDataProto[] messageDataProtos = Client.getMessages(request, null, deadline.AddMilliseconds(LoggerServiceClientHelper.timeout)).Messages.ToArray();
                return ProtobufConverter.ConvertToMessageDatasProto(messageDataProtos);
            }
            catch (Exception ee)
            {
                // A null return is the only failure signal to callers. Clearing the client forces
                // the next call to reconnect.
                LoggerServiceClientHelper.LoggerClient = null;
                return null;
            }
        }

        /// <summary>
        /// Logger service로 메시지를 송신한다.
        /// </summary>
        /// <param name="message">메시지</param>
        public static void outputMessage(string message)
        {
            try
            {
                DateTime deadline = DateTime.UtcNow;
                GrpcProto.Protos.Logger.LoggerClient Client = LoggerServiceClientHelper.Client;

                outputMessageRequest request = new outputMessageRequest()
                {
                    Message = message
                };

                // The reply is ignored, so success and failure look the same to the caller except
                // for the reset client.
                Client.outputMessage(request, null, deadline.AddMilliseconds(LoggerServiceClientHelper.timeout));
            }
            catch (Exception ee)
            {
                LoggerServiceClientHelper.LoggerClient = null;
            }
        }

        /// <summary>
        /// Logger service로 메시지를 송신한다.
        /// </summary>
        /// <param name="message">MessageData 타입 객체.</param>
        public static void outputMessage(MessageData message)
        {
            try
            {
                DateTime deadline = DateTime.UtcNow;
                GrpcProto.Protos.Logger.LoggerClient Client = LoggerServiceClientHelper.Client;

                outputMessage1Request request = new outputMessage1Request()
                {
                    Message = message.ConvertToMessageDataProto()
                };

                Client.outputMessage1(request, null, deadline.AddMilliseconds(LoggerServiceClientHelper.timeout));
            }
            catch (Exception ee)
            {
                LoggerServiceClientHelper.LoggerClient = null;
            }
        }

        /// <summary>
        /// Logger service 측으로 실행 중인 logger 정보를 업데이트여부를 전달한다.
        /// </summary>
        public static void UpdateRuntimeLogger()
        {
            try
            {
                // The request is built before the client is read, so an error while building it
                // also resets the client.
                UpdateRuntimeLoggerRequest request = Kernel.Helpers.Logger.CreateUpdateRuntimeLoggerRequest();
                GrpcProto.Protos.Logger.LoggerClient Client = LoggerServiceClientHelper.Client;

                DateTime deadline = DateTime.UtcNow;
                Client.UpdateRuntimeLogger(request, null, deadline.AddMilliseconds(LoggerServiceClientHelper.timeout));
            }
            catch
            {
                LoggerServiceClientHelper.LoggerClient = null;
            }
        }

        /// <summary>
        /// Logger service에 Logger 정보 변경 여부와 관련된 stream을 요청한다.
        /// 해당 stream이 반환해주는 Logger 정보 변경 여부를 감지한다.
        /// Logger 정보가 변경되면 실제 Logger 정보를 갱신한다. 
        /// </summary>
        public static async void CheckLoggerInfoChanged()
        {
            try
            {
                // Each call replaces any earlier token source. CloseCheckLoggerInfoChanged only
                // reaches the one created last.
                cancellationTokenSource = new();
                GrpcProto.Protos.Logger.LoggerClient Client = LoggerServiceClientHelper.Client;

                CheckLogInformationChangedStreamRequest request = new CheckLogInformationChangedStreamRequest()
                {
                    Id = ViewerTagManager.Id.ToString()
                };

                // No deadline is passed, so the stream stays open until the server completes it,
                // the call fails, or the token is cancelled.
                using var streamingCall = Client.CheckLogInformationChangedStream(request, null, default, cancellationTokenSource.Token);
                // When the server completes the stream, the loop ends without an exception, and
                // the token source stays set.
                while (await streamingCall.ResponseStream.MoveNext())
                {
                    // This check runs only after a new message arrives. Because the token is also
                    // passed to the call, cancelling usually makes MoveNext throw first.
                    if(cancellationTokenSource is not null)
                    {
                        if (cancellationTokenSource.IsCancellationRequested)
                        {
                            CancellationToken cct = cancellationTokenSource.Token;
                            // Throws on purpose so the catch runs the same cleanup as a failed
                            // stream.
                            cct.ThrowIfCancellationRequested();
                        }
                    }

                    Kernel.Helpers.Logger.UpdateRuntimeLogger(streamingCall.ResponseStream.Current);
                }
            }
            catch
            {
                // Clearing the token source makes a later Close a no-op until the watcher is
                // started again.
                cancellationTokenSource = null;
                LoggerClient = null;
            }
        }

        /// <summary>
        /// CheckLoggerInfoChanged 메소드 실행을 취소한다.
        /// </summary>
        public static void CloseCheckLoggerInfoChanged()
        {
            // Nothing to cancel if the watcher was never started or a failure already cleared the
            // source.
            if (cancellationTokenSource is null) return;

            cancellationTokenSource.Cancel();
        }

        #endregion
    }
}
