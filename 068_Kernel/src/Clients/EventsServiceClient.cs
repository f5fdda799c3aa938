/*
 * Wraps a generated gRPC Events client so callers can save and remove events and query or create
 * triggers by name and alias. Each method builds a request, sends it through the shared client and
 * turns the reply into a bool or a string list. The client and its channel are made on first use
 * of Client and reused by every later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using static GrpcProto.Protos.Events;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients;

/// <summary>
/// Microservizio -> Kernel : inoltra richieste gRPC al Kernel del microservizio destinatario
/// </summary>
public class EventsServiceClient
{
    private EventsClient? _Client;

    /// <summary>
    /// The first read builds the channel with GrpcCertificateHelper.CreateGrpcChannel(false) and
    /// caches the EventsClient in _Client, so later calls share one connection.
    /// </summary>
    public EventsClient Client
    {
        get
        {
            if (_Client == null)
            {
                var channel = GrpcCertificateHelper.CreateGrpcChannel(false);
                _Client = new EventsClient(channel);
            }

            return _Client;
        }
    }

    #region Singleton

    private static EventsServiceClient? _Istance;

    #endregion

    #region Events

    #region SaveEvent

    public bool SaveEvent(string name, string alias, Int32 type, Int32 actionType, string actionValue, string parameter)
    {
        try
        {
            var reply = Client.SaveEvent(new SaveEventRequest()
            {
                Name = name,
                Alias = alias,
                Type = type,
                ActionType = actionType,
                ActionValue = actionValue,
                Parameter = parameter
            }, null, DateTime.UtcNow.AddMilliseconds(60000));
            return reply.Success;
        }
        catch (Exception e)
        {
            // Any failure, including a passed deadline, is logged under
            // "EventsServiceClient.SaveEvent" and turned into false, so callers see a refused save
            // and a transport error the same way.
            Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(EventsServiceClient) + "." + nameof(SaveEvent));
            return false;
        }
    }

    #endregion

    #region RemoveEvent

    public bool RemoveEvent(string name, string alias)
    {
        try
        {
            var reply = Client.RemoveEvent(new RemoveEventRequest()
            {
                Name = name,
                Alias = alias
            }, null, DateTime.UtcNow.AddMilliseconds(60000));
            return reply.Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(EventsServiceClient) + "." + nameof(RemoveEvent));
            return false;
        }
    }

    #endregion

    #region GetTriggerHeader

    public List<string> GetTriggerHeader(string name)
    {
        // Unlike SaveEvent and RemoveEvent, this call sets no deadline and catches nothing, so RPC
        // failures reach the caller as exceptions.
        var reply = Client.GetTriggerHeader(new GetTriggerHeaderRequest()
        {
            Name = name
        });
        // ToList copies the reply's repeated field into a new list.
        return reply.TriggerHeader.ToList();
    }

    #endregion

    #region GetTriggerInfo

    public List<string> GetTriggerInfo(string name, string alias)
    {
        var reply = Client.GetTriggerInfo(new GetTriggerInfoRequest()
        {
            Name = name,
            Alias = alias
        });
        return reply.TriggerInfo.ToList();
    }

    #endregion

    #region GetTriggerStatues

    public bool GetTriggerStatus(string name, string alias)
    {
        var reply = Client.GetTriggerStatus(new GetTriggerStatusRequest()
        {
            Name = name,
            Alias = alias
        });
        // The trigger's status is read from the reply's Success flag.
        return reply.Success;
    }

    #endregion

    #region CreateTrigger

    public bool CreateTrigger(string name)
    {
        var reply = Client.CreateTrigger(new CreateTriggerRequest()
        {
            Name = name
        });
        // The info entry is written only when the server reports success, with name filled into
        // the localized message.
        if (reply.Success)
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Trigger,
                string.Format(StringTable.SVEvent_CreateTrigger_FileCreated, name));
        return reply.Success;
    }

    #endregion

    #endregion
}
