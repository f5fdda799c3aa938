#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

public abstract partial class Tags {

  private sealed partial class Deserializers
  {
    /// <summary>
    /// Reads a GetTagValuesRequest. The context goes to DeserializeMessage with
    /// GetTagValuesRequest.Parser, and the object that call builds is returned as is. Example: a
    /// call whose payload holds a GetTagValuesRequest comes in as context, and this method returns
    /// that typed request.
    /// </summary>
    internal GetTagValuesRequest DeserializeGetTagValuesRequest(grpc::DeserializationContext context) {
      // The Parser must belong to the same message type the method returns. Bytes parsed with
      // another message's schema may not fail, so a swapped parser could go unnoticed.
      return DeserializeMessage(context, GetTagValuesRequest.Parser);
    }
    /// <summary>
    /// The reply partner of the method above, built the same way. Request and reply are separate
    /// message types with separate parsers, so each needs its own method.
    /// </summary>
    internal GetTagValuesReply DeserializeGetTagValuesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetTagValuesReply.Parser);
    }
    /// <summary>
    /// Reads a SetValuesToTagPropertiesRequest. No checking or transformation happens here; any
    /// validation of the decoded fields has to happen wherever the result is used.
    /// </summary>
    internal SetValuesToTagPropertiesRequest DeserializeSetValuesToTagPropertiesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SetValuesToTagPropertiesRequest.Parser);
    }
    /// <summary>
    /// Reads a SetValuesToTagPropertiesReply with that type's own Parser.
    /// </summary>
    internal SetValuesToTagPropertiesReply DeserializeSetValuesToTagPropertiesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SetValuesToTagPropertiesReply.Parser);
    }
    /// <summary>
    /// The Initialize, Read and Finalize steps below for getting properties from tags each use
    /// distinct message types. That gives six separate methods, and a parser must not be reused
    /// across them.
    /// </summary>
    internal InitializeGetPropertiesFromTagsRequest DeserializeInitializeGetPropertiesFromTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeGetPropertiesFromTagsRequest.Parser);
    }
    /// <summary>
    /// Reads an InitializeGetPropertiesFromTagsReply. The returned object is whatever
    /// DeserializeMessage builds from the context; this method adds nothing to it.
    /// </summary>
    internal InitializeGetPropertiesFromTagsReply DeserializeInitializeGetPropertiesFromTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeGetPropertiesFromTagsReply.Parser);
    }
    /// <summary>
    /// Reads the singular InitializeGetPropertyFromTagsRequest. It differs from the plural
    /// InitializeGetPropertiesFromTags types above by one word, so check the names closely when
    /// editing either one.
    /// </summary>
    internal InitializeGetPropertyFromTagsRequest DeserializeInitializeGetPropertyFromTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeGetPropertyFromTagsRequest.Parser);
    }
    /// <summary>
    /// Reads an InitializeGetPropertyFromTagsReply, the reply to the singular request above.
    /// </summary>
    internal InitializeGetPropertyFromTagsReply DeserializeInitializeGetPropertyFromTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeGetPropertyFromTagsReply.Parser);
    }
    /// <summary>
    /// Reads a ReadGetPropertiesFromTagsRequest, the middle step of the plural properties sequence.
    /// </summary>
    internal ReadGetPropertiesFromTagsRequest DeserializeReadGetPropertiesFromTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadGetPropertiesFromTagsRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadGetPropertiesFromTagsReply with that type's own Parser.
    /// </summary>
    internal ReadGetPropertiesFromTagsReply DeserializeReadGetPropertiesFromTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadGetPropertiesFromTagsReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetPropertiesFromTagsRequest, the last of the plural properties messages.
    /// </summary>
    internal FinalizeGetPropertiesFromTagsRequest DeserializeFinalizeGetPropertiesFromTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetPropertiesFromTagsRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetPropertiesFromTagsReply.
    /// </summary>
    internal FinalizeGetPropertiesFromTagsReply DeserializeFinalizeGetPropertiesFromTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetPropertiesFromTagsReply.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmPropsIndexRequest. If the message type is renamed, the return type and the
    /// Parser reference here must both change, or the build breaks.
    /// </summary>
    internal GetAlarmPropsIndexRequest DeserializeGetAlarmPropsIndexRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmPropsIndexRequest.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmPropsIndexReply.
    /// </summary>
    internal GetAlarmPropsIndexReply DeserializeGetAlarmPropsIndexReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmPropsIndexReply.Parser);
    }
    /// <summary>
    /// Reads a GetTagNameFromScreenTagNameRequest, passing its Parser to the shared helper.
    /// </summary>
    internal GetTagNameFromScreenTagNameRequest DeserializeGetTagNameFromScreenTagNameRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetTagNameFromScreenTagNameRequest.Parser);
    }
    /// <summary>
    /// Reads a GetTagNameFromScreenTagNameReply.
    /// </summary>
    internal GetTagNameFromScreenTagNameReply DeserializeGetTagNameFromScreenTagNameReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetTagNameFromScreenTagNameReply.Parser);
    }
    /// <summary>
    /// The InitializeDownloadAllTags, ConsumeDownloadAllTags and FinalizeDownloadAllTags pairs
    /// follow. The middle step is named Consume rather than Read, so use these names as they stand
    /// when searching for the matching types.
    /// </summary>
    internal InitializeDownloadAllTagsRequest DeserializeInitializeDownloadAllTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeDownloadAllTagsRequest.Parser);
    }
    /// <summary>
    /// Reads an InitializeDownloadAllTagsReply.
    /// </summary>
    internal InitializeDownloadAllTagsReply DeserializeInitializeDownloadAllTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeDownloadAllTagsReply.Parser);
    }
    /// <summary>
    /// Reads a ConsumeDownloadAllTagsRequest.
    /// </summary>
    internal ConsumeDownloadAllTagsRequest DeserializeConsumeDownloadAllTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ConsumeDownloadAllTagsRequest.Parser);
    }
    /// <summary>
    /// Reads a ConsumeDownloadAllTagsReply with its own Parser.
    /// </summary>
    internal ConsumeDownloadAllTagsReply DeserializeConsumeDownloadAllTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ConsumeDownloadAllTagsReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeDownloadAllTagsRequest.
    /// </summary>
    internal FinalizeDownloadAllTagsRequest DeserializeFinalizeDownloadAllTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeDownloadAllTagsRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeDownloadAllTagsReply.
    /// </summary>
    internal FinalizeDownloadAllTagsReply DeserializeFinalizeDownloadAllTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeDownloadAllTagsReply.Parser);
    }
    /// <summary>
    /// Reads a ChangeTagsNameToValueRequest.
    /// </summary>
    internal ChangeTagsNameToValueRequest DeserializeChangeTagsNameToValueRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ChangeTagsNameToValueRequest.Parser);
    }
    /// <summary>
    /// Reads a ChangeTagsNameToValueReply.
    /// </summary>
    internal ChangeTagsNameToValueReply DeserializeChangeTagsNameToValueReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ChangeTagsNameToValueReply.Parser);
    }
    /// <summary>
    /// Reads a SubscribeRequest. It is distinct from SubscribeWithTypeRequest below; the two have
    /// separate parsers and must not be swapped.
    /// </summary>
    internal SubscribeRequest DeserializeSubscribeRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SubscribeRequest.Parser);
    }
    /// <summary>
    /// Reads a SubscribeReply.
    /// </summary>
    internal SubscribeReply DeserializeSubscribeReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SubscribeReply.Parser);
    }
    /// <summary>
    /// Reads a SubscribeWithTypeRequest using SubscribeWithTypeRequest.Parser.
    /// </summary>
    internal SubscribeWithTypeRequest DeserializeSubscribeWithTypeRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SubscribeWithTypeRequest.Parser);
    }
    /// <summary>
    /// Reads a SubscribeWithTypeReply.
    /// </summary>
    internal SubscribeWithTypeReply DeserializeSubscribeWithTypeReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SubscribeWithTypeReply.Parser);
    }
    /// <summary>
    /// Reads an UnsubscribeRequest.
    /// </summary>
    internal UnsubscribeRequest DeserializeUnsubscribeRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, UnsubscribeRequest.Parser);
    }
    /// <summary>
    /// Reads an UnsubscribeReply.
    /// </summary>
    internal UnsubscribeReply DeserializeUnsubscribeReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, UnsubscribeReply.Parser);
    }
    /// <summary>
    /// Reads a SetTagsRequest.
    /// </summary>
    internal SetTagsRequest DeserializeSetTagsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SetTagsRequest.Parser);
    }
    /// <summary>
    /// Reads a SetTagsReply.
    /// </summary>
    internal SetTagsReply DeserializeSetTagsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, SetTagsReply.Parser);
    }
    /// <summary>
    /// Reads a DynamicLengthRequest. Like every method here, it is internal to a private nested
    /// class, so only code inside Tags can call it.
    /// </summary>
    internal DynamicLengthRequest DeserializeDynamicLengthRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, DynamicLengthRequest.Parser);
    }
    /// <summary>
    /// Reads a DynamicLengthReply.
    /// </summary>
    internal DynamicLengthReply DeserializeDynamicLengthReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, DynamicLengthReply.Parser);
    }
    /// <summary>
    /// Reads a ClearDynamicVectorRequest. Its companion IsClearDynamicVectorFinalized pair follows
    /// and has its own types.
    /// </summary>
    internal ClearDynamicVectorRequest DeserializeClearDynamicVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ClearDynamicVectorRequest.Parser);
    }
    /// <summary>
    /// Reads a ClearDynamicVectorReply.
    /// </summary>
    internal ClearDynamicVectorReply DeserializeClearDynamicVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ClearDynamicVectorReply.Parser);
    }
    /// <summary>
    /// Reads an IsClearDynamicVectorFinalizedRequest.
    /// </summary>
    internal IsClearDynamicVectorFinalizedRequest DeserializeIsClearDynamicVectorFinalizedRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, IsClearDynamicVectorFinalizedRequest.Parser);
    }
    /// <summary>
    /// Reads an IsClearDynamicVectorFinalizedReply.
    /// </summary>
    internal IsClearDynamicVectorFinalizedReply DeserializeIsClearDynamicVectorFinalizedReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, IsClearDynamicVectorFinalizedReply.Parser);
    }
    /// <summary>
    /// Reads an AddTagToDynamicVectorRequest. It is separate from AddTagRequest below, which has a
    /// different message type and Parser.
    /// </summary>
    internal AddTagToDynamicVectorRequest DeserializeAddTagToDynamicVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, AddTagToDynamicVectorRequest.Parser);
    }
    /// <summary>
    /// Reads an AddTagToDynamicVectorReply.
    /// </summary>
    internal AddTagToDynamicVectorReply DeserializeAddTagToDynamicVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, AddTagToDynamicVectorReply.Parser);
    }
    /// <summary>
    /// Reads an AddTagRequest.
    /// </summary>
    internal AddTagRequest DeserializeAddTagRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, AddTagRequest.Parser);
    }
    /// <summary>
    /// Reads an AddTagReply.
    /// </summary>
    internal AddTagReply DeserializeAddTagReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, AddTagReply.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagFromDynamicVectorRequest. Keep it apart from RemoveTagRequest and
    /// RemoveTagCommunicationRequest, which have similar names.
    /// </summary>
    internal RemoveTagFromDynamicVectorRequest DeserializeRemoveTagFromDynamicVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagFromDynamicVectorRequest.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagFromDynamicVectorReply.
    /// </summary>
    internal RemoveTagFromDynamicVectorReply DeserializeRemoveTagFromDynamicVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagFromDynamicVectorReply.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagRequest.
    /// </summary>
    internal RemoveTagRequest DeserializeRemoveTagRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagRequest.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagReply.
    /// </summary>
    internal RemoveTagReply DeserializeRemoveTagReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagReply.Parser);
    }
    /// <summary>
    /// The InitializeFilter, ReadFilter and FinalizeFilter request and reply types follow, one
    /// method each.
    /// </summary>
    internal InitializeFilterRequest DeserializeInitializeFilterRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeFilterRequest.Parser);
    }
    /// <summary>
    /// Reads an InitializeFilterReply.
    /// </summary>
    internal InitializeFilterReply DeserializeInitializeFilterReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitializeFilterReply.Parser);
    }
    /// <summary>
    /// Reads a ReadFilterRequest.
    /// </summary>
    internal ReadFilterRequest DeserializeReadFilterRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadFilterRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadFilterReply.
    /// </summary>
    internal ReadFilterReply DeserializeReadFilterReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadFilterReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeFilterRequest.
    /// </summary>
    internal FinalizeFilterRequest DeserializeFinalizeFilterRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeFilterRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeFilterReply.
    /// </summary>
    internal FinalizeFilterReply DeserializeFinalizeFilterReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeFilterReply.Parser);
    }
    /// <summary>
    /// Reads a GetChartCategoryTagNamesRequest.
    /// </summary>
    internal GetChartCategoryTagNamesRequest DeserializeGetChartCategoryTagNamesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetChartCategoryTagNamesRequest.Parser);
    }
    /// <summary>
    /// Reads a GetChartCategoryTagNamesReply.
    /// </summary>
    internal GetChartCategoryTagNamesReply DeserializeGetChartCategoryTagNamesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetChartCategoryTagNamesReply.Parser);
    }
    /// <summary>
    /// Reads a GetChartValuesNameRequest, the single-call form; the InitGet, Read and FinalizeGet
    /// ChartValuesNameVector types follow.
    /// </summary>
    internal GetChartValuesNameRequest DeserializeGetChartValuesNameRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetChartValuesNameRequest.Parser);
    }
    /// <summary>
    /// Reads a GetChartValuesNameReply.
    /// </summary>
    internal GetChartValuesNameReply DeserializeGetChartValuesNameReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetChartValuesNameReply.Parser);
    }
    /// <summary>
    /// Reads an InitGetChartValuesNameVectorRequest. These types begin with Init, while earlier
    /// groups use Initialize, so the type names cannot be derived from one pattern.
    /// </summary>
    internal InitGetChartValuesNameVectorRequest DeserializeInitGetChartValuesNameVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetChartValuesNameVectorRequest.Parser);
    }
    /// <summary>
    /// Reads an InitGetChartValuesNameVectorReply.
    /// </summary>
    internal InitGetChartValuesNameVectorReply DeserializeInitGetChartValuesNameVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetChartValuesNameVectorReply.Parser);
    }
    /// <summary>
    /// Reads a ReadChartValuesNameVectorRequest.
    /// </summary>
    internal ReadChartValuesNameVectorRequest DeserializeReadChartValuesNameVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadChartValuesNameVectorRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadChartValuesNameVectorReply.
    /// </summary>
    internal ReadChartValuesNameVectorReply DeserializeReadChartValuesNameVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadChartValuesNameVectorReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetChartValuesNameVectorRequest.
    /// </summary>
    internal FinalizeGetChartValuesNameVectorRequest DeserializeFinalizeGetChartValuesNameVectorRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetChartValuesNameVectorRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetChartValuesNameVectorReply.
    /// </summary>
    internal FinalizeGetChartValuesNameVectorReply DeserializeFinalizeGetChartValuesNameVectorReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetChartValuesNameVectorReply.Parser);
    }
    /// <summary>
    /// Reads a StartStopTagSimulationRequest. One message type covers both start and stop, so a
    /// single method serves both.
    /// </summary>
    internal StartStopTagSimulationRequest DeserializeStartStopTagSimulationRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, StartStopTagSimulationRequest.Parser);
    }
    /// <summary>
    /// Reads a StartStopTagSimulationReply.
    /// </summary>
    internal StartStopTagSimulationReply DeserializeStartStopTagSimulationReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, StartStopTagSimulationReply.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagCommunicationRequest.
    /// </summary>
    internal RemoveTagCommunicationRequest DeserializeRemoveTagCommunicationRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagCommunicationRequest.Parser);
    }
    /// <summary>
    /// Reads a RemoveTagCommunicationReply.
    /// </summary>
    internal RemoveTagCommunicationReply DeserializeRemoveTagCommunicationReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RemoveTagCommunicationReply.Parser);
    }
    /// <summary>
    /// Reads a RetrieveAllManagersNamesRequest, a single request and reply rather than the Init,
    /// Read and Finalize group of InitGetManagers below.
    /// </summary>
    internal RetrieveAllManagersNamesRequest DeserializeRetrieveAllManagersNamesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RetrieveAllManagersNamesRequest.Parser);
    }
    /// <summary>
    /// Reads a RetrieveAllManagersNamesReply.
    /// </summary>
    internal RetrieveAllManagersNamesReply DeserializeRetrieveAllManagersNamesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, RetrieveAllManagersNamesReply.Parser);
    }
    /// <summary>
    /// The Init, Read and Finalize types for retrieving all tag names follow. The Read types are
    /// named ReadAllTagsName rather than RetrieveAllTagsName, so the names do not line up.
    /// </summary>
    internal InitRetrieveAllTagsNameRequest DeserializeInitRetrieveAllTagsNameRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveAllTagsNameRequest.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveAllTagsNameReply.
    /// </summary>
    internal InitRetrieveAllTagsNameReply DeserializeInitRetrieveAllTagsNameReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveAllTagsNameReply.Parser);
    }
    /// <summary>
    /// Reads a ReadAllTagsNameRequest.
    /// </summary>
    internal ReadAllTagsNameRequest DeserializeReadAllTagsNameRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllTagsNameRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadAllTagsNameReply.
    /// </summary>
    internal ReadAllTagsNameReply DeserializeReadAllTagsNameReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllTagsNameReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveAllTagsNameRequest.
    /// </summary>
    internal FinalizeRetrieveAllTagsNameRequest DeserializeFinalizeRetrieveAllTagsNameRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveAllTagsNameRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveAllTagsNameReply.
    /// </summary>
    internal FinalizeRetrieveAllTagsNameReply DeserializeFinalizeRetrieveAllTagsNameReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveAllTagsNameReply.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveTagsNameByManagerRequest. The ByManager group differs from the
    /// NameTypeByManager group below by one word, so match the exact type name when editing.
    /// </summary>
    internal InitRetrieveTagsNameByManagerRequest DeserializeInitRetrieveTagsNameByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveTagsNameByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveTagsNameByManagerReply.
    /// </summary>
    internal InitRetrieveTagsNameByManagerReply DeserializeInitRetrieveTagsNameByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveTagsNameByManagerReply.Parser);
    }
    /// <summary>
    /// Reads a ReadTagsNameByManagerRequest.
    /// </summary>
    internal ReadTagsNameByManagerRequest DeserializeReadTagsNameByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadTagsNameByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadTagsNameByManagerReply.
    /// </summary>
    internal ReadTagsNameByManagerReply DeserializeReadTagsNameByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadTagsNameByManagerReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveTagsNameByManagerRequest.
    /// </summary>
    internal FinalizeRetrieveTagsNameByManagerRequest DeserializeFinalizeRetrieveTagsNameByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveTagsNameByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveTagsNameByManagerReply.
    /// </summary>
    internal FinalizeRetrieveTagsNameByManagerReply DeserializeFinalizeRetrieveTagsNameByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveTagsNameByManagerReply.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveTagsNameTypeByManagerRequest.
    /// </summary>
    internal InitRetrieveTagsNameTypeByManagerRequest DeserializeInitRetrieveTagsNameTypeByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveTagsNameTypeByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveTagsNameTypeByManagerReply.
    /// </summary>
    internal InitRetrieveTagsNameTypeByManagerReply DeserializeInitRetrieveTagsNameTypeByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveTagsNameTypeByManagerReply.Parser);
    }
    /// <summary>
    /// Reads a ReadTagsNameTypeByManagerRequest.
    /// </summary>
    internal ReadTagsNameTypeByManagerRequest DeserializeReadTagsNameTypeByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadTagsNameTypeByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadTagsNameTypeByManagerReply.
    /// </summary>
    internal ReadTagsNameTypeByManagerReply DeserializeReadTagsNameTypeByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadTagsNameTypeByManagerReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveTagsNameTypeByManagerRequest.
    /// </summary>
    internal FinalizeRetrieveTagsNameTypeByManagerRequest DeserializeFinalizeRetrieveTagsNameTypeByManagerRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveTagsNameTypeByManagerRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveTagsNameTypeByManagerReply.
    /// </summary>
    internal FinalizeRetrieveTagsNameTypeByManagerReply DeserializeFinalizeRetrieveTagsNameTypeByManagerReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveTagsNameTypeByManagerReply.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveDynamicTagsNamesRequest, the first step of the dynamic tag names group.
    /// </summary>
    internal InitRetrieveDynamicTagsNamesRequest DeserializeInitRetrieveDynamicTagsNamesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveDynamicTagsNamesRequest.Parser);
    }
    /// <summary>
    /// Reads an InitRetrieveDynamicTagsNamesReply.
    /// </summary>
    internal InitRetrieveDynamicTagsNamesReply DeserializeInitRetrieveDynamicTagsNamesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitRetrieveDynamicTagsNamesReply.Parser);
    }
    /// <summary>
    /// Reads a ReadDynamicTagsNamesRequest.
    /// </summary>
    internal ReadDynamicTagsNamesRequest DeserializeReadDynamicTagsNamesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadDynamicTagsNamesRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadDynamicTagsNamesReply.
    /// </summary>
    internal ReadDynamicTagsNamesReply DeserializeReadDynamicTagsNamesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadDynamicTagsNamesReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveDynamicTagsNamesRequest.
    /// </summary>
    internal FinalizeRetrieveDynamicTagsNamesRequest DeserializeFinalizeRetrieveDynamicTagsNamesRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveDynamicTagsNamesRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeRetrieveDynamicTagsNamesReply.
    /// </summary>
    internal FinalizeRetrieveDynamicTagsNamesReply DeserializeFinalizeRetrieveDynamicTagsNamesReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeRetrieveDynamicTagsNamesReply.Parser);
    }
    /// <summary>
    /// Reads an InitGetManagersRequest. Its Read step is named ReadAllManagers, not ReadManagers.
    /// </summary>
    internal InitGetManagersRequest DeserializeInitGetManagersRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetManagersRequest.Parser);
    }
    /// <summary>
    /// Reads an InitGetManagersReply.
    /// </summary>
    internal InitGetManagersReply DeserializeInitGetManagersReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetManagersReply.Parser);
    }
    /// <summary>
    /// Reads a ReadAllManagersRequest.
    /// </summary>
    internal ReadAllManagersRequest DeserializeReadAllManagersRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllManagersRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadAllManagersReply.
    /// </summary>
    internal ReadAllManagersReply DeserializeReadAllManagersReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllManagersReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetManagersRequest.
    /// </summary>
    internal FinalizeGetManagersRequest DeserializeFinalizeGetManagersRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetManagersRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetManagersReply.
    /// </summary>
    internal FinalizeGetManagersReply DeserializeFinalizeGetManagersReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetManagersReply.Parser);
    }
    /// <summary>
    /// Reads an InitGetUDTsRequest, the first of the UDTs group, which is built like the managers
    /// group above.
    /// </summary>
    internal InitGetUDTsRequest DeserializeInitGetUDTsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetUDTsRequest.Parser);
    }
    /// <summary>
    /// Reads an InitGetUDTsReply.
    /// </summary>
    internal InitGetUDTsReply DeserializeInitGetUDTsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, InitGetUDTsReply.Parser);
    }
    /// <summary>
    /// Reads a ReadAllUDTsRequest.
    /// </summary>
    internal ReadAllUDTsRequest DeserializeReadAllUDTsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllUDTsRequest.Parser);
    }
    /// <summary>
    /// Reads a ReadAllUDTsReply.
    /// </summary>
    internal ReadAllUDTsReply DeserializeReadAllUDTsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, ReadAllUDTsReply.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetUDTsRequest.
    /// </summary>
    internal FinalizeGetUDTsRequest DeserializeFinalizeGetUDTsRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetUDTsRequest.Parser);
    }
    /// <summary>
    /// Reads a FinalizeGetUDTsReply.
    /// </summary>
    internal FinalizeGetUDTsReply DeserializeFinalizeGetUDTsReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, FinalizeGetUDTsReply.Parser);
    }
    /// <summary>
    /// Reads a CreateTagDocumentRequest. The Create methods that follow each have their own message
    /// type, so tag, array and dynamic tag creation are never decoded with one shared parser.
    /// </summary>
    internal CreateTagDocumentRequest DeserializeCreateTagDocumentRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateTagDocumentRequest.Parser);
    }
    /// <summary>
    /// Reads a CreateTagDocumentReply.
    /// </summary>
    internal CreateTagDocumentReply DeserializeCreateTagDocumentReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateTagDocumentReply.Parser);
    }
    /// <summary>
    /// Reads a CreateTagRequest.
    /// </summary>
    internal CreateTagRequest DeserializeCreateTagRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateTagRequest.Parser);
    }
    /// <summary>
    /// Reads a CreateTagReply.
    /// </summary>
    internal CreateTagReply DeserializeCreateTagReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateTagReply.Parser);
    }
    /// <summary>
    /// Reads a CreateArrayRequest.
    /// </summary>
    internal CreateArrayRequest DeserializeCreateArrayRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateArrayRequest.Parser);
    }
    /// <summary>
    /// Reads a CreateArrayReply.
    /// </summary>
    internal CreateArrayReply DeserializeCreateArrayReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateArrayReply.Parser);
    }
    /// <summary>
    /// Reads a CreateDynamicTagRequest.
    /// </summary>
    internal CreateDynamicTagRequest DeserializeCreateDynamicTagRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateDynamicTagRequest.Parser);
    }
    /// <summary>
    /// Reads a CreateDynamicTagReply.
    /// </summary>
    internal CreateDynamicTagReply DeserializeCreateDynamicTagReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, CreateDynamicTagReply.Parser);
    }
    /// <summary>
    /// Reads a DeleteTagRequest.
    /// </summary>
    internal DeleteTagRequest DeserializeDeleteTagRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, DeleteTagRequest.Parser);
    }
    /// <summary>
    /// Reads a DeleteTagReply.
    /// </summary>
    internal DeleteTagReply DeserializeDeleteTagReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, DeleteTagReply.Parser);
    }
    /// <summary>
    /// The Get...Info pairs follow, for communication, history, alarm history and alarm info, each
    /// with its own request and reply type.
    /// </summary>
    internal GetCommunicationInfoRequest DeserializeGetCommunicationInfoRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetCommunicationInfoRequest.Parser);
    }
    /// <summary>
    /// Reads a GetCommunicationInfoReply.
    /// </summary>
    internal GetCommunicationInfoReply DeserializeGetCommunicationInfoReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetCommunicationInfoReply.Parser);
    }
    /// <summary>
    /// Reads a GetHistoryInfoRequest. GetAlarmHistoryInfoRequest below is a separate type and needs
    /// its own parser.
    /// </summary>
    internal GetHistoryInfoRequest DeserializeGetHistoryInfoRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetHistoryInfoRequest.Parser);
    }
    /// <summary>
    /// Reads a GetHistoryInfoReply.
    /// </summary>
    internal GetHistoryInfoReply DeserializeGetHistoryInfoReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetHistoryInfoReply.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmHistoryInfoRequest.
    /// </summary>
    internal GetAlarmHistoryInfoRequest DeserializeGetAlarmHistoryInfoRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmHistoryInfoRequest.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmHistoryInfoReply.
    /// </summary>
    internal GetAlarmHistoryInfoReply DeserializeGetAlarmHistoryInfoReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmHistoryInfoReply.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmInfoRequest. To add a new message, follow the pattern used throughout: give
    /// it a method that returns the type and passes that same type's Parser.
    /// </summary>
    internal GetAlarmInfoRequest DeserializeGetAlarmInfoRequest(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmInfoRequest.Parser);
    }
    /// <summary>
    /// Reads a GetAlarmInfoReply, the last of the request and reply pairs in this class.
    /// </summary>
    internal GetAlarmInfoReply DeserializeGetAlarmInfoReply(grpc::DeserializationContext context) {
      return DeserializeMessage(context, GetAlarmInfoReply.Parser);
    }
  }
}

}

#endregion Designer generated code
