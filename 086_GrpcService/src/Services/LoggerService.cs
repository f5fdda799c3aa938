/*
 * Exposes the program's log messages over gRPC. Output and runtime messages raised through
 * MessageData are passed to LogChanged, which stores them in a shared static queue of capacity
 * 2000 that Register creates; clients poll hasMessages and drain the queue with getMessages.
 * Clients can also send messages in through outputMessage and outputMessage1. UpdateRuntimeLogger
 * applies new logger settings and flags every open CheckLogInformationChangedStream call, which
 * then pushes the current settings to its client. Register must be called before the polling
 * methods use the queue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Extensions.Logging;
using Logger = Kernel.Helpers.Logger;
using MessageData = Kernel.Messages.MessageData;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using RuntimeSource = Kernel.Messages.RuntimeSource;

namespace GrpcService.Services;

public class LoggerService : GrpcProto.Protos.Logger.LoggerBase
{
    private readonly ILogger<LoggerService> _logger;
    /// <summary>
    /// Shared by all service instances. LogChanged fills it and getMessages drains it, both while
    /// holding a lock on the queue itself.
    /// </summary>
    private static RoundQueue<MessageData>? messages;
    /// <summary>
    /// Maps each open stream's id to a pending-change flag. UpdateRuntimeLogger sets the flag to
    /// true, and the stream loop clears it after sending.
    /// </summary>
    private static Dictionary<string, bool>? loggerChangedToken = new Dictionary<string, bool>();

    public LoggerService(ILogger<LoggerService> logger)
    {
        _logger = logger;

        // Output and runtime messages go to LogChanged, which ignores them until Register has
        // created the queue.
        MessageData.RegisterOnOutputMessage(LogChanged);
        MessageData.RegisterOnRuntimeMessage(LogChanged);
    }

    public static void Register()
    {
        // The queue is created before the handlers are registered, so the first message raised
        // after Register is stored.
        messages = new RoundQueue<MessageData>(2000);

        MessageData.RegisterOnOutputMessage(LogChanged);
        MessageData.RegisterOnRuntimeMessage(LogChanged);
    }

    public override Task<hasMessagesReply> hasMessages(hasMessagesRequest request, ServerCallContext context)
    {
        return Task.FromResult(new hasMessagesReply {
                                     HasMessages = messages!.Count > 0
                                 }
        );
    }

    public override Task<getMessagesReply> getMessages(getMessagesRequest request, ServerCallContext context)
    {
        var msgList = Array.Empty<MessageDataProto>();
        try
        {
            lock (messages!)
            {
                // Each call returns at most 100 messages. For example, 250 queued messages come
                // back over three calls as 100, 100 and 50.
                var toTake = Math.Min(100, messages!.Count);
                msgList = new MessageDataProto[toTake];
                for (var i = 0; i < toTake; i++)
                {
                    var tmp = messages.Dequeue();
                    msgList[i] = ConvertProtobuf.ConvertToMessageDataProto(tmp)!;
                }
            }
        }
        catch { }

        return Task.FromResult(new getMessagesReply {
                                     Messages = { msgList }
                                 }
        );
    }

    public override Task<outputMessageReply> outputMessage(outputMessageRequest request, ServerCallContext context)
    {
        Logger.Log(MessageSeverity.Info, request.Message);
        return Task.FromResult(new outputMessageReply());
    }

    public override Task<outputMessage1Reply> outputMessage1(outputMessage1Request request, ServerCallContext context)
    {
        var msg = ConvertProtobuf.ConvertToMessageDataProto(request.Message)!;
        // If conversion yields null, an empty reply is returned and nothing is logged.
        if (msg is null) return Task.FromResult(new outputMessage1Reply());

        if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
        {
            // A message without a RuntimeReference is tagged with GrpcService as its source before
            // it reaches RuntimeLogger.
            if (msg.m_Reference is null or not RuntimeReference)
            {
                msg.m_Reference = new RuntimeReference {
                                      Source = RuntimeSource.GrpcService
                                  };
            }
            RuntimeLogger.Log(msg.m_Severity, msg);
        }
        else
        {
            // Outside runtime mode, the message is logged at Info whatever its own severity is.
            Logger.Log(MessageSeverity.Info, msg);
        }

        return Task.FromResult(new outputMessage1Reply());
    }

    public override Task<UpdateRuntimeLoggerReply> UpdateRuntimeLogger(UpdateRuntimeLoggerRequest request, ServerCallContext context)
    {
        Logger.UpdateRuntimeLogger(request);

        // Only streams registered at this moment are flagged. A stream that registers later starts
        // with its flag set to false.
        lock (loggerChangedToken!)
        {
            foreach (var a in loggerChangedToken.Keys)
            {
                loggerChangedToken[a] = true;
            }
        }

        return Task.FromResult(new UpdateRuntimeLoggerReply());
    }

    private static void LogChanged(object message)
    {
        if (messages is null) return;

        lock (messages)
        {
            messages.RoundlyEnqueue((MessageData)message);
        }
    }

    public override async Task CheckLogInformationChangedStream(CheckLogInformationChangedStreamRequest request, IServerStreamWriter<UpdateRuntimeLoggerRequest> responseStream, ServerCallContext context)
    {
        var id = request.Id;

        try
        {
            if (loggerChangedToken is null) loggerChangedToken = new Dictionary<string, bool>();

            lock (loggerChangedToken)
            {
                // If a client reconnects with the same id, its entry is reused and its flag is
                // reset to false.
                if (!loggerChangedToken.ContainsKey(id))
                    loggerChangedToken.Add(id, false);
                else
                    loggerChangedToken[id] = false;
            }

            while (!context.CancellationToken.IsCancellationRequested)
            {
                bool tmp;
                lock (loggerChangedToken)
                {
                    // A missing id reads as false. Reading and clearing the flag happen under
                    // separate locks.
                    tmp = loggerChangedToken.TryGetValue(id, out var value) && value;
                }
                if (tmp)
                {
                    lock (loggerChangedToken)
                    {
                        loggerChangedToken[id] = false;
                    }

                    var message = Logger.CreateUpdateRuntimeLoggerRequest();
                    await responseStream.WriteAsync(message);
                }

                // The loop checks every 500 ms, so a settings change reaches the client after up
                // to about half a second plus the time to send it.
                Thread.Sleep(500);
            }
        }
        catch { }
        finally
        {
            // The entry is removed when the loop ends through cancellation or an exception, so
            // later updates no longer flag this id.
            lock (loggerChangedToken!)
            {
                if (loggerChangedToken.ContainsKey(id))
                    loggerChangedToken.Remove(id);
            }
        }
    }
}
