/*
 * Holds one gRPC marshaller per request and reply message of the Tags calls, covering client
 * callback registration, tag groups, data type copying, notifications and viewer tags. Every
 * marshaller is built by Marshallers.Create from the shared __Helper_SerializeMessage and a lambda
 * that passes the deserialization context and that message type's Parser to
 * __Helper_DeserializeMessage. As static readonly fields they are created during type
 * initialization and then shared by every call, with request and reply fields listed side by side
 * for each operation.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>
    /// The lambda captures only the static Parser, so one instance can serve concurrent calls
    /// without per-call state; the field's type argument and the Parser must always name the same
    /// message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_RegisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RegisterClientCallbackReply.Parser));
    /// <summary>
    /// Unregistration uses separate message types from registration, so it needs its own request
    /// and reply marshallers rather than reusing the registration ones.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_UnregisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnregisterClientCallbackRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_UnregisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnregisterClientCallbackReply.Parser));
    /// <summary>
    /// Lookup by group and lookup by group id are distinct message types, and each pair below
    /// decodes only its own type, so swapping fields between operations would parse bytes with the
    /// wrong schema.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_GetTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_GetTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupReply.Parser));
    /// <summary>
    /// The id-based lookup request is its own message type, so its marshaller must carry the id
    /// variant's Parser, not the one from the field above.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_GetTagsFromGroupIdRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupIdRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_GetTagsFromGroupIdReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupIdReply.Parser));
    /// <summary>
    /// Copying data types follows the same pattern: serialization goes through the one shared
    /// helper for every type, and only the Parser differs between fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_CopyDataTypesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CopyDataTypesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_CopyDataTypesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CopyDataTypesReply.Parser));
    /// <summary>
    /// Group creation and deletion each keep separate reply marshallers, because gRPC decodes a
    /// reply on the client with the reply marshaller, not the request's.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_CreateTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagsGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_CreateTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagsGroupReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_DeleteTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagsGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_DeleteTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagsGroupReply.Parser));
    /// <summary>
    /// Adding tags to and removing tags from a group form two more pairs; a new operation needs
    /// both its request and reply fields added here in the same style.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_AddTagsToGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagsToGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_AddTagsToGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagsToGroupReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_RemoveTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_RemoveTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromGroupReply.Parser));
    /// <summary>
    /// GetNotificationInfo and GetNotificationsInfo differ by one letter but are different message
    /// types; keep each Parser on the field whose type matches it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_GetNotificationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_GetNotificationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationInfoReply.Parser));
    /// <summary>
    /// The plural notifications query gets its own request and reply fields, paired and adjacent
    /// like every other operation here.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_GetNotificationsInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationsInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_GetNotificationsInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationsInfoReply.Parser));
    /// <summary>
    /// Notification creation and deletion each have their own pair; these lines only build the
    /// marshallers, so malformed bytes fail later, inside the deserializer during a call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_CreateNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateNotificationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_CreateNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateNotificationReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_DeleteNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteNotificationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_DeleteNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteNotificationReply.Parser));
    /// <summary>
    /// The viewer tag pair closes the list; like the others it is built during type initialization,
    /// before any Tags call can use it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_GetViewerTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetViewerTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_GetViewerTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetViewerTagsReply.Parser));
  }
}
#endregion
