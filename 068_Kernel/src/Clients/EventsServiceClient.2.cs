/*
 * Wraps calls to a gRPC events service for saving and removing events and for reading and creating
 * triggers. Every call goes through the lazily built Client property, so the channel is made on
 * first use and reused afterwards. SaveEvent and RemoveEvent set a sixty-second deadline, log any
 * exception and return false. The trigger methods set no deadline and catch nothing, so their
 * exceptions reach the caller.
 */
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Clients
{
    public class EventsServiceClient
    {
        /// <summary>
        /// Singleton Grpc client
        /// </summary>
        private GrpcProto.Protos.Events.EventsClient _client;
        private static EventsServiceClient _singleobject;

        /// <summary>
        /// The channel comes from GrpcCertificateHelper.CreateGrpcChannel with false, and the
        /// resulting client is kept in _client for later calls.
        /// </summary>
        public GrpcProto.Protos.Events.EventsClient Client
        {
            get
            {
                if (_client is not null) return _client;
                var channel = GrpcCertificateHelper.CreateGrpcChannel(false);
                _client = new GrpcProto.Protos.Events.EventsClient(channel);
                return _client;
            }
        }

        public bool SaveEvent(string name, string alias, int type, int actionType, string actionValue, string parameter)
        {
            var result = false;
            try
            {
                var request = new SaveEventRequest { Name = name, Alias = alias, Type = type, ActionType = actionType, ActionValue = actionValue, Parameter = parameter };
                // The deadline is sixty seconds from now in UTC, and the null argument sends no
                // extra headers.
                var reply = Client.SaveEvent(request, null, DateTime.UtcNow.AddMilliseconds(60000));
                result = reply.Success;
            }
            catch (Exception ex)
            {
                // Any failure, including a passed deadline, is logged under the method's name and
                // returned as false instead of thrown.
                result = false;
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, ex, "EventsServiceClient.SaveEvent");
            }
            return result;
        }

        public bool RemoveEvent(string name, string alias)
        {
            var result = false;
            try
            {
                var request = new RemoveEventRequest { Name = name, Alias = alias };
                var reply = Client.RemoveEvent(request, null, DateTime.UtcNow.AddMilliseconds(60000));
                result = reply.Success;
            }
            catch (Exception ex)
            {
                result = false;
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, ex, "EventsServiceClient.RemoveEvent");
            }
            return result;
        }

        public List<string> GetTriggerHeader(string name)
        {
            var request = new GetTriggerHeaderRequest { Name = name };
            var reply = Client.GetTriggerHeader(request);
            // The repeated reply field is copied into a new list, which is empty when the service
            // returns no entries.
            return reply.TriggerHeader.ToList();
        }

        public List<string> GetTriggerInfo(string name, string alias)
        {
            var request = new GetTriggerInfoRequest { Name = name, Alias = alias };
            var reply = Client.GetTriggerInfo(request);
            return reply.TriggerInfo.ToList();
        }

        public bool GetTriggerStatus(string name, string alias)
        {
            var request = new GetTriggerStatusRequest { Name = name, Alias = alias };
            var reply = Client.GetTriggerStatus(request);
            return reply.Success;
        }


        public bool CreateTrigger(string name)
        {
            var request = new CreateTriggerRequest { Name = name };
            var reply = Client.CreateTrigger(request);
            // On failure false is returned and nothing is logged.
            if (!reply.Success) return reply.Success;
            // The trigger name fills the localized format string, and the text is logged as an
            // Info entry from the Trigger source.
            var balloon = string.Format(StringTable.SVEvent_CreateTrigger_FileCreated, name);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Trigger, balloon);

            return reply.Success;
        }
    }
}
