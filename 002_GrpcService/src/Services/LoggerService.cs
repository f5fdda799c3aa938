/*
 * Bridges in-process logging and gRPC clients in both directions. Messages raised through the
 * MessageData output and runtime hooks are buffered in a static bounded queue that clients poll
 * with hasMessages and drain in batches with getMessages, while outputMessage and outputMessage1
 * let clients push messages into the local loggers. Register must run first, because OutputMessage
 * skips messages while the queue is null and hasMessages and getMessages use it directly. Runtime
 * logger setting changes made through UpdateRuntimeLogger reach clients by flagging each
 * identifier held by an open CheckLogInformationChangedStream call, which polls its flag and
 * streams the new settings.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Logger = Kernel.Helpers.Logger;

namespace GrpcService.Services;

public class LoggerService : GrpcProto.Protos.Logger.LoggerBase
{
    private readonly ILogger<LoggerService> _logger;
    /// <summary>
    /// Shared by all service instances; created with a capacity of 2000 by Register and locked
    /// around enqueue and dequeue.
    /// </summary>
    private static RoundQueue<MessageData> _queue;
    /// <summary>
    /// Maps each open change stream's Id to whether new runtime logger settings are waiting to be
    /// sent to it.
    /// </summary>
    private static Dictionary<string, bool> _hasRuntimeLoggerInformationChanged = new Dictionary<string, bool> ();
    /// <summary>
    /// Each construction registers OutputMessage on both hooks again, in addition to the
    /// registration done by Register.
    /// </summary>
    public LoggerService(ILogger<LoggerService> logger)
    {
        _logger = logger;
        MessageData.RegisterOnOutputMessage(OutputMessage);
        MessageData.RegisterOnRuntimeMessage(OutputMessage);
    }

    public static void Register()
    {
        _queue = new RoundQueue<MessageData>(2000);
        MessageData.OutputMessage registerOnOutput = OutputMessage;
        MessageData.RegisterOnOutputMessage(registerOnOutput);
        MessageData.RuntimeMessage registerOnRuntime = OutputMessage;
        MessageData.RegisterOnRuntimeMessage(registerOnRuntime);
    }

    /// <summary>
    /// Reads Count without taking the queue lock, so the answer is only a snapshot.
    /// </summary>
    public override Task<hasMessagesReply> hasMessages(hasMessagesRequest request, ServerCallContext context)
    {
        return Task.FromResult(new hasMessagesReply
        {
            HasMessages = _queue.Count > 0
        });
    }

    /// <summary>
    /// Dequeues at most 100 messages per call, so a full queue of 2000 takes 20 calls to drain; an
    /// exception is swallowed and the reply uses the array as built so far.
    /// </summary>
    public override Task<getMessagesReply> getMessages(getMessagesRequest request, ServerCallContext context)
    {
        MessageDataProto[] messages = new MessageDataProto[0];
        try
        {
            lock (_queue)
            {
                int count = Math.Min(100, _queue.Count);
                messages = new MessageDataProto[count];
                for (int i = 0; i < count; i++)
                {
                    MessageData message = _queue.Dequeue();
                    messages[i] = ConvertProtobuf.ConvertToMessageDataProto(message);
                }
            }
        }
        catch { }
        return Task.FromResult(new getMessagesReply
        {
            Messages = { messages }
        });
    }

    public override Task<outputMessageReply> outputMessage(outputMessageRequest request, ServerCallContext context)
    {
        Logger.Log(LogLevel.MessageSeverity.INFO, request.Message);
        return Task.FromResult(new outputMessageReply
        {
        });
    }

    /// <summary>
    /// Messages whose conversion yields null are ignored and still get an empty reply.
    /// </summary>
    public override Task<outputMessage1Reply> outputMessage1(outputMessage1Request request, ServerCallContext context)
    {
        MessageData m = ConvertProtobuf.ConvertToMessageDataProto(request.Message);
        if (m != null)
        {
            if (RuntimeConfiguration.Program.IsRuntime)
            {
                // In runtime mode, a message without a RuntimeReference is tagged with source PHI2
                // before logging.
                if(m.m_Reference == null || m.m_Reference is not RuntimeReference)
                {
                    m.m_Reference = new RuntimeReference()
                    {
                        Source = RuntimeSource.PHI2
                    };
                }
                // Runtime logging keeps the message's own severity, while the non-runtime branch
                // always logs at INFO.
                RuntimeLogger.Log(m.m_Severity, m);
            }
            else
            {
                Logger.Log(LogLevel.MessageSeverity.INFO, m);
            }
        }
        return Task.FromResult(new outputMessage1Reply
        {
        });
    }

    public override Task<UpdateRuntimeLoggerReply> UpdateRuntimeLogger(UpdateRuntimeLoggerRequest request, ServerCallContext context)
    {
        Logger.UpdateRuntimeLogger(request);
        // Setting every registered flag under the lock lets each open stream pick up the change on
        // its next poll.
        lock( _hasRuntimeLoggerInformationChanged )
        {
            foreach(string identifier in _hasRuntimeLoggerInformationChanged.Keys)
            {
                _hasRuntimeLoggerInformationChanged[identifier] = true;
            }
        }
            
        return Task.FromResult(new UpdateRuntimeLoggerReply()
        {
        });
    }

    /// <summary>
    /// Handler for both MessageData hooks; messages raised before Register has created the queue
    /// are not stored.
    /// </summary>
    private static void OutputMessage(MessageData m)
    {
        if (_queue != null)
        {
            lock (_queue)
            {
                _queue.RoundlyEnqueue(m);
            }
        }
    }

    /// <summary>
    /// Streams a fresh settings request to one client whenever UpdateRuntimeLogger flags its Id. A
    /// second stream with an already registered Id shares and resets the same entry, and whichever
    /// stream ends first removes it.
    /// </summary>
    public override async Task CheckLogInformationChangedStream(CheckLogInformationChangedStreamRequest request, IServerStreamWriter<UpdateRuntimeLoggerRequest> responseStream,
        ServerCallContext context)
    {
        var identifier = request.Id;
        try
        {
            if (_hasRuntimeLoggerInformationChanged == null)
            {
                _hasRuntimeLoggerInformationChanged = new Dictionary<string, bool>();
            }

            lock (_hasRuntimeLoggerInformationChanged)
            {
                if (!_hasRuntimeLoggerInformationChanged.ContainsKey(identifier))
                {
                    _hasRuntimeLoggerInformationChanged[identifier] = false;
                }
                else
                {
                    _hasRuntimeLoggerInformationChanged[identifier] = false;
                }
            }

            // Polls every 500 ms until the call is cancelled; any exception, including a failed
            // write, ends the loop silently.
            while (true)
            {
                if (context.CancellationToken.IsCancellationRequested)
                {
                    break;
                }

                bool changed;
                lock (_hasRuntimeLoggerInformationChanged)
                {
                    changed = _hasRuntimeLoggerInformationChanged.TryGetValue(identifier, out bool value) && value;
                }
                if (changed)
                {
                    // The flag is cleared before the settings are read and written, so an update
                    // arriving meanwhile sets it again and is sent on a later poll.
                    lock (_hasRuntimeLoggerInformationChanged)
                    {
                        _hasRuntimeLoggerInformationChanged[identifier] = false;
                    }

                    var lm = Logger.CreateUpdateRuntimeLoggerRequest();
                    await responseStream.WriteAsync(lm);
                }

                Thread.Sleep(500);
            }
        }
        catch
        {
        }
        finally
        {
            // Removing the entry stops UpdateRuntimeLogger from flagging an Id that no longer has
            // a stream.
            if (_hasRuntimeLoggerInformationChanged != null)
            {
                lock (_hasRuntimeLoggerInformationChanged)
                {
                    _hasRuntimeLoggerInformationChanged.Remove(identifier);
                }
            }
        }
    }
}
