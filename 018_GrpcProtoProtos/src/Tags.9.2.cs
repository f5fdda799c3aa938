/*
 * Builds one gRPC marshaller for each request and reply message type in GrpcProto.Protos, so each
 * type can be written to and rebuilt from the bytes of a call. Every field passes
 * __Helper_SerializeMessage as the serializer and wraps __Helper_DeserializeMessage in a lambda
 * that also supplies the type's own Parser. The fields are static and readonly, so they are built
 * once when the class is initialized and then shared by every caller. Being private, they are
 * reachable only from members of Tags.
 */
using Grpc.Core;
using grpc = global::Grpc.Core;
using g = global::Google.Protobuf.Collections;
using gio = Google.Protobuf.WellKnownTypes;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using sys = global::System;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  public static partial class Tags {
    /// <summary>
    /// Marshallers.Create takes the serializer first and the deserializer second. The lambda exists
    /// because the deserializer receives only the context, so the message-specific Parser has to be
    /// added by the wrapper.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_GetTriggersInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTriggersInfoRequest.Parser);});
    /// <summary>
    /// The Parser property inside the lambda is read each time a message is deserialized, not when
    /// this field is initialized, so creating the marshaller does no parsing work.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_GetTriggersInfoReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTriggersInfoReply.Parser);});
    /// <summary>
    /// For every field, the type argument, the Parser and the name suffix all refer to the same
    /// message, and the lambda's result must convert to that type argument.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_GetSimulationInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetSimulationInfoRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_GetSimulationInfoReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetSimulationInfoReply.Parser);});
    /// <summary>
    /// Adding a new call means adding both a request and a reply marshaller in this same shape;
    /// copying a line and changing only the field name would leave the old Parser in place.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_GetListOfTagsRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetListOfTagsRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_GetListOfTagsReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetListOfTagsReply.Parser);});
    /// <summary>
    /// The register and unregister fields below follow the same pattern, with each message type
    /// getting its own marshaller instance.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_RegisterClientCallbackRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, RegisterClientCallbackRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_RegisterClientCallbackReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, RegisterClientCallbackReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_UnregisterClientCallbackRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, UnregisterClientCallbackRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_UnregisterClientCallbackReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, UnregisterClientCallbackReply.Parser);});
    /// <summary>
    /// The two group lookups use separate message types, GetTagsFromGroupRequest and
    /// GetTagsFromGroupIdRequest, so each needs its own pair of marshallers even though the names
    /// differ only by the Id suffix.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_GetTagsFromGroupRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTagsFromGroupRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_GetTagsFromGroupReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTagsFromGroupReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_GetTagsFromGroupIdRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTagsFromGroupIdRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_GetTagsFromGroupIdReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetTagsFromGroupIdReply.Parser);});
    /// <summary>
    /// The reply lambda does not capture local state, only the static Parser of its type, so
    /// sharing one marshaller across concurrent calls adds no per-call state here.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_CopyDataTypesRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CopyDataTypesRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_CopyDataTypesReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CopyDataTypesReply.Parser);});
    /// <summary>
    /// Create and delete group messages each have distinct request and reply types, so four
    /// marshallers cover those two operations.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_CreateTagsGroupRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CreateTagsGroupRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_CreateTagsGroupReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CreateTagsGroupReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_DeleteTagsGroupRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, DeleteTagsGroupRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_DeleteTagsGroupReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, DeleteTagsGroupReply.Parser);});
    /// <summary>
    /// The add and remove fields again pair one request type with one reply type per operation,
    /// keeping the line-by-line order of request first, then reply.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_AddTagsToGroupRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, AddTagsToGroupRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_AddTagsToGroupReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, AddTagsToGroupReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_RemoveTagsFromGroupRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, RemoveTagsFromGroupRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_RemoveTagsFromGroupReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, RemoveTagsFromGroupReply.Parser);});
    /// <summary>
    /// Singular and plural notification lookups use different types, GetNotificationInfo and
    /// GetNotificationsInfo; swapping their Parsers would pair a field with the wrong message
    /// shape.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_GetNotificationInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetNotificationInfoRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_GetNotificationInfoReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetNotificationInfoReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_GetNotificationsInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetNotificationsInfoRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_GetNotificationsInfoReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetNotificationsInfoReply.Parser);});
    /// <summary>
    /// The notification create and delete marshallers differ from the group ones only in the
    /// message types and Parsers they name; the helpers they call are the same.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_CreateNotificationRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CreateNotificationRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_CreateNotificationReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, CreateNotificationReply.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_DeleteNotificationRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, DeleteNotificationRequest.Parser);});
    static readonly Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_DeleteNotificationReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, DeleteNotificationReply.Parser);});
    /// <summary>
    /// Like every field above, this one is assigned exactly once during type initialization, and
    /// readonly stops later reassignment.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_GetViewerTagsRequest = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetViewerTagsRequest.Parser);});
    /// <summary>
    /// This is the last pair in the list. A new message type added after it needs its own field in
    /// the same form to be usable by members of Tags.
    /// </summary>
    static readonly Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_GetViewerTagsReply = Marshallers.Create(__Helper_SerializeMessage, context => {return __Helper_DeserializeMessage(context, GetViewerTagsReply.Parser);});
  }
}
