#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public abstract partial class Tags {
    /// <summary>
    /// A field with no access modifier is private, so this marshaller and every one below it can be
    /// reached only from code inside Tags, across all its partial parts. The generic argument, the
    /// field name suffix and the type named before .Parser must all match. Here
    /// InitializeGetPropertiesFromTagsReply appears in all three places.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Marshaller_Protos_InitializeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply.Parser));
    /// <summary>
    /// The request and the reply of the same name get separate marshallers because a
    /// Marshaller&lt;T&gt; is bound to exactly one message type. This one only ever yields
    /// InitializeGetPropertyFromTagsRequest objects from its deserializer.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest> __Marshaller_Protos_InitializeGetPropertyFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest.Parser));
    /// <summary>
    /// Trace for an incoming payload: the lambda receives context and calls
    /// __Helper_DeserializeMessage(context, InitializeGetPropertyFromTagsReply.Parser). The result
    /// is what this marshaller returns, typed as InitializeGetPropertyFromTagsReply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Marshaller_Protos_InitializeGetPropertyFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply.Parser));
    /// <summary>
    /// Field names follow one scheme: __Marshaller_Protos_ plus the message class name, so
    /// ReadGetPropertiesFromTagsRequest gives __Marshaller_Protos_ReadGetPropertiesFromTagsRequest.
    /// Renaming a message class means renaming its field and every reference to that field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest> __Marshaller_Protos_ReadGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest.Parser));
    /// <summary>
    /// The lambda captures no local variable; it uses only its own context parameter and a static
    /// Parser. One delegate instance can therefore serve any number of calls without per-call
    /// state.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Marshaller_Protos_ReadGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply.Parser));
    /// <summary>
    /// Because the field is readonly, the marshaller cannot be swapped after type initialization.
    /// Changing how FinalizeGetPropertiesFromTagsRequest is converted means changing this
    /// initializer, not assigning the field at run time.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest> __Marshaller_Protos_FinalizeGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest.Parser));
    /// <summary>
    /// Every field uses the same serializer method group. Any change to __Helper_SerializeMessage
    /// therefore reaches this FinalizeGetPropertiesFromTagsReply marshaller and every other one in
    /// the class at once.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Marshaller_Protos_FinalizeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply.Parser));
    /// <summary>
    /// Deserialization differs from field to field only in which Parser is passed. Here it is
    /// GetAlarmPropsIndexRequest.Parser, so payloads given to this marshaller are always read as
    /// that request type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexRequest> __Marshaller_Protos_GetAlarmPropsIndexRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmPropsIndexRequest.Parser));
    /// <summary>
    /// Static field initializers in this part run in textual order during type initialization. No
    /// initializer here reads another marshaller field, so reordering these lines does not change
    /// any marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Marshaller_Protos_GetAlarmPropsIndexReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmPropsIndexReply.Parser));
    /// <summary>
    /// GetTagNameFromScreenTagNameRequest pairs by name with the reply on the next line. No
    /// marshaller here is generic over message types, so a new message type needs its own field
    /// built the same way, with its own Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest> __Marshaller_Protos_GetTagNameFromScreenTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest.Parser));
    /// <summary>
    /// This reply marshaller mirrors the request one above it: same serializer, different Parser.
    /// When copying a line for a new type, the Parser must change along with the declared type, or
    /// the lambda's return type no longer matches GetTagNameFromScreenTagNameReply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Marshaller_Protos_GetTagNameFromScreenTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply.Parser));
    /// <summary>
    /// InitializeDownloadAllTagsRequest opens three request/reply pairs whose names read
    /// Initialize, Consume and Finalize. Each of the six types gets its own marshaller, and nothing
    /// in these fields ties them together or checks the order they are used in.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest> __Marshaller_Protos_InitializeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadAllTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Marshaller_Protos_InitializeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadAllTagsReply.Parser));
    /// <summary>
    /// ConsumeDownloadAllTagsRequest and its reply differ from the neighbouring pairs only in the
    /// Parser passed. The marshallers keep no count or position, so any sequencing across the three
    /// steps lives outside these fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest> __Marshaller_Protos_ConsumeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Marshaller_Protos_ConsumeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply.Parser));
    /// <summary>
    /// FinalizeDownloadAllTagsRequest closes that three-step set. Its marshaller behaves exactly
    /// like the Initialize and Consume ones; only the type it produces differs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest> __Marshaller_Protos_FinalizeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Marshaller_Protos_FinalizeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply.Parser));
    /// <summary>
    /// Each line stands alone, so removing the pair for ChangeTagsNameToValueRequest would remove
    /// only that type's marshalling. Any use elsewhere in Tags of a deleted field would then no
    /// longer compile.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueRequest> __Marshaller_Protos_ChangeTagsNameToValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTagsNameToValueRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Marshaller_Protos_ChangeTagsNameToValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTagsNameToValueReply.Parser));
    /// <summary>
    /// SubscribeRequest and SubscribeWithTypeRequest, two lines down, are distinct classes with
    /// distinct Parsers. They cannot share a marshaller even though their names overlap.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeRequest> __Marshaller_Protos_SubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SubscribeRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeReply> __Marshaller_Protos_SubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SubscribeReply.Parser));
    /// <summary>
    /// The Subscribe, SubscribeWithType and Unsubscribe names each have one request and one reply
    /// marshaller, six fields in all. Each deserializer is tied to its own Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeRequest> __Marshaller_Protos_SubscribeWithTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SubscribeWithTypeRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeReply> __Marshaller_Protos_SubscribeWithTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SubscribeWithTypeReply.Parser));
    /// <summary>
    /// UnsubscribeRequest uses the same serializer as SubscribeRequest, but its lambda passes
    /// UnsubscribeRequest.Parser. The two therefore never produce each other's type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeRequest> __Marshaller_Protos_UnsubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnsubscribeRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeReply> __Marshaller_Protos_UnsubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnsubscribeReply.Parser));
    /// <summary>
    /// Trace: a SetTagsRequest being sent goes to __Helper_SerializeMessage. One being received
    /// goes through the lambda with SetTagsRequest.Parser and comes back typed as SetTagsRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsRequest> __Marshaller_Protos_SetTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsReply> __Marshaller_Protos_SetTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagsReply.Parser));
    /// <summary>
    /// DynamicLengthRequest begins the fields whose message names mention the dynamic vector:
    /// DynamicLength, ClearDynamicVector, IsClearDynamicVectorFinalized, AddTagToDynamicVector and
    /// RemoveTagFromDynamicVector. As everywhere here, each field is keyed only by its own type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthRequest> __Marshaller_Protos_DynamicLengthRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DynamicLengthRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthReply> __Marshaller_Protos_DynamicLengthReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DynamicLengthReply.Parser));
    /// <summary>
    /// ClearDynamicVectorRequest and IsClearDynamicVectorFinalizedRequest, two lines down, have
    /// separate marshallers. The fields hold no link between the two, so any relation between them
    /// is kept by the code that sends or handles them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorRequest> __Marshaller_Protos_ClearDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorReply> __Marshaller_Protos_ClearDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicVectorReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest> __Marshaller_Protos_IsClearDynamicVectorFinalizedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Marshaller_Protos_IsClearDynamicVectorFinalizedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply.Parser));
    /// <summary>
    /// AddTagToDynamicVectorRequest and AddTagRequest, two lines down, are separate types with
    /// separate Parsers. Picking the wrong field elsewhere in Tags would apply the other type's
    /// Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorRequest> __Marshaller_Protos_AddTagToDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagToDynamicVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Marshaller_Protos_AddTagToDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagToDynamicVectorReply.Parser));
    /// <summary>
    /// AddTagRequest keeps its own field even though its name is a prefix of
    /// AddTagToDynamicVectorRequest. A text search for "AddTag" finds both fields, so check the
    /// full name when changing one of them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagRequest> __Marshaller_Protos_AddTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagReply> __Marshaller_Protos_AddTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddTagReply.Parser));
    /// <summary>
    /// The same near-name case holds for RemoveTagFromDynamicVectorRequest and RemoveTagRequest
    /// below it. Each field's declared type and Parser must stay on the same class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest> __Marshaller_Protos_RemoveTagFromDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Marshaller_Protos_RemoveTagFromDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply.Parser));
    /// <summary>
    /// RemoveTagRequest has its own pair here; RemoveTagCommunicationRequest, further down, is yet
    /// another distinct type with its own marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagRequest> __Marshaller_Protos_RemoveTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagReply> __Marshaller_Protos_RemoveTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagReply.Parser));
    /// <summary>
    /// InitializeFilterRequest starts a set named Initialize, Read and Finalize, six marshallers
    /// with one type each. Their deserializers differ only in the Parser they pass.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterRequest> __Marshaller_Protos_InitializeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeFilterRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterReply> __Marshaller_Protos_InitializeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeFilterReply.Parser));
    /// <summary>
    /// ReadFilterRequest and ReadFilterReply are built exactly like the Initialize pair above them.
    /// A reply marshaller here is not derived from its request marshaller; each is created on its
    /// own.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterRequest> __Marshaller_Protos_ReadFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadFilterRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterReply> __Marshaller_Protos_ReadFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadFilterReply.Parser));
    /// <summary>
    /// FinalizeFilterRequest closes the Filter set. As with the others, the marshaller carries no
    /// state between calls, so calling it twice for the same kind of message gives independent
    /// results.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterRequest> __Marshaller_Protos_FinalizeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeFilterRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterReply> __Marshaller_Protos_FinalizeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeFilterReply.Parser));
    /// <summary>
    /// GetChartCategoryTagNamesRequest and its reply form a single pair rather than a three-step
    /// set. Each of the two is created by its own Marshallers.Create call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest> __Marshaller_Protos_GetChartCategoryTagNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetChartCategoryTagNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Marshaller_Protos_GetChartCategoryTagNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetChartCategoryTagNamesReply.Parser));
    /// <summary>
    /// GetChartValuesNameRequest is a different class from InitGetChartValuesNameVectorRequest two
    /// lines down, despite the shared words. Each keeps its own Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameRequest> __Marshaller_Protos_GetChartValuesNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetChartValuesNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameReply> __Marshaller_Protos_GetChartValuesNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetChartValuesNameReply.Parser));
    /// <summary>
    /// The field name copies the class name exactly, so InitGetChartValuesNameVectorRequest keeps
    /// "Init" where other sets say "Initialize". A search for one spelling will not find fields
    /// that use the other.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest> __Marshaller_Protos_InitGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Marshaller_Protos_InitGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply.Parser));
    /// <summary>
    /// ReadChartValuesNameVectorRequest is the middle step of the ChartValuesNameVector set. Its
    /// marshaller, like its neighbours, only converts between this message and its payload.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest> __Marshaller_Protos_ReadChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadChartValuesNameVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Marshaller_Protos_ReadChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadChartValuesNameVectorReply.Parser));
    /// <summary>
    /// FinalizeGetChartValuesNameVectorRequest adds "Get" to the name, unlike
    /// ReadChartValuesNameVectorRequest. The field follows the class name as written, whichever
    /// spelling it has.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest> __Marshaller_Protos_FinalizeGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Marshaller_Protos_FinalizeGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply.Parser));
    /// <summary>
    /// StartStopTagSimulationRequest is one type, so one marshaller serves every instance of it.
    /// Whatever the message asks for is read by the code that receives it, not by this field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationRequest> __Marshaller_Protos_StartStopTagSimulationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartStopTagSimulationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationReply> __Marshaller_Protos_StartStopTagSimulationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartStopTagSimulationReply.Parser));
    /// <summary>
    /// RemoveTagCommunicationRequest and its reply have their own pair. Any change to how they are
    /// read stays within these two lines.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationRequest> __Marshaller_Protos_RemoveTagCommunicationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagCommunicationRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationReply> __Marshaller_Protos_RemoveTagCommunicationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagCommunicationReply.Parser));
    /// <summary>
    /// RetrieveAllManagersNamesRequest is a single pair, separate from the InitGetManagers set
    /// further down. The two sets of types share no marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest> __Marshaller_Protos_RetrieveAllManagersNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RetrieveAllManagersNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Marshaller_Protos_RetrieveAllManagersNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RetrieveAllManagersNamesReply.Parser));
    /// <summary>
    /// InitRetrieveAllTagsNameRequest begins a set named InitRetrieve, Read and FinalizeRetrieve.
    /// The same naming pattern repeats below for ByManager, NameTypeByManager and DynamicTagsNames.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest> __Marshaller_Protos_InitRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Marshaller_Protos_InitRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply.Parser));
    /// <summary>
    /// ReadAllTagsNameRequest drops "Retrieve" from the name that its Init and Finalize neighbours
    /// carry. The field name mirrors that exactly.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameRequest> __Marshaller_Protos_ReadAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllTagsNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameReply> __Marshaller_Protos_ReadAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllTagsNameReply.Parser));
    /// <summary>
    /// FinalizeRetrieveAllTagsNameRequest and its reply complete the AllTagsName set. The fields
    /// for all six types are independent of one another.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest> __Marshaller_Protos_FinalizeRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Marshaller_Protos_FinalizeRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply.Parser));
    /// <summary>
    /// InitRetrieveTagsNameByManagerRequest opens the ByManager set. It differs from the
    /// AllTagsName set only in the types it names, so each pair still gets its own two marshallers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest> __Marshaller_Protos_InitRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Marshaller_Protos_InitRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply.Parser));
    /// <summary>
    /// ReadTagsNameByManagerRequest is a different class from ReadTagsNameTypeByManagerRequest
    /// below, which adds "Type" to the name. Mixing up the two fields would read payloads with the
    /// wrong Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerRequest> __Marshaller_Protos_ReadTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTagsNameByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Marshaller_Protos_ReadTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTagsNameByManagerReply.Parser));
    /// <summary>
    /// FinalizeRetrieveTagsNameByManagerRequest closes the ByManager set. Its reply marshaller on
    /// the next line is built the same way, with FinalizeRetrieveTagsNameByManagerReply.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest> __Marshaller_Protos_FinalizeRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Marshaller_Protos_FinalizeRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser));
    /// <summary>
    /// InitRetrieveTagsNameTypeByManagerRequest starts the NameTypeByManager set, which follows the
    /// same three-step naming. It uses six further marshallers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest> __Marshaller_Protos_InitRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Marshaller_Protos_InitRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply.Parser));
    /// <summary>
    /// ReadTagsNameTypeByManagerRequest and its reply are the middle step of that set. Their
    /// lambdas differ from the ByManager ones only in the class named before .Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest> __Marshaller_Protos_ReadTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Marshaller_Protos_ReadTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply.Parser));
    /// <summary>
    /// FinalizeRetrieveTagsNameTypeByManagerRequest completes the NameTypeByManager set. Nothing in
    /// these fields requires the Init field to be used before this one.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest> __Marshaller_Protos_FinalizeRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Marshaller_Protos_FinalizeRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply.Parser));
    /// <summary>
    /// InitRetrieveDynamicTagsNamesRequest begins the DynamicTagsNames set. Its names say "Names"
    /// in the plural, unlike "Name" in the AllTagsName set above, and the fields follow each
    /// spelling exactly.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest> __Marshaller_Protos_InitRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Marshaller_Protos_InitRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply.Parser));
    /// <summary>
    /// ReadDynamicTagsNamesRequest follows the pattern of the other Read types. Its deserializer
    /// passes ReadDynamicTagsNamesRequest.Parser and returns that type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest> __Marshaller_Protos_ReadDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDynamicTagsNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Marshaller_Protos_ReadDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDynamicTagsNamesReply.Parser));
    /// <summary>
    /// FinalizeRetrieveDynamicTagsNamesRequest and its reply end the DynamicTagsNames set. Again
    /// there are two independent marshallers, one per type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest> __Marshaller_Protos_FinalizeRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Marshaller_Protos_FinalizeRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply.Parser));
    /// <summary>
    /// InitGetManagersRequest starts a set named InitGet, ReadAll and FinalizeGet. Its type names
    /// differ again from the Retrieve-style sets above, and the fields mirror them exactly.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersRequest> __Marshaller_Protos_InitGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetManagersRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersReply> __Marshaller_Protos_InitGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetManagersReply.Parser));
    /// <summary>
    /// ReadAllManagersRequest is the middle step of the Managers set. Its deserializer lambda is
    /// the only part that differs from the lines around it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersRequest> __Marshaller_Protos_ReadAllManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllManagersRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersReply> __Marshaller_Protos_ReadAllManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllManagersReply.Parser));
    /// <summary>
    /// FinalizeGetManagersRequest closes the Managers set. It shares the serializer with every
    /// other field and the shape of its lambda with every other deserializer.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersRequest> __Marshaller_Protos_FinalizeGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetManagersRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersReply> __Marshaller_Protos_FinalizeGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetManagersReply.Parser));
    /// <summary>
    /// InitGetUDTsRequest starts a set that repeats the Managers naming with UDTs in place of
    /// Managers. It has six marshallers, one per type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsRequest> __Marshaller_Protos_InitGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsReply> __Marshaller_Protos_InitGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitGetUDTsReply.Parser));
    /// <summary>
    /// ReadAllUDTsRequest and its reply are handled exactly like ReadAllManagersRequest and its
    /// reply. Only the Parser named in the lambda changes.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsRequest> __Marshaller_Protos_ReadAllUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsReply> __Marshaller_Protos_ReadAllUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAllUDTsReply.Parser));
    /// <summary>
    /// FinalizeGetUDTsRequest closes the UDTs set. Both of its fields are readonly and fixed for
    /// the life of the type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsRequest> __Marshaller_Protos_FinalizeGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetUDTsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsReply> __Marshaller_Protos_FinalizeGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetUDTsReply.Parser));
    /// <summary>
    /// CreateTagDocumentRequest opens the Create names: TagDocument, Tag, Array and DynamicTag,
    /// then DeleteTag. Each type has its own request or reply marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentRequest> __Marshaller_Protos_CreateTagDocumentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagDocumentRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentReply> __Marshaller_Protos_CreateTagDocumentReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagDocumentReply.Parser));
    /// <summary>
    /// CreateTagRequest and CreateTagDocumentRequest, two lines up, are distinct classes. A shared
    /// name prefix does not let them share a Parser or a field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_Protos_CreateTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagReply> __Marshaller_Protos_CreateTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTagReply.Parser));
    /// <summary>
    /// CreateArrayRequest and its reply use the same construction as every other pair. The field's
    /// generic argument fixes which type the deserializer must return.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayRequest> __Marshaller_Protos_CreateArrayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateArrayRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayReply> __Marshaller_Protos_CreateArrayReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateArrayReply.Parser));
    /// <summary>
    /// CreateDynamicTagRequest is separate from CreateTagRequest. Its lambda passes
    /// CreateDynamicTagRequest.Parser, so a payload read here comes back as that type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagRequest> __Marshaller_Protos_CreateDynamicTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDynamicTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagReply> __Marshaller_Protos_CreateDynamicTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDynamicTagReply.Parser));
    /// <summary>
    /// DeleteTagRequest and its reply close the Create and Delete names. Like the rest, they hold
    /// nothing that changes after initialization.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagRequest> __Marshaller_Protos_DeleteTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagReply> __Marshaller_Protos_DeleteTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteTagReply.Parser));
    /// <summary>
    /// GetCommunicationInfoRequest begins six Get…Info pairs: Communication, History, AlarmHistory,
    /// Alarm, Triggers and Simulation. That makes twelve marshallers, each fixed to one type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoRequest> __Marshaller_Protos_GetCommunicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommunicationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoReply> __Marshaller_Protos_GetCommunicationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommunicationInfoReply.Parser));
    /// <summary>
    /// GetHistoryInfoRequest and GetAlarmHistoryInfoRequest, two lines down, are different classes.
    /// Their fields must keep their own Parsers, even though one name contains the other.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoRequest> __Marshaller_Protos_GetHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoReply> __Marshaller_Protos_GetHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryInfoReply.Parser));
    /// <summary>
    /// GetAlarmHistoryInfoRequest and GetAlarmInfoRequest below it differ by one word in the name.
    /// Check the full field name when using either one elsewhere in Tags.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest> __Marshaller_Protos_GetAlarmHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Marshaller_Protos_GetAlarmHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryInfoReply.Parser));
    /// <summary>
    /// GetAlarmInfoRequest and its reply follow the same shape. The deserializer returns whatever
    /// __Helper_DeserializeMessage builds from GetAlarmInfoRequest.Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoRequest> __Marshaller_Protos_GetAlarmInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoReply> __Marshaller_Protos_GetAlarmInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmInfoReply.Parser));
    /// <summary>
    /// GetTriggersInfoRequest and its reply get the usual pair of fields. No field here checks
    /// message contents; each only converts between the message and its payload.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_Protos_GetTriggersInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggersInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_Protos_GetTriggersInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggersInfoReply.Parser));
    /// <summary>
    /// GetSimulationInfoRequest is unrelated at this level to StartStopTagSimulationRequest above.
    /// The two share no field and no Parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_Protos_GetSimulationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetSimulationInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_Protos_GetSimulationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetSimulationInfoReply.Parser));
    /// <summary>
    /// GetListOfTagsRequest and its reply form a single pair. Their deserializers pass
    /// GetListOfTagsRequest.Parser and GetListOfTagsReply.Parser respectively.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_Protos_GetListOfTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetListOfTagsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_Protos_GetListOfTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetListOfTagsReply.Parser));
    /// <summary>
    /// RegisterClientCallbackRequest is the last field in this part of Tags. Like every field
    /// above, its deserializer names its own type's Parser, and any marshaller added after it
    /// should follow the same pattern.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_Protos_RegisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RegisterClientCallbackRequest.Parser));
  }
}
#endregion
