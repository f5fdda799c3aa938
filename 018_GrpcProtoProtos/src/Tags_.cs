/*
 * Defines the call metadata for the gRPC service named GrpcProto.Tags. Each request and reply
 * message type gets one marshaller, and each RPC gets one unary Method that pairs its two
 * marshallers under the service name. Every marshaller hands writing to the shared
 * __Helper_SerializeMessage and reading to __Helper_DeserializeMessage, together with that type's
 * Parser. All fields are private static readonly, so they are built once when the type initializes
 * and are reachable only inside the partial Tags class. The Method fields read marshallers
 * declared above them, and C# runs static initializers in textual order within a file, so that
 * order must be kept.
 */
using Grpc.Core;
using grpc = global::Grpc.Core;
using scg = System.Collections.Generic;
using wkt = Google.Protobuf.WellKnownTypes;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>
    /// This is the prefix of every RPC path. The Grpc.Core Method type forms each full name as "/"
    /// + service name + "/" + method name, so changing this string changes every path, and server
    /// and clients must change it together.
    /// </summary>
    static readonly string __ServiceName = "GrpcProto.Tags";

    /// <summary>
    /// Marshallers.Create takes a writer and a reader. The reader lambda passes
    /// InitGetManagersRequest.Parser along with the context, so one shared helper can read any
    /// message type. __Method_InitGetManagers uses this marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersRequest> __Marshaller_GrpcProto_Tags_InitGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetManagersRequest.Parser));
    /// <summary>
    /// This is the reply side of the same RPC. Its type argument must equal the response type of
    /// the Method that uses it, or that Method's constructor call will not compile.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersReply> __Marshaller_GrpcProto_Tags_InitGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetManagersReply.Parser));
    /// <summary>
    /// This is the request marshaller for __Method_ReadAllManagers and carries
    /// ReadAllManagersRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersRequest> __Marshaller_GrpcProto_Tags_ReadAllManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllManagersRequest.Parser));
    /// <summary>
    /// This is the reply marshaller for ReadAllManagers. Like every field here, it is created when
    /// the type initializes, not on the first call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersReply> __Marshaller_GrpcProto_Tags_ReadAllManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllManagersReply.Parser));
    /// <summary>
    /// This is the request marshaller for FinalizeGetManagers, the last of the three Managers RPCs
    /// declared in this class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersRequest> __Marshaller_GrpcProto_Tags_FinalizeGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetManagersRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersReply> __Marshaller_GrpcProto_Tags_FinalizeGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetManagersReply.Parser));
    /// <summary>
    /// This starts the UDTs marshallers, which follow the Managers set with their own Init, ReadAll
    /// and Finalize message types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsRequest> __Marshaller_GrpcProto_Tags_InitGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsReply> __Marshaller_GrpcProto_Tags_InitGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetUDTsReply.Parser));
    /// <summary>
    /// This is the request marshaller for __Method_ReadAllUDTs, built with
    /// ReadAllUDTsRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsRequest> __Marshaller_GrpcProto_Tags_ReadAllUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsReply> __Marshaller_GrpcProto_Tags_ReadAllUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllUDTsReply.Parser));
    /// <summary>
    /// This is the request marshaller for FinalizeGetUDTs, whose reply marshaller follows on the
    /// next line.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsRequest> __Marshaller_GrpcProto_Tags_FinalizeGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsReply> __Marshaller_GrpcProto_Tags_FinalizeGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetUDTsReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateTagDocument. Each message type has a marshaller of
    /// its own, even when two RPCs carry similar data.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentRequest> __Marshaller_GrpcProto_Tags_CreateTagDocumentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagDocumentRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentReply> __Marshaller_GrpcProto_Tags_CreateTagDocumentReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagDocumentReply.Parser));
    /// <summary>
    /// This is the request marshaller for __Method_CreateTag, built with CreateTagRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_GrpcProto_Tags_CreateTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagReply> __Marshaller_GrpcProto_Tags_CreateTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateArray, which is paired with the CreateArrayReply
    /// marshaller below.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayRequest> __Marshaller_GrpcProto_Tags_CreateArrayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateArrayRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayReply> __Marshaller_GrpcProto_Tags_CreateArrayReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateArrayReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateDynamicTag, a separate RPC with its own message
    /// types, distinct from CreateTag.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagRequest> __Marshaller_GrpcProto_Tags_CreateDynamicTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDynamicTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagReply> __Marshaller_GrpcProto_Tags_CreateDynamicTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDynamicTagReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateDataTypeDoc, built with
    /// CreateDataTypeDocRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeDocRequest> __Marshaller_GrpcProto_Tags_CreateDataTypeDocRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDataTypeDocRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeDocReply> __Marshaller_GrpcProto_Tags_CreateDataTypeDocReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDataTypeDocReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateDataTypeTag. Its name differs from
    /// CreateDataTypeDoc only in the last word, so check which field each Method takes.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeTagRequest> __Marshaller_GrpcProto_Tags_CreateDataTypeTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDataTypeTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeTagReply> __Marshaller_GrpcProto_Tags_CreateDataTypeTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDataTypeTagReply.Parser));
    /// <summary>
    /// This is the request marshaller for DeleteTag, paired with DeleteTagReply on the next line.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagRequest> __Marshaller_GrpcProto_Tags_DeleteTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagReply> __Marshaller_GrpcProto_Tags_DeleteTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagReply.Parser));
    /// <summary>
    /// This is the first of the Get…Info request marshallers. Each one carries its own Parser, here
    /// GetCommunicationInfoRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoRequest> __Marshaller_GrpcProto_Tags_GetCommunicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommunicationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoReply> __Marshaller_GrpcProto_Tags_GetCommunicationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommunicationInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetHistoryInfo, which is a different type from the
    /// alarm-history request two lines down.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoRequest> __Marshaller_GrpcProto_Tags_GetHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoReply> __Marshaller_GrpcProto_Tags_GetHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetAlarmHistoryInfo. It is not interchangeable with the
    /// GetAlarmInfo marshaller that follows.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest> __Marshaller_GrpcProto_Tags_GetAlarmHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Marshaller_GrpcProto_Tags_GetAlarmHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetAlarmInfo, built with GetAlarmInfoRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoRequest> __Marshaller_GrpcProto_Tags_GetAlarmInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoReply> __Marshaller_GrpcProto_Tags_GetAlarmInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetTriggersInfo, paired with the GetTriggersInfoReply
    /// marshaller below it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_GrpcProto_Tags_GetTriggersInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggersInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_GrpcProto_Tags_GetTriggersInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggersInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetSimulationInfo, built with
    /// GetSimulationInfoRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_GrpcProto_Tags_GetSimulationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetSimulationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_GrpcProto_Tags_GetSimulationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetSimulationInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetListOfTags and is used only by __Method_GetListOfTags.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_GrpcProto_Tags_GetListOfTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetListOfTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_GrpcProto_Tags_GetListOfTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetListOfTagsReply.Parser));
    /// <summary>
    /// This is the request marshaller for RegisterClientCallback, which has a matching Unregister
    /// pair two lines down.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_GrpcProto_Tags_RegisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RegisterClientCallbackRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_GrpcProto_Tags_RegisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RegisterClientCallbackReply.Parser));
    /// <summary>
    /// This is the request marshaller for UnregisterClientCallback, built with
    /// UnregisterClientCallbackRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_GrpcProto_Tags_UnregisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnregisterClientCallbackRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_GrpcProto_Tags_UnregisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnregisterClientCallbackReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetTagsFromGroup. GetTagsFromGroupId below is a separate
    /// RPC with separate message types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_GrpcProto_Tags_GetTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_GrpcProto_Tags_GetTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetTagsFromGroupId, built with
    /// GetTagsFromGroupIdRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_GrpcProto_Tags_GetTagsFromGroupIdRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupIdRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_GrpcProto_Tags_GetTagsFromGroupIdReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagsFromGroupIdReply.Parser));
    /// <summary>
    /// This is the request marshaller for CopyDataTypes, paired with CopyDataTypesReply on the next
    /// line.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_GrpcProto_Tags_CopyDataTypesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CopyDataTypesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_GrpcProto_Tags_CopyDataTypesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CopyDataTypesReply.Parser));
    /// <summary>
    /// This starts the marshallers for the group-editing RPCs: CreateTagsGroup, DeleteTagsGroup,
    /// AddTagsToGroup and RemoveTagsFromGroup.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_GrpcProto_Tags_CreateTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagsGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_GrpcProto_Tags_CreateTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagsGroupReply.Parser));
    /// <summary>
    /// This is the request marshaller for DeleteTagsGroup, built with
    /// DeleteTagsGroupRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_GrpcProto_Tags_DeleteTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagsGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_GrpcProto_Tags_DeleteTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagsGroupReply.Parser));
    /// <summary>
    /// This is the request marshaller for AddTagsToGroup. Its counterpart RemoveTagsFromGroup
    /// follows two lines down.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_GrpcProto_Tags_AddTagsToGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagsToGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_GrpcProto_Tags_AddTagsToGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagsToGroupReply.Parser));
    /// <summary>
    /// This is the request marshaller for RemoveTagsFromGroup, built with
    /// RemoveTagsFromGroupRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_GrpcProto_Tags_RemoveTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromGroupRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_GrpcProto_Tags_RemoveTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromGroupReply.Parser));
    /// <summary>
    /// This is the request marshaller for GetNotificationInfo. It differs by one letter from
    /// GetNotificationsInfo, and the two types are not interchangeable.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_GrpcProto_Tags_GetNotificationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_GrpcProto_Tags_GetNotificationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for the plural GetNotificationsInfo RPC, built with
    /// GetNotificationsInfoRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_GrpcProto_Tags_GetNotificationsInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationsInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_GrpcProto_Tags_GetNotificationsInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetNotificationsInfoReply.Parser));
    /// <summary>
    /// This is the request marshaller for CreateNotification, paired with CreateNotificationReply
    /// below.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_GrpcProto_Tags_CreateNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateNotificationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_GrpcProto_Tags_CreateNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateNotificationReply.Parser));
    /// <summary>
    /// This is the request marshaller for DeleteNotification, built with
    /// DeleteNotificationRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_GrpcProto_Tags_DeleteNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteNotificationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_GrpcProto_Tags_DeleteNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteNotificationReply.Parser));
    /// <summary>
    /// This is the last marshaller pair, for GetViewerTags. It must stay above
    /// __Method_GetViewerTags, because that Method reads it during static initialization.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_GrpcProto_Tags_GetViewerTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetViewerTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_GrpcProto_Tags_GetViewerTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetViewerTagsReply.Parser));

    /// <summary>
    /// The full path is /GrpcProto.Tags/InitGetManagers. Unary means one request message and one
    /// reply message per call. Nothing in this class enforces an order among InitGetManagers,
    /// ReadAllManagers and FinalizeGetManagers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply> __Method_InitGetManagers = new grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetManagers",
        __Marshaller_GrpcProto_Tags_InitGetManagersRequest,
        __Marshaller_GrpcProto_Tags_InitGetManagersReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/ReadAllManagers. The string name is matched exactly,
    /// including case, against the name the server registers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply> __Method_ReadAllManagers = new grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllManagers",
        __Marshaller_GrpcProto_Tags_ReadAllManagersRequest,
        __Marshaller_GrpcProto_Tags_ReadAllManagersReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/FinalizeGetManagers. Both of its marshallers are declared
    /// higher up, so they are non-null when this initializer runs.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply> __Method_FinalizeGetManagers = new grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetManagers",
        __Marshaller_GrpcProto_Tags_FinalizeGetManagersRequest,
        __Marshaller_GrpcProto_Tags_FinalizeGetManagersReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/InitGetUDTs. It follows the same unary shape as
    /// InitGetManagers but uses its own message types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply> __Method_InitGetUDTs = new grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetUDTs",
        __Marshaller_GrpcProto_Tags_InitGetUDTsRequest,
        __Marshaller_GrpcProto_Tags_InitGetUDTsReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/ReadAllUDTs. The two generic arguments fix the request and
    /// reply types, and they must match the marshallers passed in.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply> __Method_ReadAllUDTs = new grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllUDTs",
        __Marshaller_GrpcProto_Tags_ReadAllUDTsRequest,
        __Marshaller_GrpcProto_Tags_ReadAllUDTsReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/FinalizeGetUDTs. Renaming this field does not change the
    /// wire name; only the string argument does.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply> __Method_FinalizeGetUDTs = new grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetUDTs",
        __Marshaller_GrpcProto_Tags_FinalizeGetUDTsRequest,
        __Marshaller_GrpcProto_Tags_FinalizeGetUDTsReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateTagDocument. Changing MethodType to a streaming kind
    /// would also need the proto and every peer to agree.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply> __Method_CreateTagDocument = new grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagDocument",
        __Marshaller_GrpcProto_Tags_CreateTagDocumentRequest,
        __Marshaller_GrpcProto_Tags_CreateTagDocumentReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateTag, with CreateTagRequest in and CreateTagReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply> __Method_CreateTag = new grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTag",
        __Marshaller_GrpcProto_Tags_CreateTagRequest,
        __Marshaller_GrpcProto_Tags_CreateTagReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateArray. It is a unary call like every other Method in
    /// this class.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply> __Method_CreateArray = new grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateArray",
        __Marshaller_GrpcProto_Tags_CreateArrayRequest,
        __Marshaller_GrpcProto_Tags_CreateArrayReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateDynamicTag. It uses its own marshallers rather than
    /// the CreateTag ones, because the message types differ.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply> __Method_CreateDynamicTag = new grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDynamicTag",
        __Marshaller_GrpcProto_Tags_CreateDynamicTagRequest,
        __Marshaller_GrpcProto_Tags_CreateDynamicTagReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateDataTypeDoc, with CreateDataTypeDocRequest in and
    /// CreateDataTypeDocReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDataTypeDocRequest, global::GrpcProto.Protos.CreateDataTypeDocReply> __Method_CreateDataTypeDoc = new grpc::Method<global::GrpcProto.Protos.CreateDataTypeDocRequest, global::GrpcProto.Protos.CreateDataTypeDocReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDataTypeDoc",
        __Marshaller_GrpcProto_Tags_CreateDataTypeDocRequest,
        __Marshaller_GrpcProto_Tags_CreateDataTypeDocReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateDataTypeTag. Passing the Doc marshallers here would
    /// fail to compile, because the generic types would not match.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDataTypeTagRequest, global::GrpcProto.Protos.CreateDataTypeTagReply> __Method_CreateDataTypeTag = new grpc::Method<global::GrpcProto.Protos.CreateDataTypeTagRequest, global::GrpcProto.Protos.CreateDataTypeTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDataTypeTag",
        __Marshaller_GrpcProto_Tags_CreateDataTypeTagRequest,
        __Marshaller_GrpcProto_Tags_CreateDataTypeTagReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/DeleteTag, with DeleteTagRequest in and DeleteTagReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply> __Method_DeleteTag = new grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTag",
        __Marshaller_GrpcProto_Tags_DeleteTagRequest,
        __Marshaller_GrpcProto_Tags_DeleteTagReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetCommunicationInfo. This is the first of the Get…Info
    /// Methods, each bound to its own message pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply> __Method_GetCommunicationInfo = new grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommunicationInfo",
        __Marshaller_GrpcProto_Tags_GetCommunicationInfoRequest,
        __Marshaller_GrpcProto_Tags_GetCommunicationInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetHistoryInfo. It is distinct from GetAlarmHistoryInfo
    /// below in both name and types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply> __Method_GetHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryInfo",
        __Marshaller_GrpcProto_Tags_GetHistoryInfoRequest,
        __Marshaller_GrpcProto_Tags_GetHistoryInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetAlarmHistoryInfo, with GetAlarmHistoryInfoRequest in and
    /// GetAlarmHistoryInfoReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Method_GetAlarmHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryInfo",
        __Marshaller_GrpcProto_Tags_GetAlarmHistoryInfoRequest,
        __Marshaller_GrpcProto_Tags_GetAlarmHistoryInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetAlarmInfo. The server must register this exact name for
    /// calls to resolve.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply> __Method_GetAlarmInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmInfo",
        __Marshaller_GrpcProto_Tags_GetAlarmInfoRequest,
        __Marshaller_GrpcProto_Tags_GetAlarmInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetTriggersInfo, with GetTriggersInfoRequest in and
    /// GetTriggersInfoReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply> __Method_GetTriggersInfo = new grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggersInfo",
        __Marshaller_GrpcProto_Tags_GetTriggersInfoRequest,
        __Marshaller_GrpcProto_Tags_GetTriggersInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetSimulationInfo. It is a unary call with its own request
    /// and reply marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply> __Method_GetSimulationInfo = new grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSimulationInfo",
        __Marshaller_GrpcProto_Tags_GetSimulationInfoRequest,
        __Marshaller_GrpcProto_Tags_GetSimulationInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetListOfTags, with GetListOfTagsRequest in and
    /// GetListOfTagsReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply> __Method_GetListOfTags = new grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetListOfTags",
        __Marshaller_GrpcProto_Tags_GetListOfTagsRequest,
        __Marshaller_GrpcProto_Tags_GetListOfTagsReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/RegisterClientCallback. It is a plain unary call, and no
    /// streaming channel is declared for it here.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply> __Method_RegisterClientCallback = new grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterClientCallback",
        __Marshaller_GrpcProto_Tags_RegisterClientCallbackRequest,
        __Marshaller_GrpcProto_Tags_RegisterClientCallbackReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/UnregisterClientCallback. It is paired by name with
    /// RegisterClientCallback, but this class does not link the two calls.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply> __Method_UnregisterClientCallback = new grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnregisterClientCallback",
        __Marshaller_GrpcProto_Tags_UnregisterClientCallbackRequest,
        __Marshaller_GrpcProto_Tags_UnregisterClientCallbackReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetTagsFromGroup, with GetTagsFromGroupRequest in and
    /// GetTagsFromGroupReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply> __Method_GetTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroup",
        __Marshaller_GrpcProto_Tags_GetTagsFromGroupRequest,
        __Marshaller_GrpcProto_Tags_GetTagsFromGroupReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetTagsFromGroupId. The added Id suffix makes it a separate
    /// path from GetTagsFromGroup.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Method_GetTagsFromGroupId = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroupId",
        __Marshaller_GrpcProto_Tags_GetTagsFromGroupIdRequest,
        __Marshaller_GrpcProto_Tags_GetTagsFromGroupIdReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CopyDataTypes, with CopyDataTypesRequest in and
    /// CopyDataTypesReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply> __Method_CopyDataTypes = new grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CopyDataTypes",
        __Marshaller_GrpcProto_Tags_CopyDataTypesRequest,
        __Marshaller_GrpcProto_Tags_CopyDataTypesReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateTagsGroup. It is the first of four group-editing
    /// Methods that follow one another.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply> __Method_CreateTagsGroup = new grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagsGroup",
        __Marshaller_GrpcProto_Tags_CreateTagsGroupRequest,
        __Marshaller_GrpcProto_Tags_CreateTagsGroupReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/DeleteTagsGroup, with DeleteTagsGroupRequest in and
    /// DeleteTagsGroupReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply> __Method_DeleteTagsGroup = new grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTagsGroup",
        __Marshaller_GrpcProto_Tags_DeleteTagsGroupRequest,
        __Marshaller_GrpcProto_Tags_DeleteTagsGroupReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/AddTagsToGroup, built from the marshallers declared for
    /// AddTagsToGroup.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply> __Method_AddTagsToGroup = new grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagsToGroup",
        __Marshaller_GrpcProto_Tags_AddTagsToGroupRequest,
        __Marshaller_GrpcProto_Tags_AddTagsToGroupReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/RemoveTagsFromGroup, with RemoveTagsFromGroupRequest in and
    /// RemoveTagsFromGroupReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Method_RemoveTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromGroup",
        __Marshaller_GrpcProto_Tags_RemoveTagsFromGroupRequest,
        __Marshaller_GrpcProto_Tags_RemoveTagsFromGroupReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetNotificationInfo. Note the singular name, which differs
    /// from the next Method.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply> __Method_GetNotificationInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationInfo",
        __Marshaller_GrpcProto_Tags_GetNotificationInfoRequest,
        __Marshaller_GrpcProto_Tags_GetNotificationInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetNotificationsInfo. The plural spelling is part of the
    /// wire name and must match on the server.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply> __Method_GetNotificationsInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationsInfo",
        __Marshaller_GrpcProto_Tags_GetNotificationsInfoRequest,
        __Marshaller_GrpcProto_Tags_GetNotificationsInfoReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/CreateNotification, with CreateNotificationRequest in and
    /// CreateNotificationReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply> __Method_CreateNotification = new grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateNotification",
        __Marshaller_GrpcProto_Tags_CreateNotificationRequest,
        __Marshaller_GrpcProto_Tags_CreateNotificationReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/DeleteNotification. It is a unary call bound to the
    /// DeleteNotification marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply> __Method_DeleteNotification = new grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteNotification",
        __Marshaller_GrpcProto_Tags_DeleteNotificationRequest,
        __Marshaller_GrpcProto_Tags_DeleteNotificationReply);

    /// <summary>
    /// The full path is /GrpcProto.Tags/GetViewerTags. It is the last Method, so any new RPC added
    /// below it must declare its marshallers above, in the marshaller block.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply> __Method_GetViewerTags = new grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetViewerTags",
        __Marshaller_GrpcProto_Tags_GetViewerTagsRequest,
        __Marshaller_GrpcProto_Tags_GetViewerTagsReply);
  }

}
#endregion

#pragma warning restore 1591, 0612, 3021, 8981
