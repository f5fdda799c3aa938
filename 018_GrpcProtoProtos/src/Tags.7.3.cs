/*
 * Creates the gRPC marshallers that turn each protobuf message type used by Tags into wire bytes
 * and back, with one static readonly field per type, mostly laid out as a request followed by its
 * reply. Every field is built with Grpc.Core's Marshallers.Create. It passes the shared
 * __Helper_SerializeMessage as the serializer and a lambda that forwards the incoming
 * DeserializationContext, with that type's Parser, to __Helper_DeserializeMessage. The fields have
 * no access modifier, so they are private to Tags. They are assigned once, in textual order, while
 * the static class initializes. The warning disable on this line lasts to the end of the file.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
namespace GrpcProto.Protos {

  public static partial class Tags
  {
    /// <summary>
    /// Marshallers.Create takes its type argument from the lambda's return type, not from the field
    /// being assigned, and Marshaller&lt;T&gt; is an invariant class. So the lambda must produce
    /// exactly the field's message type for the assignment to compile. Here that type is
    /// CheckNumberOfViewersReply. The compiler does not check the field name, so a name that
    /// disagrees with its type argument would still compile and would mislead any code that picks
    /// the field by name.
    /// </summary>
    static readonly grpc::Marshaller<CheckNumberOfViewersReply> __Marshaller_CheckNumberOfViewersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CheckNumberOfViewersReply.Parser));
    /// <summary>
    /// RemoveViewerRequest.Parser is inside the lambda body. It is therefore read each time a
    /// payload is deserialized, not while the field initializer runs. Creating this field only
    /// builds the two delegates and calls Marshallers.Create.
    /// </summary>
    static readonly grpc::Marshaller<RemoveViewerRequest> __Marshaller_RemoveViewerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveViewerRequest.Parser));
    static readonly grpc::Marshaller<RemoveViewerReply> __Marshaller_RemoveViewerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveViewerReply.Parser));
    /// <summary>
    /// Because the field is static readonly, the Marshaller&lt;GetFullTagNameRequest&gt; built here
    /// is the one instance every use inside Tags receives. No code can replace it after type
    /// initialization, so changing how this message is converted means changing this initializer,
    /// not assigning the field later.
    /// </summary>
    static readonly grpc::Marshaller<GetFullTagNameRequest> __Marshaller_GetFullTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetFullTagNameRequest.Parser));
    static readonly grpc::Marshaller<GetFullTagNameReply> __Marshaller_GetFullTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetFullTagNameReply.Parser));
    /// <summary>
    /// __Helper_SerializeMessage is passed as a method group and converted to
    /// Action&lt;GetPropertyFromNameRequest, SerializationContext&gt; for this field, and to a
    /// differently typed Action for every other field. That is how one serializer method serves all
    /// the message types in this list, while each deserializer still needs its own Parser.
    /// </summary>
    static readonly grpc::Marshaller<GetPropertyFromNameRequest> __Marshaller_GetPropertyFromNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertyFromNameRequest.Parser));
    static readonly grpc::Marshaller<GetPropertyFromNameReply> __Marshaller_GetPropertyFromNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertyFromNameReply.Parser));
    /// <summary>
    /// To add a message, copy one of these lines and change all three occurrences of the type name
    /// together: the type argument, the field name and the Parser. Here all three read
    /// GetTagTypeRequest. The compiler ties the type argument only to what the lambda returns; the
    /// field name is a plain label it never checks.
    /// </summary>
    static readonly grpc::Marshaller<GetTagTypeRequest> __Marshaller_GetTagTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagTypeRequest.Parser));
    static readonly grpc::Marshaller<GetTagTypeReply> __Marshaller_GetTagTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagTypeReply.Parser));
    /// <summary>
    /// Static field initializers in this class body run top to bottom. None of these initializers
    /// reads another of the marshaller fields listed here, so moving the GetTagSize pair or any
    /// other line within this list does not change what any field holds.
    /// </summary>
    static readonly grpc::Marshaller<GetTagSizeRequest> __Marshaller_GetTagSizeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagSizeRequest.Parser));
    static readonly grpc::Marshaller<GetTagSizeReply> __Marshaller_GetTagSizeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagSizeReply.Parser));
    /// <summary>
    /// GetSizePropertyNameRequest and GetSizePropertyNameReply are separate message types. Each
    /// direction therefore gets its own marshaller, even though both sets of delegates come from
    /// the same two helpers. A request and its reply never share a marshaller field.
    /// </summary>
    static readonly grpc::Marshaller<GetSizePropertyNameRequest> __Marshaller_GetSizePropertyNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetSizePropertyNameRequest.Parser));
    static readonly grpc::Marshaller<GetSizePropertyNameReply> __Marshaller_GetSizePropertyNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetSizePropertyNameReply.Parser));
    /// <summary>
    /// Tracing an inbound GetDynamicSizePropertyReply: Grpc.Core hands the received payload's
    /// DeserializationContext to this lambda as context. The lambda calls
    /// __Helper_DeserializeMessage(context, GetDynamicSizePropertyReply.Parser), and the value it
    /// returns, already typed as GetDynamicSizePropertyReply, becomes the marshaller's result.
    /// </summary>
    static readonly grpc::Marshaller<GetDynamicSizePropertyRequest> __Marshaller_GetDynamicSizePropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetDynamicSizePropertyRequest.Parser));
    static readonly grpc::Marshaller<GetDynamicSizePropertyReply> __Marshaller_GetDynamicSizePropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetDynamicSizePropertyReply.Parser));
    /// <summary>
    /// Tracing an outbound GetTagMembersRequest: the marshaller's contextual serializer is
    /// __Helper_SerializeMessage itself. Grpc.Core calls it with the message and a
    /// SerializationContext, and what that helper writes into the context is the payload that is
    /// sent. No lambda wraps the serializer side, unlike the deserializer side.
    /// </summary>
    static readonly grpc::Marshaller<GetTagMembersRequest> __Marshaller_GetTagMembersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagMembersRequest.Parser));
    static readonly grpc::Marshaller<GetTagMembersReply> __Marshaller_GetTagMembersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagMembersReply.Parser));
    /// <summary>
    /// Each lambda in this list refers only to static members and its own context parameter, so it
    /// captures no state. The GetManagerNameFromTagName pair, like every other, holds no reference
    /// to anything created at runtime.
    /// </summary>
    static readonly grpc::Marshaller<GetManagerNameFromTagNameRequest> __Marshaller_GetManagerNameFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetManagerNameFromTagNameRequest.Parser));
    static readonly grpc::Marshaller<GetManagerNameFromTagNameReply> __Marshaller_GetManagerNameFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetManagerNameFromTagNameReply.Parser));
    static readonly grpc::Marshaller<LoadAllTagsDataWatcherRequest> __Marshaller_LoadAllTagsDataWatcherRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoadAllTagsDataWatcherRequest.Parser));
    static readonly grpc::Marshaller<LoadAllTagsDataWatcherReply> __Marshaller_LoadAllTagsDataWatcherReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoadAllTagsDataWatcherReply.Parser));
    /// <summary>
    /// The LoadAllTagsDataWatcher pair above and the pairs named Initialize, Read and Finalize for
    /// RetrieveFeederItems and FeededItems are independent marshallers. Each converts only its own
    /// message, so any required sequence between those calls is not enforced by anything in these
    /// lines.
    /// </summary>
    static readonly grpc::Marshaller<InitializeRetrieveFeederItemsRequest> __Marshaller_InitializeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InitializeRetrieveFeederItemsRequest.Parser));
    static readonly grpc::Marshaller<InitializeRetrieveFeederItemsReply> __Marshaller_InitializeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InitializeRetrieveFeederItemsReply.Parser));
    static readonly grpc::Marshaller<ReadFeededItemsRequest> __Marshaller_ReadFeededItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ReadFeededItemsRequest.Parser));
    static readonly grpc::Marshaller<ReadFeededItemsReply> __Marshaller_ReadFeededItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ReadFeededItemsReply.Parser));
    static readonly grpc::Marshaller<FinalizeRetrieveFeederItemsRequest> __Marshaller_FinalizeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FinalizeRetrieveFeederItemsRequest.Parser));
    static readonly grpc::Marshaller<FinalizeRetrieveFeederItemsReply> __Marshaller_FinalizeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FinalizeRetrieveFeederItemsReply.Parser));
    /// <summary>
    /// From here to DisableBooleanFalseReply, the fields come in blocks of six that share one stem:
    /// Enable, EnableEx and Disable, each as a request and a reply. The Ex messages are separate
    /// types with their own Parser. So the EnableLoLoEx fields and the EnableLoLo fields decode
    /// with different Parsers, and neither can stand in for the other.
    /// </summary>
    static readonly grpc::Marshaller<EnableLoLoRequest> __Marshaller_EnableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoLoRequest.Parser));
    static readonly grpc::Marshaller<EnableLoLoReply> __Marshaller_EnableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoLoReply.Parser));
    static readonly grpc::Marshaller<EnableLoLoExRequest> __Marshaller_EnableLoLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoLoExRequest.Parser));
    static readonly grpc::Marshaller<EnableLoLoExReply> __Marshaller_EnableLoLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoLoExReply.Parser));
    static readonly grpc::Marshaller<DisableLoLoRequest> __Marshaller_DisableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableLoLoRequest.Parser));
    static readonly grpc::Marshaller<DisableLoLoReply> __Marshaller_DisableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableLoLoReply.Parser));
    /// <summary>
    /// The Lo block repeats the LoLo block with only the stem changed. Because the LoLo names begin
    /// with the same letters, a text search for EnableLo also matches EnableLoLo. Search on the
    /// full type name, such as EnableLoRequest, when editing just one block.
    /// </summary>
    static readonly grpc::Marshaller<EnableLoRequest> __Marshaller_EnableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoRequest.Parser));
    static readonly grpc::Marshaller<EnableLoReply> __Marshaller_EnableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoReply.Parser));
    static readonly grpc::Marshaller<EnableLoExRequest> __Marshaller_EnableLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoExRequest.Parser));
    static readonly grpc::Marshaller<EnableLoExReply> __Marshaller_EnableLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableLoExReply.Parser));
    static readonly grpc::Marshaller<DisableLoRequest> __Marshaller_DisableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableLoRequest.Parser));
    static readonly grpc::Marshaller<DisableLoReply> __Marshaller_DisableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableLoReply.Parser));
    /// <summary>
    /// If any initializer in this class threw while Tags was initializing, every later use of Tags
    /// would throw TypeInitializationException. One failing line here would therefore make all the
    /// marshallers unavailable, not just the one for EnableHiHiRequest.
    /// </summary>
    static readonly grpc::Marshaller<EnableHiHiRequest> __Marshaller_EnableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiHiRequest.Parser));
    static readonly grpc::Marshaller<EnableHiHiReply> __Marshaller_EnableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiHiReply.Parser));
    static readonly grpc::Marshaller<EnableHiHiExRequest> __Marshaller_EnableHiHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiHiExRequest.Parser));
    static readonly grpc::Marshaller<EnableHiHiExReply> __Marshaller_EnableHiHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiHiExReply.Parser));
    static readonly grpc::Marshaller<DisableHiHiRequest> __Marshaller_DisableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableHiHiRequest.Parser));
    static readonly grpc::Marshaller<DisableHiHiReply> __Marshaller_DisableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableHiHiReply.Parser));
    /// <summary>
    /// The same overlap holds for Hi and HiHi: EnableHiHiRequest begins with EnableHi. A search or
    /// replace aimed at the Hi fields must use the complete type name, or it will also touch the
    /// HiHi block above.
    /// </summary>
    static readonly grpc::Marshaller<EnableHiRequest> __Marshaller_EnableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiRequest.Parser));
    static readonly grpc::Marshaller<EnableHiReply> __Marshaller_EnableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiReply.Parser));
    static readonly grpc::Marshaller<EnableHiExRequest> __Marshaller_EnableHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiExRequest.Parser));
    static readonly grpc::Marshaller<EnableHiExReply> __Marshaller_EnableHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableHiExReply.Parser));
    static readonly grpc::Marshaller<DisableHiRequest> __Marshaller_DisableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableHiRequest.Parser));
    static readonly grpc::Marshaller<DisableHiReply> __Marshaller_DisableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableHiReply.Parser));
    /// <summary>
    /// The Deviation block keeps the same six-line order as every other alarm stem: Enable request
    /// and reply, EnableEx request and reply, then Disable request and reply. Keeping that order
    /// lets matching lines in different blocks sit at the same offset from the block's start.
    /// </summary>
    static readonly grpc::Marshaller<EnableDeviationRequest> __Marshaller_EnableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableDeviationRequest.Parser));
    static readonly grpc::Marshaller<EnableDeviationReply> __Marshaller_EnableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableDeviationReply.Parser));
    static readonly grpc::Marshaller<EnableDeviationExRequest> __Marshaller_EnableDeviationExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableDeviationExRequest.Parser));
    static readonly grpc::Marshaller<EnableDeviationExReply> __Marshaller_EnableDeviationExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableDeviationExReply.Parser));
    static readonly grpc::Marshaller<DisableDeviationRequest> __Marshaller_DisableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableDeviationRequest.Parser));
    static readonly grpc::Marshaller<DisableDeviationReply> __Marshaller_DisableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableDeviationReply.Parser));
    /// <summary>
    /// Each variant is named only on its own two lines here. Removing or renaming the WatchDog Ex
    /// messages therefore means editing just those two lines, with no other field in this list to
    /// change.
    /// </summary>
    static readonly grpc::Marshaller<EnableWatchDogRequest> __Marshaller_EnableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableWatchDogRequest.Parser));
    static readonly grpc::Marshaller<EnableWatchDogReply> __Marshaller_EnableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableWatchDogReply.Parser));
    static readonly grpc::Marshaller<EnableWatchDogExRequest> __Marshaller_EnableWatchDogExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableWatchDogExRequest.Parser));
    static readonly grpc::Marshaller<EnableWatchDogExReply> __Marshaller_EnableWatchDogExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableWatchDogExReply.Parser));
    static readonly grpc::Marshaller<DisableWatchDogRequest> __Marshaller_DisableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableWatchDogRequest.Parser));
    static readonly grpc::Marshaller<DisableWatchDogReply> __Marshaller_DisableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableWatchDogReply.Parser));
    static readonly grpc::Marshaller<EnableFreezeRequest> __Marshaller_EnableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableFreezeRequest.Parser));
    static readonly grpc::Marshaller<EnableFreezeReply> __Marshaller_EnableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableFreezeReply.Parser));
    static readonly grpc::Marshaller<EnableFreezeExRequest> __Marshaller_EnableFreezeExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableFreezeExRequest.Parser));
    static readonly grpc::Marshaller<EnableFreezeExReply> __Marshaller_EnableFreezeExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableFreezeExReply.Parser));
    static readonly grpc::Marshaller<DisableFreezeRequest> __Marshaller_DisableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableFreezeRequest.Parser));
    static readonly grpc::Marshaller<DisableFreezeReply> __Marshaller_DisableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableFreezeReply.Parser));
    /// <summary>
    /// BooleanTrue and BooleanFalse close the blocks of six, and their names differ only in the
    /// True or False word. When copying lines between these two blocks, change that word in the
    /// type argument, field name and Parser together, because a stale field name would still
    /// compile.
    /// </summary>
    static readonly grpc::Marshaller<EnableBooleanTrueRequest> __Marshaller_EnableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanTrueRequest.Parser));
    static readonly grpc::Marshaller<EnableBooleanTrueReply> __Marshaller_EnableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanTrueReply.Parser));
    static readonly grpc::Marshaller<EnableBooleanTrueExRequest> __Marshaller_EnableBooleanTrueExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanTrueExRequest.Parser));
    static readonly grpc::Marshaller<EnableBooleanTrueExReply> __Marshaller_EnableBooleanTrueExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanTrueExReply.Parser));
    static readonly grpc::Marshaller<DisableBooleanTrueRequest> __Marshaller_DisableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableBooleanTrueRequest.Parser));
    static readonly grpc::Marshaller<DisableBooleanTrueReply> __Marshaller_DisableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableBooleanTrueReply.Parser));
    static readonly grpc::Marshaller<EnableBooleanFalseRequest> __Marshaller_EnableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanFalseRequest.Parser));
    static readonly grpc::Marshaller<EnableBooleanFalseReply> __Marshaller_EnableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanFalseReply.Parser));
    static readonly grpc::Marshaller<EnableBooleanFalseExRequest> __Marshaller_EnableBooleanFalseExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanFalseExRequest.Parser));
    static readonly grpc::Marshaller<EnableBooleanFalseExReply> __Marshaller_EnableBooleanFalseExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, EnableBooleanFalseExReply.Parser));
    static readonly grpc::Marshaller<DisableBooleanFalseRequest> __Marshaller_DisableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableBooleanFalseRequest.Parser));
    static readonly grpc::Marshaller<DisableBooleanFalseReply> __Marshaller_DisableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DisableBooleanFalseReply.Parser));
    /// <summary>
    /// The GetAll pairs and the Number pairs below use the same three stems, Alarmed, Acknowledged
    /// and Normalized, in the same order. The matching lines of the two groups sit three pairs
    /// apart, for example GetAllAlarmedTags here and GetAlarmedTagsNumber six lines down.
    /// </summary>
    static readonly grpc::Marshaller<GetAllAlarmedTagsRequest> __Marshaller_GetAllAlarmedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllAlarmedTagsRequest.Parser));
    static readonly grpc::Marshaller<GetAllAlarmedTagsReply> __Marshaller_GetAllAlarmedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllAlarmedTagsReply.Parser));
    static readonly grpc::Marshaller<GetAllAcknowledgedTagsRequest> __Marshaller_GetAllAcknowledgedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllAcknowledgedTagsRequest.Parser));
    static readonly grpc::Marshaller<GetAllAcknowledgedTagsReply> __Marshaller_GetAllAcknowledgedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllAcknowledgedTagsReply.Parser));
    static readonly grpc::Marshaller<GetAllNormalizedTagsRequest> __Marshaller_GetAllNormalizedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllNormalizedTagsRequest.Parser));
    static readonly grpc::Marshaller<GetAllNormalizedTagsReply> __Marshaller_GetAllNormalizedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllNormalizedTagsReply.Parser));
    static readonly grpc::Marshaller<GetAlarmedTagsNumberRequest> __Marshaller_GetAlarmedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAlarmedTagsNumberRequest.Parser));
    static readonly grpc::Marshaller<GetAlarmedTagsNumberReply> __Marshaller_GetAlarmedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAlarmedTagsNumberReply.Parser));
    static readonly grpc::Marshaller<GetAcknowledgedTagsNumberRequest> __Marshaller_GetAcknowledgedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAcknowledgedTagsNumberRequest.Parser));
    static readonly grpc::Marshaller<GetAcknowledgedTagsNumberReply> __Marshaller_GetAcknowledgedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAcknowledgedTagsNumberReply.Parser));
    static readonly grpc::Marshaller<GetNormalizedTagsNumberRequest> __Marshaller_GetNormalizedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNormalizedTagsNumberRequest.Parser));
    static readonly grpc::Marshaller<GetNormalizedTagsNumberReply> __Marshaller_GetNormalizedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNormalizedTagsNumberReply.Parser));
    /// <summary>
    /// GetTagAlarmStatus and GetTagAlarmsByState differ in whether Alarm is plural. Each Parser
    /// reference must spell its type exactly, or the line names a different type or one that does
    /// not exist.
    /// </summary>
    static readonly grpc::Marshaller<GetTagAlarmStatusRequest> __Marshaller_GetTagAlarmStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagAlarmStatusRequest.Parser));
    static readonly grpc::Marshaller<GetTagAlarmStatusReply> __Marshaller_GetTagAlarmStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagAlarmStatusReply.Parser));
    static readonly grpc::Marshaller<GetTagAlarmsByStateRequest> __Marshaller_GetTagAlarmsByStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagAlarmsByStateRequest.Parser));
    static readonly grpc::Marshaller<GetTagAlarmsByStateReply> __Marshaller_GetTagAlarmsByStateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTagAlarmsByStateReply.Parser));
    /// <summary>
    /// Every field follows the same naming convention: __Marshaller_ followed by the exact message
    /// type name, as __Marshaller_AckRequest does for AckRequest. The field for any message in this
    /// list can therefore be found from the type name alone.
    /// </summary>
    static readonly grpc::Marshaller<AckRequest> __Marshaller_AckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AckRequest.Parser));
    static readonly grpc::Marshaller<AckReply> __Marshaller_AckReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AckReply.Parser));
    /// <summary>
    /// The Get and Set messages for AlarmConfig, and below for SaveHist, are distinct types, so
    /// each stem has four fields. Changing the Set marshallers leaves the Get ones untouched.
    /// </summary>
    static readonly grpc::Marshaller<GetAlarmConfigRequest> __Marshaller_GetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAlarmConfigRequest.Parser));
    static readonly grpc::Marshaller<GetAlarmConfigReply> __Marshaller_GetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAlarmConfigReply.Parser));
    static readonly grpc::Marshaller<SetAlarmConfigRequest> __Marshaller_SetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetAlarmConfigRequest.Parser));
    static readonly grpc::Marshaller<SetAlarmConfigReply> __Marshaller_SetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetAlarmConfigReply.Parser));
    static readonly grpc::Marshaller<GetSaveHistRequest> __Marshaller_GetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetSaveHistRequest.Parser));
    static readonly grpc::Marshaller<GetSaveHistReply> __Marshaller_GetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetSaveHistReply.Parser));
    static readonly grpc::Marshaller<SetSaveHistRequest> __Marshaller_SetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSaveHistRequest.Parser));
    static readonly grpc::Marshaller<SetSaveHistReply> __Marshaller_SetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSaveHistReply.Parser));
    static readonly grpc::Marshaller<GetRowStructTypeFromTagNameRequest> __Marshaller_GetRowStructTypeFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRowStructTypeFromTagNameRequest.Parser));
    static readonly grpc::Marshaller<GetRowStructTypeFromTagNameReply> __Marshaller_GetRowStructTypeFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRowStructTypeFromTagNameReply.Parser));
    static readonly grpc::Marshaller<IsValidTagRequest> __Marshaller_IsValidTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsValidTagRequest.Parser));
    static readonly grpc::Marshaller<IsValidTagReply> __Marshaller_IsValidTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsValidTagReply.Parser));
    /// <summary>
    /// Stems such as GetMTVColumnsFields keep the capitalisation the message type uses. The Parser
    /// reference on each line must match the type name character for character, while the field
    /// name only follows it by convention.
    /// </summary>
    static readonly grpc::Marshaller<GetMTVColumnsFieldsRequest> __Marshaller_GetMTVColumnsFieldsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMTVColumnsFieldsRequest.Parser));
    static readonly grpc::Marshaller<GetMTVColumnsFieldsReply> __Marshaller_GetMTVColumnsFieldsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMTVColumnsFieldsReply.Parser));
    static readonly grpc::Marshaller<GetMTVRowConfigurationRequest> __Marshaller_GetMTVRowConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMTVRowConfigurationRequest.Parser));
    static readonly grpc::Marshaller<GetMTVRowConfigurationReply> __Marshaller_GetMTVRowConfigurationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMTVRowConfigurationReply.Parser));
    /// <summary>
    /// IsManagerValid, RemoveManager and CanConnect are plain request and reply pairs like the
    /// rest. Since no line depends on another, a new pair can be inserted anywhere in this list
    /// without changing any existing field.
    /// </summary>
    static readonly grpc::Marshaller<IsManagerValidRequest> __Marshaller_IsManagerValidRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsManagerValidRequest.Parser));
    static readonly grpc::Marshaller<IsManagerValidReply> __Marshaller_IsManagerValidReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsManagerValidReply.Parser));
    static readonly grpc::Marshaller<RemoveManagerRequest> __Marshaller_RemoveManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveManagerRequest.Parser));
    static readonly grpc::Marshaller<RemoveManagerReply> __Marshaller_RemoveManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveManagerReply.Parser));
    static readonly grpc::Marshaller<CanConnectRequest> __Marshaller_CanConnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CanConnectRequest.Parser));
    static readonly grpc::Marshaller<CanConnectReply> __Marshaller_CanConnectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CanConnectReply.Parser));
    static readonly grpc::Marshaller<GetPropertyFromTagRequest> __Marshaller_GetPropertyFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertyFromTagRequest.Parser));
    static readonly grpc::Marshaller<GetPropertyFromTagReply> __Marshaller_GetPropertyFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertyFromTagReply.Parser));
    /// <summary>
    /// Three similar stems sit together here: GetPropertyFromTag, GetPropertiesFromTags and
    /// GetPropertiesFromTag, the last two differing only by a final s. Each is a distinct type with
    /// its own Parser, so these fields are not interchangeable even though the names nearly match.
    /// </summary>
    static readonly grpc::Marshaller<GetPropertiesFromTagsRequest> __Marshaller_GetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertiesFromTagsRequest.Parser));
    static readonly grpc::Marshaller<GetPropertiesFromTagsReply> __Marshaller_GetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertiesFromTagsReply.Parser));
    static readonly grpc::Marshaller<GetPropertiesFromTagRequest> __Marshaller_GetPropertiesFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertiesFromTagRequest.Parser));
    static readonly grpc::Marshaller<GetPropertiesFromTagReply> __Marshaller_GetPropertiesFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetPropertiesFromTagReply.Parser));
    static readonly grpc::Marshaller<ChangeTagPropertyRequest> __Marshaller_ChangeTagPropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ChangeTagPropertyRequest.Parser));
    static readonly grpc::Marshaller<ChangeTagPropertyReply> __Marshaller_ChangeTagPropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ChangeTagPropertyReply.Parser));
    /// <summary>
    /// ChangeTagProperty and its Ex variant end the list. As with the alarm blocks, the Ex request
    /// and reply get their own marshallers rather than reusing the plain pair.
    /// </summary>
    static readonly grpc::Marshaller<ChangeTagPropertyExRequest> __Marshaller_ChangeTagPropertyExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ChangeTagPropertyExRequest.Parser));
    /// <summary>
    /// This is the last initializer in this class body, so it is the last marshaller assigned here
    /// during static initialization. Any static field of Tags that reads one of these marshallers
    /// while it initializes has to run after the line that assigns it, or it will see null.
    /// </summary>
    static readonly grpc::Marshaller<ChangeTagPropertyExReply> __Marshaller_ChangeTagPropertyExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ChangeTagPropertyExReply.Parser));
  }

}

#endregion Designer generated code
