/*
 * Serves logging over gRPC by collecting messages raised through MessageData callbacks into a
 * shared static bounded queue, which clients poll with hasMessages and drain in batches with
 * getMessages. Incoming messages are passed to the runtime logger or the kernel logger, depending
 * on whether the program is in runtime mode. UpdateRuntimeLogger applies new settings and flags
 * every open CheckLogInformationChangedStream call, and each of those calls then pushes the
 * current settings to its client. Register must run to create the queue, and until then
 * DisplayMessage discards messages.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Grpc.Core;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Recipes;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public class LoggerService : GrpcProto.Protos.Logger.LoggerBase
    {
        private readonly ILogger<LoggerService> _logger;

        /// <summary>
        /// Shared by all service instances, and created with capacity 2000 only in Register.
        /// </summary>
        private static RoundQueue<MessageData> _queue;
        /// <summary>
        /// Maps each streaming client id to a pending-update flag, where true means the settings
        /// changed since that stream last sent them.
        /// </summary>
        private static Dictionary<string, bool> _OpenedStreams = new Dictionary<string, bool>();

        public LoggerService(ILogger<LoggerService> logger)
        {
            _logger = logger;

            // Both callbacks route into DisplayMessage, so output and runtime messages end up in
            // the same shared queue.
            MessageData.RegisterOnOutputMessage(new MessageData.OutputMessage(DisplayMessage));
            MessageData.RegisterOnRuntimeMessage(new MessageData.RuntimeMessage(DisplayMessage));
        }

        public static void Register()
        {
            _queue = new RoundQueue<MessageData>(2000);
            MessageData.RegisterOnOutputMessage(new MessageData.OutputMessage(DisplayMessage));
            MessageData.RegisterOnRuntimeMessage(new MessageData.RuntimeMessage(DisplayMessage));
        }

        public override Task<hasMessagesReply> hasMessages(hasMessagesRequest request, ServerCallContext context)
        {
            return Task.FromResult(new hasMessagesReply
            {
                HasMessages = _queue.Count > 0
            });
        }

        public override Task<getMessagesReply> getMessages(getMessagesRequest request, ServerCallContext context)
        {
            MessageDataProto[] messages = new MessageDataProto[0];

            lock (_queue)
            {
                // Caps each reply at 100 messages, so 250 queued messages are drained over three
                // calls returning 100, 100 and 50.
                int count = Math.Min(100, _queue.Count);
                messages = new MessageDataProto[count];
                for (int i = 0; i < count; i++)
                {
                    MessageData message = _queue.Dequeue();
                    messages[i] = message.ConvertToMessageDataProto();
                }
            }

            return Task.FromResult(new getMessagesReply
            {
                Messages = { messages }
            });
        }

        public override Task<outputMessageReply> outputMessage(outputMessageRequest request, ServerCallContext context)
        {
            Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, request.Message);
            return Task.FromResult(new outputMessageReply
            {
            });
        }

        public override Task<outputMessage1Reply> outputMessage1(outputMessage1Request request, ServerCallContext context)
        {
            MessageData message = request.Message.ConvertToMessageDataProto();

            if (message != null)
            {
                // In runtime mode, a message without a RuntimeReference is tagged as coming from
                // the Driver and logged at its own severity. Otherwise it is logged at Info.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (message.m_Reference == null ||
                        message.m_Reference is not RuntimeReference)
                    { message.m_Reference = new RuntimeReference() { Source = RuntimeSource.Driver }; }

                    RuntimeLogger.Log(message.m_Severity, message);
                }
                else
                {
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, message);
                }
            }
            return Task.FromResult(new outputMessage1Reply
            {
            });
        }

        public override Task<UpdateRuntimeLoggerReply> UpdateRuntimeLogger(UpdateRuntimeLoggerRequest request, ServerCallContext context)
        {
            Kernel.Helpers.Logger.UpdateRuntimeLogger(request);

            // Sets the flag on every registered stream, so each polling loop sends one update on
            // its next pass.
            lock (_OpenedStreams)
            {
                foreach (var key in _OpenedStreams.Keys)
                {
                    _OpenedStreams[key] = true;
                }
            }

            return Task.FromResult(new UpdateRuntimeLoggerReply
            {
            });
        }

        private static void DisplayMessage(object obj)
        {
            // Messages raised before Register creates the queue are dropped here.
            if (_queue == null)
            {
                return;
            }

            lock (_queue)
            {
                _queue.RoundlyEnqueue((MessageData)obj);
            }
        }

        public override async Task CheckLogInformationChangedStream(CheckLogInformationChangedStreamRequest request, IServerStreamWriter<UpdateRuntimeLoggerRequest> responseStream, ServerCallContext context)
        {
            string id = request.Id;

            try
            {
                // Any exception, including a failed write, is swallowed, so the call ends normally
                // and the finally block still unregisters the id.
                try
                {
                    if (_OpenedStreams == null)
                    {
                        _OpenedStreams = new Dictionary<string, bool>();
                    }

                    var _OpenedStreams_ = _OpenedStreams;

                    lock (_OpenedStreams_)
                    {
                        // A client reconnecting with an id that is already registered has its flag
                        // reset, so it does not receive a stale pending update.
                        if (!_OpenedStreams.ContainsKey(id))
                        {
                            _OpenedStreams.Add(id, false);
                        }
                        else
                        {
                            _OpenedStreams[id] = false;
                        }
                    }

                    // Polls the flag every 500 ms until the client cancels. Thread.Sleep blocks
                    // the thread for that time instead of yielding.
                    while (!context.CancellationToken.IsCancellationRequested)
                    {
                        bool changed;
                        lock (_OpenedStreams)
                        {
                            changed = _OpenedStreams.TryGetValue(id, out bool value) && value;
                        }
                        if (changed)
                        {
                            // The flag is cleared before the write, so a settings change that
                            // arrives during the write sets it again and causes a further send.
                            lock (_OpenedStreams)
                            {
                                _OpenedStreams[id] = false;
                            }

                            var message = Kernel.Helpers.Logger.CreateUpdateRuntimeLoggerRequest();

                            await responseStream.WriteAsync(message);
                        }

                        Thread.Sleep(500);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                // Removing the id stops UpdateRuntimeLogger from flagging a stream that has
                // closed.
                var _OpenedStreams_ = _OpenedStreams;

                lock (_OpenedStreams_)
                {
                    if (_OpenedStreams.ContainsKey(id))
                    {
                        _OpenedStreams.Remove(id);
                    }
                }
            }
        }
    }
}
