#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>
    /// Forms the first segment of every route. gRPC builds a call's full name as "/" + service name
    /// + "/" + method name, so IsConnected becomes "/tags.Tags/IsConnected". The value must equal
    /// the package-qualified service name the server registers. If it changes here alone, every
    /// call below reaches no handler and comes back with status Unimplemented. It is declared first
    /// so it already holds its value when the Method fields further down are initialized.
    /// </summary>
    static readonly string __ServiceName = "tags.Tags";

    /// <summary>
    /// Both halves of this marshaller are plain delegates that run on every message. The sending
    /// side serializes through __Helper_SerializeMessage. The receiving side copies the entire
    /// payload into a new byte array with PayloadAsNewBuffer and then parses it with the message's
    /// generated Parser. A zero-length payload is valid protobuf and yields a message with every
    /// field at its default. Malformed bytes make ParseFrom throw InvalidProtocolBufferException.
    /// All 298 marshallers in this class repeat this exact shape and differ only in the message
    /// type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamRequest> __Marshaller_tags_CheckTagsChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckTagsChangedStreamRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Reply side of the first streaming call. The server serializes each reply it pushes, and the
    /// client runs this deserializer once per streamed message. A stream of 1,000 changes therefore
    /// allocates 1,000 separate payload arrays on the client, each sized to its own message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Marshaller_tags_CheckTagsChangedStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckTagsChangedStreamReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The request half of the second streaming call is used once per call, because a
    /// server-streaming call carries exactly one request. Only the reply half runs repeatedly.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest> __Marshaller_tags_CheckCommunicationChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Marshaller_tags_CheckCommunicationChangedStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckCommunicationChangedStreamReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// First of the unary request/reply pairs. From here on, marshallers appear in the same order
    /// as the Method fields that use them, which makes each pair easy to match to its descriptor.
    /// The code itself only requires that a marshaller sits above the Method field that reads it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedRequest> __Marshaller_tags_IsConnectedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsConnectedRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedReply> __Marshaller_tags_IsConnectedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsConnectedReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusRequest> __Marshaller_tags_GetRedundantStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetRedundantStatusRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusReply> __Marshaller_tags_GetRedundantStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetRedundantStatusReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Each marshaller field is static readonly, so one instance serves every call of its method
    /// for the whole process. The lambdas capture nothing and keep no per-call state, which lets
    /// concurrent calls share them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingRequest> __Marshaller_tags_ViewPingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ViewPingRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingReply> __Marshaller_tags_ViewPingReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ViewPingReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersRequest> __Marshaller_tags_CheckNumberOfViewersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckNumberOfViewersRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersReply> __Marshaller_tags_CheckNumberOfViewersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckNumberOfViewersReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerRequest> __Marshaller_tags_RemoveViewerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveViewerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerReply> __Marshaller_tags_RemoveViewerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveViewerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Request and reply types are separate classes even where their names look alike. No two
    /// descriptors share a marshaller here, so editing one message's fields changes the wire format
    /// of exactly one call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameRequest> __Marshaller_tags_GetFullTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFullTagNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameReply> __Marshaller_tags_GetFullTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFullTagNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameRequest> __Marshaller_tags_GetPropertyFromNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertyFromNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameReply> __Marshaller_tags_GetPropertyFromNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertyFromNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeRequest> __Marshaller_tags_GetTagTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagTypeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeReply> __Marshaller_tags_GetTagTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagTypeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeRequest> __Marshaller_tags_GetTagSizeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagSizeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeReply> __Marshaller_tags_GetTagSizeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagSizeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameRequest> __Marshaller_tags_GetSizePropertyNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSizePropertyNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameReply> __Marshaller_tags_GetSizePropertyNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSizePropertyNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyRequest> __Marshaller_tags_GetDynamicSizePropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetDynamicSizePropertyRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Marshaller_tags_GetDynamicSizePropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetDynamicSizePropertyReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// These request/reply pairs are each wired to one descriptor further down, in the same order.
    /// Renaming a message class means updating three spots: the generic argument, the Parser
    /// reference in the lambda, and the generic arguments of the matching Method field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersRequest> __Marshaller_tags_GetTagMembersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagMembersRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersReply> __Marshaller_tags_GetTagMembersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagMembersReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest> __Marshaller_tags_GetManagerNameFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetManagerNameFromTagNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Marshaller_tags_GetManagerNameFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetManagerNameFromTagNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// PayloadAsNewBuffer copies the whole received message before parsing, with no streaming
    /// parse. A large reply therefore needs its full size in one contiguous array, plus the parsed
    /// object, at the same time.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest> __Marshaller_tags_LoadAllTagsDataWatcherRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Marshaller_tags_LoadAllTagsDataWatcherReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.LoadAllTagsDataWatcherReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Marshallers for three descriptors declared together. Each pair is independent: nothing in
    /// these objects links an Initialize message to the Read or Finalize messages that follow.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest> __Marshaller_tags_InitializeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Marshaller_tags_InitializeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The class name ReadFeededItemsRequest is spelled as it stands and must match the message
    /// class exactly. A mismatched spelling fails at build time, not at run time, because the type
    /// is referenced directly.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsRequest> __Marshaller_tags_ReadFeededItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadFeededItemsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsReply> __Marshaller_tags_ReadFeededItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadFeededItemsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Closing pair of the feeder group. As with every marshaller here, a Finalize reply that
    /// carries no set fields arrives as an empty payload and parses to a default instance rather
    /// than null.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest> __Marshaller_tags_FinalizeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Marshaller_tags_FinalizeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Start of 54 marshallers (this line through 103) serving 27 descriptors. The descriptors form
    /// nine families of three: Enable, EnableEx and Disable. Each of the 27 calls has its own
    /// request and reply class, so no two share a message definition.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoRequest> __Marshaller_tags_EnableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoLoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoReply> __Marshaller_tags_EnableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoLoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The Ex variant has its own message classes rather than reusing EnableLoLoRequest/Reply.
    /// EnableLoLoEx can therefore carry different fields without changing the bytes sent by
    /// EnableLoLo.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExRequest> __Marshaller_tags_EnableLoLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoLoExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExReply> __Marshaller_tags_EnableLoLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoLoExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoRequest> __Marshaller_tags_DisableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableLoLoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoReply> __Marshaller_tags_DisableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableLoLoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Same three-pair pattern, repeated for the next family. When copying a family block, every
    /// occurrence of the family word must change: the field name, the generic argument and the
    /// Parser reference. A missed one still compiles only if that type exists.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoRequest> __Marshaller_tags_EnableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoReply> __Marshaller_tags_EnableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExRequest> __Marshaller_tags_EnableLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExReply> __Marshaller_tags_EnableLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableLoExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoRequest> __Marshaller_tags_DisableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableLoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoReply> __Marshaller_tags_DisableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableLoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// HiHi family pairs. Their shape is identical to LoLo's, so only the type names distinguish
    /// them. A mistyped type name here would silently give the HiHi descriptor LoLo's wire format
    /// if it happened to compile.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiRequest> __Marshaller_tags_EnableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiHiRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiReply> __Marshaller_tags_EnableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiHiReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExRequest> __Marshaller_tags_EnableHiHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiHiExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExReply> __Marshaller_tags_EnableHiHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiHiExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiRequest> __Marshaller_tags_DisableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableHiHiRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiReply> __Marshaller_tags_DisableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableHiHiReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiRequest> __Marshaller_tags_EnableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiReply> __Marshaller_tags_EnableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExRequest> __Marshaller_tags_EnableHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExReply> __Marshaller_tags_EnableHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableHiExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiRequest> __Marshaller_tags_DisableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableHiRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiReply> __Marshaller_tags_DisableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableHiReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Deviation family. Like the others, these marshallers perform no validation beyond protobuf
    /// parsing, so field ranges and limits are checked only by whatever code handles the parsed
    /// message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationRequest> __Marshaller_tags_EnableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableDeviationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationReply> __Marshaller_tags_EnableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableDeviationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExRequest> __Marshaller_tags_EnableDeviationExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableDeviationExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExReply> __Marshaller_tags_EnableDeviationExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableDeviationExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationRequest> __Marshaller_tags_DisableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableDeviationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationReply> __Marshaller_tags_DisableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableDeviationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// WatchDog family, three request/reply pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogRequest> __Marshaller_tags_EnableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableWatchDogRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogReply> __Marshaller_tags_EnableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableWatchDogReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExRequest> __Marshaller_tags_EnableWatchDogExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableWatchDogExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExReply> __Marshaller_tags_EnableWatchDogExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableWatchDogExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogRequest> __Marshaller_tags_DisableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableWatchDogRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogReply> __Marshaller_tags_DisableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableWatchDogReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Freeze family, three request/reply pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeRequest> __Marshaller_tags_EnableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableFreezeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeReply> __Marshaller_tags_EnableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableFreezeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExRequest> __Marshaller_tags_EnableFreezeExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableFreezeExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExReply> __Marshaller_tags_EnableFreezeExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableFreezeExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeRequest> __Marshaller_tags_DisableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableFreezeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeReply> __Marshaller_tags_DisableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableFreezeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueRequest> __Marshaller_tags_EnableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanTrueRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueReply> __Marshaller_tags_EnableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanTrueReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExRequest> __Marshaller_tags_EnableBooleanTrueExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanTrueExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExReply> __Marshaller_tags_EnableBooleanTrueExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanTrueExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueRequest> __Marshaller_tags_DisableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableBooleanTrueRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueReply> __Marshaller_tags_DisableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableBooleanTrueReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseRequest> __Marshaller_tags_EnableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanFalseRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseReply> __Marshaller_tags_EnableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanFalseReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExRequest> __Marshaller_tags_EnableBooleanFalseExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanFalseExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExReply> __Marshaller_tags_EnableBooleanFalseExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.EnableBooleanFalseExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseRequest> __Marshaller_tags_DisableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableBooleanFalseRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseReply> __Marshaller_tags_DisableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DisableBooleanFalseReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Six pairs for the list and count queries, followed by alarm status and by-state lookups. As
    /// elsewhere, a list reply's size decides the size of the single array PayloadAsNewBuffer
    /// allocates for it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsRequest> __Marshaller_tags_GetAllAlarmedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllAlarmedTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Marshaller_tags_GetAllAlarmedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllAlarmedTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest> __Marshaller_tags_GetAllAcknowledgedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Marshaller_tags_GetAllAcknowledgedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllAcknowledgedTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsRequest> __Marshaller_tags_GetAllNormalizedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllNormalizedTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Marshaller_tags_GetAllNormalizedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAllNormalizedTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest> __Marshaller_tags_GetAlarmedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmedTagsNumberRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Marshaller_tags_GetAlarmedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmedTagsNumberReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest> __Marshaller_tags_GetAcknowledgedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Marshaller_tags_GetAcknowledgedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest> __Marshaller_tags_GetNormalizedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNormalizedTagsNumberRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Marshaller_tags_GetNormalizedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNormalizedTagsNumberReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Two pairs for status lookups on a single tag and by state. Each one is read and written only
    /// through its own descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusRequest> __Marshaller_tags_GetTagAlarmStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagAlarmStatusRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusReply> __Marshaller_tags_GetTagAlarmStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagAlarmStatusReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateRequest> __Marshaller_tags_GetTagAlarmsByStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagAlarmsByStateRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Marshaller_tags_GetTagAlarmsByStateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagAlarmsByStateReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The Ack pair, used by the shortest-named call in the service.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckRequest> __Marshaller_tags_AckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AckRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckReply> __Marshaller_tags_AckReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AckReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Get and Set use separate message classes for both alarm configuration and the SaveHist pairs
    /// below. Changing the Set request therefore leaves the Get reply's wire format untouched.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigRequest> __Marshaller_tags_GetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmConfigRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigReply> __Marshaller_tags_GetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmConfigReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigRequest> __Marshaller_tags_SetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetAlarmConfigRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigReply> __Marshaller_tags_SetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetAlarmConfigReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The Get/SetSaveHist pairs, declared in the same order as their descriptors.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistRequest> __Marshaller_tags_GetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSaveHistRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistReply> __Marshaller_tags_GetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSaveHistReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistRequest> __Marshaller_tags_SetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetSaveHistRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistReply> __Marshaller_tags_SetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetSaveHistReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Pairs for row-struct lookup, tag validity and the two MTV queries. MTV is kept exactly as it
    /// appears in the message class names.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest> __Marshaller_tags_GetRowStructTypeFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Marshaller_tags_GetRowStructTypeFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagRequest> __Marshaller_tags_IsValidTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsValidTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagReply> __Marshaller_tags_IsValidTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsValidTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest> __Marshaller_tags_GetMTVColumnsFieldsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetMTVColumnsFieldsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Marshaller_tags_GetMTVColumnsFieldsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetMTVColumnsFieldsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationRequest> __Marshaller_tags_GetMTVRowConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetMTVRowConfigurationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Marshaller_tags_GetMTVRowConfigurationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetMTVRowConfigurationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Manager validity, manager removal and connection check pairs. Each is a plain request/reply
    /// pair with no streaming.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidRequest> __Marshaller_tags_IsManagerValidRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsManagerValidRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidReply> __Marshaller_tags_IsManagerValidReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsManagerValidReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerRequest> __Marshaller_tags_RemoveManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerReply> __Marshaller_tags_RemoveManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectRequest> __Marshaller_tags_CanConnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CanConnectRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectReply> __Marshaller_tags_CanConnectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CanConnectReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Three similarly named property pairs: FromTag (single), FromTags (plural tags) and FromTag
    /// with plural properties. Only the class names tell them apart, so a copy-paste slip between
    /// them still compiles and then parses the wrong message layout.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagRequest> __Marshaller_tags_GetPropertyFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertyFromTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagReply> __Marshaller_tags_GetPropertyFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertyFromTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsRequest> __Marshaller_tags_GetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertiesFromTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Marshaller_tags_GetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertiesFromTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagRequest> __Marshaller_tags_GetPropertiesFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertiesFromTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagReply> __Marshaller_tags_GetPropertiesFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetPropertiesFromTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// ChangeTagProperty and its Ex variant each have their own classes, mirroring the
    /// Enable/EnableEx split in the alarm families.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyRequest> __Marshaller_tags_ChangeTagPropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagPropertyRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyReply> __Marshaller_tags_ChangeTagPropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagPropertyReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExRequest> __Marshaller_tags_ChangeTagPropertyExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagPropertyExRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExReply> __Marshaller_tags_ChangeTagPropertyExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagPropertyExReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Value read and multi-property write pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesRequest> __Marshaller_tags_GetTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagValuesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesReply> __Marshaller_tags_GetTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagValuesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest> __Marshaller_tags_SetValuesToTagPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetValuesToTagPropertiesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Marshaller_tags_SetValuesToTagPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetValuesToTagPropertiesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Two initializer pairs precede a single Read and Finalize pair at 162–165. Two distinct
    /// Initialize message types thus share one Read and one Finalize message type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest> __Marshaller_tags_InitializeGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Marshaller_tags_InitializeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest> __Marshaller_tags_InitializeGetPropertyFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Marshaller_tags_InitializeGetPropertyFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// ReadGetPropertiesFromTags pairs are reached from both initializers' flows only by convention
    /// of the callers. These marshallers hold no state that connects them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest> __Marshaller_tags_ReadGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Marshaller_tags_ReadGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Finalize pair for the property-read group.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest> __Marshaller_tags_FinalizeGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Marshaller_tags_FinalizeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Index lookup and screen-name translation pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexRequest> __Marshaller_tags_GetAlarmPropsIndexRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmPropsIndexRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Marshaller_tags_GetAlarmPropsIndexReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmPropsIndexReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest> __Marshaller_tags_GetTagNameFromScreenTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Marshaller_tags_GetTagNameFromScreenTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The download group uses Initialize, Consume and Finalize, where other groups use Read for
    /// the middle step. The class names must be kept exactly as written.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest> __Marshaller_tags_InitializeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadAllTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Marshaller_tags_InitializeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadAllTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest> __Marshaller_tags_ConsumeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Marshaller_tags_ConsumeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ConsumeDownloadAllTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest> __Marshaller_tags_FinalizeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Marshaller_tags_FinalizeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadAllTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Pair for the bulk name-to-value change call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueRequest> __Marshaller_tags_ChangeTagsNameToValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagsNameToValueRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Marshaller_tags_ChangeTagsNameToValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ChangeTagsNameToValueReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Subscribe, SubscribeWithType and Unsubscribe pairs. All three are ordinary unary messages,
    /// not streams, despite the subscription wording.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeRequest> __Marshaller_tags_SubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SubscribeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeReply> __Marshaller_tags_SubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SubscribeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeRequest> __Marshaller_tags_SubscribeWithTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SubscribeWithTypeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeReply> __Marshaller_tags_SubscribeWithTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SubscribeWithTypeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeRequest> __Marshaller_tags_UnsubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.UnsubscribeRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeReply> __Marshaller_tags_UnsubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.UnsubscribeReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// SetTags and DynamicLength pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsRequest> __Marshaller_tags_SetTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsReply> __Marshaller_tags_SetTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.SetTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthRequest> __Marshaller_tags_DynamicLengthRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DynamicLengthRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthReply> __Marshaller_tags_DynamicLengthReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DynamicLengthReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The clear call and its separate finalized-status check have their own pairs. Any polling
    /// between them is done by repeated unary calls, each paying a fresh payload copy.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorRequest> __Marshaller_tags_ClearDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ClearDynamicVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorReply> __Marshaller_tags_ClearDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ClearDynamicVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest> __Marshaller_tags_IsClearDynamicVectorFinalizedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Marshaller_tags_IsClearDynamicVectorFinalizedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Four pairs: add to dynamic vector, add tag, remove from dynamic vector and remove tag. Each
    /// keeps its own message class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorRequest> __Marshaller_tags_AddTagToDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagToDynamicVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Marshaller_tags_AddTagToDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagToDynamicVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagRequest> __Marshaller_tags_AddTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagReply> __Marshaller_tags_AddTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest> __Marshaller_tags_RemoveTagFromDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Marshaller_tags_RemoveTagFromDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagRequest> __Marshaller_tags_RemoveTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagReply> __Marshaller_tags_RemoveTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Filter group: Initialize, Read and Finalize pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterRequest> __Marshaller_tags_InitializeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeFilterRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterReply> __Marshaller_tags_InitializeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeFilterReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterRequest> __Marshaller_tags_ReadFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadFilterRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterReply> __Marshaller_tags_ReadFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadFilterReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterRequest> __Marshaller_tags_FinalizeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeFilterRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterReply> __Marshaller_tags_FinalizeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeFilterReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Chart pairs: category names, a single values-name call, then an Init/Read/Finalize group
    /// from 210 to 215.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest> __Marshaller_tags_GetChartCategoryTagNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetChartCategoryTagNamesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Marshaller_tags_GetChartCategoryTagNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetChartCategoryTagNamesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameRequest> __Marshaller_tags_GetChartValuesNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetChartValuesNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameReply> __Marshaller_tags_GetChartValuesNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetChartValuesNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest> __Marshaller_tags_InitGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Marshaller_tags_InitGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetChartValuesNameVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest> __Marshaller_tags_ReadChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadChartValuesNameVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Marshaller_tags_ReadChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadChartValuesNameVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest> __Marshaller_tags_FinalizeGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Marshaller_tags_FinalizeGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Simulation toggle and communication removal pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationRequest> __Marshaller_tags_StartStopTagSimulationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.StartStopTagSimulationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationReply> __Marshaller_tags_StartStopTagSimulationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.StartStopTagSimulationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationRequest> __Marshaller_tags_RemoveTagCommunicationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagCommunicationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationReply> __Marshaller_tags_RemoveTagCommunicationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagCommunicationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest> __Marshaller_tags_RetrieveAllManagersNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RetrieveAllManagersNamesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Marshaller_tags_RetrieveAllManagersNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RetrieveAllManagersNamesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest> __Marshaller_tags_InitRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Marshaller_tags_InitRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveAllTagsNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameRequest> __Marshaller_tags_ReadAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllTagsNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameReply> __Marshaller_tags_ReadAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllTagsNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest> __Marshaller_tags_FinalizeRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Marshaller_tags_FinalizeRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest> __Marshaller_tags_InitRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Marshaller_tags_InitRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerRequest> __Marshaller_tags_ReadTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadTagsNameByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Marshaller_tags_ReadTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadTagsNameByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest> __Marshaller_tags_FinalizeRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Marshaller_tags_FinalizeRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest> __Marshaller_tags_InitRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Marshaller_tags_InitRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest> __Marshaller_tags_ReadTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Marshaller_tags_ReadTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest> __Marshaller_tags_FinalizeRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Marshaller_tags_FinalizeRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest> __Marshaller_tags_InitRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Marshaller_tags_InitRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest> __Marshaller_tags_ReadDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadDynamicTagsNamesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Marshaller_tags_ReadDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadDynamicTagsNamesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest> __Marshaller_tags_FinalizeRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Marshaller_tags_FinalizeRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Manager and UDT groups, each Init/Read/Finalize. UDTs is kept exactly as it appears in the
    /// class names.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersRequest> __Marshaller_tags_InitGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetManagersRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersReply> __Marshaller_tags_InitGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetManagersReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersRequest> __Marshaller_tags_ReadAllManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllManagersRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersReply> __Marshaller_tags_ReadAllManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllManagersReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersRequest> __Marshaller_tags_FinalizeGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetManagersRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersReply> __Marshaller_tags_FinalizeGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetManagersReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsRequest> __Marshaller_tags_InitGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetUDTsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsReply> __Marshaller_tags_InitGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitGetUDTsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsRequest> __Marshaller_tags_ReadAllUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllUDTsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsReply> __Marshaller_tags_ReadAllUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadAllUDTsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsRequest> __Marshaller_tags_FinalizeGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetUDTsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsReply> __Marshaller_tags_FinalizeGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeGetUDTsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Creation and deletion pairs for tag documents, tags, arrays and dynamic tags.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentRequest> __Marshaller_tags_CreateTagDocumentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagDocumentRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentReply> __Marshaller_tags_CreateTagDocumentReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagDocumentReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_tags_CreateTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagReply> __Marshaller_tags_CreateTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayRequest> __Marshaller_tags_CreateArrayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateArrayRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayReply> __Marshaller_tags_CreateArrayReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateArrayReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagRequest> __Marshaller_tags_CreateDynamicTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateDynamicTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagReply> __Marshaller_tags_CreateDynamicTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateDynamicTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagRequest> __Marshaller_tags_DeleteTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteTagRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagReply> __Marshaller_tags_DeleteTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteTagReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Five info-lookup pairs: communication, history, alarm history, alarm and triggers, with
    /// simulation info following at 278.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoRequest> __Marshaller_tags_GetCommunicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetCommunicationInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoReply> __Marshaller_tags_GetCommunicationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetCommunicationInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoRequest> __Marshaller_tags_GetHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetHistoryInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoReply> __Marshaller_tags_GetHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetHistoryInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest> __Marshaller_tags_GetAlarmHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmHistoryInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Marshaller_tags_GetAlarmHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmHistoryInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoRequest> __Marshaller_tags_GetAlarmInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoReply> __Marshaller_tags_GetAlarmInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetAlarmInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_tags_GetTriggersInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTriggersInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_tags_GetTriggersInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTriggersInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_tags_GetSimulationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSimulationInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_tags_GetSimulationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetSimulationInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// The list-of-tags pair, then client callback registration and unregistration, all plain unary
    /// messages.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_tags_GetListOfTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetListOfTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_tags_GetListOfTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetListOfTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_tags_RegisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RegisterClientCallbackRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_tags_RegisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RegisterClientCallbackReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_tags_UnregisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.UnregisterClientCallbackRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_tags_UnregisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.UnregisterClientCallbackReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_tags_GetTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagsFromGroupRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_tags_GetTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagsFromGroupReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_tags_GetTagsFromGroupIdRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagsFromGroupIdRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_tags_GetTagsFromGroupIdReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetTagsFromGroupIdReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_tags_CopyDataTypesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CopyDataTypesRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_tags_CopyDataTypesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CopyDataTypesReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_tags_CreateTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagsGroupRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_tags_CreateTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateTagsGroupReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_tags_DeleteTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteTagsGroupRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_tags_DeleteTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteTagsGroupReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_tags_AddTagsToGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagsToGroupRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_tags_AddTagsToGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.AddTagsToGroupReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_tags_RemoveTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagsFromGroupRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_tags_RemoveTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.RemoveTagsFromGroupReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Notification pairs: single and plural info lookups, create and delete.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_tags_GetNotificationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNotificationInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_tags_GetNotificationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNotificationInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_tags_GetNotificationsInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNotificationsInfoRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_tags_GetNotificationsInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetNotificationsInfoReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_tags_CreateNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateNotificationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_tags_CreateNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CreateNotificationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_tags_DeleteNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteNotificationRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_tags_DeleteNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DeleteNotificationReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Last request marshaller, for GetViewerTags.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_tags_GetViewerTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetViewerTagsRequest.Parser.ParseFrom(context.PayloadAsNewBuffer()));
    /// <summary>
    /// Last marshaller field. A new marshaller must be added above the Method field that uses it.
    /// If placed below, it would still be null when that Method's initializer runs, and the Method
    /// constructor's null check would fail the class's static initialization.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_tags_GetViewerTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetViewerTagsReply.Parser.ParseFrom(context.PayloadAsNewBuffer()));

    /// <summary>
    /// First of only two server-streaming calls. The client sends one CheckTagsChangedStreamRequest
    /// and then reads replies until the server ends the call, at route
    /// "/tags.Tags/CheckTagsChangedStream". Client and server must both treat this name as
    /// ServerStreaming; a client built with Unary would expect exactly one reply.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Method_CheckTagsChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckTagsChangedStream",
        __Marshaller_tags_CheckTagsChangedStreamRequest,
        __Marshaller_tags_CheckTagsChangedStreamReply);

    /// <summary>
    /// Second server-streaming descriptor, at route "/tags.Tags/CheckCommunicationChangedStream".
    /// It has its own request and reply classes, so its stream format is independent of the
    /// tag-change stream above. Each streamed reply is parsed from a newly allocated array.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Method_CheckCommunicationChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckCommunicationChangedStream",
        __Marshaller_tags_CheckCommunicationChangedStreamRequest,
        __Marshaller_tags_CheckCommunicationChangedStreamReply);

    /// <summary>
    /// From here to the end every descriptor is Unary: one request in and one reply out per call.
    /// Route "/tags.Tags/IsConnected". The literal is matched case-sensitively against the server's
    /// method table, so "isConnected" would get Unimplemented.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply> __Method_IsConnected = new grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsConnected",
        __Marshaller_tags_IsConnectedRequest,
        __Marshaller_tags_IsConnectedReply);

    /// <summary>
    /// Route "/tags.Tags/GetRedundantStatus". Its two message classes are used by no other
    /// descriptor, so changing either one affects only this call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply> __Method_GetRedundantStatus = new grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundantStatus",
        __Marshaller_tags_GetRedundantStatusRequest,
        __Marshaller_tags_GetRedundantStatusReply);

    /// <summary>
    /// Route "/tags.Tags/ViewPing". A request with no fields set still travels as a valid
    /// zero-length payload and parses on the server as a default ViewPingRequest.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply> __Method_ViewPing = new grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ViewPing",
        __Marshaller_tags_ViewPingRequest,
        __Marshaller_tags_ViewPingReply);

    /// <summary>
    /// Route "/tags.Tags/CheckNumberOfViewers". The descriptor carries no deadline, options or
    /// metadata. Any timeout is supplied per call by the caller.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply> __Method_CheckNumberOfViewers = new grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckNumberOfViewers",
        __Marshaller_tags_CheckNumberOfViewersRequest,
        __Marshaller_tags_CheckNumberOfViewersReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveViewer". Method carries no flag saying whether a call changes server
    /// state, so nothing here tells a caller whether repeating it is harmless.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply> __Method_RemoveViewer = new grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveViewer",
        __Marshaller_tags_RemoveViewerRequest,
        __Marshaller_tags_RemoveViewerReply);

    /// <summary>
    /// Route "/tags.Tags/GetFullTagName". Being static readonly, this one instance serves every
    /// call of the method for the life of the process.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply> __Method_GetFullTagName = new grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFullTagName",
        __Marshaller_tags_GetFullTagNameRequest,
        __Marshaller_tags_GetFullTagNameReply);

    /// <summary>
    /// Route "/tags.Tags/GetPropertyFromName". Cloning this block for a new call means changing
    /// five things together: the field name, both generic arguments, the string literal and both
    /// marshaller references.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply> __Method_GetPropertyFromName = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromName",
        __Marshaller_tags_GetPropertyFromNameRequest,
        __Marshaller_tags_GetPropertyFromNameReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagType". The name string must match the server's registration exactly,
    /// capitals included.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply> __Method_GetTagType = new grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagType",
        __Marshaller_tags_GetTagTypeRequest,
        __Marshaller_tags_GetTagTypeReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagSize". Unary, with GetTagSizeRequest in and GetTagSizeReply out.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply> __Method_GetTagSize = new grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagSize",
        __Marshaller_tags_GetTagSizeRequest,
        __Marshaller_tags_GetTagSizeReply);

    /// <summary>
    /// Route "/tags.Tags/GetSizePropertyName". It uses its own message pair, separate from the
    /// dynamic size-property call below.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply> __Method_GetSizePropertyName = new grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSizePropertyName",
        __Marshaller_tags_GetSizePropertyNameRequest,
        __Marshaller_tags_GetSizePropertyNameReply);

    /// <summary>
    /// Route "/tags.Tags/GetDynamicSizeProperty". The name differs from GetSizePropertyName only by
    /// the Dynamic prefix and word order, so both literals need care when edited.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Method_GetDynamicSizeProperty = new grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDynamicSizeProperty",
        __Marshaller_tags_GetDynamicSizePropertyRequest,
        __Marshaller_tags_GetDynamicSizePropertyReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagMembers".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply> __Method_GetTagMembers = new grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagMembers",
        __Marshaller_tags_GetTagMembersRequest,
        __Marshaller_tags_GetTagMembersReply);

    /// <summary>
    /// Route "/tags.Tags/GetManagerNameFromTagName".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Method_GetManagerNameFromTagName = new grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetManagerNameFromTagName",
        __Marshaller_tags_GetManagerNameFromTagNameRequest,
        __Marshaller_tags_GetManagerNameFromTagNameReply);

    /// <summary>
    /// Route "/tags.Tags/LoadAllTagsDataWatcher". Its reply is parsed in a single pass from one
    /// full copy of the payload.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Method_LoadAllTagsDataWatcher = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadAllTagsDataWatcher",
        __Marshaller_tags_LoadAllTagsDataWatcherRequest,
        __Marshaller_tags_LoadAllTagsDataWatcherReply);

    /// <summary>
    /// Route "/tags.Tags/InitializeRetrieveFeederItems". First of three descriptors declared
    /// together. Each is a separate unary call, and nothing in these objects ties the three calls
    /// to one another. Whatever links them must travel in the messages or call metadata, or be kept
    /// by the server.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Method_InitializeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeRetrieveFeederItems",
        __Marshaller_tags_InitializeRetrieveFeederItemsRequest,
        __Marshaller_tags_InitializeRetrieveFeederItemsReply);

    /// <summary>
    /// Route "/tags.Tags/ReadFeededItems". The literal reads "Feeded", while its neighbors read
    /// "Feeder". It has to stay exactly as the server registers it, because the route is matched
    /// byte for byte.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply> __Method_ReadFeededItems = new grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFeededItems",
        __Marshaller_tags_ReadFeededItemsRequest,
        __Marshaller_tags_ReadFeededItemsReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeRetrieveFeederItems". Closes the feeder group of three unary
    /// descriptors.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Method_FinalizeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveFeederItems",
        __Marshaller_tags_FinalizeRetrieveFeederItemsRequest,
        __Marshaller_tags_FinalizeRetrieveFeederItemsReply);

    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply> __Method_EnableLoLo = new grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLo",
        __Marshaller_tags_EnableLoLoRequest,
        __Marshaller_tags_EnableLoLoReply);

    /// <summary>
    /// Route "/tags.Tags/EnableLoLoEx". It is a separate method with separate message classes, not
    /// an overload. The server must register "EnableLoLoEx" as its own handler.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply> __Method_EnableLoLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLoEx",
        __Marshaller_tags_EnableLoLoExRequest,
        __Marshaller_tags_EnableLoLoExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableLoLo". Closes the LoLo family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply> __Method_DisableLoLo = new grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLoLo",
        __Marshaller_tags_DisableLoLoRequest,
        __Marshaller_tags_DisableLoLoReply);

    /// <summary>
    /// Route "/tags.Tags/EnableLo". It differs from EnableLoLo only by the repeated suffix, so a
    /// slip between the two literals would route to the other family's handler with mismatched
    /// message types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply> __Method_EnableLo = new grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLo",
        __Marshaller_tags_EnableLoRequest,
        __Marshaller_tags_EnableLoReply);

    /// <summary>
    /// Route "/tags.Tags/EnableLoEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply> __Method_EnableLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoEx",
        __Marshaller_tags_EnableLoExRequest,
        __Marshaller_tags_EnableLoExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableLo". Closes the Lo family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply> __Method_DisableLo = new grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLo",
        __Marshaller_tags_DisableLoRequest,
        __Marshaller_tags_DisableLoReply);

    /// <summary>
    /// Route "/tags.Tags/EnableHiHi". Opens the HiHi family, laid out like LoLo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply> __Method_EnableHiHi = new grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHi",
        __Marshaller_tags_EnableHiHiRequest,
        __Marshaller_tags_EnableHiHiReply);

    /// <summary>
    /// Route "/tags.Tags/EnableHiHiEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply> __Method_EnableHiHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHiEx",
        __Marshaller_tags_EnableHiHiExRequest,
        __Marshaller_tags_EnableHiHiExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableHiHi". Closes the HiHi family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply> __Method_DisableHiHi = new grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHiHi",
        __Marshaller_tags_DisableHiHiRequest,
        __Marshaller_tags_DisableHiHiReply);

    /// <summary>
    /// Route "/tags.Tags/EnableHi". Same single-versus-double suffix caution as EnableLo against
    /// EnableLoLo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply> __Method_EnableHi = new grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHi",
        __Marshaller_tags_EnableHiRequest,
        __Marshaller_tags_EnableHiReply);

    /// <summary>
    /// Route "/tags.Tags/EnableHiEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply> __Method_EnableHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiEx",
        __Marshaller_tags_EnableHiExRequest,
        __Marshaller_tags_EnableHiExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableHi". Closes the Hi family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply> __Method_DisableHi = new grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHi",
        __Marshaller_tags_DisableHiRequest,
        __Marshaller_tags_DisableHiReply);

    /// <summary>
    /// Route "/tags.Tags/EnableDeviation". Opens the fifth of the nine families.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply> __Method_EnableDeviation = new grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviation",
        __Marshaller_tags_EnableDeviationRequest,
        __Marshaller_tags_EnableDeviationReply);

    /// <summary>
    /// Route "/tags.Tags/EnableDeviationEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply> __Method_EnableDeviationEx = new grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviationEx",
        __Marshaller_tags_EnableDeviationExRequest,
        __Marshaller_tags_EnableDeviationExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableDeviation". Closes the Deviation family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply> __Method_DisableDeviation = new grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableDeviation",
        __Marshaller_tags_DisableDeviationRequest,
        __Marshaller_tags_DisableDeviationReply);

    /// <summary>
    /// Route "/tags.Tags/EnableWatchDog". WatchDog keeps its internal capital D, and the route must
    /// match that spelling.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply> __Method_EnableWatchDog = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDog",
        __Marshaller_tags_EnableWatchDogRequest,
        __Marshaller_tags_EnableWatchDogReply);

    /// <summary>
    /// Route "/tags.Tags/EnableWatchDogEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply> __Method_EnableWatchDogEx = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDogEx",
        __Marshaller_tags_EnableWatchDogExRequest,
        __Marshaller_tags_EnableWatchDogExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableWatchDog". Closes the WatchDog family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply> __Method_DisableWatchDog = new grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableWatchDog",
        __Marshaller_tags_DisableWatchDogRequest,
        __Marshaller_tags_DisableWatchDogReply);

    /// <summary>
    /// Route "/tags.Tags/EnableFreeze". Opens the seventh family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply> __Method_EnableFreeze = new grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreeze",
        __Marshaller_tags_EnableFreezeRequest,
        __Marshaller_tags_EnableFreezeReply);

    /// <summary>
    /// Route "/tags.Tags/EnableFreezeEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply> __Method_EnableFreezeEx = new grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreezeEx",
        __Marshaller_tags_EnableFreezeExRequest,
        __Marshaller_tags_EnableFreezeExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableFreeze". Closes the Freeze family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply> __Method_DisableFreeze = new grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableFreeze",
        __Marshaller_tags_DisableFreezeRequest,
        __Marshaller_tags_DisableFreezeReply);

    /// <summary>
    /// Route "/tags.Tags/EnableBooleanTrue". Opens the BooleanTrue family, the eighth of nine.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply> __Method_EnableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrue",
        __Marshaller_tags_EnableBooleanTrueRequest,
        __Marshaller_tags_EnableBooleanTrueReply);

    /// <summary>
    /// Route "/tags.Tags/EnableBooleanTrueEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply> __Method_EnableBooleanTrueEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrueEx",
        __Marshaller_tags_EnableBooleanTrueExRequest,
        __Marshaller_tags_EnableBooleanTrueExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableBooleanTrue". Closes the BooleanTrue family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply> __Method_DisableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanTrue",
        __Marshaller_tags_DisableBooleanTrueRequest,
        __Marshaller_tags_DisableBooleanTrueReply);

    /// <summary>
    /// Route "/tags.Tags/EnableBooleanFalse". Opens the last family.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply> __Method_EnableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalse",
        __Marshaller_tags_EnableBooleanFalseRequest,
        __Marshaller_tags_EnableBooleanFalseReply);

    /// <summary>
    /// Route "/tags.Tags/EnableBooleanFalseEx".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply> __Method_EnableBooleanFalseEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalseEx",
        __Marshaller_tags_EnableBooleanFalseExRequest,
        __Marshaller_tags_EnableBooleanFalseExReply);

    /// <summary>
    /// Route "/tags.Tags/DisableBooleanFalse". Last of the 27 family descriptors; each of the nine
    /// families has exactly one Enable, one EnableEx and one Disable.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply> __Method_DisableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanFalse",
        __Marshaller_tags_DisableBooleanFalseRequest,
        __Marshaller_tags_DisableBooleanFalseReply);

    /// <summary>
    /// Route "/tags.Tags/GetAllAlarmedTags". Opens three list queries and, after them, three count
    /// queries with matching names.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Method_GetAllAlarmedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAlarmedTags",
        __Marshaller_tags_GetAllAlarmedTagsRequest,
        __Marshaller_tags_GetAllAlarmedTagsReply);

    /// <summary>
    /// Route "/tags.Tags/GetAllAcknowledgedTags".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Method_GetAllAcknowledgedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAcknowledgedTags",
        __Marshaller_tags_GetAllAcknowledgedTagsRequest,
        __Marshaller_tags_GetAllAcknowledgedTagsReply);

    /// <summary>
    /// Route "/tags.Tags/GetAllNormalizedTags". Closes the three list queries.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Method_GetAllNormalizedTags = new grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllNormalizedTags",
        __Marshaller_tags_GetAllNormalizedTagsRequest,
        __Marshaller_tags_GetAllNormalizedTagsReply);

    /// <summary>
    /// Route "/tags.Tags/GetAlarmedTagsNumber". Its message classes are separate from the list
    /// query's, so a count reply never carries the list fields.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Method_GetAlarmedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmedTagsNumber",
        __Marshaller_tags_GetAlarmedTagsNumberRequest,
        __Marshaller_tags_GetAlarmedTagsNumberReply);

    /// <summary>
    /// Route "/tags.Tags/GetAcknowledgedTagsNumber".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Method_GetAcknowledgedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAcknowledgedTagsNumber",
        __Marshaller_tags_GetAcknowledgedTagsNumberRequest,
        __Marshaller_tags_GetAcknowledgedTagsNumberReply);

    /// <summary>
    /// Route "/tags.Tags/GetNormalizedTagsNumber". Closes the count queries.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Method_GetNormalizedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNormalizedTagsNumber",
        __Marshaller_tags_GetNormalizedTagsNumberRequest,
        __Marshaller_tags_GetNormalizedTagsNumberReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagAlarmStatus".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply> __Method_GetTagAlarmStatus = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmStatus",
        __Marshaller_tags_GetTagAlarmStatusRequest,
        __Marshaller_tags_GetTagAlarmStatusReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagAlarmsByState".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Method_GetTagAlarmsByState = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmsByState",
        __Marshaller_tags_GetTagAlarmsByStateRequest,
        __Marshaller_tags_GetTagAlarmsByStateReply);

    /// <summary>
    /// Route "/tags.Tags/Ack". This is the shortest method name in the service. Every route still
    /// carries the full "/tags.Tags/" prefix from __ServiceName.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply> __Method_Ack = new grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Ack",
        __Marshaller_tags_AckRequest,
        __Marshaller_tags_AckReply);

    /// <summary>
    /// Route "/tags.Tags/GetAlarmConfig". The read half of a Get/Set pair; the write half follows.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply> __Method_GetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmConfig",
        __Marshaller_tags_GetAlarmConfigRequest,
        __Marshaller_tags_GetAlarmConfigReply);

    /// <summary>
    /// Route "/tags.Tags/SetAlarmConfig". A separate method with its own classes, so a Set request
    /// is never parsed as a Get request even when the two carry similar fields.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply> __Method_SetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAlarmConfig",
        __Marshaller_tags_SetAlarmConfigRequest,
        __Marshaller_tags_SetAlarmConfigReply);

    /// <summary>
    /// Route "/tags.Tags/GetSaveHist".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply> __Method_GetSaveHist = new grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSaveHist",
        __Marshaller_tags_GetSaveHistRequest,
        __Marshaller_tags_GetSaveHistReply);

    /// <summary>
    /// Route "/tags.Tags/SetSaveHist". Closes the SaveHist Get/Set pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply> __Method_SetSaveHist = new grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSaveHist",
        __Marshaller_tags_SetSaveHistRequest,
        __Marshaller_tags_SetSaveHistReply);

    /// <summary>
    /// Route "/tags.Tags/GetRowStructTypeFromTagName".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Method_GetRowStructTypeFromTagName = new grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRowStructTypeFromTagName",
        __Marshaller_tags_GetRowStructTypeFromTagNameRequest,
        __Marshaller_tags_GetRowStructTypeFromTagNameReply);

    /// <summary>
    /// Route "/tags.Tags/IsValidTag".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply> __Method_IsValidTag = new grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsValidTag",
        __Marshaller_tags_IsValidTagRequest,
        __Marshaller_tags_IsValidTagReply);

    /// <summary>
    /// Route "/tags.Tags/GetMTVColumnsFields". The MTV letters must stay uppercase in the literal
    /// to match the registered name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Method_GetMTVColumnsFields = new grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVColumnsFields",
        __Marshaller_tags_GetMTVColumnsFieldsRequest,
        __Marshaller_tags_GetMTVColumnsFieldsReply);

    /// <summary>
    /// Route "/tags.Tags/GetMTVRowConfiguration".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Method_GetMTVRowConfiguration = new grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVRowConfiguration",
        __Marshaller_tags_GetMTVRowConfigurationRequest,
        __Marshaller_tags_GetMTVRowConfigurationReply);

    /// <summary>
    /// Route "/tags.Tags/IsManagerValid".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply> __Method_IsManagerValid = new grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsManagerValid",
        __Marshaller_tags_IsManagerValidRequest,
        __Marshaller_tags_IsManagerValidReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveManager".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply> __Method_RemoveManager = new grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveManager",
        __Marshaller_tags_RemoveManagerRequest,
        __Marshaller_tags_RemoveManagerReply);

    /// <summary>
    /// Route "/tags.Tags/CanConnect". This is a separate method from IsConnected above, with its
    /// own message classes.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply> __Method_CanConnect = new grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CanConnect",
        __Marshaller_tags_CanConnectRequest,
        __Marshaller_tags_CanConnectReply);

    /// <summary>
    /// Route "/tags.Tags/GetPropertyFromTag". It and the next two descriptors differ only by
    /// singular and plural forms in the name, so each literal must keep its exact form.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply> __Method_GetPropertyFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromTag",
        __Marshaller_tags_GetPropertyFromTagRequest,
        __Marshaller_tags_GetPropertyFromTagReply);

    /// <summary>
    /// Route "/tags.Tags/GetPropertiesFromTags". Both words are plural here.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Method_GetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTags",
        __Marshaller_tags_GetPropertiesFromTagsRequest,
        __Marshaller_tags_GetPropertiesFromTagsReply);

    /// <summary>
    /// Route "/tags.Tags/GetPropertiesFromTag". Plural properties for a single tag; it is not
    /// interchangeable with the descriptor above.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply> __Method_GetPropertiesFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTag",
        __Marshaller_tags_GetPropertiesFromTagRequest,
        __Marshaller_tags_GetPropertiesFromTagReply);

    /// <summary>
    /// Route "/tags.Tags/ChangeTagProperty".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply> __Method_ChangeTagProperty = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagProperty",
        __Marshaller_tags_ChangeTagPropertyRequest,
        __Marshaller_tags_ChangeTagPropertyReply);

    /// <summary>
    /// Route "/tags.Tags/ChangeTagPropertyEx". Its own method and message classes, like the
    /// alarm-family Ex calls.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply> __Method_ChangeTagPropertyEx = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagPropertyEx",
        __Marshaller_tags_ChangeTagPropertyExRequest,
        __Marshaller_tags_ChangeTagPropertyExReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagValues".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply> __Method_GetTagValues = new grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagValues",
        __Marshaller_tags_GetTagValuesRequest,
        __Marshaller_tags_GetTagValuesReply);

    /// <summary>
    /// Route "/tags.Tags/SetValuesToTagProperties".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Method_SetValuesToTagProperties = new grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetValuesToTagProperties",
        __Marshaller_tags_SetValuesToTagPropertiesRequest,
        __Marshaller_tags_SetValuesToTagPropertiesReply);

    /// <summary>
    /// Route "/tags.Tags/InitializeGetPropertiesFromTags". One of two initializer calls for this
    /// group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Method_InitializeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertiesFromTags",
        __Marshaller_tags_InitializeGetPropertiesFromTagsRequest,
        __Marshaller_tags_InitializeGetPropertiesFromTagsReply);

    /// <summary>
    /// Route "/tags.Tags/InitializeGetPropertyFromTags". This second initializer has singular
    /// Property and its own classes. Both initializers are followed by the same Read and Finalize
    /// descriptors below.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Method_InitializeGetPropertyFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertyFromTags",
        __Marshaller_tags_InitializeGetPropertyFromTagsRequest,
        __Marshaller_tags_InitializeGetPropertyFromTagsReply);

    /// <summary>
    /// Route "/tags.Tags/ReadGetPropertiesFromTags". A single Read descriptor serves after either
    /// initializer. The descriptor does not record which initializer came first, so any such link
    /// lies outside it.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Method_ReadGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetPropertiesFromTags",
        __Marshaller_tags_ReadGetPropertiesFromTagsRequest,
        __Marshaller_tags_ReadGetPropertiesFromTagsReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeGetPropertiesFromTags". Closes the property-read group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Method_FinalizeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetPropertiesFromTags",
        __Marshaller_tags_FinalizeGetPropertiesFromTagsRequest,
        __Marshaller_tags_FinalizeGetPropertiesFromTagsReply);

    /// <summary>
    /// Route "/tags.Tags/GetAlarmPropsIndex".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Method_GetAlarmPropsIndex = new grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmPropsIndex",
        __Marshaller_tags_GetAlarmPropsIndexRequest,
        __Marshaller_tags_GetAlarmPropsIndexReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagNameFromScreenTagName".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Method_GetTagNameFromScreenTagName = new grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagNameFromScreenTagName",
        __Marshaller_tags_GetTagNameFromScreenTagNameRequest,
        __Marshaller_tags_GetTagNameFromScreenTagNameReply);

    /// <summary>
    /// Route "/tags.Tags/InitializeDownloadAllTags". Opens a three-step group whose middle call is
    /// named Consume rather than Read.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Method_InitializeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadAllTags",
        __Marshaller_tags_InitializeDownloadAllTagsRequest,
        __Marshaller_tags_InitializeDownloadAllTagsReply);

    /// <summary>
    /// Route "/tags.Tags/ConsumeDownloadAllTags". Like every unary call here, each invocation
    /// returns one reply, so fetching many chunks takes repeated calls, each with its own payload
    /// copy.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Method_ConsumeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ConsumeDownloadAllTags",
        __Marshaller_tags_ConsumeDownloadAllTagsRequest,
        __Marshaller_tags_ConsumeDownloadAllTagsReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeDownloadAllTags". Closes the download group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Method_FinalizeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadAllTags",
        __Marshaller_tags_FinalizeDownloadAllTagsRequest,
        __Marshaller_tags_FinalizeDownloadAllTagsReply);

    /// <summary>
    /// Route "/tags.Tags/ChangeTagsNameToValue".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Method_ChangeTagsNameToValue = new grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagsNameToValue",
        __Marshaller_tags_ChangeTagsNameToValueRequest,
        __Marshaller_tags_ChangeTagsNameToValueReply);

    /// <summary>
    /// Route "/tags.Tags/Subscribe". This is a unary call, not a stream. Change notifications
    /// delivered as a stream travel only through the two ServerStreaming descriptors at the top.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply> __Method_Subscribe = new grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Subscribe",
        __Marshaller_tags_SubscribeRequest,
        __Marshaller_tags_SubscribeReply);

    /// <summary>
    /// Route "/tags.Tags/SubscribeWithType". A separate method with its own classes from Subscribe.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply> __Method_SubscribeWithType = new grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SubscribeWithType",
        __Marshaller_tags_SubscribeWithTypeRequest,
        __Marshaller_tags_SubscribeWithTypeReply);

    /// <summary>
    /// Route "/tags.Tags/Unsubscribe".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply> __Method_Unsubscribe = new grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Unsubscribe",
        __Marshaller_tags_UnsubscribeRequest,
        __Marshaller_tags_UnsubscribeReply);

    /// <summary>
    /// Route "/tags.Tags/SetTags".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply> __Method_SetTags = new grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTags",
        __Marshaller_tags_SetTagsRequest,
        __Marshaller_tags_SetTagsReply);

    /// <summary>
    /// Route "/tags.Tags/DynamicLength".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply> __Method_DynamicLength = new grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DynamicLength",
        __Marshaller_tags_DynamicLengthRequest,
        __Marshaller_tags_DynamicLengthReply);

    /// <summary>
    /// Route "/tags.Tags/ClearDynamicVector". Its completion check is a separate unary call,
    /// declared next.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply> __Method_ClearDynamicVector = new grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicVector",
        __Marshaller_tags_ClearDynamicVectorRequest,
        __Marshaller_tags_ClearDynamicVectorReply);

    /// <summary>
    /// Route "/tags.Tags/IsClearDynamicVectorFinalized". Checking repeatedly means issuing this
    /// unary call again each time; no stream reports completion.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Method_IsClearDynamicVectorFinalized = new grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsClearDynamicVectorFinalized",
        __Marshaller_tags_IsClearDynamicVectorFinalizedRequest,
        __Marshaller_tags_IsClearDynamicVectorFinalizedReply);

    /// <summary>
    /// Route "/tags.Tags/AddTagToDynamicVector".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Method_AddTagToDynamicVector = new grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagToDynamicVector",
        __Marshaller_tags_AddTagToDynamicVectorRequest,
        __Marshaller_tags_AddTagToDynamicVectorReply);

    /// <summary>
    /// Route "/tags.Tags/AddTag". This is a different method from AddTagToDynamicVector, though its
    /// literal is a prefix of that name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply> __Method_AddTag = new grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTag",
        __Marshaller_tags_AddTagRequest,
        __Marshaller_tags_AddTagReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveTagFromDynamicVector".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Method_RemoveTagFromDynamicVector = new grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagFromDynamicVector",
        __Marshaller_tags_RemoveTagFromDynamicVectorRequest,
        __Marshaller_tags_RemoveTagFromDynamicVectorReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveTag". This differs from RemoveTagFromDynamicVector and
    /// RemoveTagCommunication; all three literals start with "RemoveTag".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply> __Method_RemoveTag = new grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTag",
        __Marshaller_tags_RemoveTagRequest,
        __Marshaller_tags_RemoveTagReply);

    /// <summary>
    /// Route "/tags.Tags/InitializeFilter". Opens a three-call Initialize/Read/Finalize group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply> __Method_InitializeFilter = new grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeFilter",
        __Marshaller_tags_InitializeFilterRequest,
        __Marshaller_tags_InitializeFilterReply);

    /// <summary>
    /// Route "/tags.Tags/ReadFilter".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply> __Method_ReadFilter = new grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFilter",
        __Marshaller_tags_ReadFilterRequest,
        __Marshaller_tags_ReadFilterReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeFilter". Closes the filter group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply> __Method_FinalizeFilter = new grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeFilter",
        __Marshaller_tags_FinalizeFilterRequest,
        __Marshaller_tags_FinalizeFilterReply);

    /// <summary>
    /// Route "/tags.Tags/GetChartCategoryTagNames".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Method_GetChartCategoryTagNames = new grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartCategoryTagNames",
        __Marshaller_tags_GetChartCategoryTagNamesRequest,
        __Marshaller_tags_GetChartCategoryTagNamesReply);

    /// <summary>
    /// Route "/tags.Tags/GetChartValuesName". This is the one-shot form. The three-call vector form
    /// follows, using "Init" rather than "Initialize".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply> __Method_GetChartValuesName = new grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartValuesName",
        __Marshaller_tags_GetChartValuesNameRequest,
        __Marshaller_tags_GetChartValuesNameReply);

    /// <summary>
    /// Route "/tags.Tags/InitGetChartValuesNameVector". Note the shorter "Init" prefix. Writing
    /// "Initialize" in the literal would name a method the server does not register.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Method_InitGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetChartValuesNameVector",
        __Marshaller_tags_InitGetChartValuesNameVectorRequest,
        __Marshaller_tags_InitGetChartValuesNameVectorReply);

    /// <summary>
    /// Route "/tags.Tags/ReadChartValuesNameVector".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Method_ReadChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadChartValuesNameVector",
        __Marshaller_tags_ReadChartValuesNameVectorRequest,
        __Marshaller_tags_ReadChartValuesNameVectorReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeGetChartValuesNameVector". Closes the chart vector group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Method_FinalizeGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetChartValuesNameVector",
        __Marshaller_tags_FinalizeGetChartValuesNameVectorRequest,
        __Marshaller_tags_FinalizeGetChartValuesNameVectorReply);

    /// <summary>
    /// Route "/tags.Tags/StartStopTagSimulation". A single method name covers both start and stop,
    /// so the direction must be carried inside the request message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply> __Method_StartStopTagSimulation = new grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartStopTagSimulation",
        __Marshaller_tags_StartStopTagSimulationRequest,
        __Marshaller_tags_StartStopTagSimulationReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveTagCommunication".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply> __Method_RemoveTagCommunication = new grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagCommunication",
        __Marshaller_tags_RemoveTagCommunicationRequest,
        __Marshaller_tags_RemoveTagCommunicationReply);

    /// <summary>
    /// Route "/tags.Tags/RetrieveAllManagersNames". This is a single-call form. The
    /// Init/Read/Finalize manager group appears further down at 1130–1144.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Method_RetrieveAllManagersNames = new grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveAllManagersNames",
        __Marshaller_tags_RetrieveAllManagersNamesRequest,
        __Marshaller_tags_RetrieveAllManagersNamesReply);

    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Method_InitRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveAllTagsName",
        __Marshaller_tags_InitRetrieveAllTagsNameRequest,
        __Marshaller_tags_InitRetrieveAllTagsNameReply);

    /// <summary>
    /// Route "/tags.Tags/ReadAllTagsName".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply> __Method_ReadAllTagsName = new grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllTagsName",
        __Marshaller_tags_ReadAllTagsNameRequest,
        __Marshaller_tags_ReadAllTagsNameReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeRetrieveAllTagsName". Closes the all-tag-names group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Method_FinalizeRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveAllTagsName",
        __Marshaller_tags_FinalizeRetrieveAllTagsNameRequest,
        __Marshaller_tags_FinalizeRetrieveAllTagsNameReply);

    /// <summary>
    /// Route "/tags.Tags/InitRetrieveTagsNameByManager".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Method_InitRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameByManager",
        __Marshaller_tags_InitRetrieveTagsNameByManagerRequest,
        __Marshaller_tags_InitRetrieveTagsNameByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/ReadTagsNameByManager".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Method_ReadTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameByManager",
        __Marshaller_tags_ReadTagsNameByManagerRequest,
        __Marshaller_tags_ReadTagsNameByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeRetrieveTagsNameByManager". Closes the by-manager group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Method_FinalizeRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameByManager",
        __Marshaller_tags_FinalizeRetrieveTagsNameByManagerRequest,
        __Marshaller_tags_FinalizeRetrieveTagsNameByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/InitRetrieveTagsNameTypeByManager". This is a separate group from the one
    /// above; its name adds "Type" and it has its own message classes.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Method_InitRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameTypeByManager",
        __Marshaller_tags_InitRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_tags_InitRetrieveTagsNameTypeByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/ReadTagsNameTypeByManager".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Method_ReadTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameTypeByManager",
        __Marshaller_tags_ReadTagsNameTypeByManagerRequest,
        __Marshaller_tags_ReadTagsNameTypeByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeRetrieveTagsNameTypeByManager". Closes the name-type group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Method_FinalizeRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameTypeByManager",
        __Marshaller_tags_FinalizeRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_tags_FinalizeRetrieveTagsNameTypeByManagerReply);

    /// <summary>
    /// Route "/tags.Tags/InitRetrieveDynamicTagsNames". Here "Names" is plural, unlike "TagsName"
    /// in the groups above, and the literal must keep that form.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Method_InitRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveDynamicTagsNames",
        __Marshaller_tags_InitRetrieveDynamicTagsNamesRequest,
        __Marshaller_tags_InitRetrieveDynamicTagsNamesReply);

    /// <summary>
    /// Route "/tags.Tags/ReadDynamicTagsNames".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Method_ReadDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadDynamicTagsNames",
        __Marshaller_tags_ReadDynamicTagsNamesRequest,
        __Marshaller_tags_ReadDynamicTagsNamesReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeRetrieveDynamicTagsNames". Last of the four consecutive retrieve
    /// groups.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Method_FinalizeRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveDynamicTagsNames",
        __Marshaller_tags_FinalizeRetrieveDynamicTagsNamesRequest,
        __Marshaller_tags_FinalizeRetrieveDynamicTagsNamesReply);

    /// <summary>
    /// Route "/tags.Tags/InitGetManagers". Its middle call is named ReadAllManagers, not
    /// ReadManagers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply> __Method_InitGetManagers = new grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetManagers",
        __Marshaller_tags_InitGetManagersRequest,
        __Marshaller_tags_InitGetManagersReply);

    /// <summary>
    /// Route "/tags.Tags/ReadAllManagers".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply> __Method_ReadAllManagers = new grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllManagers",
        __Marshaller_tags_ReadAllManagersRequest,
        __Marshaller_tags_ReadAllManagersReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeGetManagers". Closes the manager group.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply> __Method_FinalizeGetManagers = new grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetManagers",
        __Marshaller_tags_FinalizeGetManagersRequest,
        __Marshaller_tags_FinalizeGetManagersReply);

    /// <summary>
    /// Route "/tags.Tags/InitGetUDTs". Laid out like the manager group, with ReadAllUDTs as its
    /// middle call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply> __Method_InitGetUDTs = new grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetUDTs",
        __Marshaller_tags_InitGetUDTsRequest,
        __Marshaller_tags_InitGetUDTsReply);

    /// <summary>
    /// Route "/tags.Tags/ReadAllUDTs".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply> __Method_ReadAllUDTs = new grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllUDTs",
        __Marshaller_tags_ReadAllUDTsRequest,
        __Marshaller_tags_ReadAllUDTsReply);

    /// <summary>
    /// Route "/tags.Tags/FinalizeGetUDTs". Closes the last three-call group in the service.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply> __Method_FinalizeGetUDTs = new grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetUDTs",
        __Marshaller_tags_FinalizeGetUDTsRequest,
        __Marshaller_tags_FinalizeGetUDTsReply);

    /// <summary>
    /// Route "/tags.Tags/CreateTagDocument".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply> __Method_CreateTagDocument = new grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagDocument",
        __Marshaller_tags_CreateTagDocumentRequest,
        __Marshaller_tags_CreateTagDocumentReply);

    /// <summary>
    /// Route "/tags.Tags/CreateTag". Its message classes are distinct from those of CreateArray and
    /// CreateDynamicTag below.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply> __Method_CreateTag = new grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTag",
        __Marshaller_tags_CreateTagRequest,
        __Marshaller_tags_CreateTagReply);

    /// <summary>
    /// Route "/tags.Tags/CreateArray".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply> __Method_CreateArray = new grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateArray",
        __Marshaller_tags_CreateArrayRequest,
        __Marshaller_tags_CreateArrayReply);

    /// <summary>
    /// Route "/tags.Tags/CreateDynamicTag".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply> __Method_CreateDynamicTag = new grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDynamicTag",
        __Marshaller_tags_CreateDynamicTagRequest,
        __Marshaller_tags_CreateDynamicTagReply);

    /// <summary>
    /// Route "/tags.Tags/DeleteTag". This is a separate method from RemoveTag above; the two
    /// literals are not interchangeable.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply> __Method_DeleteTag = new grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTag",
        __Marshaller_tags_DeleteTagRequest,
        __Marshaller_tags_DeleteTagReply);

    /// <summary>
    /// Route "/tags.Tags/GetCommunicationInfo". Opens six info lookups, each with its own message
    /// pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply> __Method_GetCommunicationInfo = new grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommunicationInfo",
        __Marshaller_tags_GetCommunicationInfoRequest,
        __Marshaller_tags_GetCommunicationInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetHistoryInfo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply> __Method_GetHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryInfo",
        __Marshaller_tags_GetHistoryInfoRequest,
        __Marshaller_tags_GetHistoryInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetAlarmHistoryInfo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Method_GetAlarmHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryInfo",
        __Marshaller_tags_GetAlarmHistoryInfoRequest,
        __Marshaller_tags_GetAlarmHistoryInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetAlarmInfo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply> __Method_GetAlarmInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmInfo",
        __Marshaller_tags_GetAlarmInfoRequest,
        __Marshaller_tags_GetAlarmInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetTriggersInfo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply> __Method_GetTriggersInfo = new grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggersInfo",
        __Marshaller_tags_GetTriggersInfoRequest,
        __Marshaller_tags_GetTriggersInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetSimulationInfo". Last of the six info lookups.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply> __Method_GetSimulationInfo = new grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSimulationInfo",
        __Marshaller_tags_GetSimulationInfoRequest,
        __Marshaller_tags_GetSimulationInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetListOfTags".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply> __Method_GetListOfTags = new grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetListOfTags",
        __Marshaller_tags_GetListOfTagsRequest,
        __Marshaller_tags_GetListOfTagsReply);

    /// <summary>
    /// Route "/tags.Tags/RegisterClientCallback". It is an ordinary unary call. Nothing in this
    /// descriptor opens a channel back to the client, which fits the fact that only the two
    /// ServerStreaming calls deliver messages over time.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply> __Method_RegisterClientCallback = new grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterClientCallback",
        __Marshaller_tags_RegisterClientCallbackRequest,
        __Marshaller_tags_RegisterClientCallbackReply);

    /// <summary>
    /// Route "/tags.Tags/UnregisterClientCallback".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply> __Method_UnregisterClientCallback = new grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnregisterClientCallback",
        __Marshaller_tags_UnregisterClientCallbackRequest,
        __Marshaller_tags_UnregisterClientCallbackReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagsFromGroup". The by-id variant follows as a separate method.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply> __Method_GetTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroup",
        __Marshaller_tags_GetTagsFromGroupRequest,
        __Marshaller_tags_GetTagsFromGroupReply);

    /// <summary>
    /// Route "/tags.Tags/GetTagsFromGroupId".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Method_GetTagsFromGroupId = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroupId",
        __Marshaller_tags_GetTagsFromGroupIdRequest,
        __Marshaller_tags_GetTagsFromGroupIdReply);

    /// <summary>
    /// Route "/tags.Tags/CopyDataTypes".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply> __Method_CopyDataTypes = new grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CopyDataTypes",
        __Marshaller_tags_CopyDataTypesRequest,
        __Marshaller_tags_CopyDataTypesReply);

    /// <summary>
    /// Route "/tags.Tags/CreateTagsGroup". Opens four group-maintenance calls: create, delete, add
    /// and remove.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply> __Method_CreateTagsGroup = new grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagsGroup",
        __Marshaller_tags_CreateTagsGroupRequest,
        __Marshaller_tags_CreateTagsGroupReply);

    /// <summary>
    /// Route "/tags.Tags/DeleteTagsGroup".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply> __Method_DeleteTagsGroup = new grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTagsGroup",
        __Marshaller_tags_DeleteTagsGroupRequest,
        __Marshaller_tags_DeleteTagsGroupReply);

    /// <summary>
    /// Route "/tags.Tags/AddTagsToGroup".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply> __Method_AddTagsToGroup = new grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagsToGroup",
        __Marshaller_tags_AddTagsToGroupRequest,
        __Marshaller_tags_AddTagsToGroupReply);

    /// <summary>
    /// Route "/tags.Tags/RemoveTagsFromGroup".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Method_RemoveTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromGroup",
        __Marshaller_tags_RemoveTagsFromGroupRequest,
        __Marshaller_tags_RemoveTagsFromGroupReply);

    /// <summary>
    /// Route "/tags.Tags/GetNotificationInfo". This is the singular form; the plural
    /// GetNotificationsInfo follows as its own method.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply> __Method_GetNotificationInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationInfo",
        __Marshaller_tags_GetNotificationInfoRequest,
        __Marshaller_tags_GetNotificationInfoReply);

    /// <summary>
    /// Route "/tags.Tags/GetNotificationsInfo". The extra "s" is the only difference from the
    /// literal above, so the two are easy to swap by mistake.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply> __Method_GetNotificationsInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationsInfo",
        __Marshaller_tags_GetNotificationsInfoRequest,
        __Marshaller_tags_GetNotificationsInfoReply);

    /// <summary>
    /// Route "/tags.Tags/CreateNotification".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply> __Method_CreateNotification = new grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateNotification",
        __Marshaller_tags_CreateNotificationRequest,
        __Marshaller_tags_CreateNotificationReply);

    /// <summary>
    /// Route "/tags.Tags/DeleteNotification".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply> __Method_DeleteNotification = new grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteNotification",
        __Marshaller_tags_DeleteNotificationRequest,
        __Marshaller_tags_DeleteNotificationReply);

    /// <summary>
    /// Route "/tags.Tags/GetViewerTags". This is the last of the 149 descriptors. A new call is
    /// added by declaring its two marshallers above this block and a Method field here, with a
    /// literal that matches the server's registered name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply> __Method_GetViewerTags = new grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetViewerTags",
        __Marshaller_tags_GetViewerTagsRequest,
        __Marshaller_tags_GetViewerTagsReply);
  }
}

#endregion
