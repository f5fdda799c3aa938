using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;

namespace GrpcProto.Protos
{
    public static class Alarms
    {
        private static readonly string ServiceName = "alarms.Alarms";

        [GeneratedCode("grpc_csharp_plugin", null)]
        private static void SerializeMessage(IMessage message, SerializationContext context)
        {
            if (message is IBufferMessage)
            {
                context.SetPayloadLength(message.CalculateSize());
                message.WriteTo(context.GetBufferWriter());
                context.Complete();
                return;
            }
            context.Complete(message.ToByteArray());
        }

        [GeneratedCode("grpc_csharp_plugin", null)]
        private static T DeserializeMessage<T>(DeserializationContext context, MessageParser<T> parser) where T : IMessage<T>
        {
            if (MessageCache<T>.IsBufferMessage)
            {
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }
            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        [GeneratedCode("grpc_csharp_plugin", null)]
        private static class MessageCache<T>
        {
            public static readonly bool IsBufferMessage = IntrospectionExtensions.GetTypeInfo(typeof(IBufferMessage)).IsAssignableFrom(typeof(T));
        }

        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetAlarmsItemsRequest> InitializeGetAlarmsItemsRequestMarshaller = Marshallers.Create<InitializeGetAlarmsItemsRequest>(SerializeMessage, context => DeserializeMessage(context, InitializeGetAlarmsItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsReplyMarshaller = Marshallers.Create<InitializeGetAlarmsItemsReply>(SerializeMessage, context => DeserializeMessage(context, InitializeGetAlarmsItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetAlarmsItemsRequest> ReadGetAlarmsItemsRequestMarshaller = Marshallers.Create<ReadGetAlarmsItemsRequest>(SerializeMessage, context => DeserializeMessage(context, ReadGetAlarmsItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetAlarmsItemsReply> ReadGetAlarmsItemsReplyMarshaller = Marshallers.Create<ReadGetAlarmsItemsReply>(SerializeMessage, context => DeserializeMessage(context, ReadGetAlarmsItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetAlarmsItemsRequest> FinalizeGetAlarmsItemsRequestMarshaller = Marshallers.Create<FinalizeGetAlarmsItemsRequest>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetAlarmsItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsReplyMarshaller = Marshallers.Create<FinalizeGetAlarmsItemsReply>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetAlarmsItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<getOldestEventRequest> getOldestEventRequestMarshaller = Marshallers.Create<getOldestEventRequest>(SerializeMessage, context => DeserializeMessage(context, getOldestEventRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<getOldestEventReply> getOldestEventReplyMarshaller = Marshallers.Create<getOldestEventReply>(SerializeMessage, context => DeserializeMessage(context, getOldestEventReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetEventsRequest> InitializeGetEventsRequestMarshaller = Marshallers.Create<InitializeGetEventsRequest>(SerializeMessage, context => DeserializeMessage(context, InitializeGetEventsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetEventsReply> InitializeGetEventsReplyMarshaller = Marshallers.Create<InitializeGetEventsReply>(SerializeMessage, context => DeserializeMessage(context, InitializeGetEventsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetEventsRequest> ReadGetEventsRequestMarshaller = Marshallers.Create<ReadGetEventsRequest>(SerializeMessage, context => DeserializeMessage(context, ReadGetEventsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetEventsReply> ReadGetEventsReplyMarshaller = Marshallers.Create<ReadGetEventsReply>(SerializeMessage, context => DeserializeMessage(context, ReadGetEventsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetEventsRequest> FinalizeGetEventsRequestMarshaller = Marshallers.Create<FinalizeGetEventsRequest>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetEventsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetEventsReply> FinalizeGetEventsReplyMarshaller = Marshallers.Create<FinalizeGetEventsReply>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetEventsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<setEventRequest> setEventRequestMarshaller = Marshallers.Create<setEventRequest>(SerializeMessage, context => DeserializeMessage(context, setEventRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<setEventReply> setEventReplyMarshaller = Marshallers.Create<setEventReply>(SerializeMessage, context => DeserializeMessage(context, setEventReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<CreateAlarmRequest> CreateAlarmRequestMarshaller = Marshallers.Create<CreateAlarmRequest>(SerializeMessage, context => DeserializeMessage(context, CreateAlarmRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<CreateAlarmReply> CreateAlarmReplyMarshaller = Marshallers.Create<CreateAlarmReply>(SerializeMessage, context => DeserializeMessage(context, CreateAlarmReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<DeleteAlarmRequest> DeleteAlarmRequestMarshaller = Marshallers.Create<DeleteAlarmRequest>(SerializeMessage, context => DeserializeMessage(context, DeleteAlarmRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<DeleteAlarmReply> DeleteAlarmReplyMarshaller = Marshallers.Create<DeleteAlarmReply>(SerializeMessage, context => DeserializeMessage(context, DeleteAlarmReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<UpdateTagsAlarmsRequest> UpdateTagsAlarmsRequestMarshaller = Marshallers.Create<UpdateTagsAlarmsRequest>(SerializeMessage, context => DeserializeMessage(context, UpdateTagsAlarmsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<UpdateTagsAlarmsReply> UpdateTagsAlarmsReplyMarshaller = Marshallers.Create<UpdateTagsAlarmsReply>(SerializeMessage, context => DeserializeMessage(context, UpdateTagsAlarmsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<RemoveTagsAlarmsRequest> RemoveTagsAlarmsRequestMarshaller = Marshallers.Create<RemoveTagsAlarmsRequest>(SerializeMessage, context => DeserializeMessage(context, RemoveTagsAlarmsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<RemoveTagsAlarmsReply> RemoveTagsAlarmsReplyMarshaller = Marshallers.Create<RemoveTagsAlarmsReply>(SerializeMessage, context => DeserializeMessage(context, RemoveTagsAlarmsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryTagsListAlarmRequest> GetAlarmHistoryTagsListAlarmRequestMarshaller = Marshallers.Create<GetAlarmHistoryTagsListAlarmRequest>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryTagsListAlarmRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmReplyMarshaller = Marshallers.Create<GetAlarmHistoryTagsListAlarmReply>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryTagsListAlarmReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryHeaderAlarmRequest> GetAlarmHistoryHeaderAlarmRequestMarshaller = Marshallers.Create<GetAlarmHistoryHeaderAlarmRequest>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryHeaderAlarmRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmReplyMarshaller = Marshallers.Create<GetAlarmHistoryHeaderAlarmReply>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryHeaderAlarmReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetEventPropertiesRequest> GetEventPropertiesRequestMarshaller = Marshallers.Create<GetEventPropertiesRequest>(SerializeMessage, context => DeserializeMessage(context, GetEventPropertiesRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetEventPropertiesReply> GetEventPropertiesReplyMarshaller = Marshallers.Create<GetEventPropertiesReply>(SerializeMessage, context => DeserializeMessage(context, GetEventPropertiesReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<SetEventPropertiesRequest> SetEventPropertiesRequestMarshaller = Marshallers.Create<SetEventPropertiesRequest>(SerializeMessage, context => DeserializeMessage(context, SetEventPropertiesRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<SetEventPropertiesReply> SetEventPropertiesReplyMarshaller = Marshallers.Create<SetEventPropertiesReply>(SerializeMessage, context => DeserializeMessage(context, SetEventPropertiesReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryTagPropertiesRequest> GetAlarmHistoryTagPropertiesRequestMarshaller = Marshallers.Create<GetAlarmHistoryTagPropertiesRequest>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryTagPropertiesRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesReplyMarshaller = Marshallers.Create<GetAlarmHistoryTagPropertiesReply>(SerializeMessage, context => DeserializeMessage(context, GetAlarmHistoryTagPropertiesReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<SetAlarmHistoryHeaderRequest> SetAlarmHistoryHeaderRequestMarshaller = Marshallers.Create<SetAlarmHistoryHeaderRequest>(SerializeMessage, context => DeserializeMessage(context, SetAlarmHistoryHeaderRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderReplyMarshaller = Marshallers.Create<SetAlarmHistoryHeaderReply>(SerializeMessage, context => DeserializeMessage(context, SetAlarmHistoryHeaderReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmConfigurationRequest> GetAlarmConfigurationRequestMarshaller = Marshallers.Create<GetAlarmConfigurationRequest>(SerializeMessage, context => DeserializeMessage(context, GetAlarmConfigurationRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetAlarmConfigurationReply> GetAlarmConfigurationReplyMarshaller = Marshallers.Create<GetAlarmConfigurationReply>(SerializeMessage, context => DeserializeMessage(context, GetAlarmConfigurationReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetAlarmConfigurationItemsRequest> InitializeGetAlarmConfigurationItemsRequestMarshaller = Marshallers.Create<InitializeGetAlarmConfigurationItemsRequest>(SerializeMessage, context => DeserializeMessage(context, InitializeGetAlarmConfigurationItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsReplyMarshaller = Marshallers.Create<InitializeGetAlarmConfigurationItemsReply>(SerializeMessage, context => DeserializeMessage(context, InitializeGetAlarmConfigurationItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetAlarmConfigurationItemsRequest> ReadGetAlarmConfigurationItemsRequestMarshaller = Marshallers.Create<ReadGetAlarmConfigurationItemsRequest>(SerializeMessage, context => DeserializeMessage(context, ReadGetAlarmConfigurationItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsReplyMarshaller = Marshallers.Create<ReadGetAlarmConfigurationItemsReply>(SerializeMessage, context => DeserializeMessage(context, ReadGetAlarmConfigurationItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetAlarmConfigurationItemsRequest> FinalizeGetAlarmConfigurationItemsRequestMarshaller = Marshallers.Create<FinalizeGetAlarmConfigurationItemsRequest>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetAlarmConfigurationItemsRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsReplyMarshaller = Marshallers.Create<FinalizeGetAlarmConfigurationItemsReply>(SerializeMessage, context => DeserializeMessage(context, FinalizeGetAlarmConfigurationItemsReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetCommentaryRequest> GetCommentaryRequestMarshaller = Marshallers.Create<GetCommentaryRequest>(SerializeMessage, context => DeserializeMessage(context, GetCommentaryRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<GetCommentaryReply> GetCommentaryReplyMarshaller = Marshallers.Create<GetCommentaryReply>(SerializeMessage, context => DeserializeMessage(context, GetCommentaryReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<EvleVelentaryRequest> EvleVelentaryRequestMarshaller = Marshallers.Create<EvleVelentaryRequest>(SerializeMessage, context => DeserializeMessage(context, EvleVelentaryRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<EvleVelentaryReply> EvleVelentaryReplyMarshaller = Marshallers.Create<EvleVelentaryReply>(SerializeMessage, context => DeserializeMessage(context, EvleVelentaryReply.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<CheckEventsStreamRequest> CheckEventsStreamRequestMarshaller = Marshallers.Create<CheckEventsStreamRequest>(SerializeMessage, context => DeserializeMessage(context, CheckEventsStreamRequest.Parser));
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Marshaller<CheckEventsStreamReply> CheckEventsStreamReplyMarshaller = Marshallers.Create<CheckEventsStreamReply>(SerializeMessage, context => DeserializeMessage(context, CheckEventsStreamReply.Parser));

        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<InitializeGetAlarmsItemsRequest, InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsMethod = new Method<InitializeGetAlarmsItemsRequest, InitializeGetAlarmsItemsReply>(MethodType.Unary, ServiceName, "InitializeGetAlarmsItems", InitializeGetAlarmsItemsRequestMarshaller, InitializeGetAlarmsItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<ReadGetAlarmsItemsRequest, ReadGetAlarmsItemsReply> ReadGetAlarmsItemsMethod = new Method<ReadGetAlarmsItemsRequest, ReadGetAlarmsItemsReply>(MethodType.Unary, ServiceName, "ReadGetAlarmsItems", ReadGetAlarmsItemsRequestMarshaller, ReadGetAlarmsItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<FinalizeGetAlarmsItemsRequest, FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsMethod = new Method<FinalizeGetAlarmsItemsRequest, FinalizeGetAlarmsItemsReply>(MethodType.Unary, ServiceName, "FinalizeGetAlarmsItems", FinalizeGetAlarmsItemsRequestMarshaller, FinalizeGetAlarmsItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<getOldestEventRequest, getOldestEventReply> getOldestEventMethod = new Method<getOldestEventRequest, getOldestEventReply>(MethodType.Unary, ServiceName, "getOldestEvent", getOldestEventRequestMarshaller, getOldestEventReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<InitializeGetEventsRequest, InitializeGetEventsReply> InitializeGetEventsMethod = new Method<InitializeGetEventsRequest, InitializeGetEventsReply>(MethodType.Unary, ServiceName, "InitializeGetEvents", InitializeGetEventsRequestMarshaller, InitializeGetEventsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<ReadGetEventsRequest, ReadGetEventsReply> ReadGetEventsMethod = new Method<ReadGetEventsRequest, ReadGetEventsReply>(MethodType.Unary, ServiceName, "ReadGetEvents", ReadGetEventsRequestMarshaller, ReadGetEventsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<FinalizeGetEventsRequest, FinalizeGetEventsReply> FinalizeGetEventsMethod = new Method<FinalizeGetEventsRequest, FinalizeGetEventsReply>(MethodType.Unary, ServiceName, "FinalizeGetEvents", FinalizeGetEventsRequestMarshaller, FinalizeGetEventsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<setEventRequest, setEventReply> setEventMethod = new Method<setEventRequest, setEventReply>(MethodType.Unary, ServiceName, "setEvent", setEventRequestMarshaller, setEventReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<CreateAlarmRequest, CreateAlarmReply> CreateAlarmMethod = new Method<CreateAlarmRequest, CreateAlarmReply>(MethodType.Unary, ServiceName, "CreateAlarm", CreateAlarmRequestMarshaller, CreateAlarmReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<DeleteAlarmRequest, DeleteAlarmReply> DeleteAlarmMethod = new Method<DeleteAlarmRequest, DeleteAlarmReply>(MethodType.Unary, ServiceName, "DeleteAlarm", DeleteAlarmRequestMarshaller, DeleteAlarmReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<UpdateTagsAlarmsRequest, UpdateTagsAlarmsReply> UpdateTagsAlarmsMethod = new Method<UpdateTagsAlarmsRequest, UpdateTagsAlarmsReply>(MethodType.Unary, ServiceName, "UpdateTagsAlarms", UpdateTagsAlarmsRequestMarshaller, UpdateTagsAlarmsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<RemoveTagsAlarmsRequest, RemoveTagsAlarmsReply> RemoveTagsAlarmsMethod = new Method<RemoveTagsAlarmsRequest, RemoveTagsAlarmsReply>(MethodType.Unary, ServiceName, "RemoveTagsAlarms", RemoveTagsAlarmsRequestMarshaller, RemoveTagsAlarmsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetAlarmHistoryTagsListAlarmRequest, GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmMethod = new Method<GetAlarmHistoryTagsListAlarmRequest, GetAlarmHistoryTagsListAlarmReply>(MethodType.Unary, ServiceName, "GetAlarmHistoryTagsListAlarm", GetAlarmHistoryTagsListAlarmRequestMarshaller, GetAlarmHistoryTagsListAlarmReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetAlarmHistoryHeaderAlarmRequest, GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmMethod = new Method<GetAlarmHistoryHeaderAlarmRequest, GetAlarmHistoryHeaderAlarmReply>(MethodType.Unary, ServiceName, "GetAlarmHistoryHeaderAlarm", GetAlarmHistoryHeaderAlarmRequestMarshaller, GetAlarmHistoryHeaderAlarmReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetEventPropertiesRequest, GetEventPropertiesReply> GetEventPropertiesMethod = new Method<GetEventPropertiesRequest, GetEventPropertiesReply>(MethodType.Unary, ServiceName, "GetEventProperties", GetEventPropertiesRequestMarshaller, GetEventPropertiesReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<SetEventPropertiesRequest, SetEventPropertiesReply> SetEventPropertiesMethod = new Method<SetEventPropertiesRequest, SetEventPropertiesReply>(MethodType.Unary, ServiceName, "SetEventProperties", SetEventPropertiesRequestMarshaller, SetEventPropertiesReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetAlarmHistoryTagPropertiesRequest, GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesMethod = new Method<GetAlarmHistoryTagPropertiesRequest, GetAlarmHistoryTagPropertiesReply>(MethodType.Unary, ServiceName, "GetAlarmHistoryTagProperties", GetAlarmHistoryTagPropertiesRequestMarshaller, GetAlarmHistoryTagPropertiesReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<SetAlarmHistoryHeaderRequest, SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderMethod = new Method<SetAlarmHistoryHeaderRequest, SetAlarmHistoryHeaderReply>(MethodType.Unary, ServiceName, "SetAlarmHistoryHeader", SetAlarmHistoryHeaderRequestMarshaller, SetAlarmHistoryHeaderReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetAlarmConfigurationRequest, GetAlarmConfigurationReply> GetAlarmConfigurationMethod = new Method<GetAlarmConfigurationRequest, GetAlarmConfigurationReply>(MethodType.Unary, ServiceName, "GetAlarmConfiguration", GetAlarmConfigurationRequestMarshaller, GetAlarmConfigurationReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<InitializeGetAlarmConfigurationItemsRequest, InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsMethod = new Method<InitializeGetAlarmConfigurationItemsRequest, InitializeGetAlarmConfigurationItemsReply>(MethodType.Unary, ServiceName, "InitializeGetAlarmConfigurationItems", InitializeGetAlarmConfigurationItemsRequestMarshaller, InitializeGetAlarmConfigurationItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<ReadGetAlarmConfigurationItemsRequest, ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsMethod = new Method<ReadGetAlarmConfigurationItemsRequest, ReadGetAlarmConfigurationItemsReply>(MethodType.Unary, ServiceName, "ReadGetAlarmConfigurationItems", ReadGetAlarmConfigurationItemsRequestMarshaller, ReadGetAlarmConfigurationItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<FinalizeGetAlarmConfigurationItemsRequest, FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsMethod = new Method<FinalizeGetAlarmConfigurationItemsRequest, FinalizeGetAlarmConfigurationItemsReply>(MethodType.Unary, ServiceName, "FinalizeGetAlarmConfigurationItems", FinalizeGetAlarmConfigurationItemsRequestMarshaller, FinalizeGetAlarmConfigurationItemsReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<GetCommentaryRequest, GetCommentaryReply> GetCommentaryMethod = new Method<GetCommentaryRequest, GetCommentaryReply>(MethodType.Unary, ServiceName, "GetCommentary", GetCommentaryRequestMarshaller, GetCommentaryReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<EvleVelentaryRequest, EvleVelentaryReply> EvleVelentaryMethod = new Method<EvleVelentaryRequest, EvleVelentaryReply>(MethodType.Unary, ServiceName, "EvleVelentary", EvleVelentaryRequestMarshaller, EvleVelentaryReplyMarshaller);
        [GeneratedCode("grpc_csharp_plugin", null)]
        private static readonly Method<CheckEventsStreamRequest, CheckEventsStreamReply> CheckEventsStreamMethod = new Method<CheckEventsStreamRequest, CheckEventsStreamReply>(MethodType.ServerStreaming, ServiceName, "CheckEventsStream", CheckEventsStreamRequestMarshaller, CheckEventsStreamReplyMarshaller);

        public static ServiceDescriptor Descriptor
        {
            get { return AlarmsReflection.Descriptor.Services[0]; }
        }

        [BindServiceMethod(typeof(Alarms), "BindService")]
        public abstract class AlarmsBase
        {
            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<ReadGetAlarmsItemsReply> ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<getOldestEventReply> getOldestEvent(getOldestEventRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<InitializeGetEventsReply> InitializeGetEvents(InitializeGetEventsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<ReadGetEventsReply> ReadGetEvents(ReadGetEventsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<FinalizeGetEventsReply> FinalizeGetEvents(FinalizeGetEventsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<setEventReply> setEvent(setEventRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<CreateAlarmReply> CreateAlarm(CreateAlarmRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<DeleteAlarmReply> DeleteAlarm(DeleteAlarmRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<UpdateTagsAlarmsReply> UpdateTagsAlarms(UpdateTagsAlarmsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<RemoveTagsAlarmsReply> RemoveTagsAlarms(RemoveTagsAlarmsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarm(GetAlarmHistoryTagsListAlarmRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarm(GetAlarmHistoryHeaderAlarmRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetEventPropertiesReply> GetEventProperties(GetEventPropertiesRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<SetEventPropertiesReply> SetEventProperties(SetEventPropertiesRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagProperties(GetAlarmHistoryTagPropertiesRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeader(SetAlarmHistoryHeaderRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetAlarmConfigurationReply> GetAlarmConfiguration(GetAlarmConfigurationRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<GetCommentaryReply> GetCommentary(GetCommentaryRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task<EvleVelentaryReply> EvleVelentary(EvleVelentaryRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Task CheckEventsStream(CheckEventsStreamRequest request, IServerStreamWriter<CheckEventsStreamReply> responseStream, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }
        }

        public class AlarmsClient : ClientBase<AlarmsClient>
        {
            [GeneratedCode("grpc_csharp_plugin", null)]
            public AlarmsClient(ChannelBase channel) : base(channel)
            {
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public AlarmsClient(CallInvoker callInvoker) : base(callInvoker)
            {
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            protected AlarmsClient() : base()
            {
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            protected AlarmsClient(ClientBaseConfiguration configuration) : base(configuration)
            {
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetAlarmsItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(InitializeGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(InitializeGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetAlarmsItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(InitializeGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(InitializeGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetAlarmsItemsReply ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetAlarmsItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetAlarmsItemsReply ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(ReadGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(ReadGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetAlarmsItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(ReadGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(ReadGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetAlarmsItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(FinalizeGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(FinalizeGetAlarmsItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetAlarmsItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(FinalizeGetAlarmsItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(FinalizeGetAlarmsItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual getOldestEventReply getOldestEvent(getOldestEventRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return getOldestEvent(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual getOldestEventReply getOldestEvent(getOldestEventRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(getOldestEventMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<getOldestEventReply> getOldestEventAsync(getOldestEventRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return getOldestEventAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<getOldestEventReply> getOldestEventAsync(getOldestEventRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(getOldestEventMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetEventsReply InitializeGetEvents(InitializeGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetEvents(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetEventsReply InitializeGetEvents(InitializeGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(InitializeGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetEventsReply> InitializeGetEventsAsync(InitializeGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetEventsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetEventsReply> InitializeGetEventsAsync(InitializeGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(InitializeGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetEventsReply ReadGetEvents(ReadGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetEvents(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetEventsReply ReadGetEvents(ReadGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(ReadGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetEventsReply> ReadGetEventsAsync(ReadGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetEventsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetEventsReply> ReadGetEventsAsync(ReadGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(ReadGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetEventsReply FinalizeGetEvents(FinalizeGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetEvents(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetEventsReply FinalizeGetEvents(FinalizeGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(FinalizeGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetEventsReply> FinalizeGetEventsAsync(FinalizeGetEventsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetEventsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetEventsReply> FinalizeGetEventsAsync(FinalizeGetEventsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(FinalizeGetEventsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual setEventReply setEvent(setEventRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return setEvent(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual setEventReply setEvent(setEventRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(setEventMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<setEventReply> setEventAsync(setEventRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return setEventAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<setEventReply> setEventAsync(setEventRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(setEventMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual CreateAlarmReply CreateAlarm(CreateAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return CreateAlarm(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual CreateAlarmReply CreateAlarm(CreateAlarmRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(CreateAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<CreateAlarmReply> CreateAlarmAsync(CreateAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return CreateAlarmAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<CreateAlarmReply> CreateAlarmAsync(CreateAlarmRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(CreateAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual DeleteAlarmReply DeleteAlarm(DeleteAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return DeleteAlarm(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual DeleteAlarmReply DeleteAlarm(DeleteAlarmRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(DeleteAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<DeleteAlarmReply> DeleteAlarmAsync(DeleteAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return DeleteAlarmAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<DeleteAlarmReply> DeleteAlarmAsync(DeleteAlarmRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(DeleteAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual UpdateTagsAlarmsReply UpdateTagsAlarms(UpdateTagsAlarmsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return UpdateTagsAlarms(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual UpdateTagsAlarmsReply UpdateTagsAlarms(UpdateTagsAlarmsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(UpdateTagsAlarmsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(UpdateTagsAlarmsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return UpdateTagsAlarmsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(UpdateTagsAlarmsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(UpdateTagsAlarmsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual RemoveTagsAlarmsReply RemoveTagsAlarms(RemoveTagsAlarmsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return RemoveTagsAlarms(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual RemoveTagsAlarmsReply RemoveTagsAlarms(RemoveTagsAlarmsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(RemoveTagsAlarmsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(RemoveTagsAlarmsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return RemoveTagsAlarmsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(RemoveTagsAlarmsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(RemoveTagsAlarmsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(GetAlarmHistoryTagsListAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryTagsListAlarm(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(GetAlarmHistoryTagsListAlarmRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetAlarmHistoryTagsListAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(GetAlarmHistoryTagsListAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryTagsListAlarmAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(GetAlarmHistoryTagsListAlarmRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetAlarmHistoryTagsListAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(GetAlarmHistoryHeaderAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryHeaderAlarm(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(GetAlarmHistoryHeaderAlarmRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetAlarmHistoryHeaderAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(GetAlarmHistoryHeaderAlarmRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryHeaderAlarmAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(GetAlarmHistoryHeaderAlarmRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetAlarmHistoryHeaderAlarmMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetEventPropertiesReply GetEventProperties(GetEventPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetEventProperties(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetEventPropertiesReply GetEventProperties(GetEventPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetEventPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetEventPropertiesReply> GetEventPropertiesAsync(GetEventPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetEventPropertiesAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetEventPropertiesReply> GetEventPropertiesAsync(GetEventPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetEventPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual SetEventPropertiesReply SetEventProperties(SetEventPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return SetEventProperties(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual SetEventPropertiesReply SetEventProperties(SetEventPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(SetEventPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<SetEventPropertiesReply> SetEventPropertiesAsync(SetEventPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return SetEventPropertiesAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<SetEventPropertiesReply> SetEventPropertiesAsync(SetEventPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(SetEventPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(GetAlarmHistoryTagPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryTagProperties(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(GetAlarmHistoryTagPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetAlarmHistoryTagPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(GetAlarmHistoryTagPropertiesRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmHistoryTagPropertiesAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(GetAlarmHistoryTagPropertiesRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetAlarmHistoryTagPropertiesMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(SetAlarmHistoryHeaderRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return SetAlarmHistoryHeader(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(SetAlarmHistoryHeaderRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(SetAlarmHistoryHeaderMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(SetAlarmHistoryHeaderRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return SetAlarmHistoryHeaderAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(SetAlarmHistoryHeaderRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(SetAlarmHistoryHeaderMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmConfigurationReply GetAlarmConfiguration(GetAlarmConfigurationRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmConfiguration(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetAlarmConfigurationReply GetAlarmConfiguration(GetAlarmConfigurationRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetAlarmConfigurationMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmConfigurationReply> GetAlarmConfigurationAsync(GetAlarmConfigurationRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetAlarmConfigurationAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetAlarmConfigurationReply> GetAlarmConfigurationAsync(GetAlarmConfigurationRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetAlarmConfigurationMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetAlarmConfigurationItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(InitializeGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(InitializeGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return InitializeGetAlarmConfigurationItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(InitializeGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(InitializeGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetAlarmConfigurationItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(ReadGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(ReadGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return ReadGetAlarmConfigurationItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(ReadGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(ReadGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetAlarmConfigurationItems(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(FinalizeGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(FinalizeGetAlarmConfigurationItemsRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return FinalizeGetAlarmConfigurationItemsAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(FinalizeGetAlarmConfigurationItemsRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(FinalizeGetAlarmConfigurationItemsMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetCommentaryReply GetCommentary(GetCommentaryRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetCommentary(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual GetCommentaryReply GetCommentary(GetCommentaryRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(GetCommentaryMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetCommentaryReply> GetCommentaryAsync(GetCommentaryRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return GetCommentaryAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<GetCommentaryReply> GetCommentaryAsync(GetCommentaryRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(GetCommentaryMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual EvleVelentaryReply EvleVelentary(EvleVelentaryRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return EvleVelentary(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual EvleVelentaryReply EvleVelentary(EvleVelentaryRequest request, CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(EvleVelentaryMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<EvleVelentaryReply> EvleVelentaryAsync(EvleVelentaryRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return EvleVelentaryAsync(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncUnaryCall<EvleVelentaryReply> EvleVelentaryAsync(EvleVelentaryRequest request, CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(EvleVelentaryMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncServerStreamingCall<CheckEventsStreamReply> CheckEventsStream(CheckEventsStreamRequest request, Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
            {
                return CheckEventsStream(request, new CallOptions(headers, deadline, cancellationToken));
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            public virtual AsyncServerStreamingCall<CheckEventsStreamReply> CheckEventsStream(CheckEventsStreamRequest request, CallOptions options)
            {
                return CallInvoker.AsyncServerStreamingCall(CheckEventsStreamMethod, null, options, request);
            }

            [GeneratedCode("grpc_csharp_plugin", null)]
            protected override AlarmsClient NewInstance(ClientBaseConfiguration configuration)
            {
                return new AlarmsClient(configuration);
            }
        }

        [GeneratedCode("grpc_csharp_plugin", null)]
        public static ServerServiceDefinition BindService(AlarmsBase serviceImpl)
        {
            return ServerServiceDefinition.CreateBuilder()
                .AddMethod(InitializeGetAlarmsItemsMethod, new UnaryServerMethod<InitializeGetAlarmsItemsRequest, InitializeGetAlarmsItemsReply>(serviceImpl.InitializeGetAlarmsItems))
                .AddMethod(ReadGetAlarmsItemsMethod, new UnaryServerMethod<ReadGetAlarmsItemsRequest, ReadGetAlarmsItemsReply>(serviceImpl.ReadGetAlarmsItems))
                .AddMethod(FinalizeGetAlarmsItemsMethod, new UnaryServerMethod<FinalizeGetAlarmsItemsRequest, FinalizeGetAlarmsItemsReply>(serviceImpl.FinalizeGetAlarmsItems))
                .AddMethod(getOldestEventMethod, new UnaryServerMethod<getOldestEventRequest, getOldestEventReply>(serviceImpl.getOldestEvent))
                .AddMethod(InitializeGetEventsMethod, new UnaryServerMethod<InitializeGetEventsRequest, InitializeGetEventsReply>(serviceImpl.InitializeGetEvents))
                .AddMethod(ReadGetEventsMethod, new UnaryServerMethod<ReadGetEventsRequest, ReadGetEventsReply>(serviceImpl.ReadGetEvents))
                .AddMethod(FinalizeGetEventsMethod, new UnaryServerMethod<FinalizeGetEventsRequest, FinalizeGetEventsReply>(serviceImpl.FinalizeGetEvents))
                .AddMethod(setEventMethod, new UnaryServerMethod<setEventRequest, setEventReply>(serviceImpl.setEvent))
                .AddMethod(CreateAlarmMethod, new UnaryServerMethod<CreateAlarmRequest, CreateAlarmReply>(serviceImpl.CreateAlarm))
                .AddMethod(DeleteAlarmMethod, new UnaryServerMethod<DeleteAlarmRequest, DeleteAlarmReply>(serviceImpl.DeleteAlarm))
                .AddMethod(UpdateTagsAlarmsMethod, new UnaryServerMethod<UpdateTagsAlarmsRequest, UpdateTagsAlarmsReply>(serviceImpl.UpdateTagsAlarms))
                .AddMethod(RemoveTagsAlarmsMethod, new UnaryServerMethod<RemoveTagsAlarmsRequest, RemoveTagsAlarmsReply>(serviceImpl.RemoveTagsAlarms))
                .AddMethod(GetAlarmHistoryTagsListAlarmMethod, new UnaryServerMethod<GetAlarmHistoryTagsListAlarmRequest, GetAlarmHistoryTagsListAlarmReply>(serviceImpl.GetAlarmHistoryTagsListAlarm))
                .AddMethod(GetAlarmHistoryHeaderAlarmMethod, new UnaryServerMethod<GetAlarmHistoryHeaderAlarmRequest, GetAlarmHistoryHeaderAlarmReply>(serviceImpl.GetAlarmHistoryHeaderAlarm))
                .AddMethod(GetEventPropertiesMethod, new UnaryServerMethod<GetEventPropertiesRequest, GetEventPropertiesReply>(serviceImpl.GetEventProperties))
                .AddMethod(SetEventPropertiesMethod, new UnaryServerMethod<SetEventPropertiesRequest, SetEventPropertiesReply>(serviceImpl.SetEventProperties))
                .AddMethod(GetAlarmHistoryTagPropertiesMethod, new UnaryServerMethod<GetAlarmHistoryTagPropertiesRequest, GetAlarmHistoryTagPropertiesReply>(serviceImpl.GetAlarmHistoryTagProperties))
                .AddMethod(SetAlarmHistoryHeaderMethod, new UnaryServerMethod<SetAlarmHistoryHeaderRequest, SetAlarmHistoryHeaderReply>(serviceImpl.SetAlarmHistoryHeader))
                .AddMethod(GetAlarmConfigurationMethod, new UnaryServerMethod<GetAlarmConfigurationRequest, GetAlarmConfigurationReply>(serviceImpl.GetAlarmConfiguration))
                .AddMethod(InitializeGetAlarmConfigurationItemsMethod, new UnaryServerMethod<InitializeGetAlarmConfigurationItemsRequest, InitializeGetAlarmConfigurationItemsReply>(serviceImpl.InitializeGetAlarmConfigurationItems))
                .AddMethod(ReadGetAlarmConfigurationItemsMethod, new UnaryServerMethod<ReadGetAlarmConfigurationItemsRequest, ReadGetAlarmConfigurationItemsReply>(serviceImpl.ReadGetAlarmConfigurationItems))
                .AddMethod(FinalizeGetAlarmConfigurationItemsMethod, new UnaryServerMethod<FinalizeGetAlarmConfigurationItemsRequest, FinalizeGetAlarmConfigurationItemsReply>(serviceImpl.FinalizeGetAlarmConfigurationItems))
                .AddMethod(GetCommentaryMethod, new UnaryServerMethod<GetCommentaryRequest, GetCommentaryReply>(serviceImpl.GetCommentary))
                .AddMethod(EvleVelentaryMethod, new UnaryServerMethod<EvleVelentaryRequest, EvleVelentaryReply>(serviceImpl.EvleVelentary))
                .AddMethod(CheckEventsStreamMethod, new ServerStreamingServerMethod<CheckEventsStreamRequest, CheckEventsStreamReply>(serviceImpl.CheckEventsStream))
                .Build();
        }

        [GeneratedCode("grpc_csharp_plugin", null)]
        public static void BindService(ServiceBinderBase serviceBinder, AlarmsBase serviceImpl)
        {
            serviceBinder.AddMethod(InitializeGetAlarmsItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<InitializeGetAlarmsItemsRequest, InitializeGetAlarmsItemsReply>(serviceImpl.InitializeGetAlarmsItems));
            serviceBinder.AddMethod(ReadGetAlarmsItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<ReadGetAlarmsItemsRequest, ReadGetAlarmsItemsReply>(serviceImpl.ReadGetAlarmsItems));
            serviceBinder.AddMethod(FinalizeGetAlarmsItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<FinalizeGetAlarmsItemsRequest, FinalizeGetAlarmsItemsReply>(serviceImpl.FinalizeGetAlarmsItems));
            serviceBinder.AddMethod(getOldestEventMethod, serviceImpl == null ? null : new UnaryServerMethod<getOldestEventRequest, getOldestEventReply>(serviceImpl.getOldestEvent));
            serviceBinder.AddMethod(InitializeGetEventsMethod, serviceImpl == null ? null : new UnaryServerMethod<InitializeGetEventsRequest, InitializeGetEventsReply>(serviceImpl.InitializeGetEvents));
            serviceBinder.AddMethod(ReadGetEventsMethod, serviceImpl == null ? null : new UnaryServerMethod<ReadGetEventsRequest, ReadGetEventsReply>(serviceImpl.ReadGetEvents));
            serviceBinder.AddMethod(FinalizeGetEventsMethod, serviceImpl == null ? null : new UnaryServerMethod<FinalizeGetEventsRequest, FinalizeGetEventsReply>(serviceImpl.FinalizeGetEvents));
            serviceBinder.AddMethod(setEventMethod, serviceImpl == null ? null : new UnaryServerMethod<setEventRequest, setEventReply>(serviceImpl.setEvent));
            serviceBinder.AddMethod(CreateAlarmMethod, serviceImpl == null ? null : new UnaryServerMethod<CreateAlarmRequest, CreateAlarmReply>(serviceImpl.CreateAlarm));
            serviceBinder.AddMethod(DeleteAlarmMethod, serviceImpl == null ? null : new UnaryServerMethod<DeleteAlarmRequest, DeleteAlarmReply>(serviceImpl.DeleteAlarm));
            serviceBinder.AddMethod(UpdateTagsAlarmsMethod, serviceImpl == null ? null : new UnaryServerMethod<UpdateTagsAlarmsRequest, UpdateTagsAlarmsReply>(serviceImpl.UpdateTagsAlarms));
            serviceBinder.AddMethod(RemoveTagsAlarmsMethod, serviceImpl == null ? null : new UnaryServerMethod<RemoveTagsAlarmsRequest, RemoveTagsAlarmsReply>(serviceImpl.RemoveTagsAlarms));
            serviceBinder.AddMethod(GetAlarmHistoryTagsListAlarmMethod, serviceImpl == null ? null : new UnaryServerMethod<GetAlarmHistoryTagsListAlarmRequest, GetAlarmHistoryTagsListAlarmReply>(serviceImpl.GetAlarmHistoryTagsListAlarm));
            serviceBinder.AddMethod(GetAlarmHistoryHeaderAlarmMethod, serviceImpl == null ? null : new UnaryServerMethod<GetAlarmHistoryHeaderAlarmRequest, GetAlarmHistoryHeaderAlarmReply>(serviceImpl.GetAlarmHistoryHeaderAlarm));
            serviceBinder.AddMethod(GetEventPropertiesMethod, serviceImpl == null ? null : new UnaryServerMethod<GetEventPropertiesRequest, GetEventPropertiesReply>(serviceImpl.GetEventProperties));
            serviceBinder.AddMethod(SetEventPropertiesMethod, serviceImpl == null ? null : new UnaryServerMethod<SetEventPropertiesRequest, SetEventPropertiesReply>(serviceImpl.SetEventProperties));
            serviceBinder.AddMethod(GetAlarmHistoryTagPropertiesMethod, serviceImpl == null ? null : new UnaryServerMethod<GetAlarmHistoryTagPropertiesRequest, GetAlarmHistoryTagPropertiesReply>(serviceImpl.GetAlarmHistoryTagProperties));
            serviceBinder.AddMethod(SetAlarmHistoryHeaderMethod, serviceImpl == null ? null : new UnaryServerMethod<SetAlarmHistoryHeaderRequest, SetAlarmHistoryHeaderReply>(serviceImpl.SetAlarmHistoryHeader));
            serviceBinder.AddMethod(GetAlarmConfigurationMethod, serviceImpl == null ? null : new UnaryServerMethod<GetAlarmConfigurationRequest, GetAlarmConfigurationReply>(serviceImpl.GetAlarmConfiguration));
            serviceBinder.AddMethod(InitializeGetAlarmConfigurationItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<InitializeGetAlarmConfigurationItemsRequest, InitializeGetAlarmConfigurationItemsReply>(serviceImpl.InitializeGetAlarmConfigurationItems));
            serviceBinder.AddMethod(ReadGetAlarmConfigurationItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<ReadGetAlarmConfigurationItemsRequest, ReadGetAlarmConfigurationItemsReply>(serviceImpl.ReadGetAlarmConfigurationItems));
            serviceBinder.AddMethod(FinalizeGetAlarmConfigurationItemsMethod, serviceImpl == null ? null : new UnaryServerMethod<FinalizeGetAlarmConfigurationItemsRequest, FinalizeGetAlarmConfigurationItemsReply>(serviceImpl.FinalizeGetAlarmConfigurationItems));
            serviceBinder.AddMethod(GetCommentaryMethod, serviceImpl == null ? null : new UnaryServerMethod<GetCommentaryRequest, GetCommentaryReply>(serviceImpl.GetCommentary));
            serviceBinder.AddMethod(EvleVelentaryMethod, serviceImpl == null ? null : new UnaryServerMethod<EvleVelentaryRequest, EvleVelentaryReply>(serviceImpl.EvleVelentary));
            serviceBinder.AddMethod(CheckEventsStreamMethod, serviceImpl == null ? null : new ServerStreamingServerMethod<CheckEventsStreamRequest, CheckEventsStreamReply>(serviceImpl.CheckEventsStream));
        }
    }
}
